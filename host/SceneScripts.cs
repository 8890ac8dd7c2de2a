using UnityEngine;
using UnityEngine.Tilemaps;

/// <summary>The town scene's objects that carry the project's scripts, joined to the GameScript fields that name them.</summary>
public static class SceneScripts
{
    public static void Attach(GameScript game)
    {
        GameObject music = new GameObject("Music Box");
        music.AddComponent<AudioSource>();
        music.AddComponent<MusicBox>();
        game.musicBox = music;

        game.mailboxObj = new GameObject("Mailbox");
        game.mailboxObj.AddComponent<MailboxScript>();

        // The experience popup that AddEXP copies onto the canvas (shown) and tells its text.
        game.canvasObj = new GameObject("Canvas");
        game.addEXPObj = StandIn.Asset(() => new GameObject("addEXPObj"));
        StandIn.FillInspectorFields(game.addEXPObj.AddComponent<EXPPopup>());

        // The Town Square, hidden until the map places it; on an event day it shows that event's stalls.
        // Its box (8 by 7 cells, standing on its bottom-left cell) centres the event day's camera pan.
        game.townSquareObj = Landmark("Town Square", 0.8f, 0.7f, 0.35f, 0.25f);
        FarmersDay farmersDay = EventObj("Farmers Day", game).AddComponent<FarmersDay>();
        farmersDay.itemSale = Stalls(farmersDay.gameObject);
        MysteriousVisitor visitor = EventObj("Mysterious Visitor", game).AddComponent<MysteriousVisitor>();
        visitor.itemSale = Stalls(visitor.gameObject);
        game.townSquareObj.AddComponent<HouseScript>().eventObj = new[] { null, farmersDay.gameObject, visitor.gameObject };
        SquareThings(game, farmersDay.gameObject, visitor.gameObject);
        ScoreEvents(game);

        // The Marketplace, hidden until the map places it: layer 25 like the square, its box 11 by 7
        // cells from its bottom-left cell (GetOpenSpacesAroundMarketplace keeps two cells around it).
        game.MarketplaceObj = Landmark("Marketplace", 1.1f, 0.7f, 0.5f, 0.25f);
        // A building of the town too (townsfolkHouseObj[24]), which takes the seasons' messages.
        game.MarketplaceObj.AddComponent<HouseScript>();
        ItemStands(game);
        ForestEntrance(game);
        AirBalloon(game);
        CavernEntrance(game);
        HobbyChests(game);
        Museum(game);
        MasterForge(game);
        FarmAnimals(game);
        Deluca(game);
        DonationStands(game);

        // The player's look in three animated layers, each swapping its frames for the chosen sheet
        // (GameScript.RefreshPlayer); GameScript names each layer twice.
        game.playerSkin = game.skinSpriteObj = PlayerLayer("Skin", game);
        game.playerHair = game.hairSpriteObj = PlayerLayer("Hair", game);
        game.playerOutfit = game.outfitSpriteObj = PlayerLayer("Outfit", game);

        // The prefabs that GameScript spawns the day's fish and bugs from; the map saves them as "Fish" and "Bug".
        game.fishObj = Resources.Load<GameObject>("Object/Fish");
        game.bugObj = Resources.Load<GameObject>("Object/Bug");
        TownGrid(game);
    }

    /// <summary>
    /// The town's tilemaps under one grid of 0.1 cells: a cell spans x +-0.05 around a map point
    /// and the 0.1 below it (the code reads a cell 0.05 below a point). Tilled soil is the ground
    /// that crops go on: its collider is on layer 24 (GameScript.SpawnObject).
    /// </summary>
    static void TownGrid(GameScript game)
    {
        // The scene's tile references (TileBase) are tile assets: each a blank Tile.
        StandIn.Concrete(typeof(TileBase), typeof(Tile));
        GameObject grid = new GameObject("Grid");
        grid.transform.position = new Vector3(-0.05f, 0f, 0f);
        grid.transform.localScale = new Vector3(0.1f, 0.1f, 1f);
        // The stairs first: a probe of a stairs cell finds them before the edge beneath them (AdjacentObjectCheck).
        game.tilemapStairs = TownTilemap(grid, "Stairs");
        game.tilemapElevationHeight2 = TownTilemap(grid, "ElevationHeight2");
        game.tilemapElevationHeight1 = TownTilemap(grid, "ElevationHeight1");
        game.tilemapElevationEdges2 = TownTilemap(grid, "ElevationEdges2");
        game.tilemapElevationEdges1 = TownTilemap(grid, "ElevationEdges1");
        game.tilemapWater = TownTilemap(grid, "Water");
        game.tilemapTilledSoil = TownTilemap(grid, "TilledSoil");
        game.tilemapFlooring = TownTilemap(grid, "Flooring");
        game.tilemapFence = TownTilemap(grid, "Fence");
        game.tilemapGrass = TownTilemap(grid, "Grass");
        game.tilemapTilledSoil.gameObject.layer = 24;
        game.tilledSoilCollider = game.tilemapTilledSoil.gameObject.AddComponent<TilemapCollider2D>();
        HeightColliders(game);
        CustomTiles(game);
    }

