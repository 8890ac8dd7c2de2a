using UnityEngine;

/// <summary>
/// A building's door (layer 16): it opens as the player goes in and closes behind the player
/// who comes back out.
/// </summary>
public class DoorScript : MonoBehaviour
{
    public Animator anim;

    void OpenDoor()
    {
        anim.Play("doorOpen");
    }

    void CloseDoor()
    {
        anim.Play("doorClose");
    }
}
