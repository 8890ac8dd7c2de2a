/*
 * Routes the player's interact press to whatever stands in front of them, reading `facingDir` as
 * an index into the `doorObj` and `adjacentObj` arrays. The branches are checked in a fixed
 * priority: a door, then a fishing cast in progress, then water on layer 14, then villagers on
 * layer 9, then shops on layer 26, then general interactables on layer 10. Layer 10 objects are
 * sorted first by tag and then by object name. Most branches set the shared `interacting` flag
 * before they start a coroutine, speak a line or open a menu. A few paths that end without doing
 * anything clear `interacting` again instead.
 */
using UnityEngine;
using System.Collections;
using TMPro;

public partial class GameScript : MonoBehaviour {

/// <summary>
/// The first matching branch wins, so a door in the facing direction takes precedence over
/// everything else. An active fishing session likewise blocks every adjacent-object branch below
/// it.
/// </summary>
private void Interact(){

    //Door check
    if (doorObj[facingDir] != null){
        // A door named "airBalloonDoor" matches no action in this branch. Every other door's name
        // must parse as an int, because `int.Parse` throws on anything else. For example, a door
        // object named "3" sends the player to house 3.
        if (doorObj[facingDir].name != "airBalloonDoor"){
            int destinationHouse = int.Parse(doorObj[facingDir].name);
            // Inside house 21, door names are museum room numbers rather than house numbers. Those
            // are stored in `curMuseumRoom` and go through the museum transition instead of
            // `OpenDoor(house)`.
            if (isIndoor && curHouse == 21){
                curMuseumRoom = destinationHouse;
                // The door object is sent its own "OpenDoor" message before the transition
                // coroutine starts.
                doorObj[facingDir].SendMessage("OpenDoor");
                StartCoroutine(OpenMuseumDoor());
            } else {
                doorObj[facingDir].SendMessage("OpenDoor");
                StartCoroutine(OpenDoor(destinationHouse));
            }
        }

    } else if (fishing){

        // While fishing, a press does something only when `canReelIn` is set. Clearing it right
        // away means a second press cannot start another `ReelIn` coroutine. Presses at other
        // times during fishing fall into this branch and are swallowed.
        if (canReelIn){
            interacting = true;
            canReelIn = false;
            StartCoroutine(ReelIn());
        }

    } else if (adjacentObj[facingDir] != null && adjacentObj[facingDir].layer == 14 && !menuOpen && !building && !inEditMode && doneFading && !fishing && !interacting){

        // Layer 14 only says that something is adjacent. A cast also needs water at a point 0.2
        // units from the player along the facing direction.
        bool canFish = false;
        if (facingDir == 0){
            // Direction 0 probes below the player. For example, a player at (4, 7, 0) probes (4,
            // 6.8, 0).
            Vector3 fishPos = new Vector3 (playerTransform.position.x, playerTransform.position.y - 0.2f, playerTransform.position.z);
            if (HasWaterAtPos(fishPos)){
                canFish = true;
            }
        } else if (facingDir == 1){
            // Direction 1 probes 0.2 units toward negative x.
            Vector3 fishPos = new Vector3 (playerTransform.position.x - 0.2f, playerTransform.position.y, playerTransform.position.z);
            if (HasWaterAtPos(fishPos)){
                canFish = true;
            }
        } else if (facingDir == 2){
            // Direction 2 probes 0.2 units toward positive y.
            Vector3 fishPos = new Vector3 (playerTransform.position.x, playerTransform.position.y + 0.2f, playerTransform.position.z);
            if (HasWaterAtPos(fishPos)){
                canFish = true;
            }
        } else{ //east
            // Any other `facingDir` value, including 3, probes 0.2 units toward positive x.
            Vector3 fishPos = new Vector3 (playerTransform.position.x + 0.2f, playerTransform.position.y, playerTransform.position.z);
            if (HasWaterAtPos(fishPos)){
                canFish = true;
            }
        }
        
        // Fishing is gated by `toolLevel` index 4, which matches the Fishing index 4 used by the
        // hobby chests below. A level of zero gives only a spoken refusal.
        if (canFish){
            if (toolLevel[4] > 0){
                interacting = true;
                fishing = true;
                StartCoroutine(Fishing());
            } else {
                // `interacting` is set on the refusal path as well, so the spoken line counts as
                // an interaction.
                interacting = true;
                TalkToSelf("我还没有钓竿呢！");
            }
        }

    } else if (adjacentObj[facingDir] != null && adjacentObj[facingDir].layer == 9){

        //talk to villager
        int villagerID = GetTownsfolkID(adjacentObj[facingDir].name);

        // Layer 9 objects are villagers. The interact menu's labels and buttons are configured
        // first, and the menu is shown afterwards.
        txtTalk.text = "Talk";

        // The compliment button is hidden once a compliment has been given today, or for IDs above
        // 20. Otherwise it needs relationship level 3 or more, and `townsfolkCanRomance` picks the
        // label: 1 gives "Flirt", 2 gives "Date", and anything else gives "Compliment".
        if (complimentedToday || villagerID > 20){
            bCompliment.SetActive(false);
        } else {
            // The level check runs only for IDs 20 and below, so `townsfolkLevel` is indexed only
            // within that range here.
            if (townsfolkLevel[villagerID] >= 3){
                bCompliment.SetActive(true);
                if (townsfolkCanRomance[villagerID] == 1){
                    txtCompliment.text = "Flirt";
                } else if (townsfolkCanRomance[villagerID] == 2){
                    txtCompliment.text = "Date";
                } else {
                    txtCompliment.text = "Compliment";
                }
            } else {
                bCompliment.SetActive(false);
            }
        }

        // The hangout check uses a strict `< 20`. ID 20 can therefore show the compliment button
        // but never the hangout button.
        if (canHangOutToday && villagerID < 20){
            // A hangout needs the villager's level to reach their own threshold and
            // `discoverLevel[120 + villagerID]` to equal 2. For example, villager 5 checks
            // `discoverLevel[125]`.
            if (townsfolkLevel[villagerID] >= GetTownsfolkHangoutThreshold(villagerID) && discoverLevel[120+villagerID] == 2){
                bHangout.SetActive(true);
            } else {
                bHangout.SetActive(false);
            }
        } else {
            bHangout.SetActive(false);
        }

        // The menu-open sound plays at the volume stored in `MenuScript`.
        audio.PlayOneShot(inventorySound, MenuScript.soundEffectsVolume);

        // Gobby tags override the displayed name and hide both social buttons. This has to come
        // after the checks above, because these `SetActive(false)` calls undo whatever those
        // checks enabled.
        if (adjacentObj[facingDir].tag == "gobby"){
            txtInteractName.text = "Gobby";
            bHangout.SetActive(false);
            bCompliment.SetActive(false);
        } else if (adjacentObj[facingDir].tag == "gobbyTraveler"){
            txtInteractName.text = "Gobby Traveler";
            bHangout.SetActive(false);
            bCompliment.SetActive(false);
        } else if (adjacentObj[facingDir].tag == "gobbyMerchant"){
            txtInteractName.text = "Gobby Merchant";
            bHangout.SetActive(false);
            bCompliment.SetActive(false);
        } else {
            // For any other villager, the object's name is shown as-is.
            txtInteractName.text = adjacentObj[facingDir].name;
        }

        // "Stranger" is replaced by the stored `MenuScript.strangerName` once that name is
        // non-empty.
        if (adjacentObj[facingDir].name == "Stranger" && MenuScript.strangerName != string.Empty){
            txtInteractName.text = MenuScript.strangerName;
        }

        // `menuOpen` marks the interact menu as showing, which also stops the water branch above
        // from firing while it is open. The action prompt and the forge menu are hidden so only
        // the interact menu is visible.
        menuOpen = true;
        curActionObj.SetActive(false);
        menuInteract.SetActive(true);
        menuForge.SetActive(false);

        // Pending quest deliveries for this villager are checked each time their menu opens.
        CheckQuestDelivery(GetTownsfolkID(adjacentObj[facingDir].name));

        //talk
        StartCoroutine(DelayedSetButton(bTalk));
        
    } else if (adjacentObj[facingDir] != null && adjacentObj[facingDir].layer == 26){

        // Layer 26 objects are shops. `interacting` is set before the buy menu opens.
        interacting = true;

        //Merchant or DeLucaObject
        if (adjacentObj[facingDir].tag == "delucaItem"){
            // Deluca item and furniture objects carry their item ID as their name, and it is
            // passed along with a category string.
            MenuBuy(int.Parse(adjacentObj[facingDir].name), "delucaItem");
        } else if (adjacentObj[facingDir].tag == "delucaFurniture"){
            MenuBuy(int.Parse(adjacentObj[facingDir].name), "delucaFurniture");
        } else if (adjacentObj[facingDir].tag == "delucaAnimal"){
            // Animal stalls do not parse their name. They pass 0 with their own category instead.
            MenuBuy(0, "delucaAnimal");
        } else { //Merchants
            // Any other layer 26 object is treated as a merchant whose name must parse as an int
            // ID. It uses the single-argument `MenuBuy` overload.
            MenuBuy(int.Parse(adjacentObj[facingDir].name));
        }

    } else if (adjacentObj[facingDir] != null && adjacentObj[facingDir].layer == 10){ //Interactable

        // Layer 10 presses are ignored while an interaction is already running. Nearly every
        // branch below sets `interacting`, so repeated presses do nothing until it is cleared
        // elsewhere.
        if (!interacting){
            
            // In the two entrance areas, ore only produces a remark. Everywhere else, mining needs
            // `toolLevel` index 1, which matches the Mining hobby index.
            if (adjacentObj[facingDir].tag == "ore"){
                interacting = true;

                if (curLocation == "Forest Entrance"){
                    TalkToSelf("喔，真是块漂亮的石头！");
                } else if (curLocation == "Cavern Entrance"){
                    TalkToSelf("喔，真是块漂亮的石头！");
                } else {
                    if (toolLevel[1] > 0){
                        StartCoroutine(Mine());
                    } else {
                        TalkToSelf("我还没有趁手的工具呢！");
                    }
                }
            } else if (adjacentObj[facingDir].tag == "tool"){

                // Tool pickups map names to item IDs: gloves 720–722, pickaxes 723–725, axes
                // 726–728, bug nets 729–731 and rods 732–734, each in novice, silver, golden
                // order. An object tagged "tool" with an unlisted name leaves `interacting`
                // untouched.
                if (adjacentObj[facingDir].name == "Novice Axe"){
                    // Picking up a novice tool also empties the matching `generalShopItemID` slot
                    // (2 for the axe, 1 for the pickaxe, 0 for the gloves), but only if that slot
                    // still holds the same ID.
                    if (generalShopItemID[2] == 726){
                        generalShopItemID[2] = 0;
                    }
                    interacting = true;
                    AcquireTool(726);
                } else if (adjacentObj[facingDir].name == "Silver Axe"){
                    interacting = true;
                    AcquireTool(727);
                } else if (adjacentObj[facingDir].name == "Golden Axe"){
                    interacting = true;
                    AcquireTool(728);
                } else if (adjacentObj[facingDir].name == "Novice Pickaxe"){
                    if (generalShopItemID[1] == 723){
                        generalShopItemID[1] = 0;
                    }
                    interacting = true;
                    AcquireTool(723);
                } else if (adjacentObj[facingDir].name == "Silver Pickaxe"){
                    interacting = true;
                    AcquireTool(724);
                } else if (adjacentObj[facingDir].name == "Golden Pickaxe"){
                    interacting = true;
                    AcquireTool(725);
                } else if (adjacentObj[facingDir].name == "Novice Gloves"){
                    if (generalShopItemID[0] == 720){
                        generalShopItemID[0] = 0;
                    }
                    interacting = true;
                    AcquireTool(720);
                } else if (adjacentObj[facingDir].name == "Silver Gloves"){
                    interacting = true;
                    AcquireTool(721);
                } else if (adjacentObj[facingDir].name == "Golden Gloves"){
                    interacting = true;
                    AcquireTool(722);
                } else if (adjacentObj[facingDir].name == "Novice Fishing Rod"){
                    interacting = true;
                    AcquireTool(732);
                } else if (adjacentObj[facingDir].name == "Silver Fishing Rod"){
                    interacting = true;
                    AcquireTool(733);
                } else if (adjacentObj[facingDir].name == "Golden Fishing Rod"){
                    interacting = true;
                    AcquireTool(734);
                } else if (adjacentObj[facingDir].name == "Novice Bug Net"){
                    interacting = true;
                    AcquireTool(729);
                } else if (adjacentObj[facingDir].name == "Silver Bug Net"){
                    interacting = true;
                    AcquireTool(730);
                } else if (adjacentObj[facingDir].name == "Golden Bug Net"){
                    interacting = true;
                    AcquireTool(731);
                }

            } else if (adjacentObj[facingDir].tag == "wood"){
                // Trees tagged "wood" give only a remark in Forest Entrance, Cavern Entrance and
                // Deluca. In other places, chopping needs `toolLevel` index 2, which matches the
                // Woodcutting hobby index.
                interacting = true;

                if (curLocation == "Forest Entrance"){
                    TalkToSelf("这棵树真不错。在这片无尽森林里有很多东西可以砍！");
                } else if (curLocation == "Cavern Entrance"){
                    TalkToSelf("哇，魔尘塔！我可以在魔尘洞窟里开采。");
                } else if (curLocation == "Deluca"){
                    TalkToSelf("我想这棵树是用来装饰的。我可能不应该砍它……");
                } else {
                    if (toolLevel[2] > 0){
                        StartCoroutine(ChopWood());
                    } else {
                        TalkToSelf("我还没有趁手的工具呢！");
                    }
                }
            } else if (adjacentObj[facingDir].tag == "museumStand"){
                // The stand's name is its display number. The item index it maps to depends on the
                // player's height, which tells the lower and upper museum floors apart.
                interacting = true;
                int displayID = int.Parse(adjacentObj[facingDir].name);
                int museumItemIndex = 0;

                // Below y 0.5, the display number is the item index itself. At 0.5 or above, it is
                // offset by `GetMuseumStandBaseID`.
                if (playerTransform.position.y < .5f){ // LOWER LEVEL
                    museumItemIndex = displayID;
                } else { // UPPER LEVEL
                    museumItemIndex = GetMuseumStandBaseID() + displayID;
                }

                //Rare Items 
                if (playerTransform.position.y > .8f){
                    // Above y 0.8, in rooms 0 and 1, displays numbered 5 and up are shifted by 15
                    // into the rare range. For example, with a base ID of 40, display 6 at y 1.0
                    // in room 0 maps to 40 + 6 + 15 = 61.
                    if ((curMuseumRoom == 0 || curMuseumRoom == 1) && displayID >= 5){
                        museumItemIndex = museumItemIndex + 20 - 5;
                    }
                }

                // A donated slot shows its description. If the player holds the item (`inventory`
                // is indexed by the same item ID), it is remembered in `potentialDonationID` for
                // the yes/no question of type 2. Otherwise the player is told what belongs there.
                if (museumDonatedItem[museumItemIndex]){
                    TalkToSelf(GetMuseumDesc(museumItemIndex));
                } else {
                    if (inventory[museumItemIndex] > 0){
                        potentialDonationID = museumItemIndex;
                        AskMiniQuestion("\"" + GetItemName(museumItemIndex) + "\" goes here. Will you donate one?", 2);
                    } else {
                        // Indices 300 through 319 get the "very rare item" wording.
                        if (museumItemIndex >= 300 && museumItemIndex < 320){
                            TalkToSelf("\"" + GetItemName(museumItemIndex) + "\" can be donated here. This is a very rare item!");
                        } else {
                            TalkToSelf("\"" + GetItemName(museumItemIndex) + "\" can be donated here. I'll find one eventually!");
                        }
                    }
                }

            } else if (adjacentObj[facingDir].tag == "stand"){
                interacting = true;
                // Item stands also carry their index as their name, so a non-numeric name throws.
                int itemIndex = int.Parse(adjacentObj[facingDir].name);
                ItemStand(itemIndex);
            
            } else if (adjacentObj[facingDir].tag == "tarottChest"){
                //do nothing
            
            } else if (adjacentObj[facingDir].tag == "weed" && adjacentObj[facingDir].name != "Heart Clover"){
                // A weed named "Heart Clover" skips this branch and every later tag check. It then
                // reaches the name switch, where it calls `HeartClover` instead of `PickUpWeeds`.
                interacting = true;
                StartCoroutine(PickUpWeeds());
            } else if (adjacentObj[facingDir].tag == "chair"){
                interacting = true;
                // Chairs handle the interaction themselves through their "Request" message.
                adjacentObj[facingDir].SendMessage("Request");
            } else if (adjacentObj[facingDir].tag == "tree"){
                interacting = true;

                // Trees, crops and "web" objects all need `toolLevel` index 0, which matches the
                // Gathering hobby index.
                if (toolLevel[0] > 0){
                    StartCoroutine(ShakeTree());
                } else {
                    TalkToSelf("我还没有趁手的工具呢！");
                }
                
            } else if (adjacentObj[facingDir].tag == "crop"){
                interacting = true;

                if (toolLevel[0] > 0){
                    StartCoroutine(PickCrop());
                } else {
                    TalkToSelf("我还没有趁手的工具呢！");
                }

            } else if (adjacentObj[facingDir].tag == "bed"){
                interacting = true;
                // The bed works only when `inMyHouse` is set. Any other bed just gives a remark.
                if (inMyHouse){
                    Bed();
                } else {
                    TalkToSelf("我怎么在这里谁啊，这又不是我的床！");
                }

            } else if (adjacentObj[facingDir].tag == "chicken"){
                // The name is an ID shared by the `farmAnimal` arrays. A pending want is served
                // first, then a ready drop is collected, and otherwise a remark is chosen by
                // level: below 10, 10–24, or 25 and up. For example, level 12 gets the middle
                // line.
                interacting = true;
                int ID = int.Parse(adjacentObj[facingDir].name);
                if (farmAnimalWant[ID] > 0){
                    GiveAnimalFood(ID);
                } else if (farmAnimalDrop[ID] > 0){
                    StartCoroutine(AnimAcquireAnimalDrop(ID));
                } else {
                    if (farmAnimalLevel[ID] < 10){
                        TalkToSelf("小鸡高兴地在地上啄来啄去。（等级" + farmAnimalLevel[ID] + ")");
                    } else if (farmAnimalLevel[ID] < 25){
                        TalkToSelf("The Squire Chicken stares intensely at the sky. Perhaps this creature is magical!? (Level " + farmAnimalLevel[ID] + ")");
                    } else {
                        TalkToSelf("鸡王骄傲地站着。真是只雄伟的动物！（等级" + farmAnimalLevel[ID] + ")");
                    }
                }

            } else if (adjacentObj[facingDir].tag == "cow"){
                // Cows use the same want, drop, then level order as chickens, with their own
                // lines.
                interacting = true;
                int ID = int.Parse(adjacentObj[facingDir].name);
                if (farmAnimalWant[ID] > 0){
                    GiveAnimalFood(ID);
                } else if (farmAnimalDrop[ID] > 0){
                    StartCoroutine(AnimAcquireAnimalDrop(ID));
                } else {
                    if (farmAnimalLevel[ID] < 10){
                        TalkToSelf("这头奶牛舔了我一大口！我觉得她喜欢我！（等级" + farmAnimalLevel[ID] + ")");
                    } else if (farmAnimalLevel[ID] < 25){
                        TalkToSelf("The Lady Cow moos playfully. Perhaps this creature is magical!? (Level " + farmAnimalLevel[ID] + ")");
                    } else {
                        TalkToSelf("奶牛皇后轻轻地碰了碰我的手，好像要让我知道她是这里的主人。（等级" + farmAnimalLevel[ID] + ")");
                    }
                }

            } else if (adjacentObj[facingDir].tag == "pig"){
                // Pigs share the same order and level bands.
                interacting = true;
                int ID = int.Parse(adjacentObj[facingDir].name);
                if (farmAnimalWant[ID] > 0){
                    GiveAnimalFood(ID);
                } else if (farmAnimalDrop[ID] > 0){
                    StartCoroutine(AnimAcquireAnimalDrop(ID));
                } else {
                    if (farmAnimalLevel[ID] < 10){
                        TalkToSelf("这头猪整天在泥里滚来滚去，身上脏兮兮的！（等级" + farmAnimalLevel[ID] + ")");
                    } else if (farmAnimalLevel[ID] < 25){
                        TalkToSelf("The Oinky Pig starts playing in the grass. Perhaps this creature is magical!? (Level " + farmAnimalLevel[ID] + ")");
                    } else {
                        TalkToSelf("The Abyssal Pig is sniffing the ground looking for rare items! (Level " + farmAnimalLevel[ID] + ")");
                    }
                }
            } else if (adjacentObj[facingDir].tag == "sheep"){
                // Sheep share the same order and level bands.
                interacting = true;
                int ID = int.Parse(adjacentObj[facingDir].name);
                if (farmAnimalWant[ID] > 0){
                    GiveAnimalFood(ID);
                } else if (farmAnimalDrop[ID] > 0){
                    StartCoroutine(AnimAcquireAnimalDrop(ID));
                } else {
                    if (farmAnimalLevel[ID] < 10){
                        TalkToSelf("这头羊非常平静和放松。它的毛好柔软！（等级" + farmAnimalLevel[ID] + ")");
                    } else if (farmAnimalLevel[ID] < 25){
                        TalkToSelf("The Candy Sheep is fluffy and pink. Perhaps this creature is magical!? (Level " + farmAnimalLevel[ID] + ")");
                    } else {
                        TalkToSelf("The Black Sheep is shaking its fluffy fur. I think it wants me to pet it! (Level " + farmAnimalLevel[ID] + ")");
                    }
                }
            
            } else {
                // Any other layer 10 object is dispatched by name. `interacting` is set first, and
                // the cases that end without an interaction set it back to false.
                interacting = true;
                switch (adjacentObj[facingDir].name){
               // An object with an empty name still gets a puzzled remark.
               case "": TalkToSelf("哈？这是什么！？"); break;
               // The first argument is the hobby index (0 Gathering through 9 Tarott Monster) and
               // the second is the level the chest requires, 50 or 99.
               case "Gathering 50": TryOpeningHobbyChest(0, 50); break;
               case "Mining 50": TryOpeningHobbyChest(1, 50); break;
               case "Woodcutting 50": TryOpeningHobbyChest(2, 50); break;
               case "Bug Catching 50": TryOpeningHobbyChest(3, 50); break;
               case "Fishing 50": TryOpeningHobbyChest(4, 50); break;
               case "Farming 50": TryOpeningHobbyChest(5, 50); break;
               case "Cooking 50": TryOpeningHobbyChest(6, 50); break;
               case "Crafting 50": TryOpeningHobbyChest(7, 50); break;
               case "Merchanting 50": TryOpeningHobbyChest(8, 50); break;
               case "Tarott Monster 50": TryOpeningHobbyChest(9, 50); break;
               case "Gathering 99": TryOpeningHobbyChest(0, 99); break;
               case "Mining 99": TryOpeningHobbyChest(1, 99); break;
               case "Woodcutting 99": TryOpeningHobbyChest(2, 99); break;
               case "Bug Catching 99": TryOpeningHobbyChest(3, 99); break;
               case "Fishing 99": TryOpeningHobbyChest(4, 99); break;
               case "Farming 99": TryOpeningHobbyChest(5, 99); break; 
               case "Cooking 99": TryOpeningHobbyChest(6, 99); break;
               case "Crafting 99": TryOpeningHobbyChest(7, 99); break;
               case "Merchanting 99": TryOpeningHobbyChest(8, 99); break;
               case "Tarott Monster 99": TryOpeningHobbyChest(9, 99); break;
               case "Heart Clover": HeartClover(); break;
               // Tutorial markers are destroyed as they trigger, so each marker object can start
               // its tutorial only once.
               case "Tutorial0": Destroy(adjacentObj[facingDir]); Tutorial(0); break;
               case "Tutorial1": Destroy(adjacentObj[facingDir]); Tutorial(1); break;
               case "Suit of Armor": TalkToSelf("一副锃亮的骑士盔甲！"); break;
               case "Golden Dewdrop": TalkToSelf("腰缠万贯的象征。"); break;
               case "Crossroads Post": TalkToSelf("选择人少走的路。或许能有与众不同的体验！"); break;
               case "Dark Golem": TalkToSelf("黑暗巫师麾下魔兽的雕像。真吓人！"); break;
               case "Pink Orchid": TalkToSelf("代表着优雅和美丽的异国花卉！"); break;
               case "Epic Card Display": TalkToSelf("展示柜上摆满了琳琅满目的珍稀魔兽塔罗牌。"); break;
               case "Candy Case": TalkToSelf("装满美味糖果的盒子。有棒棒糖，酸酸糖和彩虹糖！"); break;
               case "House Crest": TalkToSelf("亮闪闪的皇室徽章。上面甚至还有条三头龙！"); break;
               case "Celestial Slug": TalkToSelf("一只似乎来自异界的鼻涕虫。"); break;
               case "Grandwizard Wand": TalkToSelf("索伦最强法师才能使用的高贵魔杖。"); break;
               case "Dumbbell": TalkToSelf("能增强力量的大型配重物。好重啊！"); break;
               case "Hot Tub": TalkToSelf("热水浴能舒缓人的身心。放松的好方法！"); break;
               case "Dragon Egg": TalkToSelf("我还以为龙都灭绝了！这枚蛋会不会孵出来呢…"); break;
               case "Fisherman Trophy": TalkToSelf("赏赐给最强渔夫的礼物。"); break;
               case "Sword of Legend": TalkToSelf("据说斩杀黑暗巫师的就是这把剑。"); break;
               case "Mighty Ficus": TalkToSelf("坚不可摧且永远会生长的小小植物！"); break;
               case "Pet Cave Spider": TalkToSelf("蜘蛛淘气地跳着舞。我得小心点，这些小东西会咬人！"); break;
               case "Princess Wardrobe": TalkToSelf("公主用的衣柜。上面刻着狮子和女巫！"); break;
               case "Fire Chest": TalkToSelf("我想打开看看，但太烫手了！"); break;
               case "Arts and Crafts": TalkToSelf("培养创造性的制作台。有好多各式各样的东西！"); break;
               case "Glowing Rock": TalkToSelf("散发着美丽光芒的奇怪石头。或许是珍稀矿石？"); break;
               case "Deluca Circus Ball": TalkToSelf("德卢卡流动马戏团用的球。好大！"); break;
               case "Hammock": TalkToSelf("适合慵懒日子的放松家具。"); break;
               case "Fancy Piano": TalkToSelf("为音乐家准备的精密乐器。可拆卸的零件就有10000多个！"); break;
               case "Living Lamp": TalkToSelf("哇，在发光唉！肯定是稀有植物！"); break;
               case "Weird Wardrobe": TalkToSelf("用极其稀有的怪怪木制成的衣柜。"); break;
               case "Paper Plane": TalkToSelf("什么是\"飞机\"？某种新飞空艇吗？"); break;
               case "Odd Mask": TalkToSelf("这到底是什么东西？看起来怪怪的！"); break;
               case "Kokonut Statue": TalkToSelf("可爱狗狗可可的雕像！"); break;
               case "Little Sprout": TalkToSelf("小小的树苗总有长成参天大树的一天！"); break;
               case "Golden Harp": TalkToSelf("能演奏出舒缓乐曲的美丽乐器！"); break;
               case "Stack of Donuts": TalkToSelf("毛绒绒的破败巨塔。"); break;
               case "Glamorous Mirror": TalkToSelf("一面澄澈的镜子，另一面有个面容俊美的人。"); break;
               case "Obsidian Shrine": TalkToSelf("一堆黑曜石砖块。用手破坏至少要250秒！"); break;
               case "Blue Pansy": TalkToSelf("代表智慧的蓝色花朵！"); break;
               case "Yellow Pansy": TalkToSelf("代表热情的黄色花朵！"); break;
               case "Red Pansy": TalkToSelf("代表力量的红色花朵！"); break;
               case "Desert Cactus": TalkToSelf("啊！刺到手指了！"); break;
               case "Onion Plush": TalkToSelf("可爱柔软的绒毛玩具。不过有股怪味…"); break;
               case "Slime Plush": TalkToSelf("哇，太现实了！甚至还裹上了软泥！"); break;
               case "Toy Bear": TalkToSelf("柔软的毛绒玩具。好想抱抱它！"); break;
               case "Fish Tank": TalkToSelf("成群的可爱小鱼游来游去！"); break;
               case "Plant Research Set": TalkToSelf("各式各样的植物和种子。对大自然有浓厚兴趣的人肯定喜欢这里！"); break;
               case "Alchemy Set": TalkToSelf("药剂，各种配料，还有…那些难道是虫子！？"); break;
               case "Solemn Clock": TalkToSelf("漂亮的时钟！它曾经的主人是为乐于助人的小伙子。"); break;
               case "Nightstand": TalkToSelf("普通的床头柜。"); break;
               case "Dresser": TalkToSelf("任何潮流人士都必备的家具！"); break;
               case "Coming Soon": TalkToSelf("\"This Content is not available yet.Coming soon!\""); break;
               case "Deluca Sign": TalkToSelf("\"欢迎来到港口城市德卢卡！商人们会在双休日出售各种各样的新商品和家具。祝旅途顺利！\""); break;
               // Shop and decor signs build their text around the current `TownName()`.
               case "Shop Sign": TalkToSelf("\"欢迎来到" + TownName() + "杂货铺！周二和周四本店会出售各种新商品和家具。\""); break;
               case "Decor Sign": TalkToSelf("\"欢迎来到" + TownName() + "的装饰店！周二和周四本店会出售各种新商品和家具。\""); break;
               case "Item Merchant": TalkToSelf("道具商人翩翩起舞，希望能吸引来新的顾客。"); break;
               case "Furniture Merchant": TalkToSelf("家具商人纵情扭动，希望能比过道具商人。"); break;
               case "Animal Merchant": TalkToSelf("动物商人的电臀前后摇摆—常见的销售策略。"); break;
               // While `headChicken` is already active, this event only releases `interacting`.
               // Otherwise the event object is destroyed, adjacency is recomputed so `adjacentObj`
               // stops pointing at it, and `interacting` is released by a delayed coroutine.
               case "chickenEvent": if (headChicken.activeSelf){
                interacting = false;
               } else {
                audio.PlayOneShot(chickenSound, MenuScript.soundEffectsVolume);
                Destroy(adjacentObj[facingDir]);
                AdjacentObjectCheck();
                headChicken.SetActive(true);
                StartCoroutine(DelayedSetInteracting());
               } break;
               // The cow event follows the same removal steps and also adds to the event score.
               case "Cow Event": audio.PlayOneShot(cowSound, MenuScript.soundEffectsVolume);
                Destroy(adjacentObj[facingDir]);
                AdjacentObjectCheck();
                AddScoreEvent();
                StartCoroutine(DelayedSetInteracting()); break;
               case "Cow Rancher": TalkToSelf("牧场主着急了！他的牛都躲着他。"); break;
               case "Cow Sassy": TalkToSelf("而牧场主只抓到了一头牛。麻烦大了！"); break;
               case "Chicken Traveler": TalkToSelf("鸡禽旅行者在寻找开拓殖民地的新地方。千万别来我的镇子！"); break;
               case "Traveler Sack": TalkToSelf("A sack full of Chicken food and supplies. I wonder where they are traveling to?"); break;
               case "Event Sign": EventSign(); break;
               case "Event Rewards": EventRewards(); break;
               case "Museum Poster": MuseumPoster(); break;
               case "Gobby Card": TalkToSelf("怪客戈哔似乎有点害羞。他可能不想和我说话！"); break;
               case "Card Binder": ErrorMessage("This content will be implemented in a future update!"); interacting = false; break;
               case "Card Case Large": TalkToSelf("展示柜上摆满了琳琅满目的魔兽塔罗牌。看起来酷毙了！"); break;
               case "Card Case": TalkToSelf("这里有好多魔兽塔罗牌！哇，那张还亮闪闪的呢！"); break;
               case "Dew Orb": TalkToSelf("能让我的商品在集市卖出更多露珠的神奇水晶球！"); break;
               case "Moonstone": TalkToSelf("一块蕴含着魔力的石头。居民现在能在采石场发现珍稀飞龙石了！"); break;
               case "Sunstone": TalkToSelf("一块蕴含着魔力的石头。居民现在能在采石场发现珍稀龙石了！"); break;
               case "White Lodestone": TalkToSelf("一块蕴含着魔力的石头。居民现在能在采石场发现更多矿藏了！"); break;
               case "Leif Totem": TalkToSelf("只要小镇里有这个珍稀图腾，即使树桩也有长成雷夫树的可能。"); break;
               case "Alm Totem": TalkToSelf("只要小镇里有这个珍稀图腾，即使树桩也有长成艾姆树的可能。"); break;
               case "Quarry": TalkToSelf("这里是" + TownName() + "采石场。开采矿藏的好去处！"); break;
               case "Casino Note": TalkToSelf("\"欢迎来到德卢卡赌场。请理智赌博！\""); break;
               case "Gobby Fisherman": TalkToSelf("戈哔渔夫紧紧盯着水面。"); break;
               case "Wither Weed": TalkToSelf("是凋零草！或许几天后就枯萎了…"); break;
               case "Auction House Note": TalkToSelf("\"欢迎来到拍卖行，购买高端家具和商品的好去处！\""); break;
               // The note reads `discoverLevel[724]`, the same entry the Pickaxe Chest unlocks, so
               // its text changes once that chest is opened.
               case "Cavern Note": if (discoverLevel[724] == 0){
                TalkToSelf("\"附近有秘密宝藏。在墙后和墙里找找看！\"\n-托德");
               } else {
                TalkToSelf("\"恭喜找到宝藏的人！\"\n-托德");
               } break;
               // Treasure chests unlock their tool only if it is not yet discovered. In both cases
               // the chest is deactivated rather than destroyed, and adjacency is recomputed.
               case "Fishing Pole Chest": if (discoverLevel[733] == 0){
                Unlock(733);
               }
               adjacentObj[facingDir].SetActive(false);
               AdjacentObjectCheck(); break;
               // The pickaxe chest follows the same steps for ID 724.
               case "Pickaxe Chest": if (discoverLevel[724] == 0){
                Unlock(724);
               }
               adjacentObj[facingDir].SetActive(false);
               AdjacentObjectCheck(); break;
               // The axe chest follows the same steps for ID 727.
               case "Axe Chest": if (discoverLevel[727] == 0){
                Unlock(727);
               }
               adjacentObj[facingDir].SetActive(false);
               AdjacentObjectCheck(); break;
               case "Spin Machine": SpinMachine(); break;
               case "Slot Machine": SlotMachine(); break;
               case "Casino Tree": TalkToSelf("德卢卡的众多海洋植物之一。闻起来有海洋的味道！"); break;
               case "Clover Statue": TalkToSelf("一座能吸引稀有爱心三叶草的美丽雕像！"); break;
               case "Fossil Statue": TalkToSelf("美丽的雕像，能让矿石在集市的售价翻倍！"); break;
               case "Log Statue": TalkToSelf("美丽的雕像，能让木头在集市的售价翻倍！"); break;
               case "Bee Statue": TalkToSelf("美丽的雕像，增加捕捉稀有昆虫的几率！"); break;
               case "Anchor Statue": TalkToSelf("美丽的雕像，增加捕捉稀有鱼类的几率！"); break;
               case "Carrot Statue": TalkToSelf("美丽的雕像，拔萝卜的时候有几率获得黄金萝卜！"); break;
               case "Slimeapple Statue": TalkToSelf("美丽的雕像，摘黏黏果的时候有几率获得完美黏黏果！"); break;
               case "Hammer Statue": TalkToSelf("美丽的雕像，能让砖块和木板在集市的售价翻倍！"); break;
               case "Dewdrop Statue": TalkToSelf("美丽的雕像，市民闲逛时找到的露珠增加10。"); break;
               case "Monster Statue": TalkToSelf("一座美丽的雕像。"); break;
               case "Crate": TalkToSelf("装满东西的木箱！里面会有什么呢…"); break;
               case "Barrel": TalkToSelf("空空的木桶。真酷！"); break;
               // Generic chests pass their own object to the opening coroutine.
               case "Chest": StartCoroutine(OpenChest(adjacentObj[facingDir])); break;
               // Bugs follow the same location rule as trees tagged "wood", with Deluca included.
               // Catching needs `toolLevel` index 3, which matches the Bug Catching hobby index.
               case "Bug": interacting = true;

                if (curLocation == "Forest Entrance"){
                    TalkToSelf("小虫儿嗡嗡地四处玩耍。我不想抓它！");
                } else if (curLocation == "Cavern Entrance"){
                    TalkToSelf("小虫儿嗡嗡地四处玩耍。我不想抓它！");
                } else if (curLocation == "Deluca"){
                    TalkToSelf("小虫儿嗡嗡地四处玩耍。我不想抓它！");
                } else {
                    if (toolLevel[3] > 0){
                        StartCoroutine(CatchBug());
                    } else {
                        TalkToSelf("我还没有趁手的工具呢！");
                    }
                } break;
               case "Dust Pile": TalkToSelf("一堆魔尘。难怪这里叫魔尘洞窟！"); break;
               case "Dust Barrel": TalkToSelf("装满魔尘的木桶。看来辛勤采矿的还有别人啊！"); break;
               case "Farmer Sign": TalkToSelf("\"农民节快乐！今日购买蔬菜和收割粮食能获得双倍经验。\""); break;
               case "Mystery Sign": TalkToSelf("\"小心树木和矿石里的黑暗物质。全都给我吧！\""); break;
               case "Farmer Sack": TalkToSelf("一袋泥土。臭烘烘的。"); break;
               case "Weird Hieroglyph": TalkToSelf("其他世界的符号。看久了感觉有刺痛感。"); break;
               case "Chicken Lord": TalkToSelf("画里一只不详的鸡紧紧地盯着我。这让我感到心绪不宁。"); break;
               case "Sassy Cow": TalkToSelf("画里是一头有情绪的牛。她可真凶猛！"); break;
               case "Pondering Piggy": TalkToSelf("一头似乎在眺望远方的猪。它到底在想些什么呢。"); break;
               case "Fluffy Sheep": TalkToSelf("这只羊浑身毛绒绒的，甚至背景都看不到了。好想摸摸它！"); break;
               case "Dark Orchid": TalkToSelf("来自其他世界的美丽的珍惜花朵。散发着一股馥郁的芬芳。"); break;
               // The pet's activity depends on how far `dayEXP` is below `maxDayEXP`: within 20,
               // 40, 60, or further. For example, with a maximum of 100 and `dayEXP` of 70, the
               // first test fails (70 < 80) and the second passes (70 ≥ 60).
               case "Wamagotchi": if (dayEXP >= maxDayEXP - 20){
                TalkToSelf("一种魔法虚拟宠物生活在这里。快看，它正惬意地躺在床上呢！");
               } else if (dayEXP >= maxDayEXP - 40){
                TalkToSelf("一种魔法虚拟宠物生活在这里。快看，它在舔自己！");
               } else if (dayEXP >= maxDayEXP - 60){
                TalkToSelf("一种魔法虚拟宠物生活在这里。快看，它在便便！");
               } else {
                TalkToSelf("一种魔法虚拟宠物生活在这里。快看，它在吃早饭！");
               } break;
               case "Abyssal Shroomcap": TalkToSelf("来自其他世界的巨大蘑菇。很有弹性！"); break;
               case "Heart Shroomcap": TalkToSelf("分泌信息素的巨大蘑菇！真浪漫啊！"); break;
               case "Golden Shroomcap": TalkToSelf("如果踩到黄金菇帽的话会爆炸。我得小心点！"); break;
               case "Blue Lily": TalkToSelf("充满活力的蓝色花朵！"); break;
               case "Red Lily": TalkToSelf("充满活力的红色花朵！"); break;
               case "Yellow Lily": TalkToSelf("充满活力的黄色花朵！"); break;
               case "Treasure Chest": TalkToSelf("亮晶晶的宝箱。里面会有什么呢！？"); break;
               case "Bookshelf": TalkToSelf("书架上摆满了索伦历史相关的有趣书籍。"); break;
               case "Purple Bookshelf": TalkToSelf("书架上摆满了爱情小说！"); break;
               case "Mysterious Merchant": TalkToSelf("神秘商人无视了我的存在，继续发出古怪的噪音。"); break;
               case "Spirit Saxophone": TalkToSelf("能招来灵魂的魔法乐器。"); break;
               case "Barrel Veggies": TalkToSelf("装满各式各样蔬菜的木桶。"); break;
               // A running timer is checked before today's knock-out. Both checks only choose
               // which sign text is shown.
               case "Cavern Block": if (timerGoing){
                TalkToSelf("\"I shouldn't explore here right now!\"");
            } else if (knockedOutToday){
                TalkToSelf("\"因维护和落石暂停开放。请明日再来！\"");
            } else {
                TalkToSelf("\"小心！因球球怪肆虐暂停开放。请明日再来！\"");
            } break;
               // A Whirlybug ride starts only when no timer is running and the forest has not been
               // explored today.
               case "Whirlybug": if (timerGoing){
                TalkToSelf("I shouldn't explore here right now!");
            } else if (exploredForestToday){
                TalkToSelf("回转虫不想工作了啊。明天再说吧！");
            } else {
                StartCoroutine(RideWhirlybug(adjacentObj[facingDir]));
            } break;
               case "WaterWithDragon": TalkToSelf("泥犬！无尽森林还会有其他什么生物呢…");
               break;
               case "Fancy Chest": StartCoroutine(OpenFancyChest(adjacentObj[facingDir])); break;
               case "Forest Chest": StartCoroutine(OpenForestChest(adjacentObj[facingDir])); break;
               case "Cavern Chest": StartCoroutine(OpenCavernChest(adjacentObj[facingDir])); break;
               case "ResearcherChest": OpenResearcherChest(); break;
               case "Card Shop Ruin": TalkToSelf("这里以前是家卡牌店。或许我们能重建！");
               break;
               case "Auction House Ruin": TalkToSelf("这里以前是拍卖行。或许我们能重建！");
               break;
               case "Pet Rescue Ruin": TalkToSelf("这里以前是宠物急救中心。或许我们能重建！");
               break;
               case "Recipes": RecipeMenu(); break;
               case "DonationStand": DonationMenu(); break;
               case "Pantry": FoodPantry(); break;
               case "Laura's Notebook": StartCoroutine(PickUpLauraNotebook());
               break;
               case "Womper Whistle": StartCoroutine(WomperWhistle());
               break;
               case "Forest Sprite": StartCoroutine(ForestSprite());
               break;
               // All four kitchen stations ("Ingredients", "Bubble", "Sizzle", "Chop") run the
               // same `Kitchen` coroutine, which receives the station object.
               case "Ingredients": StartCoroutine(Kitchen(adjacentObj[facingDir]));
               break;
               case "Bubble": StartCoroutine(Kitchen(adjacentObj[facingDir]));
               break;
               case "Sizzle": StartCoroutine(Kitchen(adjacentObj[facingDir]));
               break;
               case "Chop": StartCoroutine(Kitchen(adjacentObj[facingDir]));
               break;
               // Coffee is limited to three per day: counts 0, 1 and 2 open the shop, and 3 or
               // more give the stomach-ache line.
               case "CoffeeOwner":
                if (coffeesHadToday < 3){
                CoffeeShop();
               } else {
                TalkToSelf("我有点胃痛…就不该吃那么多的。");
               }
               break;
               case "Town Beauty": TownBeauty();
               break;
               case "Town Beauty 2": TownBeauty2();
               break;
               // In house 0, the desk opens personal goals until `curPersonalGoalPage` reaches 15,
               // at which point `interacting` is released with an error message. In any other
               // house it flags `animatingPersonalGoals` and runs the townsfolk request instead.
               case "Desk": if (curHouse == 0){
                    if (curPersonalGoalPage < 15){
                        interacting = true;
                        MyPersonalGoals();
                     } else {
                        interacting = false;
                        ErrorMessage("我得等游戏添加更多的个人目标了！");
                     }
                  } else {
                    interacting = true;
                    animatingPersonalGoals = true;
                    this.TownsfolkRequest();
                  }
                break;
               // The mailbox opens only when `mailList` has entries.
               case "Mailbox": if (mailList.Count > 0){
                Mailbox();
               } else {
                TalkToSelf("邮箱空荡荡的。希望能收到邮件！");
               }
               break;
               case "Well": TalkToSelf("这口井的下面会有什么呢…");
               break;
               // Webs reuse the tree-shaking coroutine behind the same gathering-tool check.
               case "web": if (toolLevel[0] > 0){
                StartCoroutine(ShakeTree());
               } else {
                TalkToSelf("我还没有趁手的工具呢！");
               }
               break;

            case "Calendar": Calendar(); break;
            case "Quest Board": QuestBoard(); break;
            case "Museum Block": TalkToSelf("标记上写着：\n\"东区施工中。\""); break;
            // A bench can be sat on from any facing direction except 0. Facing 0 just releases
            // `interacting`.
            case "Bench": if (facingDir != 0){
                interacting = true;
                SitOnBench();
            } else {
                interacting = false;
            } break;
            // The chair's own `Animation` component plays before the player is seated.
            case "My Chair": adjacentObj[facingDir].GetComponent<Animation>().Play();
                interacting = true;
                SitInMayorsChair(); break;
            case "Fountain": TalkToSelf("凉爽的水花四溅。这喷泉真美！"); break;
            case "Beachy Sunset": TalkToSelf("碧海夕阳的美景。这幅画真是舒缓人心！"); break;
            case "Heroic Punch": TalkToSelf("这幅画是著名戏剧\"深港英雄\"的宣传画。"); break;
            case "Fisherman's Tale": TalkToSelf("一幅描绘硕大剑嘴鱼的画。它有着闪亮的鳞片和锋利的牙齿！"); break;
            // The statue's line combines the stored player name with the personality text.
            case "Statue": TalkToSelf("屹立于此的事" + MenuScript.playerName + ", " + GetPersonalityText()); break;
            case "Meteorite": StartCoroutine(PickUpMeteorite()); break;
            // The numbered Saw, Smelter and Forge objects pass the digit in their name as their
            // station index.
            case "Saw0": StartCoroutine(Saw(0)); break;
            case "Saw1": StartCoroutine(Saw(1)); break;
            case "Saw2": StartCoroutine(Saw(2)); break;
            case "Smelter0": StartCoroutine(Smelt(0)); break;
            case "Smelter1": StartCoroutine(Smelt(1)); break;
            case "Smelter2": StartCoroutine(Smelt(2)); break;
            case "Forge0": StartCoroutine(Forge(0)); break;
            case "Forge1": StartCoroutine(Forge(1)); break;
            case "Forge2": StartCoroutine(Forge(2)); break;
            case "Forge3": StartCoroutine(Forge(3)); break;
            case "balloonTable": AirBalloonMenu(); break;
            // Names that match no case release `interacting`, so an unhandled object does not
            // block later presses.
            default: interacting = false; break;
          }
            }
        }
    }

}
}