    /// <summary>
    /// The colliders that the height probes read (GameScript.SetElevation, GetElevationAtPos,
    /// HasWaterAtPos): the edges on layer 11, known by their names, level 1 on layer 19, level 2
    /// on layer 20, water on layer 14 and stairs on layer 21 (stairsCollider, OnStairs); each a
    /// collider made of its tilemap's cells.
    /// </summary>
    static void HeightColliders(GameScript game)
    {
        CellCollider(game.tilemapElevationEdges1, 11);
        CellCollider(game.tilemapElevationEdges2, 11);
        CellCollider(game.tilemapElevationHeight1, 19);
        CellCollider(game.tilemapElevationHeight2, 20);
        game.waterCollider = CellCollider(game.tilemapWater, 14);
        game.stairsCollider = CellCollider(game.tilemapStairs, 21);
        // The scene's six edge sprites of each level that can be walked on (AdjacentElevationCheck),
        // blank; the edge tiles show the first three, one a season.
        game.walkableElevation1 = new Sprite[6];
        game.walkableElevation2 = new Sprite[6];
        for (int i = 0; i < 6; i++)
        {
            game.walkableElevation1[i] = BlankSprite("Walkable Edge 1 " + i);
            game.walkableElevation2[i] = BlankSprite("Walkable Edge 2 " + i);
        }
        game.elevatedEdge1 = Edge(game.walkableElevation1[0], game.edgeForStairs1 = BlankSprite("Edge For Stairs 1"));
        game.elevatedEdge1Winter = Edge(game.walkableElevation1[1], game.edgeForStairs1Winter = BlankSprite("Edge For Stairs 1 Winter"));
        game.elevatedEdge1Autumn = Edge(game.walkableElevation1[2], game.edgeForStairs1Autumn = BlankSprite("Edge For Stairs 1 Autumn"));
        game.elevatedEdge2 = Edge(game.walkableElevation2[0], game.edgeForStairs2 = BlankSprite("Edge For Stairs 2"));
        game.elevatedEdge2Winter = Edge(game.walkableElevation2[1], game.edgeForStairs2Winter = BlankSprite("Edge For Stairs 2 Winter"));
        game.elevatedEdge2Autumn = Edge(game.walkableElevation2[2], game.edgeForStairs2Autumn = BlankSprite("Edge For Stairs 2 Autumn"));
    }

    /// <summary>An edge tile of one level and season (see EdgeTile), its corner a blank sprite.</summary>
    static EdgeTile Edge(Sprite walkable, Sprite stairs)
    {
        return new EdgeTile { sprite = BlankSprite("Edge Corner"), walkable = walkable, stairs = stairs };
    }

    static TilemapCollider2D CellCollider(Tilemap map, int layer)
    {
        map.gameObject.layer = layer;
        return map.gameObject.AddComponent<TilemapCollider2D>();
    }

    /// <summary>
    /// The town's ground, the 50 by 50 cells of the map (GameScript.GetMapData), painted with a
    /// weighted random tile of three grass sprites (weights 6, 3, 1); tilled soil is a random tile
    /// of three sprites. All the sprites are blank.
    /// </summary>
    static void CustomTiles(GameScript game)
    {
        WeightedRandomTile grass = new WeightedRandomTile { Sprites = new WeightedSprite[3] };
        for (int i = 0; i < 3; i++) grass.Sprites[i] = new WeightedSprite { Sprite = BlankSprite("Grass " + i), Weight = new[] { 6, 3, 1 }[i] };
        for (int x = 0; x < 50; x++)
            for (int y = 0; y < 50; y++)
                game.tilemapGrass.SetTile(game.tilemapGrass.WorldToCell(new Vector3(-2.4f + x * 0.1f, -2.55f + y * 0.1f, 0f)), grass);
        game.tilledSoilTile = new RandomTile { m_Sprites = new[] { BlankSprite("Tilled Soil 0"), BlankSprite("Tilled Soil 1"), BlankSprite("Tilled Soil 2") } };
    }

    static Sprite BlankSprite(string name)
    {
        return (Sprite)StandIn.Placeholder(typeof(Sprite), name, null);
    }

    /// <summary>
    /// A landmark on layer 25, hidden until the map places it: the map scan saves it by name and
    /// DestroyMapObjects only hides it. It carries PastureScript, which takes DisableContents and
    /// EnableContents in build mode; its box is given from its bottom-left cell.
    /// </summary>
    static GameObject Landmark(string name, float width, float height, float offsetX, float offsetY)
    {
        GameObject go = new GameObject(name);
        go.AddComponent<PastureScript>();
        go.SetActive(false);
        go.layer = 25;
        BoxCollider2D box = go.AddComponent<BoxCollider2D>();
        box.size = new Vector2(width, height);
        box.offset = new Vector2(offsetX, offsetY);
        return go;
    }

    static Tilemap TownTilemap(GameObject grid, string name)
    {
        GameObject go = new GameObject(name);
        go.transform.SetParent(grid.transform, false);
        return go.AddComponent<Tilemap>();
    }

