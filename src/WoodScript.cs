/*
 * Runs a harvestable world object whose stage is held in its GameObject name rather than a field.
 * Trees step between stump, small, medium and tall; dust spires count down from 3; fruit nodes
 * draw on a shared GameScript.bloomLevel counter. Grow and the Evolve methods move a tree up, and
 * Request takes one harvest step down, sends a success message to the main camera and destroys the
 * object when nothing is left. Sprites come from three arrays chosen by GameScript.season and
 * indexed by stage.
 */
using System.Collections.Generic;
using UnityEngine;

public class WoodScript : MonoBehaviour
{
    /// <summary>
    /// Normal sprites indexed by stage: 0 stump, 1 small, 2 medium, 3 tall; dust spires reuse
    /// entries 0 to 2 for their remaining count.
    /// </summary>
    public Sprite[] treeDebris = new Sprite[3];
    /// <summary>
    /// Used in place of treeDebris when GameScript.season is 3.
    /// </summary>
    public Sprite[] treeDebrisW = new Sprite[3];
    /// <summary>
    /// Used in place of treeDebris when GameScript.season is 2.
    /// </summary>
    public Sprite[] treeDebrisA = new Sprite[3];
    /// <summary>
    /// Checked only when isTreeDebris is false, so a node flagged as both behaves as a tree in
    /// Request.
    /// </summary>
    public bool isDustSpire;
    public SpriteRenderer r;
    /// <summary>
    /// Sent with ChopWoodSuccess and PickFruitSuccess and mapped to an EXP amount by GetEXP.
    /// </summary>
    public int tier;
    public Animation oreAnim;
    public GameObject oreIconObj;
    /// <summary>
    /// Index into GameScript.bloomLevel; it stays 0 until SetBloomNumber changes it.
    /// </summary>
    int bloomNumber;
    /// <summary>
    /// Selects the tree path in Request; when neither this nor isDustSpire is set, Request treats
    /// the node as a fruit bloom.
    /// </summary>
    public bool isTreeDebris;

    static Dictionary<string, int> bbd;

    // Start is called before the first frame update
    void Start()
    {
        // The icon is optional; a node without one skips this.
        if (oreIconObj != null)
        {
            oreIconObj.SetActive(true);
        }
    }

    /// <summary>
    /// Maps each of the five tree kinds, by size prefix, to the autumn sprite of its stage; a name
    /// outside the twenty listed leaves the sprite unchanged.
    /// </summary>
    void SetAutumn()
    {
        if (gameObject.name == "Tall Tree" || gameObject.name == "Tall Magic Tree" || gameObject.name == "Tall Golden Tree" || gameObject.name == "Tall Alm Tree" || gameObject.name == "Tall Leif Tree")
        {
            r.sprite = treeDebrisA[3];
        }
        else if (gameObject.name == "Medium Tree" || gameObject.name == "Medium Magic Tree" || gameObject.name == "Medium Golden Tree" || gameObject.name == "Medium Alm Tree" || gameObject.name == "Medium Leif Tree")
        {
            r.sprite = treeDebrisA[2];
        }
        else if (gameObject.name == "Small Tree" || gameObject.name == "Small Magic Tree" || gameObject.name == "Small Golden Tree" || gameObject.name == "Small Alm Tree" || gameObject.name == "Small Leif Tree")
        {
            r.sprite = treeDebrisA[1];
        }
        else if (gameObject.name == "Tree Stump" || gameObject.name == "Magic Stump" || gameObject.name == "Golden Stump" || gameObject.name == "Alm Stump" || gameObject.name == "Leif Stump")
        {
            r.sprite = treeDebrisA[0];
        }
    }

