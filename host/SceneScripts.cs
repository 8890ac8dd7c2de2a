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
        game.townSquareObj = new GameObject("Town Square");
        // The layer-25 landmarks carry PastureScript, which takes DisableContents and EnableContents in build mode.
        game.townSquareObj.AddComponent<PastureScript>();
        game.townSquareObj.SetActive(false);
        // Layer 25: a landmark that the map scan saves by name and DestroyMapObjects only hides. Its
        // box (8 by 7 cells, standing on its bottom-left cell) centres the event day's camera pan.
        game.townSquareObj.layer = 25;
        BoxCollider2D square = game.townSquareObj.AddComponent<BoxCollider2D>();
        square.size = new Vector2(0.8f, 0.7f);
        square.offset = new Vector2(0.35f, 0.25f);
        FarmersDay farmersDay = EventObj("Farmers Day", game).AddComponent<FarmersDay>();
        farmersDay.itemSale = Stalls(farmersDay.gameObject);
        MysteriousVisitor visitor = EventObj("Mysterious Visitor", game).AddComponent<MysteriousVisitor>();
        visitor.itemSale = Stalls(visitor.gameObject);
        game.townSquareObj.AddComponent<HouseScript>().eventObj = new[] { null, farmersDay.gameObject, visitor.gameObject };

        // The Marketplace, hidden until the map places it: layer 25 like the square, its box 11 by 7
        // cells from its bottom-left cell (GetOpenSpacesAroundMarketplace keeps two cells around it).
        game.MarketplaceObj = new GameObject("Marketplace");
        game.MarketplaceObj.AddComponent<PastureScript>();
        game.MarketplaceObj.SetActive(false);
        game.MarketplaceObj.layer = 25;
        BoxCollider2D market = game.MarketplaceObj.AddComponent<BoxCollider2D>();
        market.size = new Vector2(1.1f, 0.7f);
        market.offset = new Vector2(0.5f, 0.25f);
        ItemStands(game);
        ForestEntrance(game);
        AirBalloon(game);
        CavernEntrance(game);
        Museum(game);
        MasterForge(game);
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
        game.tilemapElevationHeight2 = TownTilemap(grid, "ElevationHeight2");
        game.tilemapElevationHeight1 = TownTilemap(grid, "ElevationHeight1");
        game.tilemapElevationEdges2 = TownTilemap(grid, "ElevationEdges2");
        game.tilemapElevationEdges1 = TownTilemap(grid, "ElevationEdges1");
        game.tilemapWater = TownTilemap(grid, "Water");
        game.tilemapTilledSoil = TownTilemap(grid, "TilledSoil");
        game.tilemapFlooring = TownTilemap(grid, "Flooring");
        game.tilemapFence = TownTilemap(grid, "Fence");
        game.tilemapStairs = TownTilemap(grid, "Stairs");
        game.tilemapGrass = TownTilemap(grid, "Grass");
        game.tilemapTilledSoil.gameObject.layer = 24;
        game.tilledSoilCollider = game.tilemapTilledSoil.gameObject.AddComponent<TilemapCollider2D>();
        HeightColliders(game);
        CustomTiles(game);
    }

    /// <summary>
    /// The colliders that the height probes read (GameScript.SetElevation, GetElevationAtPos,
    /// HasWaterAtPos): the edges on layer 11, known by their names, level 1 on layer 19, level 2
    /// on layer 20 and water on layer 14; each a collider made of its tilemap's cells.
    /// </summary>
    static void HeightColliders(GameScript game)
    {
        CellCollider(game.tilemapElevationEdges1, 11);
        CellCollider(game.tilemapElevationEdges2, 11);
        CellCollider(game.tilemapElevationHeight1, 19);
        CellCollider(game.tilemapElevationHeight2, 20);
        game.waterCollider = CellCollider(game.tilemapWater, 14);
        // The scene's six edge sprites of each level that can be walked on (AdjacentElevationCheck):
        // blank, so no edge tile's sprite is one of them.
        game.walkableElevation1 = new Sprite[6];
        game.walkableElevation2 = new Sprite[6];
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
    /// adjacency probe finds them (TravelToLocation puts them in a row); and Fiona, who walks in the
    /// Lilith cutscene there as townsfolk do (an NPCScript).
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
    /// on <paramref name="layer"/>, found by the probes 0.05 below a cell's point.
    /// </summary>
    static GameObject Cell(GameObject parent, string name, int layer, float x, float y)
    {
        GameObject go = new GameObject(name);
        go.layer = layer;
        BoxCollider2D box = go.AddComponent<BoxCollider2D>();
        box.size = new Vector2(0.1f, 0.1f);
        box.offset = new Vector2(0f, -0.05f);
        go.transform.SetParent(parent.transform, false);
        go.transform.localPosition = new Vector3(x, y, 0f);
        return go;
    }

    /// <summary>
    /// The Air Balloon Platform, hidden until the map or the build menu places it: layer 25 like the
    /// square, 6 by 4 cells from its bottom-left cell. The balloon's door (layer 16, named
    /// airBalloonDoor) is the cell that a traveller arriving at the platform's point + (0.5, 0.3)
    /// walks down through (TravelToLocation2); the balloon table (layer 10), in front of its second cell, opens
    /// the travel map. The table stands outside the platform's box, which the build preview probes.
    /// </summary>
    static void AirBalloon(GameScript game)
    {
        game.airBalloonPlatformObj = new GameObject("Air Balloon Platform");
        game.airBalloonPlatformObj.AddComponent<PastureScript>();
        game.airBalloonPlatformObj.SetActive(false);
        game.airBalloonPlatformObj.layer = 25;
        BoxCollider2D box = game.airBalloonPlatformObj.AddComponent<BoxCollider2D>();
        box.size = new Vector2(0.6f, 0.4f);
        box.offset = new Vector2(0.25f, 0.1f);
        Cell(game.airBalloonPlatformObj, "airBalloonDoor", 16, 0.5f, 0.2f);
        Cell(game.airBalloonPlatformObj, "balloonTable", 10, 0.2f, -0.1f);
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
    }

    /// <summary>
    /// The museum's interior, the room of house 21 (at x 10 + 21 * 5) with its way out at the
    /// bottom; in its front room a stand for the rare item 300 (layer 10, tagged museumStand, named
    /// by its item), which GameScript.Interact offers to donate.
    /// </summary>
    static void Museum(GameScript game)
    {
        game.museumIndoorObj = Object.Instantiate(Resources.Load<GameObject>("Indoor/Museum Indoor"), new Vector3(115f, 0f, 0f), Quaternion.identity);
        game.museumIndoorObj.name = "Museum Indoor";
        game.museumIndoorObj.SetActive(false);
        Cell(game.museumIndoorObj, "300", 10, 0f, 0.3f).tag = "museumStand";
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
    /// The donation stands of the places that donations upgrade (GameScript.DonationMenu): the Air
    /// Balloon Platform's beside its table, faced from the platform; the Forest Entrance's and the
    /// Cavern Entrance's aside from where the traveller walks.
    /// </summary>
    static void DonationStands(GameScript game)
    {
        Cell(game.airBalloonPlatformObj, "DonationStand", 10, 0.4f, -0.1f);
        Cell(game.forestEntrance, "DonationStand", 10, -0.5f, 0.1f);
        Cell(game.CavernEntrance, "DonationStand", 10, 0.9f, 0.2f);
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
