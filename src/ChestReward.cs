/*
 * Serializable pair of an id and a quantity q.
 */
using System;
using UnityEngine;


[Serializable]
public class ChestReward {
    public int id;
    public int q;

	public ChestReward(int id, int q){
		this.id = id;
		this.q = q;
	}

}
