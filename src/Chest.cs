/*
 * Asset that can be created from the editor, holding id, itemId and q.
 */
using UnityEngine;

[CreateAssetMenuAttribute]
public class Chest : ScriptableObject {

    public int id;
	public int itemId;
	public int q;

}