    static GameObject EventObj(string name, GameScript game)
    {
        GameObject go = new GameObject(name);
        go.SetActive(false);
        go.transform.SetParent(game.townSquareObj.transform, false);
        return go;
    }

    /// <summary>
    /// The score events, Chicken Chaos (event 5) and Hidden Cows (24): at the square each shows its
    /// Event Sign, Event Rewards and two more (the Chicken Traveler and its sack, the Cow Rancher and
    /// Cow Sassy; layer 10, GameScript.Interact) in the stalls' row; the square's
    /// layer-12 trigger, entered on stepping onto any of its cells, where the chicken on the player's
    /// head is brought in (PlayerController.OnTriggerEnter2D); and the chickens and cows to catch,
    /// one-cell prefabs on layer 10 that the adjacency probe finds (SpawnEventChickens, SpawnEventCows).
    /// </summary>
    static void ScoreEvents(GameScript game)
    {
        HouseScript square = game.townSquareObj.GetComponent<HouseScript>();
        GameObject[] events = new GameObject[25];
        square.eventObj.CopyTo(events, 0);
        foreach (int e in new[] { 5, 24 })
        {
            events[e] = EventObj(e == 5 ? "Chicken Chaos" : "Hidden Cows", game);
            Cell(events[e], "Event Sign", 10, 0.2f, 0.4f);
            Cell(events[e], "Event Rewards", 10, 0.4f, 0.4f);
            // Beside them the event's townsfolk and things that GameScript.Interact has lines for.
            Cell(events[e], e == 5 ? "Chicken Traveler" : "Cow Rancher", 10, 0.5f, 0.4f);
            Cell(events[e], e == 5 ? "Traveler Sack" : "Cow Sassy", 10, 0.6f, 0.4f);
        }
        square.eventObj = events;
        GameObject trigger = new GameObject("Town Square");
        trigger.layer = 12;
        BoxCollider2D box = trigger.AddComponent<BoxCollider2D>();
        box.size = new Vector2(0.8f, 0.7f);
        box.offset = new Vector2(0.35f, 0.3f);
        box.isTrigger = true;
        trigger.transform.SetParent(game.townSquareObj.transform, false);
        game.headChicken = new GameObject("Head Chicken");
        game.headChicken.transform.SetParent(game.playerTransform, false);
        game.headChicken.SetActive(false);
        game.chickenEventPrefab = StandIn.Asset(() => EventAnimal("chickenEvent"));
        game.cowEventPrefab = StandIn.Asset(() => EventAnimal("Cow Event"));
    }

    /// <summary>
    /// What GameScript.Interact has lines for at the square: its bench, fountain and statue in the row
    /// above the stalls (the fountain is fountainBox, told to play its sound while the player is on the
    /// square); on Farmers Day the Farmer Sack, the Farmer Sign and the Barrel Veggies, on the Mysterious
    /// Visitor's day the Mystery Sign and the Mysterious Merchant, at the ends of the stalls' row. All
    /// stand after the square's bottom-left cell in the map scan's order, which hides them with the square.
    /// </summary>
    static void SquareThings(GameScript game, GameObject farmersDay, GameObject visitor)
    {
        Cell(game.townSquareObj, "Bench", 10, 0.2f, 0.5f);
        game.fountainBox = Cell(game.townSquareObj, "Fountain", 10, 0.4f, 0.5f);
        Cell(game.townSquareObj, "Statue", 10, 0.6f, 0.5f);
        Cell(farmersDay, "Farmer Sack", 10, 0f, 0.4f);
        Cell(farmersDay, "Farmer Sign", 10, 0.1f, 0.4f);
        Cell(farmersDay, "Barrel Veggies", 10, 0.7f, 0.4f);
        Cell(visitor, "Mystery Sign", 10, 0.1f, 0.4f);
        Cell(visitor, "Mysterious Merchant", 10, 0.7f, 0.4f);
    }

    static GameObject EventAnimal(string name)
    {
        GameObject go = new GameObject(name);
        go.layer = 10;
        BoxCollider2D box = go.AddComponent<BoxCollider2D>();
        box.size = new Vector2(0.1f, 0.1f);
        box.offset = new Vector2(0f, -0.05f);
        return go;
    }

    /// <summary>
    /// An event's five stalls, each selling one item: a row of cells inside the square, on layer 26,
    /// whose faced stall GameScript.Interact sells from (MenuBuy of the stall's number).
    /// </summary>
    static GameObject[] Stalls(GameObject parent)
    {
        GameObject[] stalls = new GameObject[5];
        for (int i = 0; i < 5; i++)
        {
            stalls[i] = new GameObject("Stall " + i);
            stalls[i].transform.SetParent(parent.transform, false);
            stalls[i].AddComponent<ItemSale>();
            stalls[i].layer = 26;
            stalls[i].transform.localPosition = new Vector3(0.2f + 0.1f * i, 0.4f, 0f);
            BoxCollider2D box = stalls[i].AddComponent<BoxCollider2D>();
            box.size = new Vector2(0.1f, 0.1f);
            box.offset = new Vector2(0f, -0.05f);
        }
        return stalls;
    }

