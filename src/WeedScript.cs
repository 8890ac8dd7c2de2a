/*
 * Replays a sway animation forever. It picks clover or weed clips, with winter (season 3) or
 * autumn (season 2) variants, from the global season value.
 */
using System;
using System.Collections;
using UnityEngine;

public class WeedScript : MonoBehaviour
{
	private void Start()
	{
		base.StartCoroutine(this.Sway());
	}

	private IEnumerator Sway()
	{
		while (true)
		{
			if (this.isClover)
			{
				if (GameScript.season == 3)
				{
					this.weedAnim.Play("cloverSwayWinter");
				}
				else if (GameScript.season == 2)
				{
					this.weedAnim.Play("cloverSwayAutumn");
				}
				else
				{
					this.weedAnim.Play("cloverSway");
				}
			}
			else if (GameScript.season == 3)
			{
				this.weedAnim.Play("weedSwayWinter");
			}
			else if (GameScript.season == 2)
			{
				this.weedAnim.Play("weedSwayAutumn");
			}
			else
			{
				this.weedAnim.Play("weedSway");
			}
			// Range(5, 10) gives 5–9, so the wait is 1.0 to 1.8 seconds.
			yield return new WaitForSeconds((float)UnityEngine.Random.Range(5, 10) * 0.2f);
		}
	}

	public Animator weedAnim;

	public bool isClover;
}