    /// <summary>
    /// Same name-to-stage lookup as SetAutumn, using the winter sprites.
    /// </summary>
    void SetWinter()
    {
        if (gameObject.name == "Tall Tree" || gameObject.name == "Tall Magic Tree" || gameObject.name == "Tall Golden Tree" || gameObject.name == "Tall Alm Tree" || gameObject.name == "Tall Leif Tree")
        {
            r.sprite = treeDebrisW[3];
        }
        else if (gameObject.name == "Medium Tree" || gameObject.name == "Medium Magic Tree" || gameObject.name == "Medium Golden Tree" || gameObject.name == "Medium Alm Tree" || gameObject.name == "Medium Leif Tree")
        {
            r.sprite = treeDebrisW[2];
        }
        else if (gameObject.name == "Small Tree" || gameObject.name == "Small Magic Tree" || gameObject.name == "Small Golden Tree" || gameObject.name == "Small Alm Tree" || gameObject.name == "Small Leif Tree")
        {
            r.sprite = treeDebrisW[1];
        }
        else if (gameObject.name == "Tree Stump" || gameObject.name == "Magic Stump" || gameObject.name == "Golden Stump" || gameObject.name == "Alm Stump" || gameObject.name == "Leif Stump")
        {
            r.sprite = treeDebrisW[0];
        }
    }

    /// <summary>
    /// Same lookup again with the normal sprites; Grow calls one of these three after renaming.
    /// </summary>
    void SetNormal()
    {
        if (gameObject.name == "Tall Tree" || gameObject.name == "Tall Magic Tree" || gameObject.name == "Tall Golden Tree" || gameObject.name == "Tall Alm Tree" || gameObject.name == "Tall Leif Tree")
        {
            r.sprite = treeDebris[3];
        }
        else if (gameObject.name == "Medium Tree" || gameObject.name == "Medium Magic Tree" || gameObject.name == "Medium Golden Tree" || gameObject.name == "Medium Alm Tree" || gameObject.name == "Medium Leif Tree")
        {
            r.sprite = treeDebris[2];
        }
        else if (gameObject.name == "Small Tree" || gameObject.name == "Small Magic Tree" || gameObject.name == "Small Golden Tree" || gameObject.name == "Small Alm Tree" || gameObject.name == "Small Leif Tree")
        {
            r.sprite = treeDebris[1];
        }
        else if (gameObject.name == "Tree Stump" || gameObject.name == "Magic Stump" || gameObject.name == "Golden Stump" || gameObject.name == "Alm Stump" || gameObject.name == "Leif Stump")
        {
            r.sprite = treeDebris[0];
        }
    }

    /// <summary>
    /// Advances a tree one stage by renaming it, e.g. "Small Magic Tree" becomes "Medium Magic
    /// Tree", then picks the sprite for the new name.
    /// </summary>
    void Grow()
    {
        if (gameObject.name == "Tall Tree")
        {
            // A tall tree is fully grown, so it returns before the sprite refresh and keeps its
            // current sprite.
            return;
        }
        else if (gameObject.name == "Medium Tree")
        {
            gameObject.name = "Tall Tree";
        }
        else if (gameObject.name == "Small Tree")
        {
            gameObject.name = "Medium Tree";
        }
        else if (gameObject.name == "Tree Stump")
        {
            gameObject.name = "Small Tree";
        }
        else if (gameObject.name == "Tall Magic Tree")
        {
            return;
        }
        else if (gameObject.name == "Medium Magic Tree")
        {
            gameObject.name = "Tall Magic Tree";
        }
        else if (gameObject.name == "Small Magic Tree")
        {
            gameObject.name = "Medium Magic Tree";
        }
        else if (gameObject.name == "Magic Stump")
        {
            gameObject.name = "Small Magic Tree";
        }
        else if (gameObject.name == "Tall Golden Tree")
        {
            return;
        }
        else if (gameObject.name == "Medium Golden Tree")
        {
            gameObject.name = "Tall Golden Tree";
        }
        else if (gameObject.name == "Small Golden Tree")
        {
            gameObject.name = "Medium Golden Tree";
        }
        else if (gameObject.name == "Golden Stump")
        {
            gameObject.name = "Small Golden Tree";
        }
        else if (gameObject.name == "Tall Alm Tree")
        {
            return;
        }
        else if (gameObject.name == "Medium Alm Tree")
        {
            gameObject.name = "Tall Alm Tree";
        }
        else if (gameObject.name == "Small Alm Tree")
        {
            gameObject.name = "Medium Alm Tree";
        }
        else if (gameObject.name == "Alm Stump")
        {
            gameObject.name = "Small Alm Tree";
        }
        else if (gameObject.name == "Tall Leif Tree")
        {
            return;
        }
        else if (gameObject.name == "Medium Leif Tree")
        {
            gameObject.name = "Tall Leif Tree";
        }
        else if (gameObject.name == "Small Leif Tree")
        {
            gameObject.name = "Medium Leif Tree";
        }
        else if (gameObject.name == "Leif Stump")
        {
            gameObject.name = "Small Leif Tree";
        }

        // An unrecognised name falls through to here unchanged; unlike Request, the season sprite
        // is applied without checking GameScript.curLocation.
        if (GameScript.season == 3)
        {
            SetWinter();
        }
        else if (GameScript.season == 2)
        {
            SetAutumn();
        }
        else
        {
            SetNormal();
        }
    }

