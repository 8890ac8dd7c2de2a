/*
 * Holds one slice of the GameScript component: most of its fixed-size arrays of scene references,
 * sprites, colours, limits and per-slot game state, plus its startup code. Awake sends the player
 * back to Scene0 when MenuScript has not been initialized, unless the active scene is SceneDeluca.
 * Otherwise it resets transient flags, including static ones on PlayerController, and builds a
 * list of distinct screen sizes. It shows only the main town out of the world areas it toggles and
 * caches components before play. SetData hands the loaded GameData to the SetData2 coroutine, and
 * LimitFPS keeps reapplying a frame-rate target once a second.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Collections;
using System;
using System.Linq;

using UnityEngine.Tilemaps;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

using TMPro;
using Random = UnityEngine.Random;

public partial class GameScript : MonoBehaviour
{
    [HideInInspector]
    public AudioClip[] dialoguePopSound = new AudioClip[3];

    /// <summary>
    /// The three item-stand arrays all hold eight entries, so a stand index valid in one is valid
    /// in the other two and in itemStandObj and itemStandSpriteObj.
    /// </summary>
    [HideInInspector]
    public int[] itemStandValue = new int[8];
    [HideInInspector]
    public bool[] isMyItemInItemStand = new bool[8];
    [HideInInspector]
    public int[] itemStand = new int[8];

    /// <summary>
    /// Passed to Cursor.SetCursor in Awake; Unity measures the hotspot from the texture's top-left
    /// corner, so zero puts the click point at that corner.
    /// </summary>
    [HideInInspector]
    public Vector2 hotSpot = Vector2.zero;

    /// <summary>
    /// The lumber, saw icon and saw quantity arrays each have three slots, so one index addresses
    /// the image, icon and text of the same row.
    /// </summary>
    public Image[] lumberImage = new Image[3];
    public GameObject[] sawIcon = new GameObject[3];
    [HideInInspector]
    public TMP_Text[] txtSawQ = new TMP_Text[3]; //TextMeshPro
    [HideInInspector]
    public Image[] townsfolkJournalImage = new Image[15];

    /// <summary>
    /// Hobby arrays are sized ten and townsfolk arrays twenty, so a hobby or townsfolk index must
    /// stay below those bounds across all the matching arrays here.
    /// </summary>
    private HeartExpPackage[] hobbyEXPPackage = new HeartExpPackage[10];
    private HeartExpPackage[] townsfolkHeartExpPackage = new HeartExpPackage[20];
    public TMP_Text[] txtHobbyLevel = new TMP_Text[10]; //TextMeshPro
    private int[] hobbyMilestone = new int[10];
    private int[] townsfolkMilestone = new int[20];

    public Sprite[] townsfolkSprite = new Sprite[20];

    /// <summary>
    /// The list can grow, but each savedMail array holds only twenty entries, so anything indexed
    /// by list position must stay below twenty.
    /// </summary>
    private List<Mail> mailList = new List<Mail>();
    private int[] savedMailSenderId = new int[20];
    private int[] savedMailRewardId = new int[20];
    private int[] savedMailRewardQ = new int[20];
    private int[] savedMailType = new int[20];
    private int[] savedMailIndexI = new int[20];
    private int[] savedMailIndexA = new int[20];
    private int[] townsfolkCanRomance = new int[20];
    private int[] timesFlirted = new int[20];
    private int[] timesDated = new int[20];

    private int[] expSlotStatus = new int[6];
    [HideInInspector]
    public GameObject[] expCard = new GameObject[6];
    [HideInInspector]
    public TMP_Text[] txtEXPCardName = new TMP_Text[6]; //TextMeshPro
    [HideInInspector]
    public TMP_Text[] txtEXPCardLevel = new TMP_Text[6]; //TextMeshPro
    [HideInInspector]
    public TMP_Text[] txtEXPCardPercent = new TMP_Text[6]; //TextMeshPro
    [HideInInspector]
    public Image[] expCardImage = new Image[6];
    [HideInInspector]
    public Transform[] expCardBar = new Transform[6];
    [HideInInspector]
    public TMP_Text[] txtDestination = new TMP_Text[7]; //TextMeshPro

    [HideInInspector]
    public GameObject[] bTownsfolk = new GameObject[15];
    [HideInInspector]
    public GameObject[] bHobby = new GameObject[10];

    [HideInInspector]
    public GameObject[] bJournalTop = new GameObject[3];

    /// <summary>
    /// Four entries starting at zero, one for each slot of the four town-wish text, image and
    /// button arrays below.
    /// </summary>
    private int[] townWish = new int[4] { 0, 0, 0, 0 };
    [HideInInspector]
    public TMP_Text[] txtTownWishesCost = new TMP_Text[4];
    [HideInInspector]
    public TMP_Text[] txtTownWishesName = new TMP_Text[4];
    [HideInInspector]
    public Image[] townWishesImage = new Image[4];
    [HideInInspector]
    public GameObject[] bTownWishes = new GameObject[4];
    [HideInInspector]
    private int[] delucaItemShopId = new int[5];
    [HideInInspector]
    private int[] delucaFurnitureShopId = new int[5];

    [HideInInspector]
    private int[] auctionHouseId = new int[4];
    [HideInInspector]
    private int[] generalShopItemID = new int[6];
    [HideInInspector]
    private int[] generalShopType = new int[6];
    private int[] toolLevel = new int[5];

    /// <summary>
    /// Both chest arrays hold 2500 entries, so a chest index addresses a reward id and its quantity
    /// at the same position.
    /// </summary>
    private int[] chestRewardID = new int[2500];
    private int[] chestRewardQ = new int[2500];
    /// <summary>
    /// Museum donation flags and inventory counts share a length of 400, so one item id can index
    /// both.
    /// </summary>
    private bool[] museumDonatedItem = new bool[400];
    private int[] inventory = new int[400];

    [HideInInspector]
    public GameData gameData = new GameData();

    [HideInInspector]
    private int[] decorShopItemID = new int[6];
    [HideInInspector]
    private int[] decorShopType = new int[6];

    public GameObject[] decorShopObj = new GameObject[6];
    public GameObject[] forgeObj = new GameObject[4];
    public TMP_Text[] txtForgeQ = new TMP_Text[4]; //TextMeshPro
    public Image[] forgeIcon = new Image[4];
    public GameObject[] buildCheck = new GameObject[40];
    public GameObject[] bCoffee = new GameObject[6];
    public GameObject[] inventoryToolObj = new GameObject[5];

    [HideInInspector]
    public GameObject[] itemStandObj = new GameObject[8];
    [HideInInspector]
    public GameObject[] itemStandSpriteObj = new GameObject[8];

    [HideInInspector]
    public Image[] buildTopImage = new Image[5];
    [HideInInspector]
    public GameObject[] buildTopObj = new GameObject[5];
    [HideInInspector]
    public SpriteRenderer[] spawnItemSprite = new SpriteRenderer[5];
    [HideInInspector]
    public GameObject[] spawnItem = new GameObject[5];
    public GameObject[] inventoryTopButton = new GameObject[5];

    public Animation[] spriteBuildCostAnim = new Animation[3];

    [HideInInspector]
    public Image[] buildCostSprite = new Image[3];
    [HideInInspector]
    public TMP_Text[] txtbuildCost = new TMP_Text[3]; //TextMeshPro
    public TMP_Text[] txtbuildInStock = new TMP_Text[3]; //TextMeshPro
    [HideInInspector]
    public GameObject[] buildCostObj = new GameObject[3];

    [HideInInspector]
    public GameObject[] calendarChildObj = new GameObject[10];
    [HideInInspector]
    public GameObject[] bCalendar = new GameObject[28];

    [HideInInspector]
    public GameObject[] buildOptionTopButton = new GameObject[7];
    public Image[] buildOptionIcon = new Image[7];
    public TMP_Text[] txtBuildOption = new TMP_Text[7]; //TextMeshPro
    public GameObject[] bBuildOption = new GameObject[7];

    [HideInInspector]
    public GameObject[] bActionIndoor = new GameObject[5];
    [HideInInspector]
    public GameObject[] bAction = new GameObject[5];
    [HideInInspector]
    public TMP_Text[] txtSkillLevel = new TMP_Text[8]; //TextMeshPro
    [HideInInspector]
    public GameObject[] bSkill = new GameObject[8];
    [HideInInspector]
    public TMP_Text[] txtEXP = new TMP_Text[6]; // TextMeshPro
    [HideInInspector]
    public Image[] expSprite = new Image[6];
    [HideInInspector]
    public Animation[] expNotificationAnim = new Animation[6];
    [HideInInspector]
    public GameObject[] expNotification = new GameObject[6];
    public Animation[] pickupNotificationAnim = new Animation[9];
    public GameObject[] pickupNotificationObj = new GameObject[9];
    public TMP_Text[] txtPickupNotification = new TMP_Text[9]; //TextMeshPro
    public Image[] pickupNotificationSprite = new Image[9];

    private int[] treeLevel = new int[50];
    private int[] curCost = new int[6];

    public GameObject[] inventorySlotObj = new GameObject[70];
    public TMP_Text[] txtInventoryQ = new TMP_Text[70]; //TextMeshPro
    public Image[] inventorySprite = new Image[70];

    //FOR EVENTS
    private GameObject[] eventObj = new GameObject[25];
    public TMP_Text[] txtScoreEventRewardsQ = new TMP_Text[5]; //TextMeshPro
    public Image[] scoreEventRewardsImage = new Image[5];
    public Image[] scoreBar = new Image[5];
    private int[] eventScore = new int[200];

    public Image[] personalGoalTopNodeImage = new Image[25];
    public Image[] personalGoalSpriteImage = new Image[5];
    private PersonalGoal[] personalGoalArray = new PersonalGoal[5];
    private int[] personalGoalExp = new int[5];
    private int[] personalGoalExpCap = new int[5];
    private int[] tempPersonalGoalExp = new int[5];

    public GameObject[] bPersonalGoal = new GameObject[5];
    public Animator[] bPersonalGoalAnim = new Animator[5];

    public GameObject[] tarottCardButton = new GameObject[24];
    public Image[] tarottMonsterImage = new Image[24];
    private int[] tarottUnlock = new int[24];

    public Image[] beautyFlowerImage = new Image[6];

    private int[] casinoSlotId = new int[9];
    public Image[] casinoSlotImage = new Image[9];
    public GameObject[] casinoSlotObj = new GameObject[3];

    private int[] casinoSpinId = new int[5];
    public Image[] casinoSpinImage = new Image[5];
    public GameObject[] casinoSpinObj = new GameObject[5];

    public GameObject[] calendarObj = new GameObject[28];
    public GameObject[] seasonParticleObj = new GameObject[4];
    private GameObject[] sceneWomperObj = new GameObject[4];
    public GameObject[] whirlybugObj = new GameObject[3];

    [HideInInspector]
    public Image[] starImage = new Image[10];
    [HideInInspector]
    public TMP_Text[] txtJournalStats = new TMP_Text[2]; //TextMeshPro

    private bool[] alreadyDonatedToday = new bool[60];

    [HideInInspector]
    public TMP_Text[] txtQuestQ = new TMP_Text[3]; //TextMeshPro
    [HideInInspector]
    public TMP_Text[] txtQuest = new TMP_Text[3]; //TextMeshPro
    [HideInInspector]
    public GameObject[] bQuest = new GameObject[3];

    [HideInInspector]
    public Image[] questTownsfolkIcon = new Image[3];
    [HideInInspector]
    public Image[] questIcon = new Image[3];
    [HideInInspector]
    public RectTransform[] questBar = new RectTransform[3];

    //Museum
    [HideInInspector]
    public SpriteRenderer[] frontMuseumRoomSpriteRenderer = new SpriteRenderer[4];
    [HideInInspector]
    public GameObject[] museumRoomStandObj = new GameObject[20];
    /// <summary>
    /// These caps are plain private ints rather than constants, so code in this class can change
    /// them at runtime. Earth pieces, wood and ore start at ten; the other five categories start at
    /// twenty.
    /// </summary>
    private int EARTHPIECE_MUSEUM_CAP = 10;
    private int WOOD_MUSEUM_CAP = 10;
    private int ORE_MUSEUM_CAP = 10;
    private int FRUIT_MUSEUM_CAP = 20;
    private int FISH_MUSEUM_CAP = 20;
    private int BUG_MUSEUM_CAP = 20;
    private int MISC_MUSEUM_CAP = 20;
    private int MISC2_MUSEUM_CAP = 20;

    /// <summary>
    /// Upper limits for spawned world objects; weeds allow ten, while fish, bugs, crops and fruit
    /// trees allow three each.
    /// </summary>
    private int maxWeeds = 10;
    private int maxFish = 3;
    private int maxBugs = 3;
    private int maxCrops = 3;
    private int maxFruitTrees = 3;

    [HideInInspector]
    public GameObject[] animalPastureObj = new GameObject[4];
    /// <summary>
    /// Pasture animals, their spawned objects and drops use sixteen slots, while food level and
    /// type use four, so the two groups are indexed on different ranges.
    /// </summary>
    private int[] pastureAnimal = new int[16];
    private GameObject[] spawnedAnimalObj = new GameObject[16];
    private int[] pastureFoodLevel = new int[4];
    private int[] pastureFoodType = new int[4];
    private int[] animalDrop = new int[16];

    private GameObject[] spawnedGobbyObj = new GameObject[20];
    private Vector2[] gobbyPositions = new Vector2[20];
    private int[] gobbyIds = new int[20];
    private int[] gobbyRewards = new int[20];

    [HideInInspector]
    public GameObject[] masterpieceObj = new GameObject[18];
    private bool[] isMasterpiece = new bool[18];
    private int[] recipeTimesCooked = new int[120];
    private int[] recipeMasterpiecesCooked = new int[120];
    [HideInInspector]
    public Image[] pantryItemImage = new Image[18];
    private int[] pantryItem = new int[18];
    private List<int> pantryList = new List<int>();
    private int[] chopBoardRecipeUnlocked = new int[40];
    private int[] sizzlePanRecipeUnlocked = new int[40];
    private int[] bubblePotRecipeUnlocked = new int[40];
    [HideInInspector]
    public Image[] recipeIngredientsImage = new Image[2];
    [HideInInspector]
    public Image[] recipeImage = new Image[40];
    [HideInInspector]
    public GameObject[] topRecipeButton = new GameObject[3];
    private List<Recipe> bubblePotRecipe = new List<Recipe>();
    private List<Recipe> sizzlePanRecipe = new List<Recipe>();
    private List<Recipe> chopBoardRecipe = new List<Recipe>();
    [HideInInspector]
    public Image[] ingredientImage = new Image[9];
    private int[] activeIngredients = new int[9];
    private int[] activeIngredientsTemp = new int[9];
    /// <summary>
    /// Starts at -1, which lies outside the five-entry cursor array, so it cannot be mistaken for a
    /// real cursor sprite index.
    /// </summary>
    private int cursorType = -1;
    [HideInInspector]
    public Sprite[] cursor = new Sprite[5];

    private Vector2[] townsfolkPositions = new Vector2[50];
    private GameObject[] spawnedTownsfolkObj = new GameObject[50];
    private Vector2[] farmAnimalPositions = new Vector2[24];
    private int[] wallpaper = new int[20];
    private int[] flooring = new int[20];
    private Vector3 lastPosBeforePainting = new Vector3(0f, 0f, 0f);
    /// <summary>
    /// Starts at 999,999 rather than the origin, so a comparison against a real position near zero
    /// does not match before a position has been stored.
    /// </summary>
    private Vector2 lastPlayerControllerPos = new Vector2(999, 999);

    public Image[] requestTopNodeImage = new Image[3];
    [HideInInspector]
    public Image[] requestImage = new Image[5];
    public Animator[] requestAnim = new Animator[5];
    [HideInInspector]
    public Image[] checkmarkNote = new Image[5];
    public GameObject[] panelComplete = new GameObject[5];
    [HideInInspector]
    public TMP_Text[] txtRequest = new TMP_Text[5];
    public Image[] previewCostImage = new Image[3];

    private GameObject[] townsfolkHouseObj = new GameObject[40];
    /// <summary>
    /// The first dimension is twenty, matching the townsfolk arrays, and the second is fifteen; a
    /// lookup needs both indices in range.
    /// </summary>
    private int[,] townsfolkRequestLvl = new int[20, 15];
    private int[,] townsfolkRequestLvlFirstTime = new int[20, 15];

    private int[] passiveBonusIds = new int[3];
    private int[] passiveBonusExp = new int[3];
    [HideInInspector]
    public Transform[] passiveBonusBar = new Transform[3];
    [HideInInspector]
    public Image[] passiveBonusImage = new Image[3];
    [HideInInspector]
    public GameObject[] passiveBonusObj = new GameObject[3];
    private PassiveBonus[] passiveBonusArray = new PassiveBonus[3];

    private GameObject[] spawnedOreObj = new GameObject[30];
    private GameObject[] spawnedTreeObj = new GameObject[30];
    private GameObject[] spawnedBugObj = new GameObject[20];
    private GameObject[] spawnedFishObj = new GameObject[20];
    private GameObject[] spawnedWeedObj = new GameObject[30];
    private GameObject[] spawnedMeteoriteObj = new GameObject[20];
    private GameObject[] spawnedFruitTreeObj = new GameObject[50];
    private GameObject[] spawnedCropObj = new GameObject[50];
    private GameObject[] spawnedTownDecorObj = new GameObject[60];
    private GameObject[] spawnedDelucaFishObj = new GameObject[9];
    private Vector2[] spawnedDelucaFishPos = new Vector2[9];

    private GameObject[] generalShopObj = new GameObject[6];

    public SpriteRenderer[] auctionHouseSpriteRenderer = new SpriteRenderer[5];
    public GameObject[] auctionHouseItemObj = new GameObject[4];

    public SpriteRenderer[] museumRoomSpriteRenderer = new SpriteRenderer[20];

    /// <summary>
    /// Keeping each IEnumerator lets a later StopCoroutine call stop exactly that run instead of
    /// every coroutine of the same method.
    /// </summary>
    private IEnumerator[] disableAddItemCoroutine = new IEnumerator[4];
    private int[] addItemRunningTotal = new int[3];
    private IEnumerator[] DisablePickupObjCoroutine = new IEnumerator[12]; //12

    public GameObject[] bDestination = new GameObject[6];
    public GameObject[] mapNode = new GameObject[4];
    public TileBase[] flooringTile = new TileBase[21];

    //Elevation Menu
    public GameObject[] moveArrowObj = new GameObject[10];
    public GameObject[] whiteSquareSpriteObj = new GameObject[10];

    /// <summary>
    /// -1 and 99 sit outside normal index ranges, so they read as nothing selected until set.
    /// </summary>
    private int showingEXPstat = -1;
    private int elevatingType = 99;
    private int loweringType = 99;

    //Free Draw Mode
    private Vector3 lastEditedPosition = new Vector3(-999, -999, -999);

    [HideInInspector]
    public TMP_Text[] txtkeyboard = new TMP_Text[12];
    [HideInInspector]
    public TMP_Text[] txtToolName = new TMP_Text[5];

    /// <summary>
    /// Faded is black at alpha 40/255, about 0.16, and normal is opaque white.
    /// </summary>
    Color colorFaded = new Color(0f, 0f, 0f, 40f / 255f);
    Color colorNormal = new Color(255f / 255f, 255f / 255f, 255f / 255f, 1f);

    [HideInInspector]
    public Button[] editModeButton = new Button[10];
    [HideInInspector]
    public Image[] toolIconImage = new Image[15];
    [HideInInspector]
    public Button[] mainButton = new Button[6];

    private Vector3 lastCheckedPos = new Vector3(0f, 0f, 0f);
    private Sprite[] adjacentElevationSprite = new Sprite[4];
    private bool[] adjacentStairs = new bool[4];
    private GameObject[] doorObj = new GameObject[4];
    public Sprite[] walkableElevation2 = new Sprite[2];
    public Sprite[] walkableElevation1 = new Sprite[2];
    private Color colorWhiteYellow = new Color(253f / 255f, 232f / 255f, 206f/255f, 1f);
    private Color colorWhiteRed = new Color(147f / 255f, 100f / 255f, 116f / 255f, 1f);
    /// <summary>
    /// White and green sit at alpha 128/255, about 0.50, and red at 162/255, about 0.64, so these
    /// tints let the colour beneath show through.
    /// </summary>
    private Color colorWhite = new Color(1f, 1f, 1f, 128f / 255f);
    private Color colorGreen = new Color(0f, 1f, 107f / 255f, 128f / 255f);
    private Color colorRed = new Color(1f, 35f / 255f, 117f / 255f, 162f / 255f);
    private string[] adjacentTag = new string[4];
    private List<int> expListObj = new List<int>();
    private int[] addItemArray = new int[3];
    /// <summary>
    /// The map index is twelve before any other map has been chosen.
    /// </summary>
    private int curMap = 12;
    private GameObject[] partyObj = new GameObject[4];
    private GameObject[] IndoorParentObj = new GameObject[40];

    /// <summary>
    /// Each array slot holds one GameObject reference, 2500 outdoor and 13500 indoor, allocated
    /// once with the component.
    /// </summary>
    private GameObject[] mapDataObj = new GameObject[2500];
    private GameObject[] indoorMapDataObj = new GameObject[13500];

    public int maxNumOfForestExtras = 4;
    public int maxNumOfCavernExtras = 4;

    public GameObject[] midRoomExclaObj = new GameObject[8];

    //taming UI Front
    public GameObject[] farmAnimalObj = new GameObject[12];
    private int[] farmAnimalWant = new int[12];
    private int[] farmAnimalDrop = new int[12];
    public Sprite[] animalSprite = new Sprite[4];

    //Deluca Store ==================================================================
    public GameObject[] delucaItemObj = new GameObject[5];
    public SpriteRenderer[] delucaItemSpriteRenderer = new SpriteRenderer[5];
    public GameObject[] delucaFurnitureObj = new GameObject[5];
    public SpriteRenderer[] delucaFurnitureSpriteRenderer = new SpriteRenderer[5];

    /// <summary>
    /// Awake runs before Start, so the flags and cached references set here are ready before other
    /// startup code on this object.
    /// </summary>
    void Awake()
    {
        inScenicMode = false;
        // A value of one makes Unity wait for every vertical blank before presenting a frame.
        QualitySettings.vSyncCount = 1;
        tilledSoilCollider.enabled = false;

        // MenuScript.initialized is static, so it keeps its value across scene loads; false means
        // the menu scene has not run its setup this session.
        if (MenuScript.initialized == false)
        {
            if (SceneManager.GetActiveScene().name != "SceneDeluca")
            {
                // The return stops Awake here, so none of the resets below run for this instance
                // before Scene0 replaces the scene.
                SceneManager.LoadScene("Scene0");
                return;
            }
        }

        placingObject = false;
        pickingUpObject = false;

        // Only width and height are copied, so the refresh rate is dropped and Distinct then
        // merges entries that differed only in it. For example, 1920x1080 at 60 Hz and at 144 Hz
        // become one entry.
        resolutions = Screen.resolutions.Select(resolution => new Resolution //Get MonitorResolution
        {
            width = resolution.width,
            height = resolution.height
        }).Distinct().ToArray();

        // knockingOut is static on PlayerController and outlives scene reloads, so it must be
        // cleared here or a knockout left over from the last scene would carry on.
        knockOutImmunity = false;
        PlayerController.knockingOut = false;

        Camera.main.backgroundColor = normalBGColor;

        audio = GetComponent<AudioSource>();
        // A fresh array of 1000 zeros replaces any earlier one each time Awake runs.
        discoverLevel = new int[1000];

        // Plays the instantBlack clip on the fade object's Animation component when the scene
        // starts.
        fadeObj.GetComponent<Animation>().Play("instantBlack");
        // Applies cursorTexture with the hotSpot offset and cursorMode chosen in the Inspector.
        Cursor.SetCursor(cursorTexture, hotSpot, cursorMode);

        curBuildPage = 0;

        curAction = 0;

        // Only gameType 0 hides the pointer hand; any other value shows it.
        if (MenuScript.gameType == 0)
        {
            pointerHandSpriteObj.SetActive(false);
        }
        else
        {
            pointerHandSpriteObj.SetActive(true);
        }
        // Of the world areas switched here, only the main town stays active, so the scene always
        // opens there whatever was active in the saved scene.
        mainTownObj.SetActive(true);
        forestEntrance.SetActive(false);
        CavernEntrance.SetActive(false);
        forestParentObj.SetActive(false);
        CavernParentObj.SetActive(false);
        delucaObj.SetActive(false);
        grandLibraryObj.SetActive(false);
        masterForgeObj.SetActive(false);
        casinoIndoorObj.SetActive(false);
        petRescueIndoorObj.SetActive(false);
        cardShopIndoorObj.SetActive(false);
        auctionHouseIndoorObj.SetActive(false);
        menuPersonalGoals.SetActive(false);

        // Caches the PlayerController once, so later calls avoid a GetComponent lookup each time.
        playerController = playerTransform.GetComponent<PlayerController>();

        // Ambience volume follows the sound-effects setting rather than a separate slider value.
        ambienceAudio.volume = MenuScript.soundEffectsVolume;

        // The FPS counter text is shown only when debugMode is true.
        if (debugMode == true)
        {
            txtFPSCounter.gameObject.SetActive(true);
        }
        else
        {
            txtFPSCounter.gameObject.SetActive(false);
        }

        fishing = false;
    }

    /// <summary>
    /// The loop never ends, so targetFrameRate is set to 80 again every second for as long as the
    /// coroutine runs on this object. Anything else that changes the target is overwritten within a
    /// second.
    /// </summary>
    IEnumerator LimitFPS()
    {
        while (true)
        {
            Application.targetFrameRate = 80;
            yield return new WaitForSeconds(1f);
        }
    }

    /// <summary>
    /// Returns as soon as SetData2 reaches its first yield; the rest runs over later frames on this
    /// MonoBehaviour and stops if the object is destroyed or deactivated.
    /// </summary>
    void SetData(GameData gameData)
    {
        StartCoroutine(SetData2(gameData));
    }
}
