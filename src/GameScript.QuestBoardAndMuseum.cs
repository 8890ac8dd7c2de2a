/*
 * Quest-board and museum logic for the game's main controller. It moves the player in and out of
 * buildings, generates and shows up to three town quests, and animates the bonus bar that rewards
 * every fourth completed quest with chests. It also redraws museum display stands from donation
 * and inventory state. Shared state such as curHouse, curMuseumRoom, curMuseumWing, interacting
 * and the parallel quest arrays must stay consistent across these methods, and a questType of 0
 * marks an empty quest slot throughout.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Tilemaps;
using Rewired;
using TMPro;

using System;
using System.Collections;
using System.Collections.Generic;

public partial class GameScript : MonoBehaviour {
    /// <summary>
    /// Returns the outdoor spot in front of building a: ids 0–39 index townsfolkHouseObj, and 40–43
    /// are the casino, pet rescue, card shop and auction house. Any other id falls through and
    /// returns the zero vector. The x offset is 0.1 or 0.2 depending on the building. For example,
    /// a=25 gets +0.1 and a=23 gets +0.2. Every branch sets y to the door y minus 0.1 and z to that
    /// y times 0.001; a door at y=5 gives z=0.0049.
    /// </summary>
    Vector3 GetOutsidePos(int a) {
		Vector3 newPos = new Vector3();
		if(a<20) {
			newPos = new Vector3(townsfolkHouseObj[a].transform.position.x + 0.1f, townsfolkHouseObj[a].transform.position.y - 0.1f, (townsfolkHouseObj[a].transform.position.y- 0.1f)*0.001f);
		}
		else if(a<40) {
			if(a == 25 || a == 22 || a == 27|| a == 29 || a == 31) {
				newPos = new Vector3(townsfolkHouseObj[a].transform.position.x + 0.1f, townsfolkHouseObj[a].transform.position.y - 0.1f, (townsfolkHouseObj[a].transform.position.y- 0.1f)*0.001f);
			}
			else {
				newPos = new Vector3(townsfolkHouseObj[a].transform.position.x + 0.2f, townsfolkHouseObj[a].transform.position.y - 0.1f, (townsfolkHouseObj[a].transform.position.y- 0.1f)*0.001f);
			}
		}
		else if(a == 40) {
			newPos = new Vector3(casinoObj.transform.position.x + 0.2f, casinoObj.transform.position.y - 0.1f, (casinoObj.transform.position.y- 0.1f)*0.001f);
		}
		else if(a == 41) {
			newPos = new Vector3(petRescueObj.transform.position.x + 0.1f, petRescueObj.transform.position.y - 0.1f, (petRescueObj.transform.position.y- 0.1f)*0.001f);
		}
		else if(a == 42) {
			newPos = new Vector3(cardShopObj.transform.position.x + 0.1f, cardShopObj.transform.position.y - 0.1f, (cardShopObj.transform.position.y- 0.1f)*0.001f);
		}
		else if(a == 43) {
			newPos = new Vector3(auctionHouseObj.transform.position.x + 0.2f, auctionHouseObj.transform.position.y - 0.1f, (auctionHouseObj.transform.position.y- 0.1f)*0.001f);
		}
		return newPos;
	}
	/// <summary>
	/// Coroutine that leaves the building in curHouse. It must run while curHouse still holds the
	/// building being left, because that id picks both the exit spot and the interior to hide.
	/// </summary>
	IEnumerator GoOutside2() {
		audio.PlayOneShot(doorSound,MenuScript.soundEffectsVolume);
		yield return new WaitForSeconds(0.1f);
		FadeOutFast();
		yield return new WaitForSeconds(0.4f);
		if(curHouse == 22 || curHouse == 27) {
			menuSaw.SetActive(false);
		}
		nightLightObj.SetActive(false);
		dayLightObj.SetActive(false);
		// Picks the outdoor light from day progress. With maxDayEXP=100, any dayEXP of 80 or more
		// shows the night light.
		if(dayEXP >= maxDayEXP-20) {
			nightLightObj.SetActive(true);
		}
		else {
			dayLightObj.SetActive(true);
		}
		menuTop.SetActive(true);

		Vector3 newOutsidePos = GetOutsidePos(curHouse);
		
		panelLocation.SetActive(false);
		// PlayerController.pos, the debug square, the player transform and the camera are all set
		// to the same spot so they don't disagree for a frame. The camera sits one unit above the
		// player at z=-5.
		PlayerController.pos = new Vector2(newOutsidePos.x, newOutsidePos.y);
		debugSquare.position = PlayerController.pos;
		playerTransform.position = new Vector3(newOutsidePos.x,newOutsidePos.y,newOutsidePos.y*0.001f);
		Camera.main.transform.position = new Vector3(playerTransform.position.x,playerTransform.position.y+1,-5);
		if(hangingOut == true) {
			QuickResumeHangout();
		}
		// The interior is hidden only after the player has been moved, using the same 0–39 / 40–43
		// id split as GetOutsidePos.
		if(curHouse<40) {
			IndoorParentObj[curHouse].SetActive(false);
		}
		else if(curHouse == 40) {
			casinoIndoorObj.SetActive(false);
		}
		else if(curHouse == 41) {
			petRescueIndoorObj.SetActive(false);
		}
		else if(curHouse == 42) {
			cardShopIndoorObj.SetActive(false);
		}
		else if(curHouse == 43) {
			auctionHouseIndoorObj.SetActive(false);
		}
		menuActiveIngredients.SetActive(false);
		FadeInFast();
		yield return new WaitForSeconds(0.15f);
		// In the town, the location panel appears only when a town name has been set.
		if(curLocation == "Town") {
			if(MenuScript.townName != String.Empty) {
				ShowLocationPanel(MenuScript.townName);
			}
		}
		else {
			ShowLocationPanel(curLocation);
		}
		CloseDoorBehindPlayer();
		isIndoor = false;
		// When the first cutscene hasn't played yet, interacting is left as it is and the cutscene
		// is started. Otherwise control returns to the player here.
		if(cutsceneLevel[0] == 0) {
			StartCoroutine(WillowCutscene());
		}
		else {
			interacting = false;
		}
		
	}
	/// <summary>
	/// Builds a fixed pool of 28 item ids: 120–127 and 140–147, plus 40–42, 60–62, 80–82 and
	/// 100–102. It returns one of them with equal odds, without checking inventory.
	/// </summary>
	int GetRandomAvailableItem() {
		var validItems = new List<int>();
		for (int i=0; i<8; i++) {
			validItems.Add(120+i);
			validItems.Add(140+i);
		}
		for (int i=0; i<3; i++) {
			validItems.Add(40+i);
			validItems.Add(60+i);
			validItems.Add(80+i);
			validItems.Add(100+i);
		}
		int returnItemId = 0;
		if (validItems.Count > 0) {
			returnItemId = validItems[UnityEngine.Random.Range(0, validItems.Count)];
		} 
		return returnItemId;
	}
	/// <summary>
	/// Collects every unlocked recipe as a combined id: bubble pot recipes map to 0–39, sizzle pan
	/// to 40–79 and chop board to 80–119. Sizzle pan slot 3, for example, becomes 43. With nothing
	/// unlocked it returns 0, so callers have to rule that case out first, as GenerateQuest does.
	/// </summary>
	int GetRandomRecipeAlreadyUnlocked() {
		var validRecipes = new List<int>();
		for (int i=0; i<40; i++) {
			if(bubblePotRecipeUnlocked[i] != 0) {
				validRecipes.Add(i);
			}
			if(sizzlePanRecipeUnlocked[i] != 0) {
				validRecipes.Add(40+i);
			}
			if(chopBoardRecipeUnlocked[i] != 0) {
				validRecipes.Add(80+i);
			}
		}

		int returnItemId = 0;
		if (validRecipes.Count > 0) {
			returnItemId = validRecipes[UnityEngine.Random.Range(0, validRecipes.Count)];
		}
		return returnItemId;

	}

	/// <summary>
	/// Opens the quest board. It clears the pending-activation flags, redraws all three slots, and
	/// focuses the first quest whose count is already met so it can be claimed straight away.
	/// </summary>
	void QuestBoard() {
		for(int i=0; i<3; i++) {
			questNeedToActivate[i] = 0;
			DisableQuestExcla();
		}
		RefreshQuestBoard();
		menuQuestBoard.SetActive(true);
		for(int i=0; i<3; i++) {
			if(questType[i] != 0 && questQCompleted[i] >= questQ[i]) {
				SetButton(bQuest[i]);
				break;
			}
		}

	}
	/// <summary>
	/// Redraws each quest slot. Empty slots are hidden. A finished slot has its count clamped to
	/// the target and is shown as a full green bar with no count text. An open slot shows the
	/// townsfolk icon, a type-specific icon and text, and a yellow bar scaled by progress; 2 of 5
	/// done gives a scale of 0.4.
	/// </summary>
	void RefreshQuestBoard() {
		for(int i=0; i<3; i++) {
			if(questType[i] == 0) {
				bQuest[i].SetActive(false);
			}
			else {
				if(questQCompleted[i] >= questQ[i]) {
					questQCompleted[i] = questQ[i];
					txtQuest[i].text = dialogue.GetQuestText(GetTownsfolkName(questTownsfolk[i]));
					questIcon[i].sprite =dewdrop12;
					questIcon[i].SetNativeSize();
					questBar[i].localScale = new Vector2(1,1);
					questBar[i].GetComponent<Image>().sprite = barGreen;
					txtQuestQ[i].text = String.Empty;
				}
				else {
					questTownsfolkIcon[i].sprite = townsfolkSprite[questTownsfolk[i]];
					if(questType[i] == 1) {
						questIcon[i].sprite = itemSprite[questId[i]];
						txtQuest[i].text = dialogue.GetDeliveryText(GetTownsfolkName(questTownsfolk[i]), GetItemName(questId[i]));
					}
					else if(questType[i] == 2) {
						questIcon[i].sprite = hobbySprite[questId[i]];
						txtQuest[i].text = dialogue.GetHobbyText(GetTownsfolkName(questTownsfolk[i]), questId[i], questQ[i]);
					}
					else if(questType[i] == 3) {
						questIcon[i].sprite = itemSprite[questId[i]];
						txtQuest[i].text = dialogue.GetSellText(GetTownsfolkName(questTownsfolk[i]), GetItemNamePlural(questId[i]), questQ[i]);
					}
					else if(questType[i] == 4) {
						questIcon[i].sprite = recipeSprite[questId[i]];
						txtQuest[i].text = dialogue.GetFoodText(GetTownsfolkName(questTownsfolk[i]), GetRecipeName(questId[i]));
					}
					questIcon[i].SetNativeSize();
					float progress = 0;
					// A target of 0 leaves progress at 0 and avoids a division by zero.
					if(questQ[i] > 0) {
						progress = (float)questQCompleted[i]/(float)questQ[i];
					}
					txtQuestQ[i].text = questQCompleted[i].ToString() + "/" + questQ[i].ToString();
					questBar[i].localScale = new Vector2(progress,1);
					questBar[i].GetComponent<Image>().sprite = barYellow;
				}
				bQuest[i].SetActive(true);
			}
		}
		
		// The bonus bar shows questsCompleted modulo 4 as a fraction. For example, 6 quests gives
		// 2, which gives 0.5; a multiple of 4 shows an empty bar.
		float wallProgress = (float)questsCompleted;

		while(wallProgress >= 4) {
			wallProgress -= 4;
		}
		wallProgress /= 4.0f;
		questBonusBar.localScale = new Vector2(wallProgress,1);
	}
	/// <summary>
	/// Fills one slot with a random quest. Random.Range(1,5) yields a type from 1 to 4, and a food
	/// quest (type 4) is downgraded to a sell quest when no recipe is unlocked.
	/// </summary>
	void GenerateQuest(int slot) {
		questType[slot] = UnityEngine.Random.Range(1,5);

		//Recipe quest can not be given if there are no recipes unlocked
		if(GetTotalRecipesUnlocked() == 0 && questType[slot] == 4) {
			questType[slot] = 3;
		}
		// Townsfolk 1–19 qualify only if they have a level above 0 and a discover level of 2 in
		// slot 120+i.
		var validTownsfolk = new List<int>();
		for (int i=1; i<20; i++) {
			if (townsfolkLevel[i]>0 && discoverLevel[120+i] == 2) {
				//Townsfolk are valid if they are discovered and not already a quest.
				validTownsfolk.Add(i);
			}
		}
		// Removes townsfolk already used by any slot. This includes the slot being refilled, so
		// its previous townsfolk can't be chosen again right away.
		for(int i=0; i<3; i++) {
			if(questTownsfolk[i] != 0) {
				for(int j=0; j<validTownsfolk.Count; j++) {
					if(validTownsfolk[j] == questTownsfolk[i]) {
						validTownsfolk.RemoveAt(j);
						break;
					}
				}
			}
		}
		if (validTownsfolk.Count > 0) {
			questTownsfolk[slot] = validTownsfolk[UnityEngine.Random.Range(0, validTownsfolk.Count)];
		
			if(questType[slot] == 1) {
				questId[slot] = GetRandomAvailableItem();
				questQ[slot] = 1;
				questQCompleted[slot] = 0;
			}
			else if(questType[slot] == 2) {
				//Randomize which hobby is picked.
				questId[slot] = UnityEngine.Random.Range(0,6);
				// Hobby ids run from 0 to 5. Hobbies 0 and 1 need 6–10 actions and the rest need
				// 3–5, because Random.Range's integer upper bound is exclusive.
				if (questId[slot] == 0 || questId[slot] == 1) {
				//Dirt mining and wood chopping are the most common
					questQ[slot] = UnityEngine.Random.Range(6,11);
				}
				else {
					questQ[slot] = UnityEngine.Random.Range(3,6);
				}
				
				questQCompleted[slot] = 0;
			}
			else if(questType[slot] == 3) {
				//Randomize which item must be sold.
				questId[slot] = GetRandomAvailableItem();
				questQ[slot] = UnityEngine.Random.Range(3,6);
				questQCompleted[slot] = 0;
			}
			else if(questType[slot] == 4) {
				//Randomize which recipe.
				questId[slot] = GetRandomRecipeAlreadyUnlocked();
				questQ[slot] = 1;
				questQCompleted[slot] = 0;
			}
			// Marks the slot as newly generated and shows the board's exclamation mark. QuestBoard
			// clears both when the board is opened.
			questNeedToActivate[slot] = 1;
			EnableQuestExcla();
			
			print("Generated Quest.    questType: " + questType[slot] + "     questId: " + questId[slot] + "    questTownsfolk:" + questTownsfolk[slot] + "questQ:" + questQ[slot]);
		}
		else {
			print("Could not generate quest. Not enough Townsfolk available.");
			// Without an eligible townsfolk the slot is left empty (type 0), and its other fields
			// are not reset.
			questType[slot] = 0;
		}
	}

	/// <summary>
	/// Both exclamation helpers do nothing when there is no board object in the scene.
	/// </summary>
	void EnableQuestExcla() {
		if(questBoardObj != null) {
			questBoardObj.SendMessage("EnableExcla");
		}
	}
	void DisableQuestExcla() {
		if(questBoardObj != null) {
			questBoardObj.SendMessage("DisableExcla");
		}
	}
	/// <summary>
	/// Claims slot a only if its target is met, and grants 20 dewdrops. The order matters:
	/// RefreshQuestBoard runs before questsCompleted is incremented, so the bonus bar is first
	/// drawn at the old fraction and AnimateQuest then grows it by the new quarter. With 3 quests
	/// done before, the bar is set to 0.75, the count becomes 4, and the animation fills it to
	/// about 1.0, which triggers the chest reward.
	/// </summary>
	public void ClaimQuestReward(int a) {
		if(questQCompleted[a] >= questQ[a]) {
			AddDewdrops(20);
			DeleteQuest(a);
			RefreshQuestBoard();
			SetButton(null);
			questsCompleted++;
			StartCoroutine(AnimateQuest());
		}
	}
	/// <summary>
	/// Grows the bonus bar by 0.25 in steps of 0.01 about every 0.01 s, which is roughly 25 steps.
	/// A tick sound plays on every third step (0, 3, 6, …).
	/// </summary>
	IEnumerator AnimateQuest() {
		float startX = questBonusBar.localScale.x;
		float endX = questBonusBar.localScale.x + 0.25f;
		int counter = 0;
		// The scale is assigned before each increment, so the last value shown stays just below
		// endX. The full-bar test therefore uses 0.98 rather than 1, and the bar is then snapped
		// to exactly 1.
		while(startX < endX) {
			questBonusBar.localScale = new Vector2(startX,1);
			startX += 0.01f;
			if(counter%3==0) {
				audio.PlayOneShot(expTick,MenuScript.soundEffectsVolume);
			}
			counter++;
			yield return new WaitForSeconds(0.01f);
		}

		if(questBonusBar.localScale.x >= 0.98f) {
			questBonusBar.localScale = new Vector2(1,1);
			StartCoroutine(BonusQuestReward());
		}
		else {
			// Without a bonus, the cursor moves to the next claimable quest, if there is one.
			for(int i=0; i<3; i++) {
				if(questType[i] != 0 && questQCompleted[i] >= questQ[i]) {
					SetButton(bQuest[i]);
					break;
				}
			}
		}

	}
	/// <summary>
	/// Maps stat ids 0–18 to display labels. Ids 19–21 and any id not listed return an empty
	/// string.
	/// </summary>
	string GetGameStatName(int id) {
		string name = String.Empty;
		switch(id) {
			case 0:
				name = "遇到镇民";
				break;
			case 1:
				name = "行走步数";
				break;
			case 2:
				name = "物品收集";
				break;
			case 3:
				name = "开采矿石";
				break;
			case 4:
				name = "砍伐树木";
				break;
			case 5:
				name = "捕获虫子";
				break;
			case 6:
				name = "钓鱼";
				break;
			case 7:
				name = "收获作物";
				break;
			case 8:
				name = "烹饪菜肴";
				break;
			case 9:
				name = "制作物品";
				break;
			case 10:
				name = "售出物品";
				break;
			case 11:
				name = "完成任务";
				break;
			case 12:
				name = "博物馆捐赠";
				break;
			case 13:
				name = "解锁蓝图";
				break;
			case 14:
				name = "小镇愿望";
				break;
			case 15:
				name = "获得露珠";
				break;
			case 16:
				name = "建筑捐赠";
				break;
			case 17:
				name = "经历事件";
				break;
			case 18:
				name = "收集卡牌";
				break;
			case 19:
				name = String.Empty;
				break;
			case 20:
				name = String.Empty;
				break;
			case 21:
				name = String.Empty;
				break;
		}
		return name;
	}
	/// <summary>
	/// Places one Fancy Chest prefab at a random open space and parents it under the main town
	/// object.
	/// </summary>
	void SpawnFancyChest() {
		List<Vector3> openSpacePos = GetOpenSpaces();
		int id = UnityEngine.Random.Range(0,openSpacePos.Count);
		GameObject g = Instantiate(Resources.Load<GameObject>("Object/Fancy Chest"),openSpacePos[id], Quaternion.identity);
		g.name = "Fancy Chest";
		g.transform.SetParent(mainTownObj.transform);
	}
	/// <summary>
	/// Bonus reward coroutine. It closes the board, then places 1–3 chests (Random.Range(1,4)) one
	/// at a time, showing each with a fade and a camera focus.
	/// </summary>
	IEnumerator BonusQuestReward() {
		menuQuestBoard.SetActive(false);
		yield return new WaitForSeconds(0.2f);
		// The open spaces are read once, and each used spot is removed at the end of its loop
		// pass. Two chests therefore never share a position in one reward.
		List<Vector3> openSpacePos = GetOpenSpaces();
		int chestCount = UnityEngine.Random.Range(1,4);
		for(int i=0; i<chestCount; i++) {
			int rand = UnityEngine.Random.Range(0,openSpacePos.Count);
			FadeOutFast();
			yield return new WaitForSeconds(0.5f);
			StartCoroutine(FocusCameraOnPos(openSpacePos[rand]));
			yield return new WaitForSeconds(0.1f);
			FadeInFast();
			yield return new WaitForSeconds(0.75f);
			audio.PlayOneShot(acceptMailSound,MenuScript.soundEffectsVolume);
			GameObject g = Instantiate(Resources.Load<GameObject>("Object/Fancy Chest"),openSpacePos[rand], Quaternion.identity);
			g.name = "Fancy Chest";
			g.transform.SetParent(mainTownObj.transform);
			yield return new WaitForSeconds(0.75f);
			openSpacePos.RemoveAt(rand);
		}
		FadeOutFast();
		yield return new WaitForSeconds(0.4f);
		// Returns the camera to following the player. The board is reopened only if another quest
		// is ready to claim; otherwise control goes back to the player.
		CameraScript.followingPlayer = true;
		Camera.main.transform.position = new Vector3(playerTransform.position.x,playerTransform.position.y,-5);
		FadeInFast();
		for(int i=0; i<3; i++) {
			if(questType[i] != 0 && questQCompleted[i] >= questQ[i]) {
				menuQuestBoard.SetActive(true);
				SetButton(bQuest[i]);
				break;
			}
		}
		if(menuQuestBoard.activeSelf == false) {
			interacting = false;
		}

	}
	/// <summary>
	/// Resets every field of a slot. Setting questType to 0 is what the other methods treat as an
	/// empty slot.
	/// </summary>
	void DeleteQuest(int slot) {
		questType[slot] = 0;
		questTownsfolk[slot] = 0;
		questId[slot] = 0;
		questQ[slot] = 0;
		questQCompleted[slot] = 0;
	}
	/// <summary>
	/// Casts a zero-length ray at a point 0.05 above the player's feet, which only hits colliders
	/// containing that point. The mask 1 &lt;&lt; 16 limits the hit to layer 16, and the object hit
	/// is sent "CloseDoor".
	/// </summary>
	void CloseDoorBehindPlayer() {
		Vector2 pos = new Vector2(playerTransform.position.x,playerTransform.position.y -0.05f +0.1f);
		RaycastHit2D hit = Physics2D.Raycast(pos, Vector2.zero,0f,1 << 16);
		if (hit) {
			hit.transform.gameObject.SendMessage("CloseDoor");
		}
	}
	/// <summary>
	/// Fixed mid-floor positions per museum room. Rooms 4–7 reuse the x values of rooms 0–3, and
	/// any other room gives the origin.
	/// </summary>
	Vector3 GetMuseumMidRoomPos() {
		Vector3 pos = new Vector3(0,0,0);
		switch (curMuseumRoom) {
			case 0:
				pos = new Vector3(114.5f,3.6f,0.00036f);
				break;
			case 1:
				pos = new Vector3(114.8f,3.6f,0.00036f);
				break;
			case 2:
				pos = new Vector3(115.2f,3.6f,0.00036f);
				break;
			case 3:
				pos = new Vector3(115.5f,3.6f,0.00036f);
				break;
			case 4:
				pos = new Vector3(114.5f,3.6f,0.00036f);
				break;
			case 5:
				pos = new Vector3(114.8f,3.6f,0.00036f);
				break;
			case 6:
				pos = new Vector3(115.2f,3.6f,0.00036f);
				break;
			case 7:
				pos = new Vector3(115.5f,3.6f,0.00036f);
				break;
			default:
				break;
		}
		return pos;
	}
	/// <summary>
	/// Enters building curHouseNum at once. It records it in curHouse, flags the player's own house
	/// (id 0), turns off both outdoor lights and shows the matching interior.
	/// </summary>
	void OpenDoorFast(int curHouseNum) {
		curHouse = curHouseNum;
		if(curHouse == 0) {
			inMyHouse = true;
		}
		else {
			inMyHouse = false;
		}
		dayLightObj.SetActive(false);
		nightLightObj.SetActive(false);
		if(curHouseNum<40) {
			IndoorParentObj[curHouseNum].SetActive(true);
		}
		else if(curHouseNum == 40) {
			casinoIndoorObj.SetActive(true);
		}
		else if(curHouseNum == 41) {
			petRescueIndoorObj.SetActive(true);
		}
		else if(curHouseNum == 42) {
			cardShopIndoorObj.SetActive(true);
		}
		else if(curHouseNum == 43) {
			auctionHouseIndoorObj.SetActive(true);
		}
		// In the museum (21), the player's y decides which floor is shown. Between 2.8 and 4 the
		// mid floor for curMuseumWing is shown; between 5.8 and 7 the room floor is shown; in both
		// cases the museum's ground-floor interior is hidden again.
		if(curHouseNum == 21) {
			if(playerTransform.position.y > 2.8f && playerTransform.position.y < 4) {
				if(curMuseumWing == 1) {
					museumMidLeftObj.SetActive(true);
				}
				else {
					museumMidRightObj.SetActive(true);
				}
				museumRoomObj.SetActive(false);
				IndoorParentObj[curHouseNum].SetActive(false);
			}
			else if(playerTransform.position.y > 5.8f && playerTransform.position.y < 7) {
				museumRoomObj.SetActive(true);
				IndoorParentObj[curHouseNum].SetActive(false);
			}
			// The front room is redrawn only for room 0 while the player is below y=3. Any other
			// case redraws curMuseumRoom's stands.
			if(curMuseumRoom == 0 && playerTransform.position.y < 3) {
				RefreshMuseumFrontRoom();
			}
			else {
				RefreshMuseumRoom();
			}
		}
		else if(curHouseNum == 20) {
			RefreshActiveIngredients();
			menuActiveIngredients.SetActive(true);
		}
		// Indoors the camera sits one unit below the player, whereas GoOutside2 puts it one unit
		// above.
		Camera.main.transform.position = new Vector3(playerTransform.position.x,playerTransform.position.y -1,-5);
		isIndoor = true;
		interacting = false;
	}
	
	/// <summary>
	/// Shows a room's exclamation mark when any of its stands has an item the player holds but
	/// hasn't donated yet.
	/// </summary>
	void SetMuseumMidRoomExcla(int room){
		int baseID = GetMuseumStandBaseIDFromRoom(room);
		bool excla = false;
		int length = 0;
		if(room == 0) {
			length = 10;
		}
		else if(room == 1) {
			length = 10;
		}
		else if(room == 2) {
			length = 10;
		}
		else if(room == 3) {
			length = 10;
		}
		else if(room == 4) {
			length = 20;
		}
		else if(room == 5) {
			length = 20;
		}
		else if(room == 6) {
			length = 19;
		}
		else if(room == 7) {
			length = 19;
		}
		// Rooms 0 and 1 split their 10 stands into two blocks of 5: i 0–4 map to baseID+0..4 and i
		// 5–9 to baseID+20..24. Room 0 therefore checks items 40–44 and 60–64. This mapping must
		// match the one in RefreshMuseumRoom.
		for(int i=0; i<20; i++) {
			int extraSpaces = 0;
			if(room == 0 || room == 1) {
				if(i>=5) {
					extraSpaces = 15;
				}
			}
			// The i<length test is evaluated last, so both arrays are read for all 20 values of i.
			// That is up to baseID+34 in rooms 0 and 1, and up to 299 in room 7.
			if(museumDonatedItem[baseID + i + extraSpaces] == false && inventory[baseID + i + extraSpaces] > 0 && i<length) {
				print("room: " + room + " i:" + i + " id: " + (baseID + i + extraSpaces) + " museumDonatedItem[baseID + i]: " + museumDonatedItem[baseID + i + extraSpaces] + "inventory[baseID + i]:" + inventory[baseID + i + extraSpaces]);
				excla = true;
			}
		}
		if(excla == true) {
			midRoomExclaObj[room].SetActive(true);
		}
		else {
			midRoomExclaObj[room].SetActive(false);
		}
		
	}
	
	/// <summary>
	/// Stair coroutine to the mid floor. Wing 1 places the player at x 115.4 and rechecks rooms
	/// 0–3; wing 2 places them at x 114.6 and rechecks rooms 4–7. goingThroughStairs and
	/// interacting stay set until the final wait ends.
	/// </summary>
	IEnumerator GoUpStairsMuseum(int a) {
		goingThroughStairs = true;
		interacting = true;
		FadeOutFast();
		PlayerController.pos = new Vector2(playerTransform.position.x,playerTransform.position.y+0.3f);
		yield return new WaitForSeconds(0.3f);
		if(a == 1) {
			
			Vector3 wingEntrance = new Vector3(115.4f, 3f, (0.03f));
			museumRoomObj.SetActive(false);
			IndoorParentObj[21].SetActive(false);
			museumMidLeftObj.SetActive(true);
			museumMidRightObj.SetActive(false);
			PlayerController.pos = wingEntrance;
			debugSquare.position = PlayerController.pos;
			playerTransform.position = PlayerController.pos;
			curMuseumWing = 1;
			for(int i=0; i<4; i++) {
				SetMuseumMidRoomExcla(i);
			}
		}
		else if(a == 2) {
			Vector3 wingEntrance = new Vector3(114.6f, 3f, (0.03f));
			museumRoomObj.SetActive(false);
			IndoorParentObj[21].SetActive(false);
			museumMidRightObj.SetActive(true);
			PlayerController.pos = wingEntrance;
			debugSquare.position = PlayerController.pos;
			playerTransform.position = PlayerController.pos;
			curMuseumWing = 2;
			for(int i=4; i<8; i++) {
				SetMuseumMidRoomExcla(i);
			}
		}
		yield return new WaitForSeconds(0.2f);
		FadeInFast();
		PlayerController.pos = new Vector2(playerTransform.position.x,playerTransform.position.y+0.1f);
		// hangOutObj != false uses UnityEngine.Object's bool conversion, so this branch needs a
		// live companion object. The companion is moved to the player and sent the player's last
		// position.
		if(hangingOut == true && hangOutObj != false) {
			hangOutObj.transform.position = playerTransform.position; 
			if(hangOutObj.activeSelf) {
				hangOutObj.SendMessage("LastPosition", debugSquare.position);
			}
		}
		
		yield return new WaitForSeconds(0.2f);
		interacting = false;
		goingThroughStairs = false;
	}
	
	
	/// <summary>
	/// Returns to the museum ground floor at y 0.8 in front of the given wing's stairs. The front
	/// room is then redrawn, which also resets curMuseumRoom to 0.
	/// </summary>
	IEnumerator GoDownStairsMuseum(int a) {
		goingThroughStairs = true;
		interacting = true;
		FadeOutFast();
		yield return new WaitForSeconds(0.3f);
		if(a == 1) {
			Vector3 wingEntrance = new Vector3(115.4f, 0.8f, (0.008f));
			PlayerController.pos = wingEntrance;
			debugSquare.position = PlayerController.pos;
			playerTransform.position = PlayerController.pos;
			museumRoomObj.SetActive(false);
			IndoorParentObj[21].SetActive(true);
			museumMidLeftObj.SetActive(false);
			museumMidRightObj.SetActive(false);
		}
		else if(a == 2) {
			Vector3 wingEntrance = new Vector3(114.6f, 0.8f, (0.008f));
			
			PlayerController.pos = wingEntrance;
			debugSquare.position = PlayerController.pos;
			playerTransform.position = PlayerController.pos;
			museumRoomObj.SetActive(false);
			IndoorParentObj[21].SetActive(true);
			museumMidLeftObj.SetActive(false);
			museumMidRightObj.SetActive(false);
			
			for(int i=4; i<8; i++) {
				SetMuseumMidRoomExcla(i);
			}
		}
		RefreshMuseumFrontRoom();
		curMuseumRoom = 0;
		FadeInFast();
		PlayerController.pos = new Vector2(playerTransform.position.x,playerTransform.position.y-0.3f);
		yield return new WaitForSeconds(0.5f);
		// The position sent to the companion is offset 0.05 in z from the debug square.
		if(hangingOut == true && hangOutObj != false) {
			hangOutObj.transform.position = playerTransform.position; 
			if(hangOutObj.activeSelf) {
				hangOutObj.SendMessage("LastPosition",new Vector3(debugSquare.position.x,debugSquare.position.y,debugSquare.position.z+0.05f));
			}
		}
		
		interacting = false;
		goingThroughStairs = false;
	}
	
	
	/// <summary>
	/// Maps curMuseumRoom to the first item id of its stands: 40, 80, 120, 140, 160, 200, 240 and
	/// 280 for rooms 0–7, or 0 otherwise. It uses the same table as GetMuseumStandBaseIDFromRoom,
	/// which takes the room as an argument.
	/// </summary>
	int GetMuseumStandBaseID() {
		int baseID = 0;
		switch(curMuseumRoom) {
			case 0:
				baseID = 40;
				break;
			case 1:
				baseID = 80;
				break;
			case 2:
				baseID = 120;
				break;
			case 3:
				baseID = 140;
				break;
			case 4:
				baseID = 160;
				break;
			case 5:
				baseID = 200;
				break;
			case 6:
				baseID = 240;
				break;
			case 7:
				baseID = 280;
				break;
		}
		return baseID;
	}
	
	int GetMuseumStandBaseIDFromRoom(int a) {
		int baseID = 0;
		switch(a) {
			case 0:
				baseID = 40;
				break;
			case 1:
				baseID = 80;
				break;
			case 2:
				baseID = 120;
				break;
			case 3:
				baseID = 140;
				break;
			case 4:
				baseID = 160;
				break;
			case 5:
				baseID = 200;
				break;
			case 6:
				baseID = 240;
				break;
			case 7:
				baseID = 280;
				break;
		}
		return baseID;
	}
	
	
	/// <summary>
	/// Redraws the four front-room stands for items 300–303. A donated item shows its own sprite
	/// and plays "Museum", an item that is held but not donated shows sprite 390, and anything else
	/// shows the trans sprite.
	/// </summary>
	void RefreshMuseumFrontRoom() {
		for(int i=0; i<4; i++) {
			if(museumDonatedItem[300 + i] == true) {
				frontMuseumRoomSpriteRenderer[i].sprite = itemSprite[300 + i];
				frontMuseumRoomSpriteRenderer[i].GetComponent<Animation>().Play("Museum");
			}
			else if(inventory[300 + i] > 0){
				frontMuseumRoomSpriteRenderer[i].sprite = itemSprite[390];
			}
			else {
				frontMuseumRoomSpriteRenderer[i].sprite = trans;
			}
		}
		curMuseumRoom = 0;
		int randResearch = UnityEngine.Random.Range(0, 100);
		// The museum's upgrade level is taken from element 0 of GetUpgradeLevelAndRemainder. Level
		// 3 or higher removes the east-wing blocker.
		int[] upgradeReq = GetUpgradeLevelAndRemainder(structureUpgradeEXP[21]);
		if(upgradeReq[0] >= 3) {
			eastWingBlocker.SetActive(false);
		}
		else {
			eastWingBlocker.SetActive(true);
		}
		// A pending passive reward plays "passiveDew" with an exclamation mark. Without one, level
		// 6 or higher plays "passiveDewOpen" instead.
		if(passiveReward != 0) {	
			researcherChestAnim.Play("passiveDew");	
			researcherChestExcla.SetActive(true);		
		}
		else {
			if(upgradeReq[0] >= 6) {
				researcherChestAnim.Play("passiveDewOpen");

			}
			else {
				researcherChestAnim.Play("passiveDew");
			}
			researcherChestExcla.SetActive(false);
		}
	}
	
	/// <summary>
	/// Redraws the 20 stand slots of curMuseumRoom. Only the first length stands are shown: 10 in
	/// rooms 0–3, 20 in rooms 4–5 and 19 in rooms 6–7.
	/// </summary>
	void RefreshMuseumRoom() {
		
		int baseID = GetMuseumStandBaseID();
		int length = 0;
		if(curMuseumRoom == 0) {
			length = 10;
		}
		else if(curMuseumRoom == 1) {
			length = 10;
		}
		else if(curMuseumRoom == 2) {
			length = 10;
		}
		else if(curMuseumRoom == 3) {
			length = 10;
		}
		else if(curMuseumRoom == 4) {
			length = 20;
		}
		else if(curMuseumRoom == 5) {
			length = 20;
		}
		else if(curMuseumRoom == 6) {
			length = 19;
		}
		else if(curMuseumRoom == 7) {
			length = 19;
		}
		// For rooms 0 and 1, halfLength is 5, so stands 5–9 use baseID+15+i. That gives item ids
		// 60–64 in room 0, the same blocks SetMuseumMidRoomExcla checks.
		int halfLength = length/2;
		int baseIDStorage = baseID;
		
		for(int i=0; i<20; i++) {
			baseID = baseIDStorage;
			if(i<length) {
				if(curMuseumRoom == 0 || curMuseumRoom == 1) {
					if(i >= halfLength) {
						baseID = baseID + 20 - halfLength;
					}
				}
				
				if(museumDonatedItem[baseID + i] == true) {
					museumRoomSpriteRenderer[i].sprite = itemSprite[baseID + i];
					// Stopping first restarts the "Museum" animation from its start on every
					// redraw.
					museumRoomSpriteRenderer[i].GetComponent<Animation>().Stop();
					museumRoomSpriteRenderer[i].GetComponent<Animation>().Play("Museum");
				}
				else if(inventory[baseID + i] > 0){
					museumRoomSpriteRenderer[i].sprite = itemSprite[390];
					museumRoomSpriteRenderer[i].GetComponent<Animation>().Play("museumExcla");
				}
				else {
					museumRoomSpriteRenderer[i].sprite = trans;
				}
				museumRoomStandObj[i].SetActive(true);
			}
			else {
				museumRoomStandObj[i].SetActive(false);
				
			} 
		}
		

	}
	
	/// <summary>
	/// Enters a museum room through its door. It does not change curMuseumRoom, so the caller must
	/// set it first; RefreshMuseumRoom draws whatever room it holds.
	/// </summary>
	IEnumerator OpenMuseumDoor() {
		audio.PlayOneShot(doorSound,MenuScript.soundEffectsVolume);
		FadeOutFast();
		// The player's collider is off for the whole transition and is turned back on just before
		// control returns.
		playerTransform.GetComponent<BoxCollider2D>().enabled = false;
		yield return new WaitForSeconds(0.21f);
		// The target y of 6 lies in the 5.8–7 band that OpenDoorFast treats as the room floor, and
		// z becomes 6*0.001=0.006.
		Vector2 newPos = new Vector2(115,6);
		PlayerController.pos = new Vector2(newPos.x,newPos.y);
		debugSquare.position = PlayerController.pos;
		playerTransform.position = new Vector3(newPos.x,newPos.y,newPos.y*0.001f);
		museumMidLeftObj.SetActive(false);
		museumMidRightObj.SetActive(false);
		
		RefreshMuseumRoom();
		museumRoomObj.SetActive(true);
		Camera.main.transform.position = new Vector3(playerTransform.position.x,playerTransform.position.y-1,-5);
		FadeInFast();
		yield return new WaitForSeconds(0.15f);
		PlayerController.pos = new Vector2(newPos.x,newPos.y+0.1f);
		yield return new WaitForSeconds(0.11f);
		
		if(hangingOut == true && hangOutObj != false) {
			hangOutObj.transform.position = playerTransform.position; 
			if(hangOutObj.activeSelf) {
				hangOutObj.SendMessage("LastPosition",playerTransform.position);
			}
		}
		
		isIndoor = true;
		playerTransform.GetComponent<BoxCollider2D>().enabled = true;
		interacting = false;
	}

}
