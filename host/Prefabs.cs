using System;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.CompilerServices;
using UnityEngine;

/// <summary>
/// The prefabs under Resources that carry the project's scripts, with the tag, collider and layer
/// that the code's raycasts and triggers test for. Each is a placeholder object, so it still hands
/// out the art (SpriteRenderer, Animation, ...) that the code asks it for.
/// </summary>
public static class Prefabs
{
    const int TownsfolkLayer = 9;
    // Layer 10 holds what the map scans find (buildings, furniture, trees).
    const int MapLayer = 10;
    // Layer 11: what blocks a walk, in the player's adjacency mask and the Womper's (WomperScript.Update).
    const int WallLayer = 11;
    // Layer 12 triggers: doors, items, the Womper (PlayerController.OnTriggerEnter2D).
    const int TriggerLayer = 12;
    const int FishLayer = 13;
    // Layer 16: the doors that the player faces (GameScript.DoorCheck).
    const int DoorLayer = 16;
    // Layer 19: ground of level 1, which the edge nodes and the elevation check look for.
    const int GroundLayer = 19;

    static readonly HashSet<string> Townsfolk = new HashSet<string> { "Willow", "Dalton", "Dudley", "Laura", "Bubsy", "Ash", "Lilith", "Zana", "Terric", "Mel", "Maximilian", "Iris", "Stranger", "Gobby", "Gobby Traveler", "Gobby Merchant", "Mayor Wadsworth", "Hamilton", "Archmage Fiona", "Toad", "Olivia", "Freddy", "Harold Pockets", "Beeford" };
    static readonly Dictionary<string, string> GobbyTags = new Dictionary<string, string> { { "Gobby", "gobby" }, { "Gobby Traveler", "gobbyTraveler" }, { "Gobby Merchant", "gobbyMerchant" } };
    static readonly HashSet<string> Structures = new HashSet<string> { "Tavern", "Museum", "Lumber Mill", "My Office", "General Shop", "Smelter", "Coffee Shop", "Decor Shop" };
    // The rooms of the buildings that donations upgrade, houses 20 to 31 (GameScript.GetIndoorName).
    static readonly HashSet<string> DonatedRooms = new HashSet<string> { "Tavern Indoor", "Museum Indoor", "Lumber Mill Indoor", "My Office Indoor", "General Shop Indoor", "Furniture Store Indoor", "Smelter Indoor", "Coffee Shop Indoor", "Gym Indoor", "Decor Shop Indoor" };
    // A fruit tree's tier is its place here, its fruit item 120 + tier (WoodScript.Request).
    static readonly string[] FruitTrees = { "Slimeapple Tree", "Plumberry Tree", "Peachot Tree", "Goldenbell Tree", "Sourpuck Tree", "Goop Tree", "Papayapa Tree", "Crescent Tree", "Ghost Tree", "Perfect Tree" };
    static readonly HashSet<string> Crops = new HashSet<string> { "Carrot", "Cabbage", "Potato", "Corn", "Motato", "Eggplant", "Onion", "Kacoomba", "Bloccoli", "Golden Carrot" };
    // The forest trees and stumps, each with the tier of its kind (the wood item 40 + tier, GameScript.ChopWoodSuccess).
    static readonly Dictionary<string, int> ForestTrees = new Dictionary<string, int>();
    // The hobbies in the order of their index (GameScript.TryOpeningHobbyChest), which name the hobby chests.
    public static readonly string[] Hobbies = { "Gathering", "Mining", "Woodcutting", "Bug Catching", "Fishing", "Farming", "Cooking", "Crafting", "Merchanting", "Tarott Monster" };
    static HashSet<string> placeable;
    // The deposits in the order of their ore, item 80 + tier (GameScript.MineSuccess).
    static readonly string[] Ores = { "Stone Deposit", "Magicite Deposit", "Orichalcum Deposit", "Wyvernite Deposit", "Dragalium Deposit" };

