using System.Collections;
using UnityEngine;

/// <summary>
/// A fish in the water (layer 13). A bobber cast next to it makes it interested: it turns to the
/// bobber and now and then bites, which opens GameScript's catch window for a moment. A bobber
/// landing on it, or a reel-in that misses, makes it run away.
/// </summary>
public class FishScript : MonoBehaviour
{
    public SpriteRenderer r;

    /// <summary>
    /// The sprite faces left; it is flipped to face a bobber on its right.
    /// </summary>
    void InterestedFish(Vector2 bobberPos)
    {
        r.flipX = bobberPos.x > transform.position.x;
        StopAllCoroutines();
        StartCoroutine(Nibble());
    }

    /// <summary>
    /// Bites after 1 to 3 seconds and holds on for 0.6 seconds, again and again until it is
    /// caught or runs away. A bite that comes after the line is out of the water does nothing.
    /// </summary>
    private IEnumerator Nibble()
    {
        while (true)
        {
            yield return new WaitForSeconds(Random.Range(1, 4));
            Camera.main.SendMessage("AbleToCatch");
            yield return new WaitForSeconds(0.6f);
            Camera.main.SendMessage("NotAbleToCatch");
        }
    }

    /// <summary>
    /// Turns its back, no longer found by a cast, and swims off 0.3 units the way it now faces;
    /// it is gone once there.
    /// </summary>
    void RunAway()
    {
        StopAllCoroutines();
        r.flipX = !r.flipX;
        GetComponent<BoxCollider2D>().enabled = false;
        StartCoroutine(SwimAway());
    }

    private IEnumerator SwimAway()
    {
        Vector3 target = new Vector3(transform.position.x + (r.flipX ? 0.3f : -0.3f), transform.position.y, transform.position.z);
        while (transform.position != target)
        {
            transform.position = Vector3.MoveTowards(transform.position, target, Time.deltaTime * 0.3f);
            yield return null;
        }
        Destroy(gameObject);
    }
}
