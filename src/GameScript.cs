/*
 * Holds the state of one Unity MonoBehaviour component: references to scene objects, UI text and
 * images, audio clips, sprites, tiles and tilemaps, plus counters, flags, cached arrays and
 * coroutine handles. Public instance fields get their values from the serialized scene or prefab
 * data when the component loads, and those marked HideInInspector are still serialized but hidden
 * from the Inspector. Private fields are not serialized, so they begin at the C# defaults of 0,
 * false or null and hold a value only once code assigns one. Public static fields are shared by
 * every instance, can be read from any script through the class name, are not saved by Unity and
 * keep their values across scene loads.
 */
using System.Collections;
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.Tilemaps;
using UnityEngine.UI;
#pragma warning disable

public partial class GameScript : MonoBehaviour
{
    /// <summary>
    /// Public instance ints on a MonoBehaviour are serialized with the scene or prefab, and none of
    /// these six has an initializer, so each reads 0 wherever no value was stored. Renaming a
    /// serialized field drops the value stored for it unless FormerlySerializedAs gives the old
    /// identifier.
    /// </summary>
    public int forestHeight;
    public int forestWidth;
    public int maxForestChunks;
    /// <summary>
    /// CavernHeight, CavernWidth and maxCavernChunks keep their capitalized spelling as declared,
    /// and both code and serialized data find them by that exact name.
    /// </summary>
    public int CavernHeight;
    public int CavernWidth;
    public int maxCavernChunks;

