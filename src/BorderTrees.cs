/*
 * Swaps the sprites on fifteen border tree renderers between three seasonal sets. SetWinter,
 * SetAutumn and SetNormal all use the same index map. Renderers 0–3 each get their own sprite 0–3,
 * renderers 4–9 share sprite 4, 10–11 share sprite 5, 12–13 share sprite 6, and 14 takes sprite 7.
 */
using UnityEngine;

public class BorderTrees : MonoBehaviour
{
    /// <summary>
    /// The loops index 0 through 14 directly, so this array must hold at least fifteen entries,
    /// each assigned, or the loop fails partway.
    /// </summary>
    public SpriteRenderer[] borderTrees = new SpriteRenderer[15];
    /// <summary>
    /// Each set needs at least eight sprites, indices 0–7, in the same slot order, because all
    /// three seasons use one mapping.
    /// </summary>
    public Sprite[] treeSprite = new Sprite[8], treeSpriteAutumn = new Sprite[8], treeSpriteWinter = new Sprite[8];

    void Start ()
    {
		
	}

    public void SetWinter()
    {
        // Example: i = 11 fails i < 4 and i < 10 but passes i < 12, so renderer 11 gets winter
        // sprite 5.
        for(int i = 0; i < 15; i ++)
        {
            if(i < 4)
            {
                borderTrees[i].sprite = treeSpriteWinter[i];
            }
            else if(i < 10)
            {
                borderTrees[i].sprite = treeSpriteWinter[4];
            }
            else if(i < 12)
            {
                borderTrees[i].sprite = treeSpriteWinter[5];
            }
            else if (i < 14)
            {
                borderTrees[i].sprite = treeSpriteWinter[6];
            }
            else
            {
                borderTrees[i].sprite = treeSpriteWinter[7];
            }
        }
    }

    public void SetAutumn()
    {
        for (int i = 0; i < 15; i++)
        {
            if (i < 4)
            {
                borderTrees[i].sprite = treeSpriteAutumn[i];
            }
            else if (i < 10)
            {
                borderTrees[i].sprite = treeSpriteAutumn[4];
            }
            else if (i < 12)
            {
                borderTrees[i].sprite = treeSpriteAutumn[5];
            }
            else if (i < 14)
            {
                borderTrees[i].sprite = treeSpriteAutumn[6];
            }
            else
            {
                borderTrees[i].sprite = treeSpriteAutumn[7];
            }
        }
    }

    public void SetNormal()
    {
        for (int i = 0; i < 15; i++)
        {
            if (i < 4)
            {
                borderTrees[i].sprite = treeSprite[i];
            }
            else if (i < 10)
            {
                borderTrees[i].sprite = treeSprite[4];
            }
            else if (i < 12)
            {
                borderTrees[i].sprite = treeSprite[5];
            }
            else if (i < 14)
            {
                borderTrees[i].sprite = treeSprite[6];
            }
            else
            {
                borderTrees[i].sprite = treeSprite[7];
            }
        }
    }
}
