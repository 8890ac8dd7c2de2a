using UnityEngine;

/// <summary>What each scene holds, as the engine's scene files would: the project's scripts on their objects.</summary>
public static class Scenes
{
    // Layer 10 holds what the map scans find (buildings, furniture, trees).
    const int MapLayer = 10;

    public static void Register()
    {
        StandIn.RegisterScene("Scene0", () => new GameObject("Menu").AddComponent<MenuScript>());
        StandIn.RegisterScene("Scene1", Town);
        foreach (string house in new[] { "Willow's House", "Dalton's House" })
            StandIn.RegisterPrefab("Object/" + house, () => Building(house, "house", new Vector2(0.4f, 0.3f)));
    }

    static void Town()
    {
        GameObject cam = new GameObject("Main Camera");
        cam.tag = "MainCamera";
        cam.AddComponent<Camera>();
        GameScript game = cam.AddComponent<GameScript>();
        cam.AddComponent<CameraScript>();
        cam.AddComponent<AudioSource>();

        GameObject player = new GameObject("Player");
        player.AddComponent<PlayerController>();
        player.AddComponent<AudioSource>();
        game.playerTransform = player.transform;

        // The starting town that a new game scans into its first map: the two first townsfolk's houses.
        Building("Willow's House", "house", new Vector2(0.4f, 0.3f)).transform.position = new Vector3(-0.3f, 0.35f, 0f);
        Building("Dalton's House", "house", new Vector2(0.4f, 0.3f)).transform.position = new Vector3(0.9f, 0.35f, 0f);
    }

    static GameObject Building(string name, string tag, Vector2 size)
    {
        GameObject go = new GameObject(name);
        go.tag = tag;
        go.layer = MapLayer;
        go.AddComponent<BoxCollider2D>().size = size;
        return go;
    }
}