    static Prefabs()
    {
        string[] kinds = { "", "Magic ", "Golden ", "Alm ", "Leif " };
        for (int tier = 0; tier < kinds.Length; tier++)
        {
            foreach (string stage in new[] { "Tall ", "Medium ", "Small " }) ForestTrees[stage + kinds[tier] + "Tree"] = tier;
            ForestTrees[tier == 0 ? "Tree Stump" : kinds[tier] + "Stump"] = tier;
        }
    }

    public static void Register()
    {
        StandIn.RegisterPrefabs("Object/", MapObject);
        StandIn.RegisterPrefabs("Indoor/", Interior);
        StandIn.RegisterPrefab("Forest Chunk Base", () => Chunk("Forest Chunk Base"));
        StandIn.RegisterPrefabs("Forest Chunks/", ForestLayout);
        StandIn.RegisterPrefab("Cavern Chunk Base", () => Chunk("Cavern Chunk Base"));
        StandIn.RegisterPrefab("Cavern Chunks/Cavern Chunk 100", AshsChunk);
        StandIn.RegisterPrefab("forestEdgeNode", () => With<EdgeNode>(Blank("forestEdgeNode")).gameObject);
        StandIn.RegisterPrefab("CavernEdgeNode", () => With<EdgeNode>(Blank("CavernEdgeNode")).gameObject);
    }

