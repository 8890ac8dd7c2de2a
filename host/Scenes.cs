using UnityEngine;

/// <summary>What each scene holds, as the engine's scene files would: the project's scripts on their objects.</summary>
public static class Scenes
{
    public static void Register()
    {
        StandIn.RegisterScene("Scene0", () => new GameObject("Menu").AddComponent<MenuScript>());
        StandIn.RegisterScene("Scene1", Town);
        // Set only while hanging out with a townsperson (PlayerController.BeginHangout).
        StandIn.SceneLeavesEmpty(typeof(PlayerController), "follower");
        Prefabs.Register();
    }

    static void Town()
    {
        GameObject cam = new GameObject("Main Camera");
        cam.tag = "MainCamera";
        cam.AddComponent<Camera>();
        GameScript game = cam.AddComponent<GameScript>();
        cam.AddComponent<CameraScript>();
        cam.AddComponent<AudioSource>();

        // Values the scene gives GameScript: the adjacency mask that leaving edit mode restores,
        // and the size of the forest and cavern grids.
        game.mask = 73551360;
        game.forestWidth = game.forestHeight = game.CavernWidth = game.CavernHeight = 10;
        game.maxForestChunks = game.maxCavernChunks = 20;
        // The inventory's ten top buttons (its pages), which ItemStand and CloseInventory go through.
        game.inventoryTopButton = new GameObject[10];

        GameObject player = new GameObject("Player");
        PlayerController controller = player.AddComponent<PlayerController>();
        player.AddComponent<AudioSource>();
        player.AddComponent<BoxCollider2D>().size = new Vector2(0.05f, 0.05f);
        game.playerTransform = player.transform;
        game.borderTrees = new GameObject("Border Trees").AddComponent<BorderTrees>();
        SceneScripts.Attach(game);
        // The player's logical cell marker, which GameScript and the controller both move.
        game.debugSquare = controller.debugSquare = new GameObject("Debug Square").transform;
        controller.animatorSkin = game.skinSpriteObj.GetComponent<Animator>();
        controller.animatorHair = game.hairSpriteObj.GetComponent<Animator>();
        controller.animatorOutfit = game.outfitSpriteObj.GetComponent<Animator>();

        // The starting town that a new game scans into its first map: the two first townsfolk's houses,
        // under the town's object, which travelling hides (TravelToLocation).
        game.mainTownObj = new GameObject("Main Town");
        Prefabs.House("Willow's House").transform.position = new Vector3(-0.4f, 0.2f, 0f);
        Prefabs.House("Dalton's House").transform.position = new Vector3(0.8f, 0.2f, 0f);
        foreach (GameObject go in StandIn.SceneObjects)
            if (go.tag == "house") go.transform.SetParent(game.mainTownObj.transform, true);
    }
}