    /// <summary>
    /// The Forest Entrance's three whirlybugs, named for GameScript.Interact, on layer 10 where the
    /// adjacency probe finds them (TravelToLocation puts them in a row); the balloon's door and the axe's
    /// chest; and Fiona, who walks in the Lilith cutscene there as townsfolk do (an NPCScript).
    /// </summary>
    static void ForestEntrance(GameScript game)
    {
        game.forestEntrance = new GameObject("Forest Entrance");
        game.forestEntrance.SetActive(false);
        for (int i = 0; i < 3; i++)
        {
            GameObject bug = new GameObject("Whirlybug");
            bug.transform.SetParent(game.forestEntrance.transform, false);
            bug.layer = 10;
            BoxCollider2D box = bug.AddComponent<BoxCollider2D>();
            box.size = new Vector2(0.1f, 0.1f);
            box.offset = new Vector2(0f, -0.05f);
            bug.AddComponent<Animator>();
            game.whirlybugObj[i] = bug;
        }
        // The balloon's door below where the balloon lands (-0.2, 0.6).
        Cell(game.forestEntrance, "airBalloonDoor", 16, -0.2f, 0.5f);
        // The Silver Axe's chest left of where the traveller steps out (-0.2, 0.4) (GameScript.Interact).
        game.axeChest = Cell(game.forestEntrance, "Axe Chest", 10, -0.3f, 0.4f);
        // The Wither Weed, shown until the tenth trip into the forest, below where the player comes out of it (-0.2, 0.1).
        game.witherWeedObj = Cell(game.forestEntrance, "Wither Weed", 10, -0.2f, -0.1f);
        // The water with the mud dog (GameScript.Interact), west of where the traveller steps out.
        Cell(game.forestEntrance, "WaterWithDragon", 10, -0.8f, 0.3f);
        game.fionaObj = Object.Instantiate(Resources.Load<GameObject>("Object/Archmage Fiona"));
        game.fionaObj.name = "Fiona";
        game.fionaObj.SetActive(false);
    }

    /// <summary>
    /// The Marketplace's eight stands in a row, each a cell tagged "stand" and named by its number
    /// (GameScript.Interact), on layer 10 which the adjacency probe finds, with the sprite of what it
    /// holds as a child (RefreshItemStands).
    /// </summary>
    static void ItemStands(GameScript game)
    {
        for (int i = 0; i < 8; i++)
        {
            GameObject stand = new GameObject("" + i);
            stand.transform.SetParent(game.MarketplaceObj.transform, false);
            stand.transform.localPosition = new Vector3(0.1f + 0.1f * i, 0.3f, 0f);
            stand.tag = "stand";
            stand.layer = 10;
            BoxCollider2D box = stand.AddComponent<BoxCollider2D>();
            box.size = new Vector2(0.1f, 0.1f);
            box.offset = new Vector2(0f, -0.05f);
            GameObject item = new GameObject("Item");
            item.AddComponent<SpriteRenderer>();
            item.transform.SetParent(stand.transform, false);
            item.SetActive(false);
            game.itemStandObj[i] = stand;
            game.itemStandSpriteObj[i] = item;
        }
    }

    /// <summary>
    /// A cell of the scene under <paramref name="parent"/> at (<paramref name="x"/>, <paramref name="y"/>),
    /// on <paramref name="layer"/>, found by the probes 0.05 below a cell's point; or <paramref name="width"/>
    /// cells from it to the right by <paramref name="height"/> down.
    /// </summary>
    static GameObject Cell(GameObject parent, string name, int layer, float x, float y, int width = 1, int height = 1)
    {
        GameObject go = new GameObject(name);
        go.layer = layer;
        BoxCollider2D box = go.AddComponent<BoxCollider2D>();
        box.size = new Vector2(0.1f * width, 0.1f * height);
        box.offset = new Vector2(0.05f * (width - 1), -0.05f * height);
        go.transform.SetParent(parent.transform, false);
        go.transform.localPosition = new Vector3(x, y, 0f);
        return go;
    }

    /// <summary>
    /// The Air Balloon Platform, hidden until the map or the build menu places it: layer 25 like the
    /// square, 6 by 4 cells from its bottom-left cell. The balloon's door (layer 16, named
    /// airBalloonDoor) is the cell that a traveller arriving at the platform's point + (0.5, 0.3)
    /// walks down through (TravelToLocation2); the balloon table (layer 10), right of its bottom row, opens
    /// the travel map. The table stands outside the platform's box, which the build preview probes, and
    /// after the platform's bottom-left cell in the map scan's order, so that the scan, which hides the
    /// platform it finds, passes over the table with it: it is part of the platform, not a map object.
    /// </summary>
    static void AirBalloon(GameScript game)
    {
        game.airBalloonPlatformObj = Landmark("Air Balloon Platform", 0.6f, 0.4f, 0.25f, 0.1f);
        Cell(game.airBalloonPlatformObj, "airBalloonDoor", 16, 0.5f, 0.2f);
        Cell(game.airBalloonPlatformObj, "balloonTable", 10, 0.6f, 0f);
        // Building 28 (GameScript.townsfolkHouseObj) takes the buildings' season and upgrade looks;
        // its door is the balloon's, which the upgrade scene closes.
        DoorScript door = game.airBalloonPlatformObj.transform.Find("airBalloonDoor").gameObject.AddComponent<DoorScript>();
        game.airBalloonPlatformObj.AddComponent<HouseScript>().door = door.gameObject;
    }

