using UnityEngine;
using UnityEngine.Events;

[CreateAssetMenuAttribute]
public class Chest : ScriptableObject {

    public int id;
	public int itemId;
	public int q;

}
