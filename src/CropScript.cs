/*
 * Shows a crop's growth stage and handles harvesting. InitCrop stores hp and index and picks a
 * sprite. Request harvests a fully grown crop, then resets GameScript.bloomLevel for its index.
 */
using UnityEngine;

public class CropScript : MonoBehaviour {

	public int maxHP;

	public SpriteRenderer spriteObj;

	private int hp;
	private int cropNum;

	public Animation anim;

	public int tier;

	public Sprite[] sprite = new Sprite[3];
	
	private void InitCrop(CropPackage c){
		this.hp = c.hp;
		this.cropNum = c.index;
		MonoBehaviour.print("Crop is ready. hp: " + this.hp + " maXhp:" + this.maxHP);
		// An hp at or above maxHP gives sprite[2], any other nonzero hp gives sprite[1], and zero
		// gives sprite[0]; for example, maxHP 3 with hp 2 gives sprite[1].
		if(this.hp >= this.maxHP){
			this.spriteObj.sprite = this.sprite[2];
		}else if(this.hp != 0){
			this.spriteObj.sprite = this.sprite[1];
		}else {
			this.spriteObj.sprite = this.sprite[0];
		}
	}

	/// <summary>
	/// Returns true only if no collider in the mask sits at points 0.1 above and 0.1 below, each
	/// probed 0.05 lower.
	/// </summary>
	private bool OpenSpaces(){
		bool open = false; 
		int openSpaces = 0;
		Vector2 p = new Vector2(base.transform.position.x, (base.transform.position.y + 0.1f) - 0.05f);
		RaycastHit2D info = Physics2D.Raycast(p, Vector2.zero, 0f, 6294544);
		if(info){
			
		}else{
			openSpaces++;
		}
		p = new Vector2(base.transform.position.x, (base.transform.position.y - 0.1f) - 0.05f);
		info = Physics2D.Raycast(p, Vector2.zero, 0f, 6294544);
		if(info){
			
		}else{
			openSpaces++;
		}
		if(openSpaces == 2){
			open = true;
		}else{
			MonoBehaviour.print("NOT OPEN SPACE");
		}
		return open;
	}

	private void Request(){
		this.anim.Play();
		if(this.hp >= this.maxHP){
			// Harvesting also needs the ripe sprite to be showing; afterwards InitCrop with hp 0
			// returns the crop to sprite[0].
			if(this.spriteObj.sprite == this.sprite[2]){
				((Component)Camera.main).SendMessage("PickCropSuccess", this.tier);
				GameScript.bloomLevel[this.cropNum] = 0;
				this.InitCrop(new CropPackage(0,this.cropNum));
				return;
			}
		}
	}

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