    /// <summary>
    /// The Cavern Entrance: the balloon's door below where the balloon lands (0.6, 0.6); the
    /// cavern's door (a layer 12 trigger tagged door, named doorCavern) above where the player
    /// comes back out at (-0.4, 0.2), and on it the blocker shown once the cavern was explored.
    /// </summary>
    static void CavernEntrance(GameScript game)
    {
        game.CavernEntrance = new GameObject("Cavern Entrance");
        game.CavernEntrance.SetActive(false);
        Cell(game.CavernEntrance, "airBalloonDoor", 16, 0.6f, 0.5f);
        GameObject door = Cell(game.CavernEntrance, "doorCavern", 12, -0.4f, 0.35f);
        door.tag = "door";
        door.GetComponent<BoxCollider2D>().isTrigger = true;
        game.cavernBlocker = Cell(game.CavernEntrance, "Cavern Block", 10, -0.4f, 0.3f);
        // The Silver Pickaxe's chest right of where the traveller steps out (0.6, 0.4) (GameScript.Interact).
        game.pickAxeChest = Cell(game.CavernEntrance, "Pickaxe Chest", 10, 0.7f, 0.4f);
        // Toad's note, shown from the tenth trip into the cavern, right of its blocker.
        game.cavernNote = Cell(game.CavernEntrance, "Cavern Note", 10, -0.3f, 0.3f);
        // A pile and a barrel of magic dust (GameScript.Interact) west of the cavern's door and of Toad's place (-0.6, 0.1).
        Cell(game.CavernEntrance, "Dust Pile", 10, -0.8f, 0.2f);
        Cell(game.CavernEntrance, "Dust Barrel", 10, -0.8f, 0.1f);
        // Toad, townsfolk 30, whom TravelToLocation puts at (-0.6, 0.1) or (-0.1, 0.9).
        game.toadObj = Object.Instantiate(Resources.Load<GameObject>("Object/Toad"));
        game.toadObj.name = "Toad";
        game.toadObj.transform.SetParent(game.CavernEntrance.transform, false);
        // He stays where he is put, glancing about (NPCScript.Update walks a townsperson back to its
        // last place unless it is an NPC that looks about).
        NPCScript toad = game.toadObj.GetComponent<NPCScript>();
        toad.isNPC = toad.Random_Look = true;
    }

    /// <summary>
    /// The hobby chests (prefabs named by hobby and level, GameScript.Interact), at the Cavern
    /// Entrance: those of level 50 in a row at y 0.1 from x 0.1, in the order of their hobby, and
    /// those of level 99 in the row at y -0.2 below them.
    /// </summary>
    static void HobbyChests(GameScript game)
    {
        for (int i = 0; i < 20; i++)
        {
            string name = Prefabs.Hobbies[i % 10] + (i < 10 ? " 50" : " 99");
            GameObject chest = Object.Instantiate(Resources.Load<GameObject>("Object/" + name));
            chest.name = name;
            chest.transform.SetParent(game.CavernEntrance.transform, false);
            chest.transform.localPosition = new Vector3(0.1f + 0.1f * (i % 10), i < 10 ? 0.1f : -0.2f, 0f);
        }
    }

    /// <summary>
    /// The museum's interior, the room of house 21 (at x 10 + 21 * 5) with its way out at the
    /// bottom; in its front room a stand for the rare item 300 (layer 10, tagged museumStand, named
    /// by its item), which GameScript.Interact offers to donate, and the museum's donation box.
    /// </summary>
    static void Museum(GameScript game)
    {
        game.museumIndoorObj = Object.Instantiate(Resources.Load<GameObject>("Indoor/Museum Indoor"), new Vector3(115f, 0f, 0f), Quaternion.identity);
        game.museumIndoorObj.name = "Museum Indoor";
        game.museumIndoorObj.SetActive(false);
        Cell(game.museumIndoorObj, "300", 10, 0f, 0.3f).tag = "museumStand";
        // Left of it the donation box (GameScript.OpenResearcherChest), with the marks that
        // RefreshMuseumFrontRoom shows: its animator and its exclamation mark.
        GameObject box = Cell(game.museumIndoorObj, "ResearcherChest", 10, -0.1f, 0.3f);
        game.researcherChestAnim = box.AddComponent<Animator>();
        game.researcherChestExcla = new GameObject("Excla");
        game.researcherChestExcla.transform.SetParent(box.transform, false);
        MuseumFloors(game);
    }

