/*
 * Moves a creature in 0.1-unit grid steps. When activeAI is set, a coroutine sets the next target
 * each time the creature arrives, using a random direction or the fixed permanentDir. Update
 * probes the target with a raycast, turns until a direction is clear, and then slides there.
 */
using System;
using System.Collections;
using UnityEngine;

public class WomperScript : MonoBehaviour
{
	private void Start()
	{
		this.targetPos = base.transform.position;
		base.StartCoroutine(this.WomperAI());
		// A permanentDir of -1 means wandering. Any other value fixes the heading, sets speed to
		// 0.2–0.5 and sets the wait to 0.1 seconds.
		if (this.permanentDir != -1)
		{
			this.dir = this.permanentDir;
			this.SetWomperDir(this.dir);
			this.speed = UnityEngine.Random.Range(2, 6) * 0.1f;
			this.waitTime = 0.1f;
		}
	}

	private IEnumerator WomperAI()
	{
		while (true)
		{
			if (this.activeAI)
			{
				// Vector3 equality is approximate, so this holds once MoveTowards reaches the
				// target.
				if (base.transform.position == this.targetPos)
				{
					this.dir = UnityEngine.Random.Range(0, 4);
					if (this.permanentDir == -1)
					{
						this.SetWomperDir(this.dir);
						this.SetTargetPosBasedOnDir();
						// Clearing moving makes Update check the new target for obstacles before
						// stepping.
						this.moving = false;
					}
					else
					{
						this.dir = this.permanentDir;
						this.SetTargetPosBasedOnDir();
						this.moving = false;
					}
				}
				yield return new WaitForSeconds(this.waitTime);
			}
			else
			{
				yield return new WaitForSeconds(1f);
			}
		}
	}

	private void Update()
	{
		if (base.transform.position != this.targetPos)
		{
			if (this.moving)
			{
				base.transform.position = Vector3.MoveTowards(base.transform.position, this.targetPos, Time.deltaTime * this.speed);
				return;
			}
			// Tries down, left, up, right in turn, wrapping 3 to 0. If all four are blocked,
			// moving stays false and the check repeats next frame.
			for (int i = 0; i < 4; i++)
			{
				this.SetTargetPosBasedOnDir();
				// A zero-length cast only finds colliders at the probe point, filtered by the
				// layer mask.
				this.hit = Physics2D.Raycast(this.ray, Vector2.zero, 0f, 23552);
				if (this.hit)
				{
					this.dir++;
					if (this.dir > 3)
					{
						this.dir = 0;
					}
				}
				else
				{
					this.SetWomperDir(this.dir);
					this.moving = true;
					break;
				}
			}
			return;
		}
		this.moving = false;
	}

	private void SetWomperDir(int a)
	{
		if (a == 0)
		{
			this.anim.Play("WomperDown");
			return;
		}
		if (a == 1)
		{
			this.anim.Play("WomperLeft");
			return;
		}
		if (a == 2)
		{
			this.anim.Play("WomperUp");
			return;
		}
		if (a == 3)
		{
			this.anim.Play("WomperRight");
		}
	}

	/// <summary>
	/// The probe sits 0.05 below the target, and z is y times 0.001. Going up from (1, 2), the
	/// target is (1, 2.1, 0.0021) and the probe is (1, 2.05).
	/// </summary>
	private void SetTargetPosBasedOnDir()
	{
		if (this.dir == 0)
		{
			this.ray = new Vector2(base.transform.position.x, base.transform.position.y - 0.1f - 0.05f);
			this.targetPos = new Vector3(base.transform.position.x, base.transform.position.y - 0.1f, (base.transform.position.y - 0.1f) * 0.001f);
			return;
		}
		if (this.dir == 1)
		{
			this.ray = new Vector2(base.transform.position.x - 0.1f, base.transform.position.y - 0.05f);
			this.targetPos = new Vector3(base.transform.position.x - 0.1f, base.transform.position.y, base.transform.position.y * 0.001f);
			return;
		}
		if (this.dir == 2)
		{
			this.ray = new Vector2(base.transform.position.x, base.transform.position.y + 0.1f - 0.05f);
			this.targetPos = new Vector3(base.transform.position.x, base.transform.position.y + 0.1f, (base.transform.position.y + 0.1f) * 0.001f);
			return;
		}
		if (this.dir != 3)
		{
			return;
		}
		this.ray = new Vector2(base.transform.position.x + 0.1f, base.transform.position.y - 0.05f);
		this.targetPos = new Vector3(base.transform.position.x + 0.1f, base.transform.position.y, base.transform.position.y * 0.001f);
	}

	private void DestroyWomper()
	{
		int fadeDir = 0;
		// Fades opposite to the facing: down plays FadeUp, left plays FadeRight.
		switch (this.dir)
		{
		case 0:
			fadeDir = 2;
			break;
		case 1:
			fadeDir = 3;
			break;
		case 2:
			fadeDir = 0;
			break;
		case 3:
			fadeDir = 1;
			break;
		}
		if (fadeDir == 0)
		{
			this.anim.Play("WomperFadeDown");
		}
		else if (fadeDir == 1)
		{
			this.anim.Play("WomperFadeLeft");
		}
		else if (fadeDir == 2)
		{
			this.anim.Play("WomperFadeUp");
		}
		else if (fadeDir == 3)
		{
			this.anim.Play("WomperFadeRight");
		}
		UnityEngine.Object.Destroy(base.gameObject, 1.5f);
	}

	public int permanentDir;

	public bool activeAI;

	public Animator anim;

	private int dir;

	private Vector3 targetPos;

	private Vector2 ray;

	private RaycastHit2D hit;

	private bool moving;

	public float speed;

	public float waitTime;
}
