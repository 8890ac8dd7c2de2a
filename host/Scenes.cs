using UnityEngine;

/// <summary>What each scene holds, as the engine's scene files would: the project's scripts on their objects.</summary>
public static class Scenes
{
    public static void Register()
    {
        StandIn.RegisterScene("Scene0", () => new GameObject("Menu").AddComponent<MenuScript>());
        // Build index 1: the intro, which loads build index 2 (Scene1) when it ends.
        StandIn.RegisterScene("Intro", () => new GameObject("Intro").AddComponent<AudioSource>().gameObject.AddComponent<Cutscene>());
        StandIn.RegisterScene("Scene1", Town);
        // Set only while hanging out with a townsperson (PlayerController.BeginHangout).
        StandIn.SceneLeavesEmpty(typeof(PlayerController), "follower");
        // A townsperson leads another only after SetFollower; the prefabs leave it empty.
        StandIn.SceneLeavesEmpty(typeof(NPCScript), "follower");
        Prefabs.Register();
    }

    static void Town()
    {
        GameObject cam = new GameObject("Main Camera");
        cam.tag = "MainCamera";
        // The view that leaving scenic mode returns to.
        cam.AddComponent<Camera>().orthographicSize = 1f;
        GameScript game = cam.AddComponent<GameScript>();
        CameraScript follow = cam.AddComponent<CameraScript>();
        cam.AddComponent<AudioSource>();

        // Values the scene gives GameScript: the adjacency mask that leaving edit mode restores,
        // and the size of the forest and cavern grids.
        game.mask = 73551360;
        game.forestWidth = game.forestHeight = game.CavernWidth = game.CavernHeight = 10;
        game.maxForestChunks = game.maxCavernChunks = 20;
        // The build panel's 40 option slots, which RefreshBuildPanel fills for a page.
        game.buildOptionIcon = new UnityEngine.UI.Image[40];
        game.bBuildOption = new GameObject[40];
        // The inventory's ten top buttons (its pages), which ItemStand and CloseInventory go through.
        game.inventoryTopButton = new GameObject[10];
        // The settings' VSYNC toggle starts on, as vsync does.
        game.vsyncToggle = new GameObject("VSYNC Toggle").AddComponent<UnityEngine.UI.Toggle>();
        game.vsyncToggle.isOn = true;

        GameObject player = new GameObject("Player");
        PlayerController controller = player.AddComponent<PlayerController>();
        follow.target = player.transform;
        // The six dust puffs that sprinting cycles through.
        controller.sprintDust = new GameObject[6];
        player.AddComponent<AudioSource>();
        player.AddComponent<BoxCollider2D>().size = new Vector2(0.05f, 0.05f);
        game.playerTransform = player.transform;
        game.borderTrees = new GameObject("Border Trees").AddComponent<BorderTrees>();
        // The town's object, which travelling hides (TravelToLocation).
        game.mainTownObj = new GameObject("Main Town");
        SceneScripts.Attach(game);
        // The player's logical cell marker, which GameScript and the controller both move.
        game.debugSquare = controller.debugSquare = new GameObject("Debug Square").transform;
        controller.animatorSkin = game.skinSpriteObj.GetComponent<Animator>();
        controller.animatorHair = game.hairSpriteObj.GetComponent<Animator>();
        controller.animatorOutfit = game.outfitSpriteObj.GetComponent<Animator>();

        // The starting town that a new game scans into its first map: the two first townsfolk's houses
        // and what lies around them, all under the town's object.
        System.Collections.Generic.List<GameObject> before = new System.Collections.Generic.List<GameObject>(StandIn.SceneObjects);
        Prefabs.House("Willow's House").transform.position = new Vector3(-0.4f, 0.2f, 0f);
        Prefabs.House("Dalton's House").transform.position = new Vector3(0.8f, 0.2f, 0f);

        // East of Willow's door a stone deposit; west of her house a tree, a bug above it and, below
        // it, a pond of 5 by 4 cells on layer 14 (the water that fishing and ResetFish probe for)
        // with a fish in it.
        GameObject pond = new GameObject("Pond");
        pond.layer = 14;
        pond.transform.position = new Vector3(-1.0f, -0.8f, 0f);
        BoxCollider2D water = pond.AddComponent<BoxCollider2D>();
        water.size = new Vector2(0.5f, 0.4f);
        water.offset = new Vector2(0.2f, 0.1f);
        MapObject("Stone Deposit", 0.1f, 0.1f);
        MapObject("Tall Tree", -0.9f, 0.1f);
        MapObject("Bug", -0.8f, 0.4f);
        MapObject("Fish", -0.8f, -0.7f);
        // Near the town's north edge the two tutorial markers, map objects that are gone from the map once
        // read, beyond the spaces where the day's townsfolk, weeds and event animals are placed; the Coming
        // Soon sign just past the map's top row, where the map scan doesn't reach: it stays with the scene.
        MapObject("Tutorial0", -0.5f, 2.2f);
        MapObject("Tutorial1", -0.3f, 2.2f);
        MapObject("Coming Soon", -0.1f, 2.5f);
        foreach (GameObject go in StandIn.SceneObjects)
            if (go.transform.parent == null && !before.Contains(go)) go.transform.SetParent(game.mainTownObj.transform, true);
    }

    static void MapObject(string name, float x, float y)
    {
        Object.Instantiate(Resources.Load<GameObject>("Object/" + name), new Vector3(x, y, 0f), Quaternion.identity).name = name;
    }
}
