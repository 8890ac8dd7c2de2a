/*
 * Runs a chest's animations and contents. Awake and OnEnable choose the idle animation, OpenChest
 * shows the prize once, and DestroyChest fades the chest and destroys it half a second later. A
 * normal chest with itemId -1 holds dew, which is added to GameScript.actualDew. AddItemObj
 * bundles an id, a quantity and an index.
 */
using System.Collections;
using System.Collections.Generic;
using System;
using UnityEngine;

public class AddItemObj{
	public int id;
	public int q;
	public int index;
	
	public AddItemObj(int id, int q, int index){
		this.id = id;
		this.q = q;
		this.index = index;
	}
}

public class ChestScript : MonoBehaviour {
	public int reqLevel;
	public int hobby;

	public Animator anim;

	public bool isFancy;
	public bool isSpecial;
	public bool isForest;
	public bool isCaverns;

    public SpriteRenderer itemRenderer;
	public GameObject itemObj;
	public SpriteRenderer r;
	public Sprite chestOpen;
	public int itemId;
	public int q;

	private bool opened = false;

	private void Awake(){
		if(isFancy){
			this.anim.Play("chestShineFancy");
		}else if(isSpecial){
			// A special chest shows as opened once GameScript.discoverLevel[hobby + 220] is
			// positive (hobby 3 reads slot 223); here reqLevel must also be 50.
			if(GameScript.discoverLevel[hobby + 220] > 0 && reqLevel == 50){
				this.anim.Play("chestOpenSpecial");
			}else{
				this.anim.Play("chestShineSpecial");
			}
		}
	}

	private void OnEnable(){
		if(isFancy){
			this.anim.Play("chestShineFancy");
		}else if(isSpecial){
			if(GameScript.discoverLevel[hobby + 220] > 0){
				this.anim.Play("chestOpenSpecial");
			}else{
				this.anim.Play("chestShineSpecial");
			}
		}
	}

	private void OpenChest(Sprite s){
		// The opened flag makes repeat calls do nothing.
		if (!opened){
			opened = true;
			if(isFancy){
				r.GetComponent<Animator>().Play("chestOpenFancy");
				if(s != null){
					itemRenderer.sprite = s;
					itemObj.SetActive(true);
				}
			}else if(isSpecial){
				// Special chests only animate; s is not shown.
				r.GetComponent<Animator>().Play("chestOpenSpecial");
			}else{
				r.GetComponent<Animator>().Play("chestOpen");
				if(itemId == -1){
					itemRenderer.sprite = Resources.Load<Sprite>("dew");
					itemObj.SetActive(true);
					// Dew adds q to the global total, then RefreshDew is sent to the camera
					// object.
					GameScript.actualDew += q;
					((Component)Camera.main).SendMessage("RefreshDew");
				}else{
					itemRenderer.sprite = s;
					itemObj.SetActive(true);
				}
			}
		}
	}

	private void DestroyChest(){
		this.itemObj.SetActive(false);
		// With the collider off, raycasts and collisions no longer find the chest while it fades.
		GetComponent<BoxCollider2D>().enabled = false;
		if(isFancy){
			r.GetComponent<Animator>().Play("chestFadeFancy");
		}else{
			r.GetComponent<Animator>().Play("chestFade");
		}
		StartCoroutine(DestroyChest2());
	}

	private IEnumerator DestroyChest2(){
		// Gives the fade half a second before the object is destroyed.
		yield return new WaitForSeconds((float)0.5);
		UnityEngine.Object.Destroy(gameObject);
	}

	private void DisableItem(){
		this.itemObj.SetActive(false);
	}

}
