using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Runs a test's objects the way the engine stand-in runs a scene.</summary>
public static class Engine
{
    // The engine seeds its random numbers from the clock; the tests start from one seed so that a
    // run can be repeated (the town's weeds, bugs and events are placed at random).
    static Engine()
    {
        UnityEngine.Random.InitState(1);
    }

    /// <summary>A fresh stand-in with one scene built by <paramref name="build"/>; Awake runs after the build, as on a scene load.</summary>
    public static void Scene(Action build)
    {
        StandIn.Reset();
        Application.persistentDataPath = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "game-tests-" + Guid.NewGuid().ToString("N"));
        StandIn.RegisterScene("Test", build);
        StandIn.LoadSceneNow("Test");
    }

    /// <summary>The program as the host starts it, with its save folder in a fresh temporary place.</summary>
    public static void StartProgram()
    {
        StandIn.Reset();
        // A fresh process starts on slot 0; a test that continued another slot must not carry it over.
        MenuScript.curSave = 0;
        Application.persistentDataPath = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "game-tests-" + Guid.NewGuid().ToString("N"));
        Program.Start();
        StandIn.Frame();
    }

    /// <summary>Starts the program again on the same save folder, as a second run of the host would.</summary>
    public static void RestartProgram()
    {
        string saves = Application.persistentDataPath;
        StandIn.Reset();
        Application.persistentDataPath = saves;
        Program.Start();
        StandIn.Frame();
    }

    /// <summary>A new game from the menu, played through the intro until the player is free to move.</summary>
    public static GameScript NewGame(string name)
    {
        StartProgram();
        Program.Click("SelectSave", "0");
        Program.Click("NewGame", name);
        // The intro scene plays first and then loads the town.
        for (int i = 0; i < 1000 && UnityEngine.SceneManagement.SceneManager.GetActiveScene().name != "Scene1"; i++) StandIn.Frame();
        StandIn.Frames(900);
        return Camera.main.GetComponent<GameScript>();
    }

    /// <summary>Runs the host's input commands in <paramref name="input"/>, one a line.</summary>
    public static void Play(string input)
    {
        Program.Run(new StringReader(input));
    }

    /// <summary>The input <paramref name="input"/> written <paramref name="times"/> times over.</summary>
    public static string Repeat(string input, int times)
    {
        return string.Concat(Enumerable.Repeat(input, times));
    }

    /// <summary>One press of Submit, then 40 frames.</summary>
    public static void Press()
    {
        Play("button Submit\nwait 40\n");
    }

    /// <summary>Fails with the exceptions' text if the scripts threw any.</summary>
    public static void NoExceptions()
    {
        Assert.True(StandIn.Exceptions.Count == 0, string.Join("\n", StandIn.Exceptions));
    }

    /// <summary>A new game whose intro is played out: the player walks out of Willow's house and hears her to the end.</summary>
    public static GameScript FreeInTown(string name)
    {
        GameScript game = NewGame(name);
        Play("key S 60\nwait 200\n");
        for (int i = 0; i < 40 && (GameScript.talking || GameScript.interacting); i++) Press();
        NoExceptions();
        Assert.False(GameScript.talking || GameScript.interacting);
        return game;
    }

    /// <summary>Holds <paramref name="key"/> for about <paramref name="cells"/> cells' walk, then waits 10 frames.</summary>
    public static void Walk(string key, int cells)
    {
        // A step of 0.1 takes about five frames at walking speed.
        Play("key " + key + " " + (cells * 5) + "\nwait 10\n");
    }

    /// <summary>Asserts the player stands at (<paramref name="x"/>, <paramref name="y"/>).</summary>
    public static void AssertAt(float x, float y)
    {
        Assert.Equal(x, PlayerController.pos.x, 3);
        Assert.Equal(y, PlayerController.pos.y, 3);
    }

    /// <summary>The object the player faces (null if none).</summary>
    public static GameObject Faced()
    {
        return GameScript.adjacentObj[GameScript.facingDir];
    }

    /// <summary>Faces <paramref name="name"/>, reads its line (<paramref name="line"/>, said to oneself) and closes it.</summary>
    public static void Read(string name, string line)
    {
        Assert.Equal(name, Faced().name);
        Press();
        Assert.Equal("[txtSelfDialogueText] " + line, StandIn.Log.Last(l => l.StartsWith("[txtSelfDialogueText]")));
        for (int i = 0; i < 10 && GameScript.interacting; i++) Press();
        Assert.False(GameScript.interacting);
    }

    /// <summary>What the townsfolk's gifts send the game: <paramref name="q"/> of item <paramref name="id"/>.</summary>
    public static void Gift(int id, int q)
    {
        Camera.main.SendMessage("AddItemMsg", new[] { id, q });
    }

    /// <summary>What the townsfolk's unlocks send the game (Dialogue sends Unlock), its popup then taken.</summary>
    public static void Unlock(int id)
    {
        Camera.main.SendMessage("Unlock", id);
        TakeUnlock();
    }

    /// <summary>Takes the unlock popup that is showing with a press of Submit, once it can be taken.</summary>
    public static void TakeUnlock()
    {
        Play("wait 20\nbutton Submit\nwait 30\n");
    }

    /// <summary>The path of save slot <paramref name="slot"/>'s file.</summary>
    public static string SaveFile(int slot = 0)
    {
        return Path.Combine(Application.persistentDataPath, "games" + slot + ".json");
    }

    /// <summary>What save slot <paramref name="slot"/>'s file holds now (nothing is saved first).</summary>
    public static GameData ReadSave(int slot = 0)
    {
        return JsonUtility.FromJson<GameData>(File.ReadAllText(SaveFile(slot)));
    }

    /// <summary>The game quick-saved, and what its file (slot 0) then holds.</summary>
    public static GameData Saved()
    {
        Program.Click("QuickSave", null);
        return ReadSave();
    }

    /// <summary>The game saved, changed as <paramref name="change"/> says (and its text as <paramref name="text"/> says, if given), and slot 0 continued 300 frames in a second run (Random seeded with <paramref name="seed"/> just before, if given); returns the changed data.</summary>
    public static GameData ContinueChanged(Action<GameData> change, int? seed = null, Func<string, string> text = null)
    {
        GameData data = Saved();
        change(data);
        string json = JsonUtility.ToJson(data);
        File.WriteAllText(SaveFile(), text == null ? json : text(json));
        if (seed.HasValue) UnityEngine.Random.InitState(seed.Value);
        RestartProgram();
        Play("wait 2\nclick ContinueGame 0\nwait 300\n");
        return data;
    }

    /// <summary>A new object named <paramref name="name"/> with a <typeparamref name="T"/> added.</summary>
    /// <summary>Edit mode's build action: the page's option put down where the cursor is moved to.</summary>
    public static void Place(int page, int option, string moves)
    {
        Program.Click("EditMode", null);
        Play("wait 60\n");
        Program.Click("SelectAction", "4");
        Program.Click("HoverTopBuildButton", page.ToString());
        Program.Click("SelectTopBuildButton", page.ToString());
        Program.Click("SelectBuildOption", option.ToString());
        Play(moves + "button Submit 3\nwait 10\nbutton Submit 3\nwait 30\n");
    }

    /// <summary>A new game with <paramref name="structure"/> unlocked and put down five cells below the player as the structures page's <paramref name="option"/>.</summary>
    public static void Build(string name, int structure, int option)
    {
        UnityEngine.Random.InitState(3);
        FreeInTown(name);
        Unlock(structure);
        Gift(60, 20);
        Gift(100, 20);
        Place(1, option, Repeat("axis Vertical -1 3\nwait 12\n", 5));
        LeaveEditMode();
    }

    /// <summary>Flies to <paramref name="place"/> as the balloon menu's button does, through any first meeting there.</summary>
    public static void Trip(string place)
    {
        Program.Click("TravelToLocation", place);
        Play("wait 200\n");
        for (int i = 0; i < 40 && (GameScript.talking || GameScript.interacting); i++) Press();
        Play("wait 400\n");
        Assert.Equal(place, GameScript.curLocation);
    }

    /// <summary>A new game flown to the Forest Entrance, and by its first whirlybug into the forest grown from <paramref name="seed"/>.</summary>
    public static void IntoTheForest(string name, int seed)
    {
        UnityEngine.Random.InitState(3);
        FreeInTown(name);
        Trip("Forest Entrance");
        Walk("D", 6);
        Walk("S", 10);
        UnityEngine.Random.InitState(seed);
        Play("button Submit\nwait 300\n");
        Assert.Equal("Endless Forest", GameScript.curLocation);
    }

    /// <summary>A new game flown to the Cavern Entrance, and through its door into the cavern grown from <paramref name="seed"/>.</summary>
    public static void IntoTheCavern(string name, int seed)
    {
        UnityEngine.Random.InitState(3);
        FreeInTown(name);
        Program.Click("TravelToLocation", "Cavern Entrance");
        Play("wait 200\n");
        Walk("A", 10);
        UnityEngine.Random.InitState(seed);
        Walk("S", 1);
        Play("wait 200\n");
        Assert.Equal("Dust Cavern", GameScript.curLocation);
    }

    public static void LeaveEditMode()
    {
        Play("button Cancel\nwait 20\nbutton Cancel\nwait 80\n");
    }

    public static T Add<T>(string name) where T : Component
    {
        return new GameObject(name).AddComponent<T>();
    }
}
