using UnityEngine;

/// <summary>
/// An item on the ground, picked up when the player walks onto it (a layer 12 trigger named with
/// the item id). It slides to its spot first (GameScript.MoveSpawnedItem) and only then can be
/// picked up.
/// </summary>
public class SpawnedItem : MonoBehaviour
{
    void EnableCollider()
    {
        GetComponent<BoxCollider2D>().enabled = true;
    }
}
