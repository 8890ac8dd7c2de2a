/*
 * Keeps the menu's choices in static fields so they outlast the scene load that starts play. Start
 * reads display and volume settings from PlayerPrefs and the three slot files into gameData.
 * SelectSave picks the slot that NewGame then fills with a fresh GameData built from the given
 * name and the cur appearance fields. ContinueGame instead copies a loaded slot back into the
 * static fields. Both of them set initialized and load a scene.
 */
using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;

public class MenuScript : MonoBehaviour
{
    /// <summary>
    /// Indexed by curSave and by the slot arguments, so only 0, 1 and 2 are valid.
    /// </summary>
    public static GameData[] gameData = new GameData[3] { new GameData(), new GameData(), new GameData() };
    public static int curSave;
    public static bool initialized;
    public static int gameType;

    public static string playerName = string.Empty;
    public static string townName = string.Empty;
    public static string strangerName = string.Empty;
    public static string title = string.Empty;

    public static int curSkin;
    public static int curHair;
    public static int curColor;
    public static int curOutfit;

    public static float soundEffectsVolume = 1f;
    public static float musicVolume = 1f;

    /// <summary>
    /// Null after NewGame; ContinueGame copies them from the chosen slot.
    /// </summary>
    public static string mapDataObjectString;
    public static string indoorMapDataObjectString;
    public static string indoorMapDataObjectRotationString;

    /// <summary>
    /// Reads back the settings that GameScript writes to PlayerPrefs, and each save slot that
    /// SaveGame wrote; a slot with no file keeps a fresh GameData.
    /// </summary>
    private void Start()
    {
        musicVolume = PlayerPrefs.GetFloat("musicVolume", 1f);
        soundEffectsVolume = PlayerPrefs.GetFloat("soundEffectsVolume", 1f);
        QualitySettings.vSyncCount = PlayerPrefs.GetInt("vsync", 1);
        // Defaults to 0, so fullscreen stays off unless 1 was saved.
        GameScript.fullscreen = PlayerPrefs.GetInt("FullScreen");
        GameScript.resolutionX = PlayerPrefs.GetInt("resolutionX", Screen.width);
        GameScript.resolutionY = PlayerPrefs.GetInt("resolutionY", Screen.height);
        Screen.SetResolution(GameScript.resolutionX, GameScript.resolutionY, GameScript.fullscreen == 1);
        for (int i = 0; i < 3; i++)
        {
            // Slots map to games0.json, games1.json and games2.json.
            string path = Path.Combine(Application.persistentDataPath, "games" + i + ".json");
            gameData[i] = File.Exists(path) ? JsonUtility.FromJson<GameData>(File.ReadAllText(path)) : new GameData();
        }
    }

    public void SelectSave(int slot)
    {
        curSave = slot;
    }

    public void NewGame(string name)
    {
        GameData data = new GameData();
        data.playerName = name;
        data.skin = curSkin;
        data.hair = curHair;
        data.color = curColor;
        data.outfit = curOutfit;
        // Replaces the slot only in memory; nothing here writes its file.
        gameData[curSave] = data;
        playerName = name;
        // Cleared so names left by an earlier ContinueGame don't carry into the new game.
        townName = string.Empty;
        title = string.Empty;
        mapDataObjectString = null;
        indoorMapDataObjectString = null;
        indoorMapDataObjectRotationString = null;
        initialized = true;
        // The intro scene (build index 1), which goes on to Scene1 when it ends.
        SceneManager.LoadScene(1);
    }

    public void ContinueGame(int slot)
    {
        curSave = slot;
        // Relies on Start having loaded gameData; an unused slot gives GameData defaults.
        GameData data = gameData[slot];
        playerName = data.playerName;
        townName = data.townName;
        title = data.title;
        curSkin = data.skin;
        curHair = data.hair;
        curColor = data.color;
        curOutfit = data.outfit;
        mapDataObjectString = data.mapObjectString;
        indoorMapDataObjectString = data.indoorMapObjectString;
        indoorMapDataObjectRotationString = data.indoorMapObjectRotationString;
        initialized = true;
        SceneManager.LoadScene("Scene1");
    }
}