    /// <summary>
    /// The museum beyond its door, at the places the code moves the player to (x 115 is the room's
    /// middle). The front room: the rare-item stands 301 to 303 beside 300's, the Museum Poster, and
    /// the stairs up (layer 12 door triggers, GoUpStairsMuseum) one cell above where the way down
    /// lands, (115.4, 0.8) for the left wing and (114.6, 0.8) for the right one, the east wing's, in
    /// front of which stands the Museum Block (eastWingBlocker, shown below upgrade level 3). Each
    /// wing's corridor (museumMidLeftObj, museumMidRightObj) holds its stairs down below where the
    /// way up lands and, at y 3.7 above the places LeaveMuseumRoom returns to, its four room doors
    /// (layer 16, named by room) in a wall (layer 11). The room (museumRoomObj): the way out below
    /// where OpenMuseumDoor lands, (115, 6); its 20 stands (museumRoomStandObj) in two rows of ten.
    /// </summary>
    static void MuseumFloors(GameScript game)
    {
        GameObject front = game.museumIndoorObj;
        for (int i = 1; i < 4; i++) Cell(front, "" + (300 + i), 10, 0.1f * i, 0.3f).tag = "museumStand";
        Cell(front, "Museum Poster", 10, -0.2f, 0.3f);
        MuseumDoor(front, "stairsUpLeft", 0.4f, 1f);
        MuseumDoor(front, "stairsUpRight", -0.4f, 1f);
        game.eastWingBlocker = Cell(front, "Museum Block", 10, -0.4f, 0.9f);
        game.museumMidLeftObj = MuseumCorridor("Museum Left Wing", "stairsDownLeft", 0.4f, 0);
        game.museumMidRightObj = MuseumCorridor("Museum Right Wing", "stairsDownRight", -0.4f, 4);
        game.museumRoomObj = MuseumFloor("Museum Room");
        MuseumDoor(game.museumRoomObj, "museumRoom", 0f, 5.9f);
        Cell(game.museumRoomObj, "Museum Poster", 10, 0.6f, 6.3f);
        for (int i = 0; i < 20; i++)
        {
            game.museumRoomStandObj[i] = Cell(game.museumRoomObj, "" + i, 10, -0.5f + 0.1f * (i % 10), i < 10 ? 6.3f : 6.6f);
            game.museumRoomStandObj[i].tag = "museumStand";
        }
    }

    static GameObject MuseumFloor(string name)
    {
        GameObject floor = new GameObject(name);
        floor.transform.position = new Vector3(115f, 0f, 0f);
        floor.SetActive(false);
        return floor;
    }

    static GameObject MuseumCorridor(string name, string stairs, float stairsX, int firstRoom)
    {
        GameObject corridor = MuseumFloor(name);
        MuseumDoor(corridor, stairs, stairsX, 2.9f);
        GameObject wall = Cell(corridor, "Wall", 11, 0f, 3.7f);
        wall.GetComponent<BoxCollider2D>().size = new Vector2(1.2f, 0.1f);
        float[] doorX = { -0.5f, -0.2f, 0.2f, 0.5f };
        for (int i = 0; i < 4; i++)
        {
            GameObject door = Cell(corridor, "" + (firstRoom + i), 16, doorX[i], 3.7f);
            door.AddComponent<Animator>();
            door.AddComponent<DoorScript>().anim = door.GetComponent<Animator>();
        }
        return corridor;
    }

    /// <summary>A layer 12 trigger tagged door, which PlayerController.OnTriggerEnter2D knows by its name.</summary>
    static void MuseumDoor(GameObject parent, string name, float x, float y)
    {
        GameObject door = Cell(parent, name, 12, x, y);
        door.tag = "door";
        door.GetComponent<BoxCollider2D>().isTrigger = true;
    }

    /// <summary>
    /// The Master Forge, a place travelled to: the balloon's door below where the balloon lands
    /// (-0.1, 0), and its four forges (layer 10, named Forge0 to Forge3, GameScript.Interact) in a
    /// row two cells below where the traveller steps out at (-0.1, -0.2).
    /// </summary>
    static void MasterForge(GameScript game)
    {
        game.masterForgeObj = new GameObject("Master Forge");
        game.masterForgeObj.SetActive(false);
        Cell(game.masterForgeObj, "airBalloonDoor", 16, -0.1f, -0.1f);
        for (int i = 0; i < 4; i++) Cell(game.masterForgeObj, "Forge" + i, 10, -0.1f + 0.1f * i, -0.4f);
    }

