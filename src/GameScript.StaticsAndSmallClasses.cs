/*
 * Holds game-wide state as static fields on GameScript, together with a few GameScript helpers,
 * small Unity components and plain data records. FarmersDay and MysteriousVisitor read
 * GameScript.eventInfoInt (and eventInfoInt2) in OnEnable, so those slots must be filled before
 * the objects are enabled. They then pass sprites to sale slots through
 * SendMessage("Init"/"InitB"), which lands on ItemSale's private methods. Several other components
 * also expose private methods (SetSprite, EnableExcla, RefreshSawSprites) that can only be reached
 * by name through SendMessage.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Collections;
using UnityEngine.SceneManagement;
using UnityEngine.Tilemaps;
using UnityEngine.UI;
using TMPro;
using Rewired;

public partial class GameScript : MonoBehaviour
{
    /// <summary>
    /// Static fields are shared by every GameScript instance and by any other class. Array lengths
    /// are fixed here, so an index outside them throws.
    /// </summary>
    public static bool debugMode = false;
    public static int Current_Event = 0;
    public static int[] calendarEvents = new int[112];
    public static int curAction = 0;
    public static int[] townsfolkHeartEXP = new int[50];
    public static int[] townsfolkHeartEXPTemp = new int[50];
    public static int[] hobbyEXP = new int[10];
    public static int[] hobbyEXPTemp = new int[10];
    public static int[] cutsceneLevel = new int[20];
    public static int[] bloomLevel = new int[2500];
    public static int[] townsfolkLevel = new int[50];
    public static int[] townsfolkRomanceLevel = new int[50];
    public static int[] discoverLevel = new int[1000];
    public static bool[] hasAdjacent = new bool[4];
    public static int steps = 0;
    public static int[] townsfolkTomorrowLevel = new int[50];
    public static GameObject[] adjacentObj = new GameObject[4];
    public static int[] adjacentElevation = new int[4];
    public static int[] townWishLevel = new int[200];
    public static int[] structureUpgradeEXP = new int[60];
    public static int[] townsfolkTalkedTo = new int[50];
    public static int[] questNeedToActivate = new int[3];
    public static int[] questType = new int[3];
    public static int[] questTownsfolk = new int[3];
    public static int[] questQ = new int[3];
    public static int[] questQCompleted = new int[3];
    public static int[] questId = new int[3];
    public static string curLocation = "Town";
    /// <summary>
    /// Event slot data: a value of 0 marks an empty slot. FarmersDay reads the first five entries
    /// and MysteriousVisitor the first four, where eventInfoInt2 picks which sprite sheet the id
    /// indexes.
    /// </summary>
    public static int[] eventInfoInt = new int[20];
    public static int[] eventInfoInt2 = new int[20];
    public static string[] eventInfoString = new string[20];
    public static string[] poemString = new string[5];
    public static int[] townsfolkHasDesk = new int[20];
    public static int[] farmAnimalLevel = new int[12];

    public static bool knockOutImmunity = false;
    public static int maxDayEXP = 100;

    /// <summary>
    /// Maps hobby index 0–9 to a display name. Any other index falls through the switch and returns
    /// string.Empty.
    /// </summary>
    private string GetHobbyName(int a)
    {
        string temp = string.Empty;
        switch (a)
        {
            case 0:
                temp = "Gathering";
                break;
            case 1:
                temp = "Mining";
                break;
            case 2:
                temp = "Woodcutting";
                break;
            case 3:
                temp = "捕虫";
                break;
            case 4:
                temp = "Fishing";
                break;
            case 5:
                temp = "Farming";
                break;
            case 6:
                temp = "Cooking";
                break;
            case 7:
                temp = "Crafting";
                break;
            case 8:
                temp = "Merchanting";
                break;
            case 9:
                temp = "Tarott Monster";
                break;
        }
        return temp;
    }

    /// <summary>
    /// Spends exp on level costs that grow by ten percent each level, truncated to int. Example:
    /// exp 31 pays 15 (16 left, level 2), then 16 (0 left, level 3), and the next cost of 18 stops
    /// it, returning 3.
    /// </summary>
    private int GetSkillLevel(int exp)
    {
        float a = 15f;
        int level = 1;
        int tempInt = exp;
        while (true)
        {
            // The cast truncates each cost, giving 15, 16, 18, 19 and so on. Exp below 15,
            // including zero or negative values, returns level 1. The loop always ends because the
            // cost keeps growing.
            if (tempInt - (int)a >= 0)
            {
                tempInt -= (int)a;
                level++;
                a *= 1.1f;
            }
            else
            {
                return level;
            }
        }
    }

    /// <summary>
    /// Coroutine that slides g to targetPos. It notifies g only once the item has arrived.
    /// </summary>
    private IEnumerator MoveSpawnedItem(GameObject g, Vector2 targetPos)
    {
        Transform itemTransform = g.transform;
        // Z is derived from y, so y = 2 gives z = 0.002, and the arrival check includes that
        // depth.
        Vector3 realTarget = new Vector3(targetPos.x, targetPos.y, targetPos.y * .001f);
        // MoveTowards returns the target itself once it is within one step, so this loop reaches
        // the target and exits.
        while (itemTransform.position != realTarget)
        {
            itemTransform.position = Vector3.MoveTowards(itemTransform.position, realTarget, Time.deltaTime * 1f);
            // Each pass moves at most Time.deltaTime units and then waits about 0.01 seconds.
            // Speed therefore depends on both values.
            yield return new WaitForSeconds(0.01f);
        }
        // The collider is enabled only after the item stops moving.
        g.SendMessage("EnableCollider");
    }
}
public class CutsceneInfo
{
    public string curName;
    public string text;
    public int index;

    public CutsceneInfo(string curName, string text, int index)
    {
        this.curName = curName;
        this.text = text;
        this.index = index;
    }
}
public class DemoEnd : MonoBehaviour
{
    public GameObject fadeObj;

    private void Start()
    {
        StartCoroutine(DemoEndThing());
    }

    /// <summary>
    /// Waits 5 seconds, plays the "fadeOut" clip on fadeObj's Animation, waits 2 more seconds, then
    /// loads "Scene0". fadeObj must carry an Animation component with that clip.
    /// </summary>
    private IEnumerator DemoEndThing()
    {
        yield return new WaitForSeconds(5);
        fadeObj.GetComponent<Animation>().Play("fadeOut");
        yield return new WaitForSeconds(2);
        SceneManager.LoadScene("Scene0");
    }
}
public class EdgeNode : MonoBehaviour
{
    public SpriteRenderer img;

    /// <summary>
    /// Private, so it is reachable only by name, for example through SendMessage.
    /// </summary>
    private void SetSprite(Sprite s)
    {
        img.sprite = s;
    }
}
public class ExpCard
{
    public string type;
    public int id;
    public int exp;

    public ExpCard(string type, int id, int exp)
    {
        this.type = type;
        this.id = id;
        this.exp = exp;
    }
}
public class FarmersDay : MonoBehaviour
{
    public GameObject[] itemSale = new GameObject[5];
    private Sprite[] itemSprite;
    /// <summary>
    /// Loads the item sprite sheet, then fills the five sale slots from GameScript.eventInfoInt. A
    /// nonzero id is used directly as an index into that sheet, while 0 hides the slot.
    /// </summary>
    private void OnEnable()
    {
        itemSprite = Resources.LoadAll<Sprite>("itemSprite");
        for (int i = 0; i < 5; i++)
        {
            if (GameScript.eventInfoInt[i] != 0)
            {
                int id = GameScript.eventInfoInt[i];
                // The slot object is renamed to its index as text, so slot 2 becomes "2".
                itemSale[i].name = string.Empty + i;
                itemSale[i].SendMessage("Init", itemSprite[id]);
            }
            else
            {
                itemSale[i].SetActive(false);
            }
        }
    }
}
public class HeartExpPackage
{
    public int level;
    public int remainder;
    public int cap;

    public HeartExpPackage(int level, int remainder, int cap)
    {
        this.level = level;
        this.remainder = remainder;
        this.cap = cap;
    }
}
public class ItemSale : MonoBehaviour
{
    public SpriteRenderer bg;
    public GameObject shine;
    public SpriteRenderer image;
    /// <summary>
    /// Init shows the sprite with the background and shine off, and InitB shows it with both on.
    /// Either null reference is skipped.
    /// </summary>
    private void Init(Sprite s)
    {
        image.sprite = s;
        if (bg != null)
        {
            bg.enabled = false;
        }
        if (shine != null)
        {
            shine.SetActive(false);
        }
    }

    private void InitB(Sprite s)
    {
        image.sprite = s;
        if (bg != null)
        {
            bg.enabled = true;
        }
        if (shine != null)
        {
            shine.SetActive(true);
        }
    }
}

public class KitchenObj : MonoBehaviour
{
    public Animation a;

    public void KitchenAnim()
    {
        a.Play();
    }
}
public class LerpScript : MonoBehaviour
{
    public Transform t;
    public float speed;
    public Transform target;

    private void Start()
    {
        
    }

    private void Update()
    {
        // Moves a fraction Time.deltaTime * speed of the remaining distance each frame, so motion
        // slows near the target. Lerp clamps that fraction to 1, so a large speed snaps straight
        // to target.
        t.position = Vector3.Lerp(t.position, target.position, Time.deltaTime * speed);
    }
}
public class Lumbermill : MonoBehaviour
{
    public GameObject[] iconObj = new GameObject[3];
    private void Start()
    {
    }

    /// <summary>
    /// Expects at least three entries. Icon i is shown when a[i] is 2 or more, so a = {0, 2, 5}
    /// shows icons 1 and 2.
    /// </summary>
    private void RefreshSawSprites(int[] a)
    {
        for (int i = 0; i < 3; i++)
        {
            if (a[i] >= 2)
            {
                iconObj[i].SetActive(true);
            }
            else
            {
                iconObj[i].SetActive(false);
            }
        }
    }
}
public class MailboxScript : MonoBehaviour
{
    public GameObject excla;

    /// <summary>
    /// Shows or hides the mailbox marker. Both methods are private and are reached through
    /// SendMessage.
    /// </summary>
    private void EnableExcla()
    {
        excla.SetActive(true);
    }

    private void DisableExcla()
    {
        excla.SetActive(false);
    }
}
public class MysteriousVisitor : MonoBehaviour
{
    public GameObject[] itemSale = new GameObject[5];
    private Sprite[] itemSprite;
    private Sprite[] buildIconSprite;
    private void OnEnable()
    {
        itemSprite = Resources.LoadAll<Sprite>("itemSprite");
        buildIconSprite = Resources.LoadAll<Sprite>("Build_Icons");
        // Only the first four sale slots are filled or hidden here.
        for (int i = 0; i < 4; i++)
        {
            if (GameScript.eventInfoInt[i] != 0)
            {
                itemSale[i].name = string.Empty + i;
                int id = GameScript.eventInfoInt[i];
                // A value of 0 selects the item sheet through Init. Any other value selects the
                // build icon sheet through InitB, which also turns on the background and shine.
                if (GameScript.eventInfoInt2[i] == 0)
                {
                    itemSale[i].SendMessage("Init", itemSprite[id]);
                }
                else
                {
                    itemSale[i].SendMessage("InitB", buildIconSprite[id]);
                }
                
            }
            else
            {
                itemSale[i].SetActive(false);
            }
        }
    }
}
public class Node
{
    public float bDist;
    public float aDist;
    public float total;
    public Vector3 pos;
    public bool walkable;

    /// <summary>
    /// This constructor leaves bDist, aDist and total at 0.
    /// </summary>
    public Node(Vector3 pos, bool walkable)
    {
        this.pos = pos;
        this.walkable = walkable;
    }

    public Node(Vector3 pos, float bDist, float aDist, float total, bool walkable)
    {
        this.pos = pos;
        this.bDist = bDist;
        this.aDist = aDist;
        this.total = total;
        this.walkable = walkable;
    }
}
public class PastureScript : MonoBehaviour
{
    public SpriteRenderer r;

    /// <summary>
    /// Private and reachable only through SendMessage. DisableContents and EnableContents below
    /// have empty bodies.
    /// </summary>
    private void SetSprite(Sprite s)
    {
        r.sprite = s;
    }

    private void DisableContents()
    {
    }

    private void EnableContents()
    {
    }
}

public class Recipe
{
    public int id;
    public int[] ingredientId;

    public Recipe(int id, int[] ingredientId)
    {
        this.id = id;
        this.ingredientId = ingredientId;
    }
}
/// <summary>
/// No constructor assigns value2, so it stays 0 unless set directly. The shorter constructors also
/// leave value1, and then value0, at 0.
/// </summary>
public class PersonalGoal
{
    public string desc;
    public string type;
    public int value0;
    public int value1;
    public int value2;
    public int cap;

    public PersonalGoal(string desc, string type, int value0, int value1, int cap)
    {
        this.desc = desc;
        this.type = type;
        this.value0 = value0;
        this.value1 = value1;
        this.cap = cap;
    }

    public PersonalGoal(string desc, string type, int value0, int cap)
    {
        this.desc = desc;
        this.type = type;
        this.value0 = value0;
        this.cap = cap;
    }

    public PersonalGoal(string desc, string type, int cap)
    {
        this.desc = desc;
        this.type = type;
        this.cap = cap;
    }
}
