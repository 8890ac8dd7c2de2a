/*
 * Drives a catchable bug. Each Request either tries to move the bug one step or counts a catch.
 * Reward lowers hp, sends CatchBugSuccess to the main camera and destroys the object when hp
 * reaches zero. A move runs as the Move coroutine, which slides the transform toward a point free
 * of spawnMask colliders. GetEXP maps tier to an experience value.
 */
using System.Collections;
using System.Collections.Generic;
using System;
using UnityEngine;

public class BugScript : MonoBehaviour {

	public LayerMask spawnMask;

	public Animation anim;

	public int tier;

	/// <summary>
	/// Starts at 1, so the first Reward destroys the bug.
	/// </summary>
	private int hp = 1;

	private void Start() {
	}

	private void Request() {
		// Once hp is 0 the bug ignores requests; otherwise one roll in three tries a move and the
		// other two reward at once.
		if(hp != 0){
			if(UnityEngine.Random.Range(0, 3) == 0){
				int dir = UnityEngine.Random.Range(0, 4);
				int tries = 0;
				int distance = 1;
				Vector2 myPos = new Vector2(this.transform.position.x, this.transform.position.y);
				bool bMove = false;
				Vector2 targetPos = new Vector2(0, 0);
				// Tests the four directions in turn from a random start, each one once; for
				// example, start 2 tests up, right, down and left, then gives up and rewards.
				while(true){
					if(dir == 0){
						Vector2 p = new Vector2(myPos.x, myPos.y - 0.05f - (distance * 0.1f));
						// A zero-length raycast only asks whether any spawnMask collider overlaps
						// point p, which sits 0.05 below the candidate cell.
						RaycastHit2D info = Physics2D.Raycast(p, Vector2.zero, 0, this.spawnMask);
						if(!info){
							bMove = true;
							targetPos = new Vector2(myPos.x, myPos.y - (distance*0.1f));
						}
					}else if(dir == 1){
						Vector2 p = new Vector2(myPos.x - (distance*0.1f), myPos.y - 0.05f);
						RaycastHit2D info = Physics2D.Raycast(p, Vector2.zero, 0, this.spawnMask);
						if(!info){
							bMove = true;
							targetPos = new Vector2(myPos.x - (distance*0.1f), myPos.y);
						}
					}else if(dir == 2){
						Vector2 p = new Vector2(myPos.x, myPos.y - 0.05f + (distance*0.1f));
						RaycastHit2D info = Physics2D.Raycast(p, Vector2.zero, 0, this.spawnMask);
						if(!info){
							bMove = true;
							targetPos = new Vector2(myPos.x, myPos.y + (distance*0.1f));
						}
					}else if(dir == 3){
						Vector2 p = new Vector2(myPos.x + (distance*0.1f), myPos.y - 0.05f);
						RaycastHit2D info = Physics2D.Raycast(p, Vector2.zero, 0, this.spawnMask);
						if(!info){
							bMove = true;
							targetPos = new Vector2(myPos.x + (distance*0.1f), myPos.y);
						}
					}
					if(bMove){ 
						StartCoroutine(Move(targetPos)); 
						break;
					}
					dir++;
					tries += 1;
					// After four blocked directions the bug stays put and Reward runs instead.
					if(tries > 3){
						tries = 0;
						dir = 0;
						distance++;
						Reward();
						break;
					}
					if(dir > 3){
						dir = 0;
					}
				}
			}else{
				Reward();
			}
		}
	}

	private void Reward(){
		this.hp--; 
		((Component)Camera.main).SendMessage("CatchBugSuccess");
		if (this.hp == 0){
			UnityEngine.Object.Destroy(this.gameObject);
		}
	}

	private IEnumerator Move(Vector2 targetPos){
		Transform t = this.transform;
		// Z is set to 0.01 times y, so depth follows vertical position.
		Vector3 realTarget = new Vector3(targetPos.x, targetPos.y, targetPos.y * 0.01f);
		// Ends because MoveTowards lands exactly on the target once it is within one step.
		while(t.position != realTarget){
			t.position = Vector3.MoveTowards(t.position, realTarget, Time.deltaTime * 0.5f);
			yield return new WaitForSeconds(0.01f);
		}
	}

	/// <summary>
	/// Tiers 0 to 3 give 3, 5, 9 or 15; any other tier gives 0.
	/// </summary>
	private int GetEXP(){
		int exp = 0;
		switch (this.tier){
		case 0: 
			exp = 3; 
			break;
		case 1: 
			exp = 5; 
			break;
		case 2: 
			exp = 9; 
			break;
		case 3: 
			exp = 15; 
			break;
		}
		return exp;
	}
}