    /// <summary>
    /// Static fields belong to the class, not to one component, so every GameScript and any other
    /// script reads the same value, for example GameScript.placingObject. Unity does not serialize
    /// them, so they start at false or 0 when scripts load and are not reset when a scene reloads;
    /// any reset has to be an assignment in code.
    /// </summary>
    public static bool placingObject;
    public static bool pickingUpObject;
    public static int curBuildPage;
    public static bool placingPainting;
    public static int townsfolkToAddHeartEXP;
    public static bool answeringMiniQuestion;
    public static bool willowBedCutscene;
    public static bool building;
    public static bool doneFading;
    public static int elevation;
    public static bool inEditMode;
    /// <summary>
    /// Vector2 is a struct, so reading playerPos gives a copy; changing x or y on that copy leaves
    /// the stored field unchanged until the whole value is assigned back.
    /// </summary>
    public static Vector2 playerPos;
    /// <summary>
    /// These five calendar ints are static and unsaved by Unity, so each run of the program starts
    /// them at 0 and Unity keeps no copy of them between runs.
    /// </summary>
    public static int daysPlayed;
    public static int day;
    public static int week;
    public static int season;
    public static int year;
    public static int dayEXP;
    public static int actualDew;
    public static int dew;
    public static bool menuOpen;
    public static int facingDir;
    public static bool talking;
    public static bool interacting;
    public static bool changingPaths;
    public static bool goingThroughStairs;
    public static bool fishing;
    public static bool isIndoor;
    public static int tdc;
    public static int townBeautyLvl;
    public static int curHouse;
    public static int fullscreen;
    public static int resolutionX;
    public static int resolutionY;
    /// <summary>
    /// AudioClip fields reference audio assets chosen in the Inspector. A clip left unassigned
    /// stays null, and nothing in these declarations provides a fallback clip.
    /// </summary>
    public AudioClip airBalloonSound;
    public AudioClip airBalloonDoorSound;
    /// <summary>
    /// Image is the UnityEngine.UI component that draws a Sprite on a Canvas. Fields typed
    /// SpriteRenderer draw sprites in the world instead, so one Sprite asset can go to either kind,
    /// but the two components cannot be swapped for each other.
    /// </summary>
    public Image unlockImageBG;
    public GameObject whiteSquareParent;
    public AudioClip cameraSound;
    public static bool exitingScenicMode;
    public static bool inScenicMode;
    public Sprite lilithUpset;
    public Sprite lilithEvil;
    public Sprite lilithEvilMouth;
    public GameObject menuTutorial;
    /// <summary>
    /// TMP_Text is the shared base of TextMeshPro's world-space and UI text components, so either
    /// kind of text object can be assigned to a field of this type.
    /// </summary>
    public TMP_Text txtTutorial;
    /// <summary>
    /// Animator runs a Mecanim controller, while the fields typed Animation, such as menuCountAnim,
    /// hold the legacy component. They are separate components, so an object that has only one of
    /// them cannot fill a field of the other type.
    /// </summary>
    public Animator tutorialImageAnim;
    public TMP_Text txtDonateStock;
    /// <summary>
    /// A Color with no stored value is (0,0,0,0), which is fully transparent black, so text tinted
    /// with an unset colour like this one would not be visible.
    /// </summary>
    public Color colorNormalText;
    /// <summary>
    /// Private fields are not serialized by Unity, so every new instance starts with false, 0 or
    /// null here, and nothing set in the Editor reaches them.
    /// </summary>
    private bool canSkipDialogue;
    public AudioClip forgeSound;
    public AudioClip heartCloverSound;
    public GameObject menuForge;
    private bool justPlacedRotatedObject;
    /// <summary>
    /// Private sprite arrays start null. Indexing one before an array is assigned throws
    /// NullReferenceException, and an array of length n accepts only indexes 0 to n-1.
    /// </summary>
    private Sprite[] kitchenObjSprite;
    public Image kitchenObjImage;
    public bool appraising;
    public TMP_Text txtDewdropsFound;
    public TMP_Text txtMailRewardName;
    public AudioSource audioWalk;
    public AudioClip stepSound;
    public AudioClip popSound2;
    public AudioClip stepSound2;
    public AudioClip dirtSound;
    public AudioClip grassSound;
    public Transform debugSquare;
    /// <summary>
    /// An IEnumerator field can keep the exact enumerator handed to StartCoroutine, so that the
    /// same instance can later be passed to StopCoroutine. A new enumerator made by calling the
    /// coroutine method again would not stop the one already running.
    /// </summary>
    private IEnumerator limitFPSCoroutine;
    public TMP_Text txtFPSCounter;
    public AudioSource ambienceAudio;
    public Image unlockParentImage;
    public TMP_Text txtToolDesc;
    public GameObject panelToolDesc;
    public GameObject panelTownsfolkDesc;
    private Sprite[] townsfolkSmallSprite;
    public Sprite emptyTownsfolkSmallSprite;
    public TMP_Text txtTownsfolkName;
    public TMP_Text txtTownsfolkDesc;
    /// <summary>
    /// Setting Toggle.isOn from code fires the toggle's onValueChanged listeners, while
    /// SetIsOnWithoutNotify changes the state without calling them.
    /// </summary>
    public Toggle vsyncToggle;
    public AudioClip placeItemSound;
    public AudioClip createSound;
    private int museumMilestone;
    public AudioClip upgradeSound;
    public AudioClip kissSound;
    private bool InDateCutscene;
    public GameObject menuEventAdded;
    public Image eventAddedImage;
    public TMP_Text txtEventAddedName;
    public TMP_Text txtEventAddedDate;
    public TMP_Text txtCompliment;
    public Image menuBuyItemImage;
    public Image menuBuyBuildItemImage;
    public Image menuBuyAnimalImage;
    public GameObject menuBuyItemObj;
    public GameObject menuBuyBuildItemObj;
    public GameObject menuBuyAnimalObj;
    public TMP_Text txtGrandLibrary;
    public TMP_Text txtMasterForge;
    public Color grandLibraryBGColor;
    public Color masterForgeBGColor;
    public GameObject masterForgeObj;
    public GameObject grandLibraryObj;
    public GameObject menuOptions;
    public TMP_Text txtResolution;
    public TMP_Text txtFullscreen;
    private bool resumingToBuild;
    public Sprite nodeSprite2;
    public Sprite nodeSprite3;
    /// <summary>
    /// Resolution is Unity's struct of width and height, the element type that Screen.resolutions
    /// returns. This private array starts null until code fills it.
    /// </summary>
    private Resolution[] resolutions;
    private int curResolution;
    public GameObject delucaAnimalObj;
    public GameObject delucaBuildItemObj;
    public SpriteRenderer delucaAnimalSpriteRenderer;
    public SpriteRenderer delucaBuildItemSpriteRenderer;
    public AudioClip finishSound;
    public AudioClip deliverSound;
    public AudioClip goSound;
    public AudioClip timerSound;
    public AudioClip chickenSound;
    public AudioClip cowSound;
    public AudioClip pigSound;
    public AudioClip sheepSound;
    public Sprite terricScared;
    public Sprite chickenSprite;
    public Animation menuCountAnim;
    public TMP_Text txtCount;
    private int newEventScore;
    /// <summary>
    /// These prefab fields reference assets rather than scene objects. Instantiate makes
    /// independent copies, and changes made to a copy leave the asset itself unchanged.
    /// </summary>
    public GameObject cowEventPrefab;
    public GameObject chickenEventPrefab;
    public GameObject menuStartingCountdown;
    public TMP_Text txtStartingCountdown;
    public GameObject headChicken;
    public GameObject menuScoreEventInfo;
    public GameObject menuScoreEventRewards;
    public GameObject bScoreEventBegin;
    public TMP_Text txtScoreEventTitle;
    public TMP_Text txtScoreEventDesc;
    public TMP_Text txtScoreEventRewardsTitle;
    public TMP_Text txtScoreEventRewardsPoints;
    private bool didEventToday;
    public Sprite thresholdIncompleteSprite;
    public Sprite thresholdCompleteSprite;
    private bool timerGoing;
    public TMP_Text txtTimer;
    public GameObject menuTimer;
    private int timerCount;
    public GameObject menuMuseum;
    public TMP_Text txtMuseumName;
    public TMP_Text txtMuseumCompletion;
    public RectTransform barMuseum;
    public GameObject bHangout;
    public GameObject menuHangout;
    public TMP_Text txtFoundDewdrops;
    public Image foundDewdropsImage;
    public AudioClip personalGoalSound;
    public Sprite personalGoalTopNodeSprite0;
    public Sprite personalGoalTopNodeSprite1;
    private bool animatingPersonalGoals;
    public TMP_Text txtPersonalGoalsComplete;
    public TMP_Text txtPersonalGoalsTitle;
    public RectTransform barPersonalGoals;
    private int curPersonalGoalBook;
    private int curPersonalGoalPage;
    public TMP_Text txtPersonalGoalDesc;
    private Sprite[] hobbyGoalSprite;
    private Sprite[] townsfolkHeadSprite;
    public Sprite heartSprite;
    public GameObject menuPersonalGoals;
    public GameObject bFirstTarottCard;
    public GameObject menuCardBinder;
    public TMP_Text txtTarottCount;
    public TMP_Text txtTarottBinderName;
    public TMP_Text txtTarottRarity;
    private Sprite[] tarottMonsterSprite;
    public TMP_Text txtTownObjectsName;
    public TMP_Text txtTownObjects;
    public GameObject panelTownBeauty;
    public GameObject bAppraise;
    public Color colorGreenText;
    public Color colorRedText;
    private Sprite[] spriteBeautyFlower;
    private int oldTownBeautyLvl;
    public TMP_Text txtOldBeauty;
    public TMP_Text txtOldBeautyTitle;
    public GameObject menuOldTownBeauty;
    public Animation oldBeautyAnim;
    public Animation oldBeautyTagAnim;
    public TMP_Text txtDif;
    /// <summary>
    /// quarryObj is private and unserialized, so it stays null until code assigns a scene object to
    /// it.
    /// </summary>
    private GameObject quarryObj;
    private int enteredCavernCount;
    private int enteredForestCount;
    public TMP_Text txtLimit;
    public GameObject panelLimit;
    public AudioClip punchSound;
    public Sprite hamiltonPunched;
    private bool usedSlotMachineThisWeek;
    public GameObject slotHover;
    public TMP_Text txtCasinoTitle;
    public GameObject menuCasino;
    public GameObject panelSlotMachine;
    public GameObject panelSpinMachine;
    public TMP_Text txtDelucaCoinStorage;
    private bool gambling;
    public GameObject spinHover;
    public GameObject bSpin;
    public AudioClip tickSound;
    public AudioClip casinoSound;
    public GameObject gobbyFishermanObj;
    public GameObject fishingPoleChestObj;
    public GameObject oliviaObj;
    public GameObject toadObj;
    public GameObject witherWeedObj;
    public GameObject cavernNote;
    public GameObject pickAxeChest;
    public GameObject axeChest;
    public Image menuBuyDewdropImage;
    public BorderTrees borderTrees;
    private bool showedEventCutsceneToday;
    /// <summary>
    /// TileBase is the abstract base of tile assets, so any tile asset fits these fields. Passing
    /// null to Tilemap.SetTile clears a cell instead of placing a tile.
    /// </summary>
    public TileBase waterTileAutumn;
    public TileBase stairDirtTileAutumn;
    public TileBase elevatedEdge1Autumn;
    public TileBase elevatedEdge2Autumn;
    public TileBase elevatedHeight1Autumn;
    public TileBase elevatedHeight2Autumn;
    /// <summary>
    /// The winter set has a fence tile, but the autumn set above has none. The base tiles further
    /// down are named elevatedTile1 and elevatedTile2, not elevatedHeight1 and elevatedHeight2 like
    /// the seasonal ones.
    /// </summary>
    public TileBase tileFenceWinter;
    public TileBase waterTileWinter;
    public TileBase stairDirtTileWinter;
    public TileBase elevatedEdge1Winter;
    public TileBase elevatedEdge2Winter;
    public TileBase elevatedHeight1Winter;
    public TileBase elevatedHeight2Winter;
    /// <summary>
    /// The plain, winter and autumn grass objects are three separate GameObjects, so calling
    /// SetActive on one leaves the other two as they were.
    /// </summary>
    public GameObject tilemapGrassObj;
    public GameObject tilemapGrassWinterObj;
    public GameObject tilemapGrassAutumnObj;
    public GameObject casinoIndoorObj;
    public GameObject petRescueIndoorObj;
    public GameObject auctionHouseIndoorObj;
    public GameObject cardShopIndoorObj;
    public GameObject casinoObj;
    public GameObject cardShopObj;
    public GameObject petRescueObj;
    public GameObject auctionHouseObj;
    public GameObject cardShopRUINObj;
    public GameObject petRescueRUINObj;
    public GameObject auctionHouseRUINObj;
    private bool noWompers;
    private int womperCount;
    public AudioClip knockoutSound;
    public AudioClip whistleSound;
    public AudioClip wompSound;
    public AudioClip wompSound2;
    /// <summary>
    /// Private lists start null, not empty, so Add or Count on one before a List is assigned throws
    /// NullReferenceException.
    /// </summary>
    private List<int> CavernNodeIdList;
    private GameObject sceneAshObj;
    private bool knockedOutToday;
    private bool currentlyImmobilized;
    private bool InCutscene;
    public GameObject wadsworthObj;
    public GameObject hamiltonObj;
    public GameObject fionaObj;
    public Image journalTopImage;
    public Sprite journalTopSpriteTownsfolk;
    public Sprite journalTopSpriteHobby;
    public Sprite journalTopSpriteStats;
    public AudioClip rareSound;
    private bool isRare;
    public TMP_Text txtLibrary;
    public TMP_Text txtSelfDialogueText;
    public GameObject panelSelfTalk;
    public GameObject panelTalk;
    public GameObject cavernBlocker;
    private bool exploredForestToday;
    private bool exploredCavernToday;
    public TMP_Text txtAirBalloonTownName;
    public GameObject playerShadow;
    private Sprite[] locationBuildIconSprite;
    public TMP_Text txtDeluca;
    public Color normalBGColor;
    public Color forestBGColor;
    public Color CavernBGColor;
    public Color forestBGColorNight;
    public Color CavernBGColorNight;
    public GameObject forestEntrance;
    public GameObject CavernEntrance;
    public TMP_Text txtSaveQuit;
    public GameObject delucaObj;
    /// <summary>
    /// Private GameObject arrays start null, and each slot of a newly created array is null until
    /// code fills it.
    /// </summary>
    private GameObject[] spawnedCavernChunkObj;
    private List<Vector2> CavernNodeList;
    private Sprite[] CavernEdgeNodeSprites;
    /// <summary>
    /// A rectangular two-dimensional array whose sizes come from GetLength(0) and GetLength(1). For
    /// example, an array made as new int[3,4] takes first indexes 0 to 2 and second indexes 0 to 3,
    /// and all 12 cells start at 0.
    /// </summary>
    private int[,] CavernMap;
    public GameObject CavernParentObj;
    private int CavernEventChunk;
    private GameObject[] spawnedForestChunkObj;
    private List<Vector2> forestNodeList;
    private Sprite[] forestEdgeNodeSprites;
    private int[,] forestMap;
    public GameObject forestParentObj;
    private int forestEventChunk;
    public TMP_Text txtCalendarTitle;
    public GameObject bonusPlus;
    public AudioClip restSound;
    public AudioClip noRestSound;
    private bool goodNightsSleep;
    /// <summary>
    /// HideInInspector hides a public field from the Inspector but keeps it serialized. A value
    /// already stored in the scene or prefab stays in place and cannot be edited through the normal
    /// Inspector, and a field with no stored value remains null.
    /// </summary>
    [HideInInspector]
    public Image barDayProgress;
    [HideInInspector]
    public Sprite sliceBarBG1;
    [HideInInspector]
    public Sprite sliceBarBG0;
    private Sprite[] townWishesSprite;
    private int cropCap;
    private int fruitCap;
    [HideInInspector]
    public GameObject researcherChestExcla;
    [HideInInspector]
    public Animator researcherChestAnim;
    private int passiveReward;
    private int passiveQ;
    [HideInInspector]
    public Image recipeIconObjImage;
    [HideInInspector]
    public GameObject txtBonusObj;
    [HideInInspector]
    public Sprite fullStar;
    [HideInInspector]
    public Sprite emptyStar;
    [HideInInspector]
    public TMP_Text txtEmptyDonate;
    [HideInInspector]
    public Sprite slicedTan3;
    [HideInInspector]
    public Sprite slicedTan2;
    [HideInInspector]
    public Image inventoryBarImage;
    [HideInInspector]
    public Animation inventoryBarAnim;
    /// <summary>
    /// These tallies are private ints starting at 0. In C#'s default unchecked context one step
    /// past 2147483647 wraps to -2147483648.
    /// </summary>
    private int itemsGathered;
    private int oresMined;
    private int treesChopped;
    private int bugsCaught;
    private int fishCaught;
    private int cropsHarvested;
    private int itemsCrafted;
    private int museumDonations;
    private int townWishesMade;
    private int itemsSold;
    private int dewdropsEarned;
    private int structureDonations;
    private int eventsExperienced;
    [HideInInspector]
    public GameObject menuTownBeauty2;
    [HideInInspector]
    public GameObject eastWingBlocker;
    [HideInInspector]
    public TMP_Text txtDonateNext;
    private int curTalkType;
    [HideInInspector]
    public GameObject bDelivery;
    [HideInInspector]
    public Image bDeliveryImage;
    [HideInInspector]
    public RectTransform questBonusBar;
    private int questsCompleted;
    [HideInInspector]
    public Sprite barYellow;
    [HideInInspector]
    public Sprite barGreen;
    [HideInInspector]
    public GameObject menuQuestBoard;
    private GameObject questBoardObj;
    [HideInInspector]
    public AudioClip museumDonateSound;
    [HideInInspector]
    public GameObject museumIndoorObj;
    private GameObject lauraNotebookObj;
    private bool spawningLauraNotebook;
    [HideInInspector]
    public TMP_Text txtInventoryDew;
    [HideInInspector]
    public GameObject panelInventoryDew;
    private int forestSpritesFound;
    [HideInInspector]
    public AudioClip forestSpriteSound;
    [HideInInspector]
    public Sprite willowLaughing;
    [HideInInspector]
    public Animation donateBarAnim;
    private bool doneDonating;
    private int curDonatingStructure;
    private int curDonationID;
    private int curDonationQ;
    [HideInInspector]
    public RectTransform donateBar;
    [HideInInspector]
    public TMP_Text txtDonateButton;
    [HideInInspector]
    public TMP_Text txtDonateLevel;
    [HideInInspector]
    public TMP_Text txtDonateName;
    [HideInInspector]
    public Image donateImage;
    [HideInInspector]
    public Image donateCostImage;
    [HideInInspector]
    public GameObject menuDonate;
    [HideInInspector]
    public GameObject bDonate;
    public AudioClip purchaseSound;
    public GameObject bPurchase;
    private int curBuyId;
    private int curBuyType;
    private int curShopIndex;
    private int curShopCurrency;
    private int curBuyCost;
    [HideInInspector]
    public TMP_Text txtMenuBuyName;
    [HideInInspector]
    public TMP_Text txtMenuBuyCost;
    [HideInInspector]
    public Image menuBuyImage;
    [HideInInspector]
    public GameObject menuBuy;
    [HideInInspector]
    public TMP_Text txtNewRecipeUnlocked;
    [HideInInspector]
    public Sprite dewdrop12;
    private bool collectingDewdrops;
    [HideInInspector]
    public Sprite dewdrop18;
    [HideInInspector]
    public GameObject mainTownObj;
    [HideInInspector]
    public GameObject deluca;
    [HideInInspector]
    public AudioClip eventSound;
    [HideInInspector]
    public GameObject panelEvent;
    [HideInInspector]
    public Image panelEventImage;
    [HideInInspector]
    public TMP_Text txtPanelEvent;
    private int gobbyCounter;
    private int lastRecipeButton;
    [HideInInspector]
    public AudioClip paperSound;
    [HideInInspector]
    public AudioClip pantrySound;
    [HideInInspector]
    public AudioClip addIngredientSound;
    [HideInInspector]
    public AudioClip removeIngredientSound;
    [HideInInspector]
    public GameObject panelNewRecipeUnlocked;
    [HideInInspector]
    public TMP_Text txtTimesCooked;
    [HideInInspector]
    public TMP_Text txtMasterpiecesCooked;
    [HideInInspector]
    public Animation panelBlankAnim;
    [HideInInspector]
    public TMP_Text txtRecipeIngredients;
    [HideInInspector]
    public TMP_Text txtRecipesUnlocked;
    [HideInInspector]
    public GameObject menuPantryStock;
    [HideInInspector]
    public GameObject panelHoverRecipe;
    [HideInInspector]
    public TMP_Text txtRecipePage;
    [HideInInspector]
    public GameObject firstRecipeButton;
    private Sprite[] recipeSprite;
    [HideInInspector]
    public Sprite emptyPlate;
    private int curRecipePage;
    [HideInInspector]
    public TMP_Text txtRecipeName;
    [HideInInspector]
    public GameObject menuRecipes;
    [HideInInspector]
    public GameObject menuActiveIngredients;
    [HideInInspector]
    public Sprite transIngredient;
    private bool addingIngredient;
    [HideInInspector]
    public AudioClip bubbleSound;
    [HideInInspector]
    public AudioClip sizzleSound;
    [HideInInspector]
    public AudioClip chopCookSound;
    [HideInInspector]
    public GraphicRaycaster graphicRaycaster;
    [HideInInspector]
    public Animation cursorAnim;
    [HideInInspector]
    public SpriteRenderer cursorRenderer;
    [HideInInspector]
    public GameObject clickWhiteBox;
    [HideInInspector]
    public GameObject pointerHandSpriteObj;
    [HideInInspector]
    public GameObject chestObj;
    [HideInInspector]
    public GameObject longMoveArrowObj;
    [HideInInspector]
    public GameObject longWhiteSquareObj;
    [HideInInspector]
    public GameObject menuRequests;
    [HideInInspector]
    public TMP_Text txtRequestName;
    [HideInInspector]
    public TMP_Text txtRequestPercent;
    [HideInInspector]
    public Sprite requestEmptySprite;
    [HideInInspector]
    public Sprite checkmarkRed;
    [HideInInspector]
    public Sprite checkmarkGreen;
    [HideInInspector]
    public GameObject menuTownBeauty;
    [HideInInspector]
    public TMP_Text txtTownBeautyLvl;
    [HideInInspector]
    public TMP_Text txtTownBeautyTag;
    [HideInInspector]
    public AudioClip mailboxSound;
    [HideInInspector]
    public AudioClip mailSound;
    [HideInInspector]
    public AudioClip acceptMailSound;
    [HideInInspector]
    public AudioClip coffeeShopSound;
    [HideInInspector]
    public TMP_Text txtInputQuestion;
    private int coffeesHadToday;
    [HideInInspector]
    public AudioClip enterStoreSound;
    [HideInInspector]
    public AudioClip drinkSound;
    [HideInInspector]
    public AudioClip eatSound;
    [HideInInspector]
    public GameObject bFirstCoffee;
    [HideInInspector]
    public GameObject menuCoffeeShop;
    [HideInInspector]
    public Animator coffeeDewdropAnim;
    [HideInInspector]
    public TMP_Text txtCoffeeCost;
    [HideInInspector]
    public TMP_Text txtCoffeeDesc;
    private bool canFindDewdrops;
    [HideInInspector]
    public AudioClip bonusSound;
    /// <summary>
    /// Vector3 is a struct, so this starts at (0,0,0) rather than null, and a zero position cannot
    /// be told apart from one that was never set.
    /// </summary>
    private Vector3 pickupLastPos;
    [HideInInspector]
    public GameObject moveIcon;
    [HideInInspector]
    public Sprite passiveBonusDewdropSprite;
    [HideInInspector]
    public TMP_Text txtHangoutBonus;
    /// <summary>
    /// CursorMode defaults to Auto, its first member, when no value is stored. With
    /// Cursor.SetCursor, Auto lets the platform draw a hardware cursor where it can, and
    /// ForceSoftware makes Unity draw it.
    /// </summary>
    [HideInInspector]
    public Texture2D cursorTexture;
    [HideInInspector]
    public CursorMode cursorMode;
    [HideInInspector]
    public Transform cursorTransform;
    /// <summary>
    /// TilemapCollider2D builds its collision shapes from the tiles of the Tilemap on the same
    /// GameObject, which that component requires.
    /// </summary>
    [HideInInspector]
    public TilemapCollider2D tilledSoilCollider;
    [HideInInspector]
    public AudioClip dewdropSound;
    [HideInInspector]
    public GameObject airBalloonPlatformObj;
    [HideInInspector]
    public GameObject townSquareObj;
    [HideInInspector]
    public GameObject MarketplaceObj;
    [HideInInspector]
    public AudioClip woodSound;
    [HideInInspector]
    public TMP_Text txtMusicVolume;
    [HideInInspector]
    public TMP_Text txtSoundEffectsVolume;
    [HideInInspector]
    public GameObject bLowerMusic;
    public GameObject menuSaw;
    [HideInInspector]
    public AudioClip smeltSound;
    [HideInInspector]
    public AudioClip sawSound;
    private GameObject lumberMillIndoorObj;
    private GameObject smelterIndoorObj;
    public Sprite emptyTownsfolkSprite;
    [HideInInspector]
    public TMP_Text txtInventoryDesc;
    private bool complimentedToday;
    /// <summary>
    /// Unlike complimentedToday and complimenting beside it, this flag is static, so it is shared
    /// by every instance and keeps its value across scene loads.
    /// </summary>
    public static bool canHangOutToday;
    private bool complimenting;
    private GameObject hangOutObj;
    private Vector3 lastHangoutObjPos;
    /// <summary>
    /// A private string starts null, not empty, so calling a string method on it before it is
    /// assigned throws NullReferenceException.
    /// </summary>
    private string curTownsfolkHangingOutName;
    private int curTownsfolkHangingOutId;
    [HideInInspector]
    public GameObject bCompliment;
    [HideInInspector]
    public TMP_Text txtTalk;
    [HideInInspector]
    public GameObject menuNewDay;
    [HideInInspector]
    public TMP_Text txtNewDay;
    [HideInInspector]
    public TMP_Text txtNewDaySeason;
    [HideInInspector]
    public AudioClip levelupSound;
    [HideInInspector]
    public AudioClip expTick;
    [HideInInspector]
    public AudioClip destroySound;
    [HideInInspector]
    public AudioClip clickMove;
    [HideInInspector]
    public AudioClip clickSelect;
    [HideInInspector]
    public AudioClip clickCancel;
    [HideInInspector]
    public AudioClip heartSound;
    [HideInInspector]
    public GameObject txtLoadingObj;
    [HideInInspector]
    public GameObject bEndOfDayConfirm;
    [HideInInspector]
    public GameObject heartParticleObj;
    [HideInInspector]
    public GameObject menuEndOfDay;
    /// <summary>
    /// solemnMapTarget is a Vector2 struct that starts at (0,0) until it is assigned.
    /// </summary>
    private Vector2 solemnMapTarget;
    [HideInInspector]
    public GameObject menuAirBalloon;
    [HideInInspector]
    public RectTransform solemnMap;
    [HideInInspector]
    public GameObject mapNodeSelector;
    [HideInInspector]
    public Transform barJournal;
    [HideInInspector]
    public GameObject panelHobbyDesc;
    [HideInInspector]
    public GameObject menuJournal;
    [HideInInspector]
    public GameObject panelJournalTownsfolk;
    [HideInInspector]
    public GameObject panelJournalHobbies;
    [HideInInspector]
    public GameObject panelJournalStats;
    [HideInInspector]
    public TMP_Text txtJournal;
    [HideInInspector]
    public TMP_Text txtJournalProgress;
    /// <summary>
    /// hangoutTalking differs from hangOutTalking, declared further down, only in the case of one
    /// letter. C# is case-sensitive and treats them as two separate fields.
    /// </summary>
    private bool hangoutTalking;
    [HideInInspector]
    public Sprite dewdropSprite;
    [HideInInspector]
    public GameObject mailboxObj;
    [HideInInspector]
    public GameObject menuMail;
    [HideInInspector]
    public GameObject mailNotif;
    [HideInInspector]
    public TMP_Text txtMailNotif;
    [HideInInspector]
    public GameObject panelReadMail;
    [HideInInspector]
    public TMP_Text txtMailDesc;
    [HideInInspector]
    public Image mailRewardImage;
    [HideInInspector]
    public TMP_Text txtMailRewardQ;
    [HideInInspector]
    public GameObject bAcceptMail;
    [HideInInspector]
    public GameObject bUnreadMail;
    [HideInInspector]
    public GameObject menuTownWishes;
    public Sprite lauraSadMouth;
    public Sprite lauraMessySad;
    public Sprite lauraMessy;
    [HideInInspector]
    public GameObject chickenBox;
    [HideInInspector]
    public GameObject fountainBox;
    [HideInInspector]
    public GameObject canvasObj;
    [HideInInspector]
    public GameObject addEXPObj;
    /// <summary>
    /// generalShopLevel is public and serialized but hidden, so it starts from any stored value, or
    /// 0 if none was stored, and cannot be edited through the normal Inspector.
    /// </summary>
    [HideInInspector]
    public int generalShopLevel;
    private int delucaAnimalShopId;
    /// <summary>
    /// These four private strings start null, and Unity does not save them with the scene.
    /// </summary>
    private string mapData;
    private string mapDataObjectString;
    private string indoorMapDataObjectString;
    private string indoorMapDataObjectRotationString;
    [HideInInspector]
    public int curMuseumRoom;
    [HideInInspector]
    public int curMuseumWing;
    [HideInInspector]
    public GameObject inventoryParent;
    [HideInInspector]
    public Animation curActionSpriteAnim;
    [HideInInspector]
    public Sprite daltonStungMouth;
    [HideInInspector]
    public Sprite daltonStung;
    [HideInInspector]
    public Sprite daltonAppleMouth;
    [HideInInspector]
    public Sprite daltonApple;
    [HideInInspector]
    public Sprite daltonBigEyes;
    [HideInInspector]
    public TMP_Text txtLocation;
    [HideInInspector]
    public GameObject panelLocation;
    [HideInInspector]
    public Animator panelTalkAnimator;
    private int potentialDonationID;
    [HideInInspector]
    public Sprite trans;
    [HideInInspector]
    public GameObject museumRoomObj;
    [HideInInspector]
    public GameObject museumMidLeftObj;
    [HideInInspector]
    public GameObject museumMidRightObj;
    private bool inMyHouse;
    [HideInInspector]
    public Transform Objects;
    private bool sitting;
    private Vector3 lastPositionBeforeSitting;
    private bool playingFountain;
    private bool playingChickens;
    [HideInInspector]
    public Transform particleWaterObj;
    /// <summary>
    /// Only the Transform next to this field is serialized. The private ParticleSystem gets nothing
    /// from the Editor and stays null until code assigns it.
    /// </summary>
    private ParticleSystem particleWater;
    [HideInInspector]
    public GameObject whiteSquareObj;
    private bool talkingToSelf;
    [HideInInspector]
    public GameObject portraitObj;
    [HideInInspector]
    public Animation pointerHandParentAnim;
    private bool showingErrorMessage;
    [HideInInspector]
    public TMP_Text txtErrorMessage;
    public GameObject errorMessageObj;
    private bool loweringTile;
    private int releasedButtonCounter;
    private int pickedUpChestRewardID;
    private int pickedUpChestRewardQ;
    private GameObject curChestObj;
    private int curChestIndex;
    private bool openingChest;
    private bool talkPhasing;
    private string lastTownsfolkInteractedWith;
    private int expRunningTotal;
    private string keyboardTag;
    [HideInInspector]
    public GameObject keyboardBlock;
    [HideInInspector]
    public GameObject bKeyboardDelete;
    private string keyboardString;
    [HideInInspector]
    public GameObject menuKeyboard;
    private bool canContinueWithConversation;
    [HideInInspector]
    public SpriteRenderer exclamationBoxChildImage;
    [HideInInspector]
    public Sprite questionMarkSprite;
    [HideInInspector]
    public Sprite exclamationSprite;
    private bool quittingGame;
    [HideInInspector]
    public GameObject exclamationBox;
    [HideInInspector]
    public GameObject menuTop;
    [HideInInspector]
    public GameObject menuUnlock;
    [HideInInspector]
    public Image unlockImage;
    [HideInInspector]
    public TMP_Text txtUnlock;
    [HideInInspector]
    public TMP_Text txtUnlockName;
    private bool canAcceptUnlock;
    [HideInInspector]
    public GameObject panelTools;
    [HideInInspector]
    public GameObject panelInventoryIcons;
    [HideInInspector]
    public GameObject buildIconParent;
    private bool sayingYesToMiniQuestion;
    private int miniQuestionType;
    private GameObject objectToDestroy;
    [HideInInspector]
    public TMP_Text txtQuestionDestroy;
    public GameObject panelMiniQuestion;
    [HideInInspector]
    public GameObject buttonYes;
    [HideInInspector]
    public GameObject buttonNo;
    private int lastTopInventoryButtonSelected;
    [HideInInspector]
    public GameObject verticalArrow;
    private int curItemStand;
    private bool placingItemStand;
    private bool givingAnimalFood;
    private int pickedUpBloomLevel;
    /// <summary>
    /// Like limitFPSCoroutine, this field can keep a running coroutine's enumerator so that the
    /// same instance can be passed to StopCoroutine.
    /// </summary>
    private IEnumerator blinkCoroutine;
    [HideInInspector]
    public Image blinkObj;
    [HideInInspector]
    public Image mouth;
    private int curTalkingNPC;
    private int curPortrait;
    [HideInInspector]
    public Image portrait;
    private bool question;
    [HideInInspector]
    public TMP_Text txtBuildPage;
    [HideInInspector]
    public TMP_Text txtInventoryPage;
    private int curSpawnItem;
    [HideInInspector]
    public Transform particleChopWoodObj;
    /// <summary>
    /// As with particleWater, only the serialized Transform above comes from the scene, and this
    /// private ParticleSystem starts null.
    /// </summary>
    private ParticleSystem particleChopWood;
    [HideInInspector]
    public GameObject axeObj;
    [HideInInspector]
    public Sprite inventoryTopSprite0;
    [HideInInspector]
    public Sprite inventoryTopSprite1;
    [HideInInspector]
    public TMP_Text txtHoverToolTip;
    [HideInInspector]
    public Transform hoverToolTip;
    [HideInInspector]
    public GameObject menuBuildCost;
    private int curCalendarChildObj;
    [HideInInspector]
    public TMP_Text txtCalendarSelectedEvent;
    [HideInInspector]
    public GameObject calendarPointer;
    [HideInInspector]
    public GameObject menuCalendar;
    [HideInInspector]
    public GameObject Dialogue_Arrow;
    [HideInInspector]
    public GameObject bugObj;
    [HideInInspector]
    public GameObject fishObj;
    [HideInInspector]
    public GameObject menuBuildOptionsTop;
    [HideInInspector]
    public GameObject menuBuildOptions;
    [HideInInspector]
    public GameObject menuEditMode;
    [HideInInspector]
    public GameObject menuInteract;
    [HideInInspector]
    public GameObject menuMain;
    [HideInInspector]
    public GameObject menuInventory;
    [HideInInspector]
    public GameObject menuFriends;
    [HideInInspector]
    public GameObject menuTalk;
    [HideInInspector]
    public Transform particlePlaceTransform;
    /// <summary>
    /// particlePlace is private, so it is not filled from particlePlaceTransform or from the Editor
    /// and stays null until code assigns it.
    /// </summary>
    private ParticleSystem particlePlace;
    [HideInInspector]
    public GameObject selectorTopObject;
    [HideInInspector]
    public GameObject panelOutdoorButtons;
    [HideInInspector]
    public GameObject panelIndoorButtons;
    [HideInInspector]
    public GameObject buildOptionBar;
    [HideInInspector]
    public TMP_Text txtBuildOptionName;
    [HideInInspector]
    public GameObject CharactersParentObj;
    [HideInInspector]
    public Sprite spriteEditRoomSelector2;
    [HideInInspector]
    public Sprite spriteEditRoomSelector1;
    [HideInInspector]
    public Sprite spriteEditRoomSelector0;
    [HideInInspector]
    public Animator editRoomSelectorSpriteAnimator;
    [HideInInspector]
    public TilemapCollider2D waterCollider;
    [HideInInspector]
    public TilemapCollider2D stairsCollider;
    [HideInInspector]
    public Transform tileHoverObj;
    [HideInInspector]
    public SpriteRenderer tileHoverSpriteRenderer;
    /// <summary>
    /// Six stair-edge sprites in two variants, each with plain, autumn and winter versions. Unlike
    /// most neighbouring fields these stay visible in the Inspector.
    /// </summary>
    public Sprite edgeForStairs2Autumn;
    public Sprite edgeForStairs1Autumn;
    public Sprite edgeForStairs2Winter;
    public Sprite edgeForStairs1Winter;
    public Sprite edgeForStairs2;
    public Sprite edgeForStairs1;
    [HideInInspector]
    public GameObject testSquare;
    /// <summary>
    /// A LayerMask with no stored value has value 0, which matches no layers, so a physics query
    /// filtered by it finds nothing. For example, a mask holding layers 8 and 9 has value
    /// (1&lt;&lt;8)|(1&lt;&lt;9) = 768.
    /// </summary>
    [HideInInspector]
    public LayerMask elevationMask;
    [HideInInspector]
    public GameObject panelFlooring;
    [HideInInspector]
    public GameObject panelNature;
    private bool destroyingChest;
    [HideInInspector]
    public GameObject panelStructures;
    [HideInInspector]
    public GameObject stairs;
    [HideInInspector]
    public GameObject curActionObj;
    [HideInInspector]
    public GameObject bInfo;
    [HideInInspector]
    public GameObject panelJournalInfo;
    [HideInInspector]
    public GameObject panelJournalSkill;
    [HideInInspector]
    public GameObject arrowUp;
    [HideInInspector]
    public GameObject arrowDown;
    [HideInInspector]
    public Animation panelScrollAnim;
    [HideInInspector]
    public TMP_Text txtHoverName;
    [HideInInspector]
    public TMP_Text txtSmallDesc;
    [HideInInspector]
    public TMP_Text txtSmallName;
    [HideInInspector]
    public GameObject bUnique;
    [HideInInspector]
    public Animation dewdropAnim;
    [HideInInspector]
    public Animation dayEXPObjAnim;
    [HideInInspector]
    public SpriteRenderer selectorSprite;
    [HideInInspector]
    public GameObject editRoomSelector;
    [HideInInspector]
    public GameObject musicBox;
    [HideInInspector]
    public GameObject dayLightObj;
    [HideInInspector]
    public GameObject nightLightObj;
    [HideInInspector]
    public TMP_Text txtDayOfWeek;
    [HideInInspector]
    public TMP_Text txtDaysPlayed;
    [HideInInspector]
    public GameObject barDayEXP;
    [HideInInspector]
    public Animation playerParent;
    [HideInInspector]
    public TMP_Text txtDew;
    [HideInInspector]
    public SpriteRenderer playerSkin;
    [HideInInspector]
    public SpriteRenderer playerHair;
    [HideInInspector]
    public SpriteRenderer playerOutfit;
    [HideInInspector]
    public LayerMask doorMask;
    [HideInInspector]
    public GameObject indoorObj;
    [HideInInspector]
    public GameObject mapObj;
    [HideInInspector]
    public GameObject fadeObj;
    [HideInInspector]
    public Animator bobberAnim;
    [HideInInspector]
    public GameObject bobber;
    [HideInInspector]
    public GameObject pickup;
    [HideInInspector]
    public SpriteRenderer skinSpriteObj;
    [HideInInspector]
    public SpriteRenderer hairSpriteObj;
    [HideInInspector]
    public SpriteRenderer outfitSpriteObj;
    [HideInInspector]
    public GameObject fishingRodObj;
    [HideInInspector]
    public GameObject bugNetObj;
    [HideInInspector]
    public GameObject pickaxeObj;
    [HideInInspector]
    public TMP_Text txtInteractName;
    [HideInInspector]
    public GameObject bTalk;
    [HideInInspector]
    public GameObject bInventory;
    [HideInInspector]
    public GameObject bParty;
    [HideInInspector]
    public GameObject bFriends;
    [HideInInspector]
    public GameObject bJournal;
    [HideInInspector]
    public GameObject bOptions;
    [HideInInspector]
    public GameObject bQuitGame;
    /// <summary>
    /// Unlike elevationMask, doorMask and spawnMask, this mask has no HideInInspector, so its
    /// layers can be chosen in the Inspector.
    /// </summary>
    public LayerMask mask;
    [HideInInspector]
    public LayerMask spawnMask;
    [HideInInspector]
    public Transform playerTransform;
    [HideInInspector]
    public TMP_Text txtDialogueText;
    [HideInInspector]
    public TMP_Text txtDialogueName;
    [HideInInspector]
    public EventSystem eventSystem;
    /// <summary>
    /// The base tiles are hidden from the Inspector, unlike the seasonal sets above. The stairs
    /// come in tilled, stone and dirt tiles, and only the dirt one has autumn and winter versions
    /// among these fields.
    /// </summary>
    [HideInInspector]
    public TileBase tileFence;
    [HideInInspector]
    public TileBase tilledSoilTile;
    [HideInInspector]
    public TileBase stairTilledTile;
    [HideInInspector]
    public TileBase stairStoneTile;
    [HideInInspector]
    public TileBase stairDirtTile;
    [HideInInspector]
    public TileBase elevatedEdge1;
    [HideInInspector]
    public TileBase elevatedTile1;
    [HideInInspector]
    public TileBase elevatedEdge2;
    [HideInInspector]
    public TileBase elevatedTile2;
    [HideInInspector]
    public TileBase waterTile;
    /// <summary>
    /// Tilemap fields reference tilemap components in the scene. GetTile returns null for an empty
    /// cell, and HasTile returns false for the same cell.
    /// </summary>
    [HideInInspector]
    public Tilemap tilemapElevationHeight2;
    [HideInInspector]
    public Tilemap tilemapElevationHeight1;
    [HideInInspector]
    public Tilemap tilemapElevationEdges2;
    [HideInInspector]
    public Tilemap tilemapElevationEdges1;
    [HideInInspector]
    public Tilemap tilemapWater;
    [HideInInspector]
    public Tilemap tilemapTilledSoil;
    [HideInInspector]
    public Tilemap tilemapFlooring;
    [HideInInspector]
    public Tilemap tilemapFence;
    [HideInInspector]
    public Tilemap tilemapStairs;
    [HideInInspector]
    public Tilemap tilemapGrass;
    private Transform lastObjTransform;
    [HideInInspector]
    public AudioClip appleSound;
    [HideInInspector]
    public AudioClip gulpSound;
    [HideInInspector]
    public AudioClip sitSound;
    [HideInInspector]
    public AudioClip weedSound;
    [HideInInspector]
    public AudioClip meteoriteSound;
    [HideInInspector]
    public AudioClip errorSound;
    [HideInInspector]
    public AudioClip unlockSound;
    [HideInInspector]
    public AudioClip treeSound;
    [HideInInspector]
    public AudioClip chopSound;
    [HideInInspector]
    public AudioClip waterTileSound;
    [HideInInspector]
    public AudioClip poofSound0;
    [HideInInspector]
    public AudioClip poofSound1;
    [HideInInspector]
    public AudioClip clickSound2;
    [HideInInspector]
    public AudioClip clickSound;
    [HideInInspector]
    public AudioClip chestSound;
    [HideInInspector]
    public AudioClip doorSound;
    [HideInInspector]
    public AudioClip successSound;
    [HideInInspector]
    public AudioClip fishReadySound;
    [HideInInspector]
    public AudioClip reelInSound;
    [HideInInspector]
    public AudioClip fishingSound;
    [HideInInspector]
    public AudioClip bugNetSound;
    [HideInInspector]
    public AudioClip mineSound;
    [HideInInspector]
    public AudioClip itemSound;
    [HideInInspector]
    public AudioClip inventorySound;
    [HideInInspector]
    public AudioClip popSound;
    [HideInInspector]
    public AudioClip pingSound;
    private bool canAffordToBuild;
    /// <summary>
    /// Both spawn lists start null, not empty, and need a List assigned before Add or Count can be
    /// used.
    /// </summary>
    private List<Vector2> potentialBugSpawn;
    private List<Vector2> potentialFishSpawn;
    private bool overEdge;
    private int curBuildOption;
    private AudioSource audio;
    private int counter;
    private int curNPC;
    private int textCounter;
    private int textCounterNight;
    private bool onTopOfSomething;
    private GameObject onTopObj;
    private int timeOfDay;
    private GameObject potentialPickupObj;
    private string chestRewardName;
    private int pickupCounter;
    /// <summary>
    /// pickedUpObj is static, so the reference outlives a scene change. Once the object it points
    /// to is destroyed, Unity's overloaded == reports it equal to null even though the C# reference
    /// is still held.
    /// </summary>
    [HideInInspector]
    public static GameObject pickedUpObj;
    private bool hoveringOverObj;
    private bool canPlaceTile;
    private int lastHoverItem;
    private int currentHoverSkill;
    private int lastSelectedAction;
    private int lastSelectedItem;
    private int expNotificationCounter;
    private int curAudioCounter;
    private Sprite[] hobbySprite;
    private Sprite[] buildIconSprite;
    private Sprite[] buildTopSprite;
    private Sprite[] blinkSprite;
    private Sprite[] mouthSprite;
    private Sprite[] portraitSprite;
    private Sprite[] portraitSpriteBlush;
    private Sprite[] portraitSpriteCry;
    private Sprite[] calendarEventSprite;
    private Sprite[] fishingRodSprite;
    private Sprite[] bugNetSprite;
    private Sprite[] pickaxeSprite;
    private Sprite[] axeSprite;
    private Sprite[] skinSprite;
    private Sprite[] hairSprite;
    private Sprite[] outfitSprite;
    private Sprite[] buildOptionTopSprite;
    private Sprite[] itemSprite;
    private Sprite[] statSprite;
    private bool hangingOut;
    private int tempHangOutCounter;
    /// <summary>
    /// hangOutTalking is a separate field from hangoutTalking declared earlier, because the two
    /// names differ only in the case of the letter O.
    /// </summary>
    private int partySize;
    private bool hangOutTalking;
    private bool canShift;
    private bool canReelIn;
    private GameObject potentialCatch;
    private bool canCatchFish;
    private Vector2 lastOutsidePos;
    private bool inventoryFull;
    private bool overStairsOrFlooring;
    private bool removingFence;
    private bool removingFloor;
    private bool placedWaterTile;
    private bool firstWaterColliderReset;
    private bool justPlacedPickedUpObject;
    private GameObject lastSelectedObj;
    private GameObject tempObjectToPlace;
    /// <summary>
    /// RaycastHit2D is a struct. A miss leaves its collider null, and its implicit conversion to
    /// bool is false, so if (hit) tests whether the cast struck anything.
    /// </summary>
    private Vector2 nonEmptySpace;
    private RaycastHit2D nonEmptySpaceHit;
    private Vector2 objCheckRay;
    private RaycastHit2D objCheckRayHit;
    private Vector2 shoppingDistrictRay;
    private RaycastHit2D shoppingDistrictRayHit;
    private bool comingFromBottom;
    private bool showingDialogue;
    /// <summary>
    /// ShowDialogueCoroutine is an IEnumerator field, so it can keep the enumerator of a running
    /// coroutine and pass that same instance to StopCoroutine.
    /// </summary>
    private IEnumerator ShowDialogueCoroutine;
    private string curDialogueText;
    private string curTownsfolkName;
    private int curInventoryPage;
    [HideInInspector]
    public Dialogue dialogue;
    private bool refreshingDew;
    private GameObject willowObj;
    private int startingChestCounter;
    private IEnumerator ErrorMessageCoroutine;
    /// <summary>
    /// playerController is private and unserialized, so it stays null until code assigns it.
    /// </summary>
    private PlayerController playerController;
}
