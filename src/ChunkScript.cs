using UnityEngine;

/// <summary>
/// One 0.9-unit chunk of the Endless Forest or the Dust Cavern. Its walls are in the order of
/// GameScript's neighbour list: below, left, above, right.
/// </summary>
public class ChunkScript : MonoBehaviour
{
    public GameObject[] walls = new GameObject[4];

    /// <summary>
    /// n has a 1 for each side where another chunk joins: that side stays open. The others get
    /// their wall.
    /// </summary>
    void SetWalls(int[] n)
    {
        for (int i = 0; i < 4; i++)
        {
            walls[i].SetActive(n[i] == 0);
        }
    }
}
