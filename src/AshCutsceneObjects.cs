using UnityEngine;

/// <summary>
/// On the Dust Cavern's event chunk ("Cavern Chunk 100"): hands the game the objects of Ash's
/// cutscene, Ash and then the four Wompers (GameScript.SetAshCutsceneObj).
/// </summary>
public class AshCutsceneObjects : MonoBehaviour
{
    public GameObject[] obj = new GameObject[5];

    void Start()
    {
        Camera.main.SendMessage("SetAshCutsceneObj", obj);
    }
}
