/*
 * Carries an hp value and a crop index into CropScript.InitCrop.
 */
using UnityEngine;

public class CropPackage {
	public int hp;
	public int index;
	
	public CropPackage(int hp, int index){
		this.hp = hp;
		this.index = index;
	}
}
