/*
 * Answers Request by sending ChairResponse to the main camera: 3 if the sprite is flipped,
 * otherwise 1.
 */
using UnityEngine;

public class ChairScript : MonoBehaviour {

	public SpriteRenderer r;

	private void Start() {
	}

	private void Request() {
		int dir = 0;
		if (this.r.flipX){
			dir = 3; 
		}else{
			dir = 1; 
		}
		((Component)Camera.main).SendMessage("ChairResponse", dir);
	}
}