    /// <summary>
    /// One harvest action; the animation plays on every call, even when the bloom branch finds
    /// nothing left to pick.
    /// </summary>
    void Request()
    {
        oreAnim.Play();
        if (isTreeDebris)
        {
            // Stays 3 when the name matches no case, so the object is not renamed and gets the
            // tall sprite.
            int returnNumber = 3;
            // Each size steps one down, e.g. "Tall Golden Tree" becomes "Medium Golden Tree" with
            // sprite index 2; a stump gives -1 and keeps its name.
            switch (gameObject.name)
            {
                case "Tall Tree":
                    returnNumber = 2;
                    gameObject.name = "Medium Tree";
                    break;
                case "Medium Tree":
                    returnNumber = 1;
                    gameObject.name = "Small Tree";
                    break;
                case "Small Tree":
                    returnNumber = 0;
                    gameObject.name = "Tree Stump";
                    break;
                case "Tree Stump":
                    returnNumber = -1;
                    break;
                case "Tall Magic Tree":
                    returnNumber = 2;
                    gameObject.name = "Medium Magic Tree";
                    break;
                case "Medium Magic Tree":
                    returnNumber = 1;
                    gameObject.name = "Small Magic Tree";
                    break;
                case "Small Magic Tree":
                    returnNumber = 0;
                    gameObject.name = "Magic Stump";
                    break;
                case "Magic Stump":
                    returnNumber = -1;
                    break;
                case "Tall Golden Tree":
                    returnNumber = 2;
                    gameObject.name = "Medium Golden Tree";
                    break;
                case "Medium Golden Tree":
                    returnNumber = 1;
                    gameObject.name = "Small Golden Tree";
                    break;
                case "Small Golden Tree":
                    returnNumber = 0;
                    gameObject.name = "Golden Stump";
                    break;
                case "Golden Stump":
                    returnNumber = -1;
                    break;
                case "Tall Alm Tree":
                    returnNumber = 2;
                    gameObject.name = "Medium Alm Tree";
                    break;
                case "Medium Alm Tree":
                    returnNumber = 1;
                    gameObject.name = "Small Alm Tree";
                    break;
                case "Small Alm Tree":
                    returnNumber = 0;
                    gameObject.name = "Alm Stump";
                    break;
                case "Alm Stump":
                    returnNumber = -1;
                    break;
                case "Tall Leif Tree":
                    returnNumber = 2;
                    gameObject.name = "Medium Leif Tree";
                    break;
                case "Medium Leif Tree":
                    returnNumber = 1;
                    gameObject.name = "Small Leif Tree";
                    break;
                case "Small Leif Tree":
                    returnNumber = 0;
                    gameObject.name = "Leif Stump";
                    break;
                case "Leif Stump":
                    returnNumber = -1;
                    break;
            }
            // Sent before the stump check, so cutting a stump still reports a chop before it is
            // destroyed.
            Camera.main.SendMessage("ChopWoodSuccess", tier);
            if (returnNumber == -1)
            {
                Destroy(gameObject);
            }
            else
            {
                // Seasonal sprites are used only in the "Town" location; anywhere else the normal
                // set is kept.
                if (GameScript.curLocation == "Town")
                {
                    if (GameScript.season == 3)
                    {
                        r.sprite = treeDebrisW[returnNumber];
                    }
                    else if (GameScript.season == 2)
                    {
                        r.sprite = treeDebrisA[returnNumber];
                    }
                    else
                    {
                        r.sprite = treeDebris[returnNumber];
                    }
                }
                else
                {
                    r.sprite = treeDebris[returnNumber];
                }
            }
        }
        else if (isDustSpire)
        {
            // Spire names count remaining hits, 3 to 2 to 1 to 0, and the sprite index equals the
            // new count.
            int returnNumber = 2;
            if (gameObject.name == "Dust Spire 3")
            {
                returnNumber = 2;
                gameObject.name = "Dust Spire 2";
                r.sprite = treeDebris[2];
            }
            else if (gameObject.name == "Dust Spire 2")
            {
                returnNumber = 1;
                gameObject.name = "Dust Spire 1";
                r.sprite = treeDebris[1];
            }
            else if (gameObject.name == "Dust Spire 1")
            {
                returnNumber = 0;
                gameObject.name = "Dust Spire 0";
                r.sprite = treeDebris[0];
            }
            else
            {
                // Any other name, including "Dust Spire 0", ends the spire, so a fresh "Dust Spire
                // 3" takes four requests to remove.
                returnNumber = -1;
            }
            // Sent with a fixed 99 on every hit, including the one that destroys the spire.
            Camera.main.SendMessage("MineSuccess", 99);
            if (returnNumber == -1)
            {
                Destroy(gameObject);
            }
        }
        else if (GameScript.bloomLevel[bloomNumber] != 0)
        {
            // The shared counter for this cell drops by one per pick; when bloomLevel is already
            // 0, nothing is sent or destroyed.
            GameScript.bloomLevel[bloomNumber]--;
            // The fruit, its EXP and day EXP are given by the pick's handler.
            Camera.main.SendMessage("PickFruitSuccess", tier);
            // The last pick empties the cell and removes the node, e.g. a level of 2 lasts two
            // picks.
            if (GameScript.bloomLevel[bloomNumber] == 0)
            {
                Destroy(gameObject);
            }
        }
    }

