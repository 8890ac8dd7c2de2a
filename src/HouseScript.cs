using UnityEngine;

/// <summary>
/// A building of the town: a house, a shop or the Town Square. Its door is a child on layer 16
/// whose name is the building's number, the room that GameScript opens when the player faces it.
/// </summary>
public class HouseScript : MonoBehaviour
{
    public GameObject door;

    /// <summary>
    /// What the building shows on an event day, by event number (GameScript.GetTodaysEvent).
    /// </summary>
    public GameObject[] eventObj = new GameObject[0];

    /// <summary>
    /// The building's sprite in spring and summer, in winter (W) and in autumn (A), shown on r.
    /// </summary>
    public SpriteRenderer r;
    public Sprite houseSprite;
    public Sprite houseSpriteW;
    public Sprite houseSpriteA;

    /// <summary>
    /// The building's looks from upgrade levels 3, 6 and 10 on (GameScript.AnimateDonate), in each
    /// season as above.
    /// </summary>
    public Sprite[] upgradeSprite = new Sprite[3];
    public Sprite[] upgradeSpriteW = new Sprite[3];
    public Sprite[] upgradeSpriteA = new Sprite[3];

    void SetHouseNum(int houseNum)
    {
        door.name = "" + houseNum;
    }

    void SetWinter()
    {
        r.sprite = houseSpriteW;
    }

    void SetNormal()
    {
        r.sprite = houseSprite;
    }

    void SetAutumn()
    {
        r.sprite = houseSpriteA;
    }

    /// <summary>
    /// Takes the look of the level that the total upgrade EXP has reached, three EXP a level from
    /// level 1 (GameScript.GetUpgradeLevelAndRemainder): level 3 at 6 EXP, when it is first sent,
    /// level 6 at 15 and level 10 at 27. It shows in today's season.
    /// </summary>
    void SetSprite(int exp)
    {
        int look = exp < 15 ? 0 : exp < 27 ? 1 : 2;
        houseSprite = upgradeSprite[look];
        houseSpriteW = upgradeSpriteW[look];
        houseSpriteA = upgradeSpriteA[look];
        r.sprite = GameScript.season == 3 ? houseSpriteW : GameScript.season == 2 ? houseSpriteA : houseSprite;
    }

    void CloseDoor()
    {
        door.SendMessage("CloseDoor");
    }

    /// <summary>
    /// Shows what goes with today's event (0 when there is none) and hides the rest.
    /// </summary>
    void InitEvent(int todaysEvent)
    {
        for (int i = 0; i < eventObj.Length; i++)
        {
            eventObj[i].SetActive(i == todaysEvent);
        }
    }
}
