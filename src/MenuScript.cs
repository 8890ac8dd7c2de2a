using UnityEngine;

public class MenuScript : MonoBehaviour
{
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

    public static string mapDataObjectString;
    public static string indoorMapDataObjectString;
    public static string indoorMapDataObjectRotationString;
}
