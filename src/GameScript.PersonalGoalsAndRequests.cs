/*
 * Tracks the player's five active personal goals and each resident's house requests, and plays
 * their menus. Gameplay events call AddToPersonalGoals to add to tempPersonalGoalExp, which holds
 * pending progress. Opening the goals menu runs RefreshPersonalGoals and then the
 * CheckPersonalGoals coroutine, which moves that pending progress into personalGoalExp and
 * animates new completions. Clearing all five goals moves to the next page of goals from
 * GetPersonalGoal. TownsfolkRequest re-checks one resident's fifteen requests against the world
 * through raycast helpers, reveals new ones two at a time, pays out newly met ones and fills the
 * request menu.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using TMPro;
using Rewired;

public partial class GameScript : MonoBehaviour {

	/// <summary>
	/// Adds one pending point to every unfinished goal whose type equals s. The cap test uses only
	/// committed progress, so pending points can rise past the cap until CheckPersonalGoals clamps
	/// them. PickFruit_Townsfolk also requires the goal's value0 to equal the resident currently
	/// being hung out with.
	/// </summary>
	void AddToPersonalGoals (string s) {
		if (s == "Compliment" || s == "Saw" || s == "Smelt" || s == "Read_Mail" || s == "Town_Event" || s == "Talk_Gobby") {
			for (int x = 0; x < 5; x++) {
				if (personalGoalExp[x] < personalGoalExpCap[x] && personalGoalArray[x].type == s) {
					tempPersonalGoalExp[x]++;
				}
			}
		}
		else if (s == "PickFruit_Townsfolk") {
			for (int x = 0; x < 5; x++) {
				if (personalGoalExp[x] < personalGoalExpCap[x] && personalGoalArray[x].type == s && personalGoalArray[x].value0 == curTownsfolkHangingOutId) {
					tempPersonalGoalExp[x]++;
				}
			}
		}
	}

	/// <summary>
	/// The id argument is a hobby or item id for the Hobby_* types but an amount for Sell, Dewdrops
	/// and Spend_Dewdrops.
	/// </summary>
	void AddToPersonalGoals (string s, int id) {
		// This companion check runs whatever s is, so one call can feed both kinds of goal. For
		// example, s = "Hobby_Perform" and id = 4 while hanging out with resident 3 adds 1 to a
		// goal with value0 4 and value1 3, and 1 to a plain Hobby_Perform goal with value0 4.
		if (hangingOut) {
			for (int x = 0; x < 5; x++) {
				if (personalGoalExp[x] < personalGoalExpCap[x] && personalGoalArray[x].type == "Hobby_Perform_Townsfolk" && personalGoalArray[x].value0 == id && personalGoalArray[x].value1 == curTownsfolkHangingOutId) {
					tempPersonalGoalExp[x]++;
				}
			}
		}
		if (s == "Hobby_Perform") {
			for (int x = 0; x < 5; x++) {
				if (personalGoalExp[x] < personalGoalExpCap[x] && personalGoalArray[x].type == s && personalGoalArray[x].value0 == id) {
					tempPersonalGoalExp[x]++;
				}
			}
		}
		else if (s == "Sell") {
			for (int x = 0; x < 5; x++) {
				if (personalGoalExp[x] < personalGoalExpCap[x] && personalGoalArray[x].type == s) {
					// Adds the amount rather than 1, so a sale reported as 3 moves a "Sell 10"
					// goal from 0 to 3 in one call.
					tempPersonalGoalExp[x] += id;
				}
			}
		}
		else if (s == "Dewdrops") {
			for (int x = 0; x < 5; x++) {
				if (personalGoalExp[x] < personalGoalExpCap[x] && personalGoalArray[x].type == s) {
					tempPersonalGoalExp[x] += id;
				}
			}
		}
		else if (s == "Spend_Dewdrops") {
			for (int x = 0; x < 5; x++) {
				if (personalGoalExp[x] < personalGoalExpCap[x] && personalGoalArray[x].type == s) {
					tempPersonalGoalExp[x] += id;
				}
			}
		}
		else if (s == "Hobby_LumberMill") {
			for (int x = 0; x < 5; x++) {
				if (personalGoalExp[x] < personalGoalExpCap[x] && personalGoalArray[x].type == s && personalGoalArray[x].value0 == id) {
					tempPersonalGoalExp[x]++;
				}
			}
		}
		else if (s == "Hobby_Smelter") {
			for (int x = 0; x < 5; x++) {
				if (personalGoalExp[x] < personalGoalExpCap[x] && personalGoalArray[x].type == s && personalGoalArray[x].value0 == id) {
					tempPersonalGoalExp[x]++;
				}
			}
		}
	}

	/// <summary>
	/// Adds quantity q to unfinished Collect goals whose value0 matches the item id. Collecting 4
	/// of an item while a goal for that item sits at 3 of 5 leaves 7 committed-plus-pending, which
	/// is clamped to 5 on the next check.
	/// </summary>
	void AddToPersonalGoals (string s, int id, int q) {
		if (s == "Collect") {
			for (int x = 0; x < 5; x++) {
				if (personalGoalExp[x] < personalGoalExpCap[x] && personalGoalArray[x].type == s && personalGoalArray[x].value0 == id) {
					tempPersonalGoalExp[x] += q;
				}
			}
		}
	}

	/// <summary>
	/// Opens the goals menu in a locked state: no selection, buttons disabled, and
	/// animatingPersonalGoals set. RefreshPersonalGoals must run before the coroutine so the panels
	/// show progress as it was before the merge. Goals that complete during the merge then get
	/// their own pop animation.
	/// </summary>
	void MyPersonalGoals () {
		animatingPersonalGoals = true;
		txtPersonalGoalDesc.text = string.Empty;
		SetButton (null);
		for (int i = 0; i < 5; i++) {
			bPersonalGoal[i].GetComponent<Button>().interactable = false;
		}
		curActionObj.SetActive (false);
		menuPersonalGoals.SetActive (true);
		RefreshPersonalGoals ();
		StartCoroutine (CheckPersonalGoals ());
	}

	IEnumerator CheckPersonalGoals () {
		bool completedOne = false;
		int completedCount = 0;
		// Waits briefly so the menu is on screen before any completion sound or animation plays.
		yield return new WaitForSeconds (0.01f);
		for (int i = 0; i < 5; i++) {
			// Goals already at their cap are skipped and counted as complete straight away.
			if (personalGoalExp[i] < personalGoalExpCap[i]) {

				// exceptions

				if (personalGoalArray[i].type == "Hobby_Level") {
					tempPersonalGoalExp[i] = hobbyEXPPackage[personalGoalArray[i].value0].level;
					personalGoalExp[i] = tempPersonalGoalExp[i];
				}
				else if (personalGoalArray[i].type == "Donate_Museum") {
					tempPersonalGoalExp[i] = museumDonations;
					personalGoalExp[i] = tempPersonalGoalExp[i];
				}
				else if (personalGoalArray[i].type == "Meet") {
					tempPersonalGoalExp[i] = GetTownsfolkMet ();
					personalGoalExp[i] = tempPersonalGoalExp[i];
				}
				else if (personalGoalArray[i].type == "Tool_Silver") {
					tempPersonalGoalExp[i] = GetNumberOfSilverTools ();
					personalGoalExp[i] = tempPersonalGoalExp[i];
				}
				else if (personalGoalArray[i].type == "Tool_Gold") {
					tempPersonalGoalExp[i] = GetNumberOfGoldenTools ();
					personalGoalExp[i] = tempPersonalGoalExp[i];
				}
				else if (personalGoalArray[i].type == "Town_Beauty") {
					tempPersonalGoalExp[i] = townBeautyLvl;
					personalGoalExp[i] = tempPersonalGoalExp[i];
				}

				// everything else

				else {
					// Event-counted types add the pending points collected since the last check.
					personalGoalExp[i] += tempPersonalGoalExp[i];
				}
				// Clears pending points in every branch so they are never counted twice.
				tempPersonalGoalExp[i] = 0;
				// Each new completion plays a sound, clamps progress to the cap and runs the pop
				// animation. The waits space out several completions so they play one after
				// another.
				if (personalGoalExp[i] >= personalGoalExpCap[i]) {
					completedOne = true;
					audio.PlayOneShot (personalGoalSound, MenuScript.soundEffectsVolume);
					yield return new WaitForSeconds (0.2f);
					personalGoalExp[i] = personalGoalExpCap[i];
					bPersonalGoalAnim[i].Play ("goalPop");
					completedCount++;
					yield return new WaitForSeconds (0.4f);
				}
			}
			else {
				completedCount++;
			}
		}
		// completedCount covers goals that were already complete and those completed in this pass,
		// so 2 old plus 3 new shows "5/5 Complete".
		txtPersonalGoalsComplete.text = completedCount + "/5 Complete";
		if (completedCount == 5) {
			// A full page below 25 advances the page, clears every slot's progress, grants 100
			// dewdrops, loads the next five goals and spawns a chest. It then closes the menu and
			// frees interaction instead of handing control back to the buttons.
			if (curPersonalGoalPage < 25) {
				curPersonalGoalPage++;
				for (int i = 0; i < 5; i++) {
					bPersonalGoalAnim[i].Play ("goalDissipate");
					// Both progress arrays are cleared before InitPersonalGoals so nothing carries
					// over into the new goals.
					personalGoalExp[i] = 0;
					tempPersonalGoalExp[i] = 0;
					yield return new WaitForSeconds (0.2f);
				}
				yield return new WaitForSeconds (0.2f);
				AddDewdrops (100);
				menuPersonalGoals.SetActive (false);
				InitPersonalGoals ();
				SpawnFancyChest ();
				NotificationMessage ("A Special Chest has spawned somewhere in " + TownName () + "...");
				yield return new WaitForSeconds (0.2f);
				animatingPersonalGoals = false;
				interacting = false;
			}
			else {
				// The extra pause only follows a completion animation, so the buttons do not
				// become usable while a pop is still playing.
				if (completedOne) {
					yield return new WaitForSeconds (0.6f);
				}
				for (int i = 0; i < 5; i++) {
					bPersonalGoal[i].GetComponent<Button>().interactable = true;
				}
				animatingPersonalGoals = false;
				// Selects the first goal slot so a controller has a focused button once the menu
				// unlocks.
				SetButton (bPersonalGoal[0]);
			}
		}
		else {
			if (completedOne) {
				yield return new WaitForSeconds (0.6f);
			}
			for (int i = 0; i < 5; i++) {
				bPersonalGoal[i].GetComponent<Button>().interactable = true;
			}
			animatingPersonalGoals = false;
			SetButton (bPersonalGoal[0]);
		}
	}

	/// <summary>
	/// Maps a goal index to a fixed goal by its description, type, target ids and cap.
	/// InitPersonalGoals builds the index as slot + page*5 + book*25, so index 13 is slot 3 of page
	/// 2 in book 0. Indices 70 to 99 give a goal with empty text, an empty type and zeros. Any
	/// index not listed falls through to the default single-item Collect goal.
	/// </summary>
	PersonalGoal GetPersonalGoal (int a) {
		PersonalGoal newPersonalGoal;
		switch (a) {
			case 0: newPersonalGoal = new PersonalGoal ("收集5株杂草", "Collect", 240, 5);
					break;
			case 1: newPersonalGoal = new PersonalGoal ("伐木达到3级", "Hobby_Level", 2, 3);
					break;
			case 2: newPersonalGoal = new PersonalGoal ("捕捉4只虫子", "Hobby_Perform", 3, 4);
					break;
			case 3: newPersonalGoal = new PersonalGoal ("称赞居民3次", "Compliment", 3);
					break;
			case 4: newPersonalGoal = new PersonalGoal ("收集5个黏黏果", "Collect", 120, 5);
					break;
			case 5: newPersonalGoal = new PersonalGoal ("收集10块石头", "Collect", 80, 10);
					break;
			case 6: newPersonalGoal = new PersonalGoal ("收集10根木头", "Collect", 40, 10);
					break;
			case 7: newPersonalGoal = new PersonalGoal ("在伐木场制造5块木板", "Hobby_LumberMill", 60, 5);
					break;
			case 8: newPersonalGoal = new PersonalGoal ("在冶炼坊制造5块普通砖块", "Hobby_Smelter", 100, 5);
					break;
			// Hobby_Perform_Townsfolk takes two ids: value0 is matched against the hobby id passed
			// to AddToPersonalGoals, and value1 against the resident being hung out with.
			case 9: newPersonalGoal = new PersonalGoal ("与杜德利一起捕捉5条鱼", "Hobby_Perform_Townsfolk", 4, 3, 5);
					break;
			case 10: newPersonalGoal = new PersonalGoal ("收集10根胡萝卜", "Collect", 140, 10);
					break;
			case 11: newPersonalGoal = new PersonalGoal ("收集10枚李果", "Collect", 121, 10);
					break;
			case 12: newPersonalGoal = new PersonalGoal ("捕虫达到5级", "Hobby_Level", 3, 5);
					break;
			case 13: newPersonalGoal = new PersonalGoal ("在市场出售10件商品", "Sell", 10);
					break;
			case 14: newPersonalGoal = new PersonalGoal ("在酒馆烹饪10道菜肴", "Hobby_Perform", 6, 10);
					break;
			case 15: newPersonalGoal = new PersonalGoal ("Collect 3 Dirt", "Collect", 1, 3);
					break;
			case 16: newPersonalGoal = new PersonalGoal ("收获10作物", "Hobby_Perform", 5, 10);
					break;
			// For PickFruit_Townsfolk, value0 holds the resident id that must match
			// curTownsfolkHangingOutId when the event arrives.
			case 17: newPersonalGoal = new PersonalGoal ("与薇洛一起采摘5个水果", "PickFruit_Townsfolk", 1, 5);
					break;
			case 18: newPersonalGoal = new PersonalGoal ("收集8个桃果", "Collect", 122, 8);
					break;
			case 19: newPersonalGoal = new PersonalGoal ("阅读5封信件", "Read_Mail", 5);
					break;
			case 20: newPersonalGoal = new PersonalGoal ("称赞居民10次", "Compliment", 10);
					break;
			case 21: newPersonalGoal = new PersonalGoal ("钓鱼达到16级", "Hobby_Level", 4, 16);
					break;
			case 22: newPersonalGoal = new PersonalGoal ("捐献25件物品给博物馆", "Donate_Museum", 25);
					break;
			case 23: newPersonalGoal = new PersonalGoal ("收集3枚德卢卡硬币", "Collect", 280, 3);
					break;
			case 24: newPersonalGoal = new PersonalGoal ("收集1块陨石", "Collect", 283, 1);
					break;
			case 25: newPersonalGoal = new PersonalGoal ("收集15根魔木", "Collect", 41, 15);
					break;
			case 26: newPersonalGoal = new PersonalGoal ("收集15块魔石", "Collect", 81, 15);
					break;
			case 27: newPersonalGoal = new PersonalGoal ("在伐木场制造5块高档木板", "Hobby_LumberMill", 61, 5);
					break;
			case 28: newPersonalGoal = new PersonalGoal ("在冶炼坊制造5块高档砖块", "Hobby_Smelter", 101, 5);
					break;
			case 29: newPersonalGoal = new PersonalGoal ("捕虫达到18级", "Hobby_Level", 3, 18);
					break;
			case 30: newPersonalGoal = new PersonalGoal ("参与3场城镇活动", "Town_Event", 3);
					break;
			case 31: newPersonalGoal = new PersonalGoal ("收集10个金铃", "Collect", 123, 10);
					break;
			case 32: newPersonalGoal = new PersonalGoal ("收集10根玉米", "Collect", 143, 10);
					break;
			case 33: newPersonalGoal = new PersonalGoal ("农务达到20级", "Hobby_Level", 5, 20);
					break;
			case 34: newPersonalGoal = new PersonalGoal ("制造达到20级", "Hobby_Level", 7, 20);
					break;
			case 35: newPersonalGoal = new PersonalGoal ("收集20株杂草。", "Collect", 240, 30);
					break;
			case 36: newPersonalGoal = new PersonalGoal ("在市场出售25件商品", "Sell", 25);
					break;
			case 37: newPersonalGoal = new PersonalGoal ("与艾许一起开采10块矿石", "Hobby_Perform_Townsfolk", 1, 6, 10);
					break;
			case 38: newPersonalGoal = new PersonalGoal ("与巴布西一起烹饪10道菜肴", "Hobby_Perform_Townsfolk", 6, 5, 10);
					break;
			case 39: newPersonalGoal = new PersonalGoal ("开采5块山铜", "Collect", 82, 5);
					break;
			case 40: newPersonalGoal = new PersonalGoal ("采集达到25级", "Hobby_Level", 0, 25);
					break;
			case 41: newPersonalGoal = new PersonalGoal ("采矿达到25级", "Hobby_Level", 1, 25);
					break;
			case 42: newPersonalGoal = new PersonalGoal ("伐木达到25级", "Hobby_Level", 2, 25);
					break;
			case 43: newPersonalGoal = new PersonalGoal ("与8名居民见面", "Meet", 8);
					break;
			case 44: newPersonalGoal = new PersonalGoal ("至少拥有3件银工具", "Tool_Silver", 3);
					break;
			case 45: newPersonalGoal = new PersonalGoal ("阅读10封信件", "Read_Mail", 10);
					break;
			case 46: newPersonalGoal = new PersonalGoal ("收集15枚酸灵果", "Collect", 124, 15);
					break;
			case 47: newPersonalGoal = new PersonalGoal ("收集15个红西柿", "Collect", 144, 15);
					break;
			case 48: newPersonalGoal = new PersonalGoal ("与道顿抓10只虫子", "Hobby_Perform_Townsfolk", 3, 2, 10);
					break;
			case 49: newPersonalGoal = new PersonalGoal ("收集8块完美木板", "Collect", 62, 8);
					break;
			case 50: newPersonalGoal = new PersonalGoal ("收集20根木头", "Collect", 40, 40);
					break;
			case 51: newPersonalGoal = new PersonalGoal ("收集40块石头", "Collect", 80, 40);
					break;
			case 52: newPersonalGoal = new PersonalGoal ("捕捉20只虫子", "Hobby_Perform", 3, 20);
					break;
			case 53: newPersonalGoal = new PersonalGoal ("捕捉20条鱼", "Hobby_Perform", 4, 20);
					break;
			case 54: newPersonalGoal = new PersonalGoal ("在市场出售50件商品", "Sell", 50);
					break;
			case 55: newPersonalGoal = new PersonalGoal ("烹饪达到20级", "Hobby_Level", 6, 30);
					break;
			case 56: newPersonalGoal = new PersonalGoal ("获得1000滴露珠", "Dewdrops", 1000);
					break;
			case 57: newPersonalGoal = new PersonalGoal ("与巴布西一起捕捉10条鱼", "Hobby_Perform_Townsfolk", 4, 5, 10);
					break;
			case 58: newPersonalGoal = new PersonalGoal ("拥有所有5件银工具", "Tool_Silver",5);
					break;
			case 59: newPersonalGoal = new PersonalGoal ("称赞居民15次", "Compliment", 15);
					break;
			case 60: newPersonalGoal = new PersonalGoal ("捐献40件物品给博物馆", "Donate_Museum", 40);
					break;
			case 61: newPersonalGoal = new PersonalGoal ("收集10枚德卢卡硬币", "Collect", 280, 10);
					break;
			case 62: newPersonalGoal = new PersonalGoal ("花费1500滴露珠", "Spend_Dewdrops", 1500);
					break;
			case 63: newPersonalGoal = new PersonalGoal ("收集20块高档砖块", "Collect", 101, 20);
					break;
			case 64: newPersonalGoal = new PersonalGoal ("收集10块完美砖块", "Collect", 102, 10);
					break;
			case 65: newPersonalGoal = new PersonalGoal ("收集20根茄子", "Collect", 145, 20);
					break;
			case 66: newPersonalGoal = new PersonalGoal ("收集20个糊糊果", "Collect", 125, 20);
					break;
			case 67: newPersonalGoal = new PersonalGoal ("从10名戈哔处得到道具", "Talk_Gobby", 10);
					break;
			case 68: newPersonalGoal = new PersonalGoal ("小镇美观点大于等于3000", "Town_Beauty", 3000);
					break;
			case 69: newPersonalGoal = new PersonalGoal ("捕捉50只虫子", "Hobby_Perform", 3, 50);
					break;
			case 70: newPersonalGoal = new PersonalGoal (string.Empty, string.Empty, 0, 0);
					break;
			case 71: newPersonalGoal = new PersonalGoal (string.Empty, string.Empty, 0, 0);
					break;
			case 72: newPersonalGoal = new PersonalGoal (string.Empty, string.Empty, 0, 0);
					break;
			case 73: newPersonalGoal = new PersonalGoal (string.Empty, string.Empty, 0, 0);
					break;
			case 74: newPersonalGoal = new PersonalGoal (string.Empty, string.Empty, 0, 0);
					break;
			case 75: newPersonalGoal = new PersonalGoal (string.Empty, string.Empty, 0, 0);
					break;
			case 76: newPersonalGoal = new PersonalGoal (string.Empty, string.Empty, 0, 0);
					break;
			case 77: newPersonalGoal = new PersonalGoal (string.Empty, string.Empty, 0, 0);
					break;
			case 78: newPersonalGoal = new PersonalGoal (string.Empty, string.Empty, 0, 0);
					break;
			case 79: newPersonalGoal = new PersonalGoal (string.Empty, string.Empty, 0, 0);
					break;
			case 80: newPersonalGoal = new PersonalGoal (string.Empty, string.Empty, 0, 0);
					break;
			case 81: newPersonalGoal = new PersonalGoal (string.Empty, string.Empty, 0, 0);
					break;
			case 82: newPersonalGoal = new PersonalGoal (string.Empty, string.Empty, 0, 0);
					break;
			case 83: newPersonalGoal = new PersonalGoal (string.Empty, string.Empty, 0, 0);
					break;
			case 84: newPersonalGoal = new PersonalGoal (string.Empty, string.Empty, 0, 0);
					break;
			case 85: newPersonalGoal = new PersonalGoal (string.Empty, string.Empty, 0, 0);
					break;
			case 86: newPersonalGoal = new PersonalGoal (string.Empty, string.Empty, 0, 0);
					break;
			case 87: newPersonalGoal = new PersonalGoal (string.Empty, string.Empty, 0, 0);
					break;
			case 88: newPersonalGoal = new PersonalGoal (string.Empty, string.Empty, 0, 0);
					break;
			case 89: newPersonalGoal = new PersonalGoal (string.Empty, string.Empty, 0, 0);
					break;
			case 90: newPersonalGoal = new PersonalGoal (string.Empty, string.Empty, 0, 0);
					break;
			case 91: newPersonalGoal = new PersonalGoal (string.Empty, string.Empty, 0, 0);
					break;
			case 92: newPersonalGoal = new PersonalGoal (string.Empty, string.Empty, 0, 0);
					break;
			case 93: newPersonalGoal = new PersonalGoal (string.Empty, string.Empty, 0, 0);
					break;
			case 94: newPersonalGoal = new PersonalGoal (string.Empty, string.Empty, 0, 0);
					break;
			case 95: newPersonalGoal = new PersonalGoal (string.Empty, string.Empty, 0, 0);
					break;
			case 96: newPersonalGoal = new PersonalGoal (string.Empty, string.Empty, 0, 0);
					break;
			case 97: newPersonalGoal = new PersonalGoal (string.Empty, string.Empty, 0, 0);
					break;
			case 98: newPersonalGoal = new PersonalGoal (string.Empty, string.Empty, 0, 0);
					break;
			case 99: newPersonalGoal = new PersonalGoal (string.Empty, string.Empty, 0, 0);
					break;
			default: newPersonalGoal = new PersonalGoal ("收集1株杂草。", "Collect", 240, 1);
					break;
		}
		return newPersonalGoal;
	}

	/// <summary>
	/// Replaces the whole goal array with the five goals for the current page and book, and copies
	/// each cap into personalGoalExpCap. It does not touch the progress arrays, so callers reset
	/// those first when a new page starts.
	/// </summary>
	void InitPersonalGoals () {
		personalGoalArray = new PersonalGoal[5];
		for (int i = 0; i < 5; i++) {
			personalGoalArray[i] = GetPersonalGoal (i + curPersonalGoalPage*5 + curPersonalGoalBook*25);
			personalGoalExpCap[i] = personalGoalArray[i].cap;
		}
	}

	/// <summary>
	/// Sets each goal icon by type: item sprites for Collect, hobby sprites by value0, the
	/// companion's head by value1, and fixed hobbyGoalSprite slots for the stat and count types.
	/// Unfinished goals are set faded and finished ones normal.
	/// </summary>
	void RefreshPersonalGoals () {

		int completedCount = 0;
		for (int a = 0; a < 5; a++) {
			if (personalGoalArray[a].type == "Collect") {
				personalGoalSpriteImage[a].sprite = itemSprite[personalGoalArray[a].value0];
			}
			else if (personalGoalArray[a].type == "Hobby_Perform") {
				personalGoalSpriteImage[a].sprite = hobbyGoalSprite[personalGoalArray[a].value0];
			}
			else if (personalGoalArray[a].type == "Hobby_Perform_Townsfolk") {
				personalGoalSpriteImage[a].sprite = townsfolkHeadSprite[personalGoalArray[a].value1];
			}
			else if (personalGoalArray[a].type == "Hobby_Level") {
				personalGoalSpriteImage[a].sprite = hobbyGoalSprite[personalGoalArray[a].value0];
			}
			else if (personalGoalArray[a].type == "Sell") {
				personalGoalSpriteImage[a].sprite = hobbyGoalSprite[9];
			}
			else if (personalGoalArray[a].type == "Donate_Museum") {
				personalGoalSpriteImage[a].sprite = hobbyGoalSprite[12];
			}
			else if (personalGoalArray[a].type == "Meet") {
				personalGoalSpriteImage[a].sprite = hobbyGoalSprite[13];
			}
			else if (personalGoalArray[a].type == "Tool_Silver") {
				personalGoalSpriteImage[a].sprite = hobbyGoalSprite[14];
			}
			else if (personalGoalArray[a].type == "Tool_Gold") {
				personalGoalSpriteImage[a].sprite = hobbyGoalSprite[15];
			}
			else if (personalGoalArray[a].type == "Talk_Gobby") {
				personalGoalSpriteImage[a].sprite = hobbyGoalSprite[16];
			}
			else if (personalGoalArray[a].type == "Town_Beauty") {
				personalGoalSpriteImage[a].sprite = hobbyGoalSprite[17];
			}
			else if (personalGoalArray[a].type == "Compliment") {
				personalGoalSpriteImage[a].sprite = heartSprite;
			}
			else if (personalGoalArray[a].type == "Hobby_Smelter") {
				personalGoalSpriteImage[a].sprite = hobbyGoalSprite[7];
			}
			else if (personalGoalArray[a].type == "Hobby_LumberMill") {
				personalGoalSpriteImage[a].sprite = hobbyGoalSprite[7];
			}
			else if (personalGoalArray[a].type == "Spend_Dewdrops") {
				personalGoalSpriteImage[a].sprite = hobbyGoalSprite[11];
			}
			else if (personalGoalArray[a].type == "PickFruit_Townsfolk") {
				personalGoalSpriteImage[a].sprite = hobbyGoalSprite[0];
			}
			// Completion here uses committed progress only. Pending points from AddToPersonalGoals
			// do not show until CheckPersonalGoals merges them.
			if (personalGoalExp[a] < personalGoalExpCap[a]) {
				bPersonalGoalAnim[a].Play ("SetFaded");
			}
			else {
				bPersonalGoalAnim[a].Play ("SetNormal");
				completedCount++;
			}
			// The label is rewritten on each pass of the loop, so only the value after the fifth
			// goal stays on screen.
			txtPersonalGoalsComplete.text = completedCount + "/5 Complete";
			// Resets the image to the new sprite's own size, since the icon sources differ.
			personalGoalSpriteImage[a].SetNativeSize();
		}

		// Shows a running goal number that counts through books. Page 3 of book 1, for example,
		// displays #29.
		txtPersonalGoalsTitle.text = "我的个人目标#" + (curPersonalGoalPage+curPersonalGoalBook*25+1);

		// Lights every progress node up to and including the current page. Page 0 lights only the
		// first of the 25 nodes.
		for (int i = 0; i < 25; i++) {
			if (curPersonalGoalPage >= i) {
				personalGoalTopNodeImage[i].sprite = personalGoalTopNodeSprite1;
			}
			else {
				personalGoalTopNodeImage[i].sprite = personalGoalTopNodeSprite0;
			}
		}
	}

	/// <summary>
	/// Plain entry point that starts the request coroutine; TownsfolkRequest2 also calls it to show
	/// the next page.
	/// </summary>
	void TownsfolkRequest () {
		StartCoroutine (TownsfolkRequest2 ());
	}

	/// <summary>
	/// Shows the description with committed progress over the cap, such as "(3/10)". Points still
	/// pending in tempPersonalGoalExp are not included.
	/// </summary>
	public void HoverPersonalGoal (int a) {
		txtPersonalGoalDesc.text = personalGoalArray[a].desc + " (" + personalGoalExp[a] + "/" + personalGoalExpCap[a] + ")";
		SetPointerOnButton (bPersonalGoal[a].GetComponent<RectTransform> ());
	}

	IEnumerator TownsfolkRequest2 () {
		// Re-evaluates every revealed request for the current house first, so the page choice and
		// display below use up-to-date levels.
		yield return StartCoroutine (CheckIfTownsfolkRequestsAreFulfilled (curHouse));
		yield return new WaitForSeconds (0.001f);
		// Requests use two per-slot states. townsfolkRequestLvl is 0 for hidden, 1 for shown but
		// unmet, and 2 for met. townsfolkRequestLvlFirstTime is 0 before the first time it is met,
		// 1 when met but not yet rewarded, and 2 once rewarded.
		int page = 2;
		// Picks the first page holding a request that is not met or is still waiting for its
		// reward. When all fifteen are met and rewarded, the default page 2 stays.
		for (int i = 0; i < 15; i++) {
			if (townsfolkRequestLvl[curHouse,i] != 2 || townsfolkRequestLvlFirstTime[curHouse,i] == 1) {
				if (i < 5) {
					page = 0;
				}
				else if (i < 10) {
					page = 1;
				}
				else {
					page = 2;
				}
				break;
			}
		}
		for (int i = 0; i < 3; i++) {
			if (i == page) {
				requestTopNodeImage[i].sprite = nodeSprite3;
			}
			else {
				requestTopNodeImage[i].sprite = nodeSprite2;
			}
		}
		// Reveals hidden requests on the page until two are open: already-open ones count towards
		// the two, and the loop stops at the second. A page at [2,1,0,0,0] becomes [2,1,1,0,0].
		int counter = 0;
		for (int i = 0; i < 5; i++) {
			if (townsfolkRequestLvl[curHouse, i + page*5] == 0) {
				townsfolkRequestLvl[curHouse, i + page*5] = 1;
				counter++;
			}
			else if (townsfolkRequestLvl[curHouse, i + page*5] == 1) {
				counter++;
			}
			if (counter == 2) {
				break;
			}
		}
		for (int i = 0; i < 5; i++) {
			// The animator is turned off so a reused slot does not replay an old Complete
			// animation. The celebration loop turns it back on only for slots it rewards.
			requestAnim[i].enabled = false;
			// A request met for the first time is checked before its level. It is drawn with a red
			// mark like an unmet one so the Complete animation below can visibly flip it.
			if (townsfolkRequestLvlFirstTime[curHouse, i + page*5] == 1) {
				TownsfolkRequest request = GetTownsfolkRequest (curHouse, i + page*5);
				checkmarkNote[i].gameObject.SetActive (true);
				panelComplete[i].SetActive (false);
				checkmarkNote[i].sprite = checkmarkRed;
				requestImage[i].sprite = buildIconSprite[request.id];
				txtRequest[i].text = request.desc;
			}
			else if (townsfolkRequestLvl[curHouse, i + page*5] == 0) {
				checkmarkNote[i].sprite = checkmarkRed;
				panelComplete[i].SetActive (false);
				requestImage[i].sprite = requestEmptySprite;
				txtRequest[i].text = "???";
			}
			else if (townsfolkRequestLvl[curHouse, i + page*5] == 1) {
				TownsfolkRequest request = GetTownsfolkRequest (curHouse, i + page*5);
				panelComplete[i].SetActive (false);
				checkmarkNote[i].sprite = checkmarkRed;
				requestImage[i].sprite = buildIconSprite[request.id];
				txtRequest[i].text = request.desc;
			}
			else if (townsfolkRequestLvl[curHouse, i + page*5] == 2) {
				TownsfolkRequest request = GetTownsfolkRequest (curHouse, i + page*5);
				panelComplete[i].SetActive (true);
				checkmarkNote[i].sprite = checkmarkGreen;
				requestImage[i].sprite = buildIconSprite[request.id];
				txtRequest[i].text = request.desc;
			}
		}
		txtRequestName.text = GetTownsfolkName (curHouse) + "'s Requests";
		txtRequestPercent.text = GetRequestPercent (curHouse) + "%";
		menuRequests.SetActive (true);

		// Rewards each request on the page that is met but not yet rewarded: it marks it rewarded,
		// plays the Complete animation and sound, and grants 100 dewdrops. Marking happens before
		// the wait for the dewdrops, so reopening the menu later cannot pay the same request
		// twice.
		for (int i = 0; i < 5; i++) {
			if (townsfolkRequestLvlFirstTime[curHouse, i + page*5] != 2 && townsfolkRequestLvl[curHouse, i + page*5] == 2) {
				yield return new WaitForSeconds (0.1f);
				townsfolkRequestLvlFirstTime[curHouse, i + page*5] = 2;
				requestAnim[i].enabled = true;
				requestAnim[i].Play ("Complete");
				audio.PlayOneShot (personalGoalSound, MenuScript.soundEffectsVolume);
				yield return new WaitForSeconds (0.2f);
				AddDewdrops (100);
			}
		}

		int count = 0;
		// If every request on pages 0 or 1 is met and rewarded, the menu reruns after a second.
		// The page choice then moves on to the next page. Page 2 is the last, so it just unlocks.
		if (page != 2) {
			for (int i = 0; i < 5; i++) {
				if (townsfolkRequestLvlFirstTime[curHouse, i + page*5] == 2 && townsfolkRequestLvl[curHouse, i + page*5] == 2) {
					count++;
				}
			}
			if (count == 5) {
				yield return new WaitForSeconds (1f);
				TownsfolkRequest ();
			}
			else {
				yield return new WaitForSeconds (0.1f);
				animatingPersonalGoals = false;
			}
		}
		else {
			yield return new WaitForSeconds (0.1f);
			animatingPersonalGoals = false;
		}
	}

	/// <summary>
	/// Recomputes the level of every revealed request from the world's current state. Met requests
	/// can fall back to 1 if the condition no longer holds. Hidden requests (level 0) are left
	/// alone. All the work runs before the single yield at the end.
	/// </summary>
	IEnumerator CheckIfTownsfolkRequestsAreFulfilled (int townsfolk) {
		for (int i = 0; i < 15; i++) {
			if (townsfolkRequestLvl[townsfolk, i] != 0) {
				TownsfolkRequest request = GetTownsfolkRequest (townsfolk, i);
				if (request.type == "I") {
					// For indoor (I) and outdoor (O) requests, info 0 needs at least one matching
					// object and any other info needs at least two.
					if (request.info == 0) {
						if (GetTotalObjectsIndoor (townsfolk, request.id) >= 1) {
							townsfolkRequestLvl[townsfolk, i] = 2;
						}
						else {
							townsfolkRequestLvl[townsfolk, i] = 1;
						}
					}
					else {
						if (GetTotalObjectsIndoor (townsfolk, request.id) >= 2) {
							townsfolkRequestLvl[townsfolk, i] = 2;
						}
						else {
							townsfolkRequestLvl[townsfolk, i] = 1;
						}
					}
				}
				else if (request.type == "O") {
					if (request.info == 0) {
						if (GetTotalObjectsAdjacentOutdoor (townsfolk, request.id) >= 1) {
							townsfolkRequestLvl[townsfolk, i] = 2;
						}
						else {
							townsfolkRequestLvl[townsfolk, i] = 1;
						}
					}
					else {
						if (GetTotalObjectsAdjacentOutdoor (townsfolk, request.id) >= 2) {
							townsfolkRequestLvl[townsfolk, i] = 2;
						}
						else {
							townsfolkRequestLvl[townsfolk, i] = 1;
						}
					}
				}
				else if (request.type == "W") {
					// Wallpaper and flooring requests compare the house's current index, offset by
					// 240 or 280, against the request id. For example, wallpaper index 3 meets a
					// request with id 243.
					if (240+wallpaper[townsfolk] == request.id) {
						townsfolkRequestLvl[townsfolk, i] = 2;
					}
					else {
						townsfolkRequestLvl[townsfolk, i] = 1;
					}
				}
				else if (request.type == "F") {
					if (280+flooring[townsfolk] == request.id) {
						townsfolkRequestLvl[townsfolk, i] = 2;
					}
					else {
						townsfolkRequestLvl[townsfolk, i] = 1;
					}
				}
				else if (request.type == "P") {
					// Ids of 160 and above are shifted down 20, then id - 120 gives the other
					// house's index, so 165 becomes 145 and points at house 25. Both houses must
					// exist before the distance is measured.
					if (request.id >= 160) {
						request.id -= 20;
					}
					if (townsfolkHouseObj[townsfolk] == null || townsfolkHouseObj[request.id-120] == null) {
						townsfolkRequestLvl[townsfolk, i] = 1;
					}
					else {
						int dist = GetDistanceBetweenTwoStructures (townsfolk, request.id-120);
						// A negative info means the houses must be within that distance: -4 needs
						// a distance of 4 or less. A positive info needs a distance of at least
						// that value.
						if (request.info < 0) {
							request.info *= -1;
							if (dist <= request.info) {
								townsfolkRequestLvl[townsfolk, i] = 2;
							}
							else {
								townsfolkRequestLvl[townsfolk, i] = 1;
							}
						}
						else {
							if (dist >= request.info) {
								townsfolkRequestLvl[townsfolk, i] = 2;
							}
							else {
								townsfolkRequestLvl[townsfolk, i] = 1;
							}
						}
					}
				}
				else if (request.type == "E") {
					// Compares the elevation under the house's position with the value stored in
					// info.
					int elev = GetElevationAtPosForRequest(townsfolkHouseObj[townsfolk].transform.position);
					if (elev == request.info) {
						townsfolkRequestLvl[townsfolk, i] = 2;
					}
					else {
						townsfolkRequestLvl[townsfolk, i] = 1;
					}
				}
				// Records the first time a request is met so TownsfolkRequest2 can reward it once.
				// Later fulfillments do not reset this mark.
				if (townsfolkRequestLvl[townsfolk, i] == 2) {
					if (townsfolkRequestLvlFirstTime[townsfolk, i] == 0) {
						townsfolkRequestLvlFirstTime[townsfolk, i] = 1;
					}
				}
			}
		}
		yield return new WaitForSeconds (0.0001f);
	}

	/// <summary>
	/// Raycasts with a zero direction and zero distance as point checks at the position. Layer mask
	/// 1048576 is bit 20 and 524288 is bit 19. The bit 20 check runs first, so a hit there returns
	/// 2 even where bit 19 also covers the point.
	/// </summary>
	int GetElevationAtPosForRequest (Vector3 pos) {
		Vector2 v = new Vector2 (pos.x, pos.y);
		RaycastHit2D hit = Physics2D.Raycast(v, Vector2.zero, 0f, 1048576);
		if (hit) {
			return 2; // building
		}
		hit = Physics2D.Raycast(v, Vector2.zero, 0f, 524288);
		if (hit) {
			return 1; // elevation 1
		}
		return 0; // elevation 0
	}

	/// <summary>
	/// Counts matching objects inside a house by sampling a 9-by-8 grid of points 0.1 apart on
	/// layer bit 10 (mask 1024). The house's strip starts at x = 10 + townsfolk * 5, so house 2 is
	/// sampled from x 19.6 to 20.4 and y 0.05 to 0.75.
	/// </summary>
	int GetTotalObjectsIndoor (int townsfolk, int objectId) {
		int houseOffsetX = 10 + townsfolk * 5;
		Vector2 v0 = new Vector2 (houseOffsetX - 0.4f, 0.05f);
		Vector2 v1;
		RaycastHit2D hit;
		int count = 0;
		for (int j = 0; j < 8; j++) { // rows
			for (int k = 0; k < 9; k++) { // columns
				v1 = new Vector2 (v0.x + k*0.1f, v0.y + j*0.1f);
				hit = Physics2D.Raycast (v1, Vector2.zero, 0f, 1024); // check if there is an object
				if (hit) {
					// Matches on the hit object's name equal to the build item name. The result is
					// a count of sampled points, so an object whose collider covers two points
					// adds 2.
					if (hit.transform.gameObject.name == GetBuildItemName (objectId)) {
						count++;
					}
				}
			}
		}
		return count;
	}
}
