/*
 * Moves the camera each LateUpdate: while the static followingPlayer is set it eases toward its
 * target plus an offset, and otherwise it drifts sideways as panningDir says. Its private methods
 * are reached by message, as GameScript sends SetTarget to point it at a farm animal, and
 * ScreenShake jitters it on top of either motion.
 */
using System.Collections;
using UnityEngine;

public class CameraScript : MonoBehaviour
{
    public static bool followingPlayer = true;
    public static int panningDir;
    public static float FollowSpeed = 8f;

    public Transform target;
    private float offsetX;
    private float offsetY = 0.3f;
    private float panSpeed = 0.1f;
    private float shakeTime = 0.3f;
    private float shakeAmount = 0.03f;

    private void SetTarget(Transform t)
    {
        target = t;
    }

    private void SetOffsetX(float f)
    {
        offsetX = f;
    }

    private void ScreenShake()
    {
        StartCoroutine(Shake());
    }

    private IEnumerator Shake()
    {
        float t = 0f;
        while (t < shakeTime)
        {
            float x = Random.Range(-shakeAmount, shakeAmount);
            float y = Random.Range(-shakeAmount, shakeAmount);
            transform.position = new Vector3(transform.position.x + x, transform.position.y + y, transform.position.z);
            yield return null;
            // Undoing the same offset a frame later leaves no net shift, so a shake never pulls
            // the camera off its follow or pan path.
            transform.position = new Vector3(transform.position.x - x, transform.position.y - y, transform.position.z);
            t += Time.deltaTime;
        }
    }

    private void LateUpdate()
    {
        if (followingPlayer)
        {
            if (target != null)
            {
                Vector3 goal = new Vector3(target.position.x + offsetX, target.position.y + offsetY, transform.position.z);
                // Closes FollowSpeed times deltaTime of the gap each frame: at 8 and 60 frames per
                // second about 13%, so the camera eases in rather than snapping.
                transform.position = Vector3.Lerp(transform.position, goal, FollowSpeed * Time.deltaTime);
            }
        }
        else if (panningDir == 1)
        {
            transform.position = new Vector3(transform.position.x - panSpeed * Time.deltaTime, transform.position.y, transform.position.z);
        }
        else if (panningDir == 3)
        {
            transform.position = new Vector3(transform.position.x + panSpeed * Time.deltaTime, transform.position.y, transform.position.z);
        }
    }
}
