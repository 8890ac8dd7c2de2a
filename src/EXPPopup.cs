using TMPro;
using UnityEngine;

/// <summary>
/// The experience popup: GameScript.AddEXP puts a copy of it on the canvas and tells it by
/// message the text to show ("+10 Woodcutting经验").
/// </summary>
public class EXPPopup : MonoBehaviour
{
    public TMP_Text txtEXP;

    void Init(string s)
    {
        txtEXP.text = s;
    }
}