    /// <summary>
    /// Turns this object into a small Alm tree whatever its current name, using the stage 1 sprite
    /// for the season; like Grow, it ignores curLocation.
    /// </summary>
    void EvolveAlm()
    {
        gameObject.name = "Small Alm Tree";
        if (GameScript.season == 3)
        {
            r.sprite = treeDebrisW[1];
        }
        else if (GameScript.season == 2)
        {
            r.sprite = treeDebrisA[1];
        }
        else
        {
            r.sprite = treeDebris[1];
        }
    }

    /// <summary>
    /// Same as EvolveAlm for the Leif kind.
    /// </summary>
    void EvolveLeif()
    {
        gameObject.name = "Small Leif Tree";
        if (GameScript.season == 3)
        {
            r.sprite = treeDebrisW[1];
        }
        else if (GameScript.season == 2)
        {
            r.sprite = treeDebrisA[1];
        }
        else
        {
            r.sprite = treeDebris[1];
        }
    }

    /// <summary>
    /// Picks which GameScript.bloomLevel entry this node uses. It must be set before Request
    /// reaches the bloom branch: a fruit tree gets it through Bloom.
    /// </summary>
    void SetBloomNumber(int setTo)
    {
        bloomNumber = setTo;
    }

    /// <summary>
    /// Sent to a fruit tree (tag "tree") with its own cell when it blooms, or is loaded in bloom.
    /// </summary>
    void Bloom(int cell)
    {
        SetBloomNumber(cell);
    }

    /// <summary>
    /// Tier 0 to 3 gives 3, 5, 9 or 15 EXP; any other tier gives 0.
    /// </summary>
    int GetEXP()
    {
        int expGive = 0;
        switch (tier)
        {
            case 0:
                expGive = 3;
                break;
            case 1:
                expGive = 5;
                break;
            case 2:
                expGive = 9;
                break;
            case 3:
                expGive = 15;
                break;
        }
        return expGive;
    }
}