    /// <summary>
    /// The twelve farm animals of the town (mainTownObj, hidden when the player travels), hidden until
    /// owned (EnableFarmAnimals): named by their slot and tagged
    /// by its kind, three of each (chickens 0 to 2, cows, pigs, sheep; GameScript.Interact, NPCScript),
    /// one cell on layer 10, three columns from (0.3, -0.4) with a row of each kind every two cells
    /// down; with their want (wantObj) and drop (exclaObj) marks and their sheet (ReSkinAnimation).
    /// </summary>
    static void FarmAnimals(GameScript game)
    {
        string[] kinds = { "Chicken", "Cow", "Pig", "Sheep" };
        for (int i = 0; i < 12; i++)
        {
            GameObject animal = new GameObject("" + i);
            animal.SetActive(false);
            animal.tag = kinds[i / 3].ToLower();
            animal.layer = 10;
            animal.transform.SetParent(game.mainTownObj.transform, false);
            animal.transform.position = new Vector3(0.3f + 0.1f * (i % 3), -0.4f - 0.2f * (i / 3), 0f);
            BoxCollider2D box = animal.AddComponent<BoxCollider2D>();
            box.size = new Vector2(0.1f, 0.1f);
            box.offset = new Vector2(0f, -0.05f);
            animal.AddComponent<SpriteRenderer>().sprite = (Sprite)StandIn.Placeholder(typeof(Sprite), kinds[i / 3], null);
            NPCScript npc = animal.AddComponent<NPCScript>();
            npc.isFarmAnimal = true;
            npc.animator = animal.AddComponent<Animator>();
            npc.reSkinAnimation = animal.AddComponent<ReSkinAnimation>();
            npc.reSkinAnimation.spriteSheetName = kinds[i / 3];
            npc.exclaObj = new GameObject("Excla");
            npc.wantObj = new GameObject("Want");
            npc.exclaObj.transform.SetParent(animal.transform, false);
            npc.wantObj.transform.SetParent(animal.transform, false);
            game.farmAnimalObj[i] = animal;
        }
    }

    /// <summary>
    /// Deluca, a place travelled to: the balloon's door below where the balloon lands (2.4, 1.2); the
    /// Silver Fishing Rod's chest right of where the traveller steps out (2.4, 1.0); the merchants' goods
    /// in a row below (layer 26, tagged delucaItem, delucaFurniture or delucaAnimal and named by their
    /// slot, GameScript.Interact), the animal and the fish tank on one cell; and the four buildings in a
    /// row, each three cells on layer 10 with its door (layer 16, named by its house number) where
    /// GameScript.GetOutsidePos puts the player out below it. Their rooms stand at x 10 + house * 5
    /// (GameScript.OpenDoor): the Casino's holds its two machines, the Auction House's its four stands.
    /// The ruins of three of them stand on their cells. West of them its water holds the fish
    /// (ResetDelucaFish), and by it stands the Gobby Fisherman.
    /// </summary>
    static void Deluca(GameScript game)
    {
        game.delucaObj = new GameObject("Deluca");
        game.delucaObj.SetActive(false);
        Cell(game.delucaObj, "airBalloonDoor", 16, 2.4f, 1.1f);
        game.fishingPoleChestObj = Cell(game.delucaObj, "Fishing Pole Chest", 10, 2.5f, 1.0f);
        for (int i = 0; i < 5; i++)
        {
            game.delucaItemObj[i] = Cell(game.delucaObj, "" + i, 26, 2.0f + 0.1f * i, 0.6f);
            game.delucaItemObj[i].tag = "delucaItem";
            game.delucaFurnitureObj[i] = Cell(game.delucaObj, "" + i, 26, 2.6f + 0.1f * i, 0.6f);
            game.delucaFurnitureObj[i].tag = "delucaFurniture";
        }
        game.delucaAnimalObj = Cell(game.delucaObj, "Animal", 26, 3.2f, 0.6f);
        game.delucaBuildItemObj = Cell(game.delucaObj, "Fish Tank", 26, 3.2f, 0.6f);
        game.delucaAnimalObj.tag = game.delucaBuildItemObj.tag = "delucaAnimal";
        // The merchants (GameScript.Interact) behind their goods, and the Deluca Sign and the Casino Tree
        // in the buildings' row, aside from the doors.
        Cell(game.delucaObj, "Item Merchant", 10, 2.2f, 0.5f);
        Cell(game.delucaObj, "Furniture Merchant", 10, 2.8f, 0.5f);
        Cell(game.delucaObj, "Animal Merchant", 10, 3.2f, 0.5f);
        Cell(game.delucaObj, "Deluca Sign", 10, 2.1f, 1.0f);
        Cell(game.delucaObj, "Casino Tree", 10, 1.5f, 1.0f);
        game.cardShopObj = DelucaBuilding(game, "Card Shop", 42, 0.6f, 0.1f);
        game.petRescueObj = DelucaBuilding(game, "Pet Rescue", 41, 1.1f, 0.1f);
        game.casinoObj = DelucaBuilding(game, "Casino", 40, 1.6f, 0.2f);
        game.auctionHouseObj = DelucaBuilding(game, "Auction House", 43, 2.7f, 0.2f);
        game.cardShopIndoorObj = DelucaRoom("Card Shop", 42);
        // The card shop's cases, binder and shy gobby (GameScript.Interact) in a row below Maximilian's place (0, 0.5).
        Cell(game.cardShopIndoorObj, "Card Case", 10, -0.3f, 0.4f);
        Cell(game.cardShopIndoorObj, "Card Case Large", 10, -0.2f, 0.4f);
        Cell(game.cardShopIndoorObj, "Card Binder", 10, 0.2f, 0.4f);
        Cell(game.cardShopIndoorObj, "Gobby Card", 10, 0.3f, 0.4f);
        game.petRescueIndoorObj = DelucaRoom("Pet Rescue", 41);
        game.casinoIndoorObj = DelucaRoom("Casino", 40);
        Cell(game.casinoIndoorObj, "Slot Machine", 10, 0.2f, 0.2f);
        Cell(game.casinoIndoorObj, "Spin Machine", 10, 0.2f, 0.1f);
        // Each note (GameScript.Interact) left of where the player comes in (0, 0.1).
        Cell(game.casinoIndoorObj, "Casino Note", 10, -0.2f, 0.1f);
        game.auctionHouseIndoorObj = DelucaRoom("Auction House", 43);
        Cell(game.auctionHouseIndoorObj, "Auction House Note", 10, -0.2f, 0.1f);
        for (int i = 0; i < 4; i++) game.auctionHouseItemObj[i] = Cell(game.auctionHouseIndoorObj, "" + i, 26, -0.1f + 0.1f * i, 0.4f);
        // The water (layer 14) that fishing probes for, over the cells where ResetDelucaFish puts the fish:
        // three pools, with land between them at Hidden Cows' places (-1.0, -0.7) and (-1.7, -0.4)
        // (GetCowEventSpaces) and the fisherman's (-1.7, -0.9) (RefreshDeluca).
        Cell(game.delucaObj, "Deluca Water", 14, -1.9f, -0.3f, 2, 11);
        Cell(game.delucaObj, "Deluca Water", 14, -1.0f, -0.3f, 6, 4);
        Cell(game.delucaObj, "Deluca Water", 14, -1.6f, -0.8f, 12, 6);
        // The ruins shown below their donation levels where their buildings stand, and the Gobby
        // Fisherman, whom RefreshDeluca moves (GameScript.Interact reads them by name).
        game.cardShopRUINObj = Cell(game.delucaObj, "Card Shop Ruin", 10, 0.6f, 1.0f, 3);
        game.petRescueRUINObj = Cell(game.delucaObj, "Pet Rescue Ruin", 10, 1.1f, 1.0f, 3);
        game.auctionHouseRUINObj = Cell(game.delucaObj, "Auction House Ruin", 10, 2.7f, 1.0f, 3);
        game.gobbyFishermanObj = Cell(game.delucaObj, "Gobby Fisherman", 10, -0.3f, -0.9f);
        GrandLibrary(game);
    }