    /// <summary>The prefab of that name under Resources/Object, or null for art only (a blank placeholder).</summary>
    static GameObject MapObject(string name)
    {
        if (name.EndsWith("'s House") || name == "My House") return House(name);
        // Town buildings that the scan tags "structure" (GameScript.GetHouseNum): the Tavern (house 20),
        // the Museum (21, its interior the scene's museum room, GameScript.museumIndoorObj), the Lumber
        // Mill (22), the player's office (23), the General Shop (25), the Smelter (27), the Coffee Shop
        // (29) and the Decor Shop (31).
        if (Structures.Contains(name))
        {
            GameObject building = House(name);
            building.tag = "structure";
            return building;
        }
        // A shop's goods on its shelf (GameScript.RefreshGeneralShop, RefreshDecorShop), given their layer by the code.
        if (name == "itemSale" || name == "buildItemSale") return Put<ItemSale>(name, "Untagged", 0, 1, 1).gameObject;
        // The novice tools that the General Shop shows at first, picked up as tools (GameScript.Interact).
        if (name == "Novice Gloves" || name == "Novice Pickaxe" || name == "Novice Axe") return OneCell(name, "tool");
        if (Townsfolk.Contains(name))
        {
            string tag;
            NPCScript npc = Put<NPCScript>(name, GobbyTags.TryGetValue(name, out tag) ? tag : "Untagged", TownsfolkLayer, 1, 1);
            npc.isGobby = GobbyTags.ContainsKey(name);
            return npc.gameObject;
        }
        if (ForestTrees.ContainsKey(name)) return Put<WoodScript>(name, "wood", MapLayer, 1, 1, w => { TreeDebris(w); w.tier = ForestTrees[name]; }).gameObject;
        if (name.StartsWith("Dust Spire ")) return Put<WoodScript>(name, "wood", MapLayer, 1, 1, w => w.isDustSpire = true).gameObject;
        if (Array.IndexOf(Ores, name) >= 0) return Put<OreScript>(name, "ore", MapLayer, 1, 1, o => o.tier = Array.IndexOf(Ores, name)).gameObject;
        if (Array.IndexOf(FruitTrees, name) >= 0) return Put<WoodScript>(name, "tree", MapLayer, 1, 1, w => w.tier = Array.IndexOf(FruitTrees, name)).gameObject;
        if (Crops.Contains(name)) return Put<CropScript>(name, "crop", MapLayer, 1, 1, c => Crop(c, name)).gameObject;
        if (name == "Weeds" || name == "Heart Clover") return Put<WeedScript>(name, "weed", MapLayer, 1, 1, w => w.isClover = name == "Heart Clover").gameObject;
        if (name == "Chest" || name == "Fancy Chest") return Put<ChestScript>(name, "Untagged", MapLayer, 1, 1, c => c.isFancy = name == "Fancy Chest").gameObject;
        // The chests that the forest's and the cavern's extras put on a chunk's floor (GameScript.Interact opens them by name).
        if (name == "Forest Chest" || name == "Cavern Chest") return Put<ChestScript>(name, "Untagged", MapLayer, 1, 1, c => { c.isForest = name == "Forest Chest"; c.isCaverns = !c.isForest; }).gameObject;
        if (name == "Bug") return Put<BugScript>(name, "bug", MapLayer, 1, 1).gameObject;
        if (name == "Fish") return Put<FishScript>(name, "Untagged", FishLayer, 1, 1).gameObject;
        if (name == "Mailbox" || name == "Quest Board") return Put<MailboxScript>(name, "Untagged", MapLayer, 1, 1).gameObject;
        // Laura's lost notebook, put on the grass by GameScript.SpawnLauraNotebook, and a Meteorite
        // (GameScript.SpawnMeteorite), each picked up by its name (Interact).
        if (name == "Laura's Notebook" || name == "Meteorite") return OneCell(name);
        // The starting town's tutorial markers and "Coming Soon" sign, known by their names (GameScript.Interact).
        if (name == "Tutorial0" || name == "Tutorial1" || name == "Coming Soon") return OneCell(name);
        // A bed: furniture that the indoor scan finds, tagged for GameScript.Interact.
        if (name.EndsWith(" Bed")) return OneCell(name, "bed");
        if (name.Length > 3 && Array.IndexOf(Hobbies, name.Substring(0, name.Length - 3)) >= 0) return HobbyChest(name);
        if (name == "Womper")
        {
            WomperScript womper = Put<WomperScript>(name, "Untagged", TriggerLayer, 1, 1);
            womper.GetComponent<BoxCollider2D>().isTrigger = true;
            // It roams: a step in a random direction (no fixed one, -1) at 0.5 a second, every half second.
            womper.activeAI = true;
            womper.permanentDir = -1;
            womper.speed = 0.5f;
            womper.waitTime = 0.5f;
            return womper.gameObject;
        }
        // Any other object that edit mode puts down (the calendar, a well, a table, a chair, ...): one
        // cell that GameScript.Interact knows by its name; a chair is sat on through its ChairScript.
        if (!Placeable(name)) return null;
        return name.EndsWith(" Chair") ? Put<ChairScript>(name, "chair", MapLayer, 1, 1).gameObject : OneCell(name);
    }

    /// <summary>
    /// The names of what edit mode's pages put down as objects (GameScript.GetBuildItemID,
    /// SelectBuildOption): outdoors the build items 40 to 239 but the fences 200 to 204, which are
    /// tiles, and 640 to 719; indoors 320 to 639.
    /// </summary>
    static bool Placeable(string name)
    {
        if (placeable == null)
        {
            MethodInfo buildItemName = typeof(GameScript).GetMethod("GetBuildItemName", BindingFlags.NonPublic | BindingFlags.Instance);
            object game = RuntimeHelpers.GetUninitializedObject(typeof(GameScript));
            placeable = new HashSet<string>();
            for (int id = 40; id < 720; id++)
                if (id < 200 || (id >= 205 && id < 240) || id >= 320) placeable.Add((string)buildItemName.Invoke(game, new object[] { id }));
            placeable.Remove("");
        }
        return placeable.Contains(name);
    }

    /// <summary>
    /// A hobby chest, named by its hobby and level ("Mining 50"): sealed until the player's level of
    /// that hobby reaches it (GameScript.TryOpeningHobbyChest).
    /// </summary>
    static GameObject HobbyChest(string name)
    {
        int level;
        if (!int.TryParse(name.Substring(name.Length - 2), out level)) return null;
        return Put<ChestScript>(name, "Untagged", MapLayer, 1, 1, c =>
        {
            c.isSpecial = true;
            c.hobby = Array.IndexOf(Hobbies, name.Substring(0, name.Length - 3));
            c.reqLevel = level;
        }).gameObject;
    }

