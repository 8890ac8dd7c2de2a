using UnityEngine;

/// <summary>
/// An ore deposit ("Stone Deposit", "Magicite Deposit", ...), tag "ore". A swing of the pickaxe
/// (GameScript.Mine sends Request) mines it: GameScript.MineSuccess gets its tier and gives ore
/// 80 + tier, and the deposit is gone.
/// </summary>
public class OreScript : MonoBehaviour
{
    public int tier;

    void Request()
    {
        Camera.main.SendMessage("MineSuccess", tier);
        Destroy(gameObject);
    }
}