    /// <summary>The Grand Library, the balloon's other place: its door below where the balloon lands (0.9, 0.1).</summary>
    static void GrandLibrary(GameScript game)
    {
        game.grandLibraryObj = new GameObject("Grand Library");
        game.grandLibraryObj.SetActive(false);
        Cell(game.grandLibraryObj, "airBalloonDoor", 16, 0.9f, 0f);
    }

    /// <summary>A Deluca building at (<paramref name="x"/>, 1.0), three cells wide, its door <paramref name="doorX"/> right of its point.</summary>
    static GameObject DelucaBuilding(GameScript game, string name, int house, float x, float doorX)
    {
        GameObject building = Cell(game.delucaObj, name, 10, x, 1.0f, 3);
        StandIn.FillInspectorFields(Cell(building, "" + house, 16, doorX, 0f).AddComponent<DoorScript>());
        return building;
    }

    /// <summary>A Deluca building's room, with its way out at the bottom (Indoor/...), hidden until its door is opened.</summary>
    static GameObject DelucaRoom(string name, int house)
    {
        GameObject room = Object.Instantiate(Resources.Load<GameObject>("Indoor/" + name + " Indoor"), new Vector3(10 + house * 5, 0f, 0f), Quaternion.identity);
        room.name = name + " Indoor";
        room.SetActive(false);
        return room;
    }

    /// <summary>
    /// The donation stands of the places that donations upgrade (GameScript.DonationMenu): the Air
    /// Balloon Platform's right of its second row, above its table and, like it, outside the box that
    /// the build preview probes and hidden with the platform before the map scan reaches it; a railing
    /// (layer 11) on its other two sides, so that it is faced only from the platform, where DonationMenu
    /// finds the platform underfoot. The Forest Entrance's, the
    /// Cavern Entrance's and Deluca's aside from where the traveller walks.
    /// </summary>
    static void DonationStands(GameScript game)
    {
        Cell(game.airBalloonPlatformObj, "DonationStand", 10, 0.6f, 0.1f);
        Cell(game.airBalloonPlatformObj, "Railing", 11, 0.7f, 0.1f);
        Cell(game.airBalloonPlatformObj, "Railing", 11, 0.6f, 0.2f);
        Cell(game.forestEntrance, "DonationStand", 10, -0.5f, 0.1f);
        Cell(game.CavernEntrance, "DonationStand", 10, 0.9f, 0.2f);
        Cell(game.delucaObj, "DonationStand", 10, 2.3f, 1.0f);
    }

    static SpriteRenderer PlayerLayer(string name, GameScript game)
    {
        GameObject layer = new GameObject(name);
        layer.transform.SetParent(game.playerTransform, false);
        SpriteRenderer r = layer.AddComponent<SpriteRenderer>();
        // The frame its animator shows, which ReSkinAnimation reads each frame.
        r.sprite = (Sprite)StandIn.Placeholder(typeof(Sprite), name, null);
        layer.AddComponent<Animator>();
        layer.AddComponent<ReSkinAnimation>().isPlayer = true;
        return r;
    }
}