    /// <summary>A map object of one cell with no script of its own, tagged as GameScript.Interact reads it.</summary>
    static GameObject OneCell(string name, string tag = "Untagged")
    {
        GameObject go = Blank(name);
        go.tag = tag;
        go.layer = MapLayer;
        BoxCollider2D box = go.AddComponent<BoxCollider2D>();
        box.size = new Vector2(0.1f, 0.1f);
        box.offset = new Vector2(0f, -0.05f);
        return go;
    }

    /// <summary>
    /// A crop's tier is its place among the crop items 140 to 149 (GameScript.PickCropSuccess gives
    /// item 140 + tier); maxHP is the days it grows until ripe: Dalton tells that a carrot takes
    /// about 2, and the others are not told, so they take as long.
    /// </summary>
    static void Crop(CropScript crop, string name)
    {
        crop.tier = Array.IndexOf(CropItems, name);
        crop.maxHP = 2;
    }

    static readonly string[] CropItems = { "Carrot", "Cabbage", "Potato", "Corn", "Motato", "Eggplant", "Onion", "Kacoomba", "Bloccoli", "Golden Carrot" };

    /// <summary>
    /// A house of 4 by 3 cells, its door in the bottom row, second cell (the third for the Tavern, the
    /// Museum and My Office): where the player who comes out stands below (GameScript.GetOutsidePos) and faces it.
    /// </summary>
    public static GameObject House(string name)
    {
        GameObject door = Blank("door");
        door.transform.localPosition = new Vector3(name == "Tavern" || name == "Museum" || name == "My Office" ? 0.2f : 0.1f, 0f, 0f);
        Put<DoorScript>(door, "Untagged", DoorLayer, 1, 1);
        HouseScript house = Put<HouseScript>(name, "house", MapLayer, 4, 3, h => h.door = door);
        door.transform.SetParent(house.transform, false);
        return house.gameObject;
    }

    /// <summary>A room (Indoor/...) with its way out at the bottom: a door trigger that sends the player outside.</summary>
    static GameObject Interior(string name)
    {
        GameObject room = With<IndoorScript>(Blank(name)).gameObject;
        GameObject door = new GameObject("door");
        door.tag = "door";
        door.layer = TriggerLayer;
        BoxCollider2D box = door.AddComponent<BoxCollider2D>();
        box.size = new Vector2(0.3f, 0.1f);
        box.isTrigger = true;
        door.transform.SetParent(room.transform, false);
        if (name == "Tavern Indoor") Kitchen(room);
        // The coffee shop's owner at the counter, who sells the coffees (GameScript.Interact, CoffeeShop).
        if (name == "Coffee Shop Indoor") Furniture(room, "CoffeeOwner", 0f, 0.4f);
        // The lumber mill's three saws and the smelter's three furnaces (GameScript.Interact), and their icons (Lumbermill).
        if (name == "Lumber Mill Indoor" || name == "Smelter Indoor")
        {
            With<Lumbermill>(room);
            for (int i = 0; i < 3; i++) Furniture(room, (name == "Smelter Indoor" ? "Smelter" : "Saw") + i, 0.1f * i, 0.4f);
        }
        // The office's two town beauty stands (GameScript.Interact): the appraisal and the count of what it counts.
        if (name == "My Office Indoor")
        {
            Furniture(room, "Town Beauty", 0f, 0.4f);
            Furniture(room, "Town Beauty 2", 0.2f, 0.4f);
        }
        // The mayor's chair, where the town wishes are granted (GameScript.SitInMayorsChair).
        if (name == "My Office Indoor") Furniture(room, "My Chair", -0.2f, 0.4f);
        // The shops' signs (GameScript.Interact), beside where the player comes in (0, 0.1), away from the shelves.
        if (name == "General Shop Indoor") Furniture(room, "Shop Sign", -0.2f, 0.1f);
        if (name == "Decor Shop Indoor") Furniture(room, "Decor Sign", 0.2f, 0.1f);
        // The stand where the building is donated to (GameScript.Interact, DonationMenu); the museum's
        // in its row of stands, aside from the way up to the east wing.
        if (DonatedRooms.Contains(name)) Furniture(room, "DonationStand", -0.4f, name == "Museum Indoor" ? 0.3f : 0.6f);
        return room;
    }

