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
