/*
 * Shows each of three icon objects when the matching count in nums is at least two and hides it
 * otherwise; nums needs at least three entries.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using TMPro;

public class Smelter : MonoBehaviour
{
    public GameObject[] iconObj = new GameObject[3];

    // Start is called before the first frame update
    void Start()
    {
    }

    void RefreshSawSprites(int[] nums)
    {
        for (int i = 0; i < 3; i++)
        {
            if (nums[i] >= 2)
            {
                iconObj[i].SetActive(true);
            }
            else
            {
                iconObj[i].SetActive(false);
            }
        }
    }
}