    /// <summary>
    /// The tavern's kitchen (GameScript.Kitchen): the ingredients table, faced from its left to
    /// take an ingredient back and from its right (x of 110.15 or more) to add one; the three
    /// stations in the row above, faced from below, each playing its KitchenAnim; the recipe book
    /// and the pantry. The room itself shows the pantry's dewdrop mark (EnableExcla, DisableExcla).
    /// </summary>
    static void Kitchen(GameObject room)
    {
        With<MailboxScript>(room);
        Furniture(room, "Ingredients", 0.2f, 0.4f);
        foreach (string station in new[] { "Bubble", "Sizzle", "Chop" })
            With<KitchenObj>(Furniture(room, station, 0.3f + 0.1f * Array.IndexOf(new[] { "Bubble", "Sizzle", "Chop" }, station), 0.6f));
        Furniture(room, "Recipes", 0.1f, 0.6f);
        Furniture(room, "Pantry", 0f, 0.6f);
    }

    static GameObject Furniture(GameObject room, string name, float x, float y)
    {
        return PutIn(room, OneCell(name), x, y);
    }

    /// <summary><paramref name="go"/> made a child of <paramref name="parent"/> at (<paramref name="x"/>, <paramref name="y"/>) from its point.</summary>
    static GameObject PutIn(GameObject parent, GameObject go, float x, float y)
    {
        go.transform.localPosition = new Vector3(x, y, 0f);
        go.transform.SetParent(parent.transform, false);
        return go;
    }

    /// <summary>A 0.9 by 0.9 chunk whose corner is its position, as the edge nodes' probes take it, and its four walls.</summary>
    static GameObject Chunk(string name)
    {
        GameObject go = Blank(name);
        go.layer = GroundLayer;
        BoxCollider2D box = go.AddComponent<BoxCollider2D>();
        box.size = new Vector2(0.9f, 0.9f);
        box.offset = new Vector2(0.45f, 0.45f);
        GameObject[] walls = new GameObject[4];
        string[] sides = { "Wall Below", "Wall Left", "Wall Above", "Wall Right" };
        // Each wall is the row or column of cells on its side, round the 8 by 8 cells (0.1 to 0.8
        // from the corner) where GetEmptyForestSpace puts things; a side shared with another chunk
        // is the same cells for both.
        Vector2[] sizes = { new Vector2(0.8f, 0.1f), new Vector2(0.1f, 0.9f), new Vector2(0.8f, 0.1f), new Vector2(0.1f, 0.9f) };
        Vector2[] offsets = { new Vector2(0.45f, -0.05f), new Vector2(0f, 0.45f), new Vector2(0.45f, 0.85f), new Vector2(0.9f, 0.45f) };
        for (int i = 0; i < 4; i++)
        {
            walls[i] = new GameObject(sides[i]);
            walls[i].layer = WallLayer;
            BoxCollider2D wall = walls[i].AddComponent<BoxCollider2D>();
            wall.size = sizes[i];
            wall.offset = offsets[i];
            walls[i].transform.SetParent(go.transform, false);
        }
        With<ChunkScript>(go, c => c.walls = walls);
        return go;
    }

