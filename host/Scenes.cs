using UnityEngine;

/// <summary>What each scene holds, as the engine's scene files would: the project's scripts on their objects.</summary>
public static class Scenes
{
    public static void Register()
    {
        StandIn.RegisterScene("Scene0", () => new GameObject("Menu").AddComponent<MenuScript>());
    }
}