    /// <summary>
    /// A forest chunk's layout ("Forest Chunk 3"), laid on its chunk: a Wood lying on the chunk's
    /// cell (0.4, 0.4), a layer-12 trigger named by its item id that the player picks up on walking
    /// onto it (PlayerController.OnTriggerEnter2D). The rare layout 100 also holds the Forest
    /// Sprite on its cell (0.4, 0.6), touched by its name (GameScript.Interact, ForestSprite).
    /// </summary>
    static GameObject ForestLayout(string name)
    {
        GameObject layout = Blank(name);
        GameObject item = PutIn(layout, OneCell("40"), 0.4f, 0.4f);
        item.layer = TriggerLayer;
        item.GetComponent<BoxCollider2D>().isTrigger = true;
        if (name == "Forest Chunk 100") PutIn(layout, Put<NPCScript>("Forest Sprite", "Untagged", MapLayer, 1, 1).gameObject, 0.4f, 0.6f);
        return layout;
    }

    /// <summary>
    /// The cavern's event layout (GameScript.SpawnCavernChunks; the others are blank): Ash on the
    /// chunk's cell (0.4, 0.6) with a Womper standing still on each side of him, handed to the game
    /// as the layout starts (AshCutsceneObjects), and the Womper Whistle three cells below him,
    /// where he walks down to after the whistle (GameScript.AshCutscene2): the player who faces it
    /// from its left then faces him.
    /// </summary>
    static GameObject AshsChunk()
    {
        GameObject layout = Blank("Cavern Chunk 100");
        GameObject[] obj = new GameObject[5];
        obj[0] = PutIn(layout, MapObject("Ash"), 0.4f, 0.6f);
        float[,] sides = { { 0.4f, 0.5f }, { 0.3f, 0.6f }, { 0.4f, 0.7f }, { 0.5f, 0.6f } };
        for (int i = 0; i < 4; i++)
        {
            obj[i + 1] = PutIn(layout, MapObject("Womper"), sides[i, 0], sides[i, 1]);
            obj[i + 1].GetComponent<WomperScript>().activeAI = false;
        }
        PutIn(layout, OneCell("Womper Whistle"), 0.4f, 0.3f);
        With<AshCutsceneObjects>(layout, a => a.obj = obj);
        return layout;
    }

    /// <summary>A forest tree's sprites per stage, 0 stump to 3 tall, in each season's set (WoodScript.SetNormal).</summary>
    static void TreeDebris(WoodScript w)
    {
        w.isTreeDebris = true;
        w.treeDebris = new Sprite[4];
        w.treeDebrisW = new Sprite[4];
        w.treeDebrisA = new Sprite[4];
    }

    static T Put<T>(string name, string tag, int layer, int width, int height, Action<T> set = null) where T : MonoBehaviour
    {
        return Put(Blank(name), tag, layer, width, height, set);
    }

    /// <summary>
    /// The script on a map object of width by height cells. The object stands on its bottom-left
    /// cell, which the probes 0.05 below a cell's point find (GameScript.ScanMapForObjects).
    /// </summary>
    static T Put<T>(GameObject go, string tag, int layer, int width, int height, Action<T> set = null) where T : MonoBehaviour
    {
        go.tag = tag;
        go.layer = layer;
        BoxCollider2D box = go.AddComponent<BoxCollider2D>();
        box.size = new Vector2(width * 0.1f, height * 0.1f);
        box.offset = new Vector2((width - 1) * 0.05f, (height - 1) * 0.05f - 0.05f);
        return With(go, set);
    }

    static T With<T>(GameObject go, Action<T> set = null) where T : MonoBehaviour
    {
        T script = go.AddComponent<T>();
        if (set != null) set(script);
        StandIn.FillInspectorFields(script);
        return script;
    }

    /// <summary>An object that hands out the engine components and children that the code asks for, as the prefab's art.</summary>
    static GameObject Blank(string name)
    {
        return (GameObject)StandIn.Placeholder(typeof(GameObject), name, null);
    }
}
