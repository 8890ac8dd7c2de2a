/*
 * Drives the in-game pause menus (inventory, journal with its townsfolk, hobby and stats tabs, and
 * options), the quit and quick-save flow, and writing the current save slot to disk. Each menu
 * entry point toggles its panel, hides the competing panels and moves controller focus with
 * SetButton. Journal tabs read shared progress fields and fill one text pair and a scaled progress
 * bar. Quitting steps the player back toward Town one area at a time. Only from Town does it fade
 * out, scan the map, call SaveGame and reload the first scene. SaveGame copies live positions and
 * fields into MenuScript.gameData for the current slot, adds the tile strings from GetMapData, and
 * writes the slot out as JSON.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using System.Collections;
using System.IO;
using System;
using System.Collections.Generic;
using UnityEngine.Tilemaps;
using Rewired;

public partial class GameScript : MonoBehaviour
{


	/// <summary>
	/// Toggles the inventory, but only while no conversation menu is open. Opening shows all ten
	/// top tab buttons, locks the first five main buttons, resets page and audio counters, and
	/// refreshes slot contents before the panel becomes visible.
	/// </summary>
	public void Inventory()
	{
		if (menuTalk.activeSelf == false) {
			if (menuInventory.activeSelf) {
				//Close Inventory
				CloseInventory ();
			} else {
				//Open Inventory
				for (int i = 0; i < 10; i++) {
					inventoryTopButton [i].SetActive (true);
					if (i < 5) {
						// Only indices 0 to 4 of mainButton are touched, so the loop bound of ten
						// applies to the top buttons alone.
						mainButton [i].interactable = false;
					}
				}

				// Opening from the menu always starts in plain browsing mode rather than
				// ingredient selection.
				addingIngredient = false;

				SetNavigationForTopInventoryButtons (0);

				curAudioCounter = 0;
				curInventoryPage = 0;

				audio.PlayOneShot (clickSelect, MenuScript.soundEffectsVolume);

				RefreshInventory ();

				menuInventory.SetActive (true);

				menuJournal.SetActive (false);

				// Focus goes to the first top tab so controller navigation has a starting point.
				SetButton (inventoryTopButton [0]);
			}
		}
	}


	/// <summary>
	/// Returns the first of the 70 inventory slots whose object is active. If none is active, the
	/// result is the empty GameObject created at the start of the method.
	/// </summary>
	GameObject GetFirstActiveInventoryButton(){
		GameObject first = new GameObject();

		for (int j = 0; j < 70; j++) {
			if (inventorySlotObj [j].activeSelf) {
				first = inventorySlotObj [j];
				break;
			}
		}

		return first;
	}

	/// <summary>
	/// Party and Friends currently only close the inventory panel.
	/// </summary>
	public void Party()
	{
		menuInventory.SetActive(false);
	}

	public void Friends()
	{
		menuInventory.SetActive(false);
	}

	/// <summary>
	/// Toggles the journal. Opening hides the inventory and main menu and always lands on the
	/// townsfolk tab with focus on its tab button.
	/// </summary>
	public void Journal()
	{
		if (menuJournal.activeSelf) {
			menuJournal.SetActive (false);
		} else {
			menuInventory.SetActive (false);
			menuMain.SetActive (false);
			menuJournal.SetActive (true);
			JournalTownsfolk ();
			SetButton (bJournalTop [0]);
		}

	}

	/// <summary>
	/// Shows one hobby's name and level and fills the bar with its progress inside the current
	/// level. For example, remainder 30 and cap 120 give a horizontal scale of 0.25.
	/// </summary>
	public void HoverHobby(int i)
	{
		HoverAudio ();
		panelHobbyDesc.GetComponent<Animation> ().Play ();
		txtJournal.text = GetHobbyName (i);
		txtJournalProgress.text = "Lv." + hobbyEXPPackage [i].level;
		SetPointerOnButton (bHobby [i].GetComponent<RectTransform> ());

		// Both operands are cast to float, so the bar fills gradually instead of being truncated
		// to 0 or 1 by integer division.
		barJournal.localScale = new Vector3 ((float)hobbyEXPPackage [i].remainder / (float)hobbyEXPPackage[i].cap, 1, 1);
	}

	/// <summary>
	/// Journal button i describes townsfolk i + 1, so townsfolkLevel and the heart packages are
	/// read one index ahead of the button arrays.
	/// </summary>
	public void HoverTownsfolk(int i)
	{
		HoverAudio ();
		panelHobbyDesc.GetComponent<Animation> ().Play ();
		panelTownsfolkDesc.SetActive (true);

		// A level above 1 is how the journal treats a townsfolk as met. Unmet ones get placeholder
		// text, their unlock hint and an empty bar, but their heart level is still shown.
		if (townsfolkLevel [i + 1] > 1) {
			txtJournal.text = GetTownsfolkName (i + 1);
			txtJournalProgress.text = "Heart Lv." + townsfolkHeartExpPackage [i + 1].level;

			txtTownsfolkName.text = GetTownsfolkName (i + 1);
			txtTownsfolkDesc.text = GetTownsfolkDesc (i + 1);

			barJournal.localScale = new Vector3 ((float)townsfolkHeartExpPackage [i + 1].remainder / (float)townsfolkHeartExpPackage [i + 1].cap, 1, 1);
		} else {
			txtJournal.text = "???";
			txtJournalProgress.text = "Heart Lv." + townsfolkHeartExpPackage [i + 1].level;

			txtTownsfolkName.text = "???";
			txtTownsfolkDesc.text = GetTownsfolkUnlock (i + 1);

			barJournal.localScale = new Vector3 (0, 1, 1);
		}
			
		SetPointerOnButton (bTownsfolk [i].GetComponent<RectTransform> ());
	}

	/// <summary>
	/// Moves focus from a journal tab into that tab's content. Index 0 focuses the first townsfolk
	/// button and 1 the first hobby button. Any other index only plays the click sound.
	/// </summary>
	public void SelectJournalTopButton(int i)
	{
		audio.PlayOneShot (clickSelect, MenuScript.soundEffectsVolume);

		//townsfolk
		if (i == 0) {
			SetButton (bTownsfolk [0]);
		//hobby
		} else if (i == 1) {
			SetButton (bHobby [0]);
		//stats
		} else {
		}
	}

	/// <summary>
	/// Fills the townsfolk tab. Each of the 13 portraits uses its own sprite when townsfolk i + 1
	/// is met and the empty sprite otherwise, and the progress text shows the met count out of 13.
	/// </summary>
	public void JournalTownsfolk()
	{
		HoverAudio ();

		journalTopImage.sprite = journalTopSpriteTownsfolk;

		for (int i = 0; i < 13; i++) {
			if (townsfolkLevel [i + 1] > 1) {
				townsfolkJournalImage [i].sprite = townsfolkSmallSprite [i];
			} else {
				townsfolkJournalImage [i].sprite = emptyTownsfolkSmallSprite;
			}
		}

		// The description panel stays hidden until a townsfolk button is hovered, which turns it
		// on in HoverTownsfolk.
		panelTownsfolkDesc.SetActive (false);
		panelHobbyDesc.GetComponent<Animation> ().Play ();
		panelJournalTownsfolk.SetActive (true);
		panelJournalHobbies.SetActive (false);
		panelJournalStats.SetActive (false);

		SetPointerOnButton (bJournalTop [0].GetComponent<RectTransform> ());

		txtJournal.text = "遇到镇民";
		txtJournalProgress.text = "" + GetTownsfolkMet () + "/" + "13";
	}

	/// <summary>
	/// Fills the hobby tab with the summed level of all ten hobbies against 990. For example, a
	/// total of 99 gives a bar scale of 0.1. Each hobby button's label is then set to its level.
	/// </summary>
	public void JournalHobbies()
	{
		HoverAudio ();

		journalTopImage.sprite = journalTopSpriteHobby;

		panelHobbyDesc.GetComponent<Animation> ().Play ();
		panelJournalTownsfolk.SetActive (false);
		panelJournalHobbies.SetActive (true);
		panelJournalStats.SetActive (false);

		SetPointerOnButton (bJournalTop [1].GetComponent<RectTransform> ());

		txtJournal.text = "My Hobbies";

		int temp = GetTotalHobbyLevel ();

		txtJournalProgress.text = "Total Lvl: " + temp + "/990";

		barJournal.localScale = new Vector3 ((float)temp / 990.0f, 1, 1);

		for (int i = 0; i < 10; i++) {
			txtHobbyLevel [i].text = "Lv." + hobbyEXPPackage [i].level.ToString();
		}
	}

	/// <summary>
	/// Counts how many of the first 24 tarottUnlock entries are above zero. The stats column shows
	/// this count.
	/// </summary>
	int GetTarottMonstersUnlocked()
	{
		int temp = 0;

		for(int i = 0; i < 24; i++){
			if (tarottUnlock [i] > 0) {
				temp++;
			}
		}

		return temp;
	}

	/// <summary>
	/// Builds the two newline-separated value columns of the stats tab. Each value's position must
	/// match the order of the labels beside it, so inserting or reordering a line shifts every
	/// value after it.
	/// </summary>
	void RefreshStats()
	{
		//Get # of townsfolk met
		int temp0 = 0;
		// Counts met townsfolk across indices 0 to 19 of townsfolkLevel, the same test
		// GetTownsfolkMet uses.
		for (int i = 0; i < 20; i++) {
			if (townsfolkLevel [i] > 1) {
				temp0++;
			}
		}

		//Get # of dishes cooked
		int temp1 = 0;
		int temp3 = 0;
		int temp2 = GetTarottMonstersUnlocked ();
		for (int i = 0; i < 40; i++) {
			// recipeTimesCooked is read as three blocks of 40 (offsets 0, 40 and 80), so indices 0
			// to 119 are all summed in one pass.
			temp1 += recipeTimesCooked [i] + recipeTimesCooked [i + 40] + recipeTimesCooked [i + 80];

			// A recipe counts as unlocked only when its flag is exactly 1, checked separately for
			// each of the three cooking tools.
			if (bubblePotRecipeUnlocked [i] == 1) {
				temp3++;
			}

			if (sizzlePanRecipeUnlocked [i] == 1) {
				temp3++;
			}

			if (chopBoardRecipeUnlocked [i] == 1) {
				temp3++;
			}
		}

		int temp4 = 0;

		for (int i = 0; i < discoverLevel.Length; i++) {
			if (discoverLevel [i] > 0) {
				temp4++;
			}
		}

		string strDewdrops = string.Empty;

		// Values of 10000 and above are shortened with integer division, so 12345 is shown as 12K
		// and 9999 stays 9999.
		if (dewdropsEarned >= 10000) {
			int temp = dewdropsEarned / 1000;
			strDewdrops = "" + temp + "K";
		} else {
			strDewdrops = "" + dewdropsEarned;
		}

		string strSteps = string.Empty;

		if (steps >= 10000) {
			int temp = steps / 1000;
			strSteps = "" + temp + "K";
		} else {
			strSteps = "" + steps;
		}

		// Left column: met townsfolk, steps, gathering and production counts, recipes unlocked,
		// then dishes cooked.
		txtJournalStats [0].text = string.Empty + temp0 + "\n" + strSteps + "\n" + itemsGathered +
			"\n" + oresMined + "\n" + treesChopped + "\n" + bugsCaught + "\n" + fishCaught + "\n" + cropsHarvested +
			"\n" + itemsCrafted + "\n" + temp3 + "\n" + temp1;

		// Right column: quests, museum donations, discovered entries (any discoverLevel above
		// zero), wishes, sales, dewdrops, structure donations, events, then tarott unlocks.
		txtJournalStats [1].text = string.Empty + questsCompleted + "\n" + museumDonations +
			"\n" + temp4 + "\n" + townWishesMade + "\n" + itemsSold + "\n" + strDewdrops +
			"\n" + structureDonations + "\n" + eventsExperienced + "\n" + temp2 + "\n\n\n";
	}

	/// <summary>
	/// Shows the stats tab with overall completion. RefreshStats runs first so the columns are
	/// current before the panel becomes visible.
	/// </summary>
	public void JournalStats()
	{
		journalTopImage.sprite = journalTopSpriteStats;

		HoverAudio ();

		panelHobbyDesc.GetComponent<Animation> ().Play ();

		RefreshStats ();

		panelJournalTownsfolk.SetActive (false);
		panelJournalHobbies.SetActive (false);
		panelJournalStats.SetActive (true);

		SetPointerOnButton (bJournalTop [2].GetComponent<RectTransform> ());

		txtJournal.text = "游 戏 完 成 度 ";

		float temp = GetGameCompletionPercent ();

		// The text is rounded to a whole percent, but the bar uses the unrounded fraction.
		int tempFloat = (int)Mathf.Round (temp * 100);

		txtJournalProgress.text = "" + tempFloat + "%";

		barJournal.localScale = new Vector3 (temp, 1, 1);
	}

	int GetTotalHobbyLevel()
	{
		int temp = 0;

		for (int i = 0; i < 10; i++) {
			temp += hobbyEXPPackage [i].level;
		}

		return temp;
	}

	/// <summary>
	/// Counts how many of five fixed discoverLevel entries, spaced three apart from 721, are above
	/// zero. GetNumberOfGoldenTools does the same from 722.
	/// </summary>
	int GetNumberOfSilverTools()
	{
		int tempInt = 0;

		if (discoverLevel [721] > 0) {
			tempInt++;
		}

		if (discoverLevel [724] > 0) {
			tempInt++;
		}

		if (discoverLevel [727] > 0) {
			tempInt++;
		}

		if (discoverLevel [730] > 0) {
			tempInt++;
		}

		if (discoverLevel [733] > 0) {
			tempInt++;
		}

		return tempInt;
	}

	int GetNumberOfGoldenTools()
	{
		int tempInt = 0;

		if (discoverLevel [722] > 0) {
			tempInt++;
		}

		if (discoverLevel [725] > 0) {
			tempInt++;
		}

		if (discoverLevel [728] > 0) {
			tempInt++;
		}

		if (discoverLevel [731] > 0) {
			tempInt++;
		}

		if (discoverLevel [734] > 0) {
			tempInt++;
		}

		return tempInt;
	}

	/// <summary>
	/// Counts entries 0 to 19 of townsfolkLevel above 1. JournalTownsfolk shows this count against
	/// 13.
	/// </summary>
	int GetTownsfolkMet()
	{
		int tempInt = 0;

		for (int i = 0; i < 20; i++) {
			if (townsfolkLevel [i] > 1) {
				tempInt++;
			}
		}

		return tempInt;
	}

	/// <summary>
	/// Averages four progress ratios with equal weight: museum donations out of 118, unlocked
	/// recipes out of 120, town wishes out of 138 and structure donations out of 330. For example,
	/// all 120 recipes and nothing else gives 1/4 = 0.25. Nothing caps a ratio, so counts above a
	/// denominator can push the result past 1.
	/// </summary>
	float GetGameCompletionPercent()
	{
		float museum = (float)museumDonations / 118;
		float recipes = (float)GetTotalRecipesUnlocked () / 120;
		float townWishes = (float)townWishesMade / 138;
		float construction = (float)structureDonations / 330;


		float percentInt = (museum + recipes + townWishes + construction) / 4;

		print ("percentFinal: " + percentInt);

		return percentInt;
	}

	/// <summary>
	/// Toggles the options menu. Closing returns to the main menu. Opening refreshes the labels
	/// from current settings, with volumes shown as rounded percentages (0.75 becomes 75), then
	/// hides other menus and focuses the lower-music button.
	/// </summary>
	public void Options()
	{
		if (menuOptions.activeSelf) {
			menuMain.SetActive (true);
			menuOptions.SetActive (false);
		} else {
			txtSoundEffectsVolume.text = "音效：" + Mathf.Round (MenuScript.soundEffectsVolume * 100) + "%";
			txtMusicVolume.text = "音乐：" + Mathf.Round (MenuScript.musicVolume * 100) + "%";
			txtResolution.text = "" + resolutionX + "x" + resolutionY;
			if (Screen.fullScreen) {
				txtFullscreen.text = "全 屏 ： 开 ";
			} else {
				txtFullscreen.text = "全屏：关";
			}

			curAudioCounter = 0;

			menuOptions.SetActive (true);

			menuInventory.SetActive (false);

			menuMain.SetActive (false);

			SetButton (bLowerMusic);
		}
	}

	/// <summary>
	/// Steps the player one area back toward Town instead of quitting directly: the forest and
	/// cavern go to their entrances, and the entrances and other outer areas go to Town. During a
	/// hangout, any location not listed here, including Grand Library and Master Forge, ends the
	/// hangout instead. The real quit happens only from Town.
	/// </summary>
	public void QuitGame()
	{
		if(hangingOut){	
			
			if (curLocation == "Endless Forest") {
				interacting = true;
				TravelToLocation ("Forest Entrance");
			} else if (curLocation == "Dust Cavern") {
				interacting = true;
				TravelToLocation ("Cavern Entrance");
			} else if (curLocation == "Deluca" || curLocation == "Forest Entrance" || curLocation == "Cavern Entrance") {
				interacting = true;
				TravelToLocation ("Town");
			} else {
				StopHangout ();
			}

		}else if (curLocation == "Endless Forest") {
			interacting = true;
			TravelToLocation ("Forest Entrance");
		} else if (curLocation == "Dust Cavern") {
			interacting = true;
			TravelToLocation ("Cavern Entrance");
		} else if (curLocation == "Deluca" || curLocation == "Forest Entrance" || curLocation == "Cavern Entrance" || curLocation == "Grand Library" || curLocation == "Master Forge") {
			interacting = true;
			TravelToLocation ("Town");
		} else {
			// quittingGame stays set once the quit starts, so repeated presses during the fade
			// cannot start a second QuitGame2.
			if (!quittingGame && curLocation == "Town") {
				quittingGame = true;
				interacting = true;
				FadeOutFast ();
				musicBox.SendMessage ("FadeOut");
				StartCoroutine (QuitGame2 ());
			}
		}
	}

	/// <summary>
	/// Finishes quitting after the fade. It restores the town layout, scans and saves, then loads
	/// the first scene.
	/// </summary>
	IEnumerator QuitGame2()
	{
		yield return new WaitForSeconds (0.45f);

		// The town is activated and every other area disabled before the map scans, so the scans
		// run with only the town area active.
		mainTownObj.SetActive (true);
		forestEntrance.SetActive (false);
		CavernEntrance.SetActive (false);
		forestParentObj.SetActive (false);
		CavernParentObj.SetActive (false);
		delucaObj.SetActive (false);
		grandLibraryObj.SetActive (false);
		masterForgeObj.SetActive( false );

		// Farm animals are disabled before scanning and are not re-enabled, because the scene is
		// about to be replaced.
		DisableFarmAnimals ();

		yield return new WaitForSeconds (.1f);

		yield return new WaitForSeconds (.01f);

		//save objects on the map
		mapDataObjectString = ScanMapForObjects ();

		//save objects on the indoor map
		indoorMapDataObjectString = ScanIndoorMapForObjects ();

		//saving on quit
		SaveGame();

		SceneManager.LoadScene ("Scene0");
	} 

	/// <summary>
	/// Saves without leaving the scene. It performs the same area reset and scan as QuitGame2, with
	/// no waits, then re-enables the farm animals and shows a confirmation.
	/// </summary>
	void QuickSave()
	{
		print ("QuickSave");
		mainTownObj.SetActive (true);
		forestEntrance.SetActive (false);
		CavernEntrance.SetActive (false);
		forestParentObj.SetActive (false);
		CavernParentObj.SetActive (false);
		delucaObj.SetActive (false);
		grandLibraryObj.SetActive (false);
		masterForgeObj.SetActive( false );
		DisableFarmAnimals ();
		//save objects on the map
		mapDataObjectString = ScanMapForObjects ();

		//save objects on the indoor map
		indoorMapDataObjectString = ScanIndoorMapForObjects ();

		//saving on quit
		SaveGame();
		EnableFarmAnimals ();
		NotificationMessage ("My progress has been saved!");
	}



	void OnApplicationQuit() {
	}

	/// <summary>
	/// Flattens a 20 by 15 grid row by row into 300 entries. Element [2, 3] lands at 2 * 15 + 3 =
	/// 33. Only the first 20 rows and 15 columns are copied.
	/// </summary>
	int[] Array2DToArray(int[,] array2d)
	{
		int[] tempInt = new int[300];

		for (int i = 0; i < 20; i++) {
			for (int j = 0; j < 15; j++) {
				tempInt [i * 15 + j] = array2d [i, j];
			}
		}

		return tempInt;
	}

	/// <summary>
	/// Inverse of Array2DToArray. The column counter z wraps at 15 and advances the row, so index
	/// 33 returns to [2, 3]. The input needs at least 300 entries.
	/// </summary>
	int[,] ArrayToArray2D(int[] array)
	{
		int[,] tempInt = new int[20, 15];

		int w = 0;
		int z = 0;

		for (int i = 0; i < 300; i++) {
			tempInt [w, z] = array [i];

			z++;
			if (z == 15) {
				z = 0;
				w++;
			}
		}

		return tempInt;
	}

	/// <summary>
	/// Gathers everything into the current slot's MenuScript.gameData entry and writes it to disk
	/// as JSON. Position arrays and mail are refreshed from live objects first, because the
	/// assignments below only copy field references.
	/// </summary>
	void SaveGame(){
		// A fresh array is built on each save. Fish whose object is gone are stored as (0, 0).
		spawnedDelucaFishPos = new Vector2[9];

		for (int i = 0; i < 9; i++) {
			if (spawnedDelucaFishObj [i] != null) {
				spawnedDelucaFishPos [i] = spawnedDelucaFishObj [i].transform.position;
			} else {
				spawnedDelucaFishPos [i] = new Vector2 (0, 0);
			}
		}

		passiveBonusIds = new int[3];
		passiveBonusExp = new int[3];

		// Only the id and exp of the first three passive bonuses are kept, as two parallel arrays.
		for (int i = 0; i < 3; i++) {
			passiveBonusIds [i] = passiveBonusArray [i].id;
			passiveBonusExp [i] = passiveBonusArray [i].exp;
		}
			
		//update townsfolk positions
		for (int i = 0; i < 20; i++) {
			// Townsfolk, animals and gobbies without a live object keep whatever position was
			// stored for them previously.
			if (spawnedTownsfolkObj [i] != null) {
				townsfolkPositions [i] = spawnedTownsfolkObj [i].transform.position;
			}
		}

		//update animal positions
		for (int i = 0; i < 12; i++) {
			if (farmAnimalObj [i] != null) {
				farmAnimalPositions [i] = farmAnimalObj [i].transform.position;
			}
		}
			
		//update gobby positions
		for (int i = 0; i < 20; i++) {
			if (spawnedGobbyObj [i] != null) {
				gobbyPositions [i] = spawnedGobbyObj [i].transform.position;
			}
		}

		//update mail
		for (int i = 0; i < 20; i++) {
			// Mail is flattened into six parallel arrays of 20 slots. Slots past the end of
			// mailList are zeroed so entries from an earlier, longer list don't survive. Any mail
			// beyond 20 entries is not stored.
			if (i < mailList.Count) {
				savedMailSenderId[i] = mailList[i].senderId;
				savedMailRewardId[i] = mailList[i].rewardId;
				savedMailRewardQ[i] = mailList[i].rewardQ;
				savedMailType[i] = mailList[i].type;
				savedMailIndexI[i] = mailList[i].indexI;
				savedMailIndexA[i] = mailList[i].indexA;
			} else {
				savedMailSenderId[i] = 0;
				savedMailRewardId[i] = 0;
				savedMailRewardQ[i] = 0;
				savedMailType[i] = 0;
				savedMailIndexI[i] = 0;
				savedMailIndexA[i] = 0;
			}
		}


		MenuScript.gameData [MenuScript.curSave].decorShopItemID = decorShopItemID;
		MenuScript.gameData [MenuScript.curSave].decorShopType = decorShopType;

		MenuScript.gameData [MenuScript.curSave].hobbyMilestone = hobbyMilestone;
		MenuScript.gameData [MenuScript.curSave].townsfolkMilestone = townsfolkMilestone;
		MenuScript.gameData [MenuScript.curSave].museumMilestone = museumMilestone;

		MenuScript.gameData [MenuScript.curSave].townsfolkHasDesk = townsfolkHasDesk;

		MenuScript.gameData [MenuScript.curSave].savedMailSenderId = savedMailSenderId;
		MenuScript.gameData [MenuScript.curSave].savedMailRewardId = savedMailRewardId;
		MenuScript.gameData [MenuScript.curSave].savedMailRewardQ = savedMailRewardQ;
		MenuScript.gameData [MenuScript.curSave].savedMailType = savedMailType;
		MenuScript.gameData [MenuScript.curSave].savedMailIndexI = savedMailIndexI;
		MenuScript.gameData [MenuScript.curSave].savedMailIndexA = savedMailIndexA;

		MenuScript.gameData [MenuScript.curSave].timesFlirted = timesFlirted;
		MenuScript.gameData [MenuScript.curSave].timesDated = timesDated;
		MenuScript.gameData [MenuScript.curSave].townsfolkRomanceLevel = townsfolkRomanceLevel;

		MenuScript.gameData [MenuScript.curSave].spawnedDelucaFishPos = spawnedDelucaFishPos;
		MenuScript.gameData [MenuScript.curSave].farmAnimalLevel = farmAnimalLevel;
		MenuScript.gameData [MenuScript.curSave].farmAnimalWant = farmAnimalWant;
		MenuScript.gameData [MenuScript.curSave].farmAnimalDrop = farmAnimalDrop;

		MenuScript.gameData [MenuScript.curSave].auctionHouseId = auctionHouseId;
		MenuScript.gameData [MenuScript.curSave].delucaItemShopId = delucaItemShopId;
		MenuScript.gameData [MenuScript.curSave].delucaFurnitureShopId = delucaFurnitureShopId;
		MenuScript.gameData [MenuScript.curSave].delucaAnimalShopId = delucaAnimalShopId;

		MenuScript.gameData [MenuScript.curSave].didEventToday = didEventToday;
		MenuScript.gameData [MenuScript.curSave].newEventScore = newEventScore;
		MenuScript.gameData [MenuScript.curSave].eventScore = eventScore;

		MenuScript.gameData [MenuScript.curSave].curPersonalGoalBook = curPersonalGoalBook;
		MenuScript.gameData [MenuScript.curSave].curPersonalGoalPage = curPersonalGoalPage;
		MenuScript.gameData [MenuScript.curSave].personalGoalExp = personalGoalExp;
		MenuScript.gameData [MenuScript.curSave].personalGoalExpCap = personalGoalExpCap;
		MenuScript.gameData [MenuScript.curSave].tempPersonalGoalExp = tempPersonalGoalExp;

		MenuScript.gameData [MenuScript.curSave].poemString = poemString;
		MenuScript.gameData [MenuScript.curSave].tarottUnlock = tarottUnlock;

		MenuScript.gameData [MenuScript.curSave].townBeautyLvl = townBeautyLvl;

		MenuScript.gameData [MenuScript.curSave].usedSlotMachineThisWeek = usedSlotMachineThisWeek;

		MenuScript.gameData [MenuScript.curSave].casinoSpinId = casinoSpinId;
		MenuScript.gameData [MenuScript.curSave].casinoSlotId = casinoSlotId;

		MenuScript.gameData [MenuScript.curSave].enteredCavernCount = enteredCavernCount;
		MenuScript.gameData [MenuScript.curSave].enteredForestCount = enteredForestCount;

		MenuScript.gameData [MenuScript.curSave].eventInfoInt2 = eventInfoInt2;
		MenuScript.gameData [MenuScript.curSave].eventInfoInt = eventInfoInt;
		MenuScript.gameData [MenuScript.curSave].eventInfoString = eventInfoString;
		MenuScript.gameData [MenuScript.curSave].showedEventCutsceneToday = showedEventCutsceneToday;

		MenuScript.gameData [MenuScript.curSave].calendarEvents = calendarEvents;

		MenuScript.gameData [MenuScript.curSave].curLocation = curLocation;

		MenuScript.gameData [MenuScript.curSave].exploredForestToday = exploredForestToday;
		MenuScript.gameData [MenuScript.curSave].exploredCavernToday = exploredCavernToday;

		MenuScript.gameData [MenuScript.curSave].maxDayEXP = maxDayEXP;

		MenuScript.gameData [MenuScript.curSave].townWish = townWish;
		MenuScript.gameData [MenuScript.curSave].townWishLevel = townWishLevel;

		MenuScript.gameData [MenuScript.curSave].passiveReward = passiveReward;
		MenuScript.gameData [MenuScript.curSave].passiveQ = passiveQ;

		MenuScript.gameData [MenuScript.curSave].eventsExperienced = eventsExperienced;
		MenuScript.gameData [MenuScript.curSave].itemsGathered = itemsGathered;
		MenuScript.gameData [MenuScript.curSave].oresMined = oresMined;
		MenuScript.gameData [MenuScript.curSave].treesChopped = treesChopped;
		MenuScript.gameData [MenuScript.curSave].bugsCaught = bugsCaught;
		MenuScript.gameData [MenuScript.curSave].fishCaught = fishCaught;
		MenuScript.gameData [MenuScript.curSave].cropsHarvested = cropsHarvested;
		MenuScript.gameData [MenuScript.curSave].itemsCrafted = itemsCrafted;
		MenuScript.gameData [MenuScript.curSave].museumDonations = museumDonations;
		MenuScript.gameData [MenuScript.curSave].townWishesMade = townWishesMade;
		MenuScript.gameData [MenuScript.curSave].itemsSold = itemsSold;
		MenuScript.gameData [MenuScript.curSave].dewdropsEarned = dewdropsEarned;
		MenuScript.gameData [MenuScript.curSave].structureDonations = structureDonations;
		MenuScript.gameData [MenuScript.curSave].steps = steps;

		MenuScript.gameData [MenuScript.curSave].questsCompleted = questsCompleted;

		MenuScript.gameData [MenuScript.curSave].questNeedToActivate = questNeedToActivate;
		MenuScript.gameData [MenuScript.curSave].questId = questId;
		MenuScript.gameData [MenuScript.curSave].questQ = questQ;
		MenuScript.gameData [MenuScript.curSave].questQCompleted = questQCompleted;
		MenuScript.gameData [MenuScript.curSave].questTownsfolk = questTownsfolk;
		MenuScript.gameData [MenuScript.curSave].questType = questType;

		MenuScript.gameData [MenuScript.curSave].alreadyDonatedToday = alreadyDonatedToday;
		MenuScript.gameData [MenuScript.curSave].museumDonatedItem = museumDonatedItem;
		MenuScript.gameData [MenuScript.curSave].townsfolkTalkedTo = townsfolkTalkedTo;

		MenuScript.gameData [MenuScript.curSave].forestSpritesFound = forestSpritesFound;

		MenuScript.gameData [MenuScript.curSave].structureUpgradeEXP = structureUpgradeEXP;

		MenuScript.gameData [MenuScript.curSave].isMasterpiece = isMasterpiece;
		MenuScript.gameData [MenuScript.curSave].recipeTimesCooked = recipeTimesCooked;
		MenuScript.gameData [MenuScript.curSave].recipeMasterpiecesCooked = recipeMasterpiecesCooked;

		MenuScript.gameData [MenuScript.curSave].bubblePotRecipeUnlocked = bubblePotRecipeUnlocked;
		MenuScript.gameData [MenuScript.curSave].sizzlePanRecipeUnlocked = sizzlePanRecipeUnlocked;
		MenuScript.gameData [MenuScript.curSave].chopBoardRecipeUnlocked = chopBoardRecipeUnlocked;

		MenuScript.gameData [MenuScript.curSave].activeIngredients = activeIngredients;
		MenuScript.gameData [MenuScript.curSave].pantryItem = pantryItem;
		// The two-dimensional request grids are flattened because JsonUtility does not serialize
		// multidimensional arrays.
		MenuScript.gameData [MenuScript.curSave].townsfolkRequestLvl = Array2DToArray(townsfolkRequestLvl);
		MenuScript.gameData [MenuScript.curSave].townsfolkRequestLvlFirstTime = Array2DToArray(townsfolkRequestLvlFirstTime);

		MenuScript.gameData [MenuScript.curSave].wallpaper = wallpaper;
		MenuScript.gameData [MenuScript.curSave].flooring = flooring;

		MenuScript.gameData [MenuScript.curSave].passiveBonusIds = passiveBonusIds;
		MenuScript.gameData [MenuScript.curSave].passiveBonusExp = passiveBonusExp;

		MenuScript.gameData [MenuScript.curSave].townsfolkPositions = townsfolkPositions;
		MenuScript.gameData [MenuScript.curSave].farmAnimalPositions = farmAnimalPositions;
		MenuScript.gameData [MenuScript.curSave].gobbyPositions = gobbyPositions;
		MenuScript.gameData [MenuScript.curSave].gobbyIds = gobbyIds;
		MenuScript.gameData [MenuScript.curSave].gobbyRewards = gobbyRewards;

		MenuScript.gameData [MenuScript.curSave].coffeesHadToday = coffeesHadToday;

		MenuScript.gameData [MenuScript.curSave].title = MenuScript.title;

		MenuScript.gameData [MenuScript.curSave].complimentedToday = complimentedToday;

		MenuScript.gameData [MenuScript.curSave].canHangOutToday = canHangOutToday;

		MenuScript.gameData [MenuScript.curSave].townsfolkTomorrowLevel = townsfolkTomorrowLevel;

		MenuScript.gameData [MenuScript.curSave].hobbyEXP = hobbyEXP;
		MenuScript.gameData [MenuScript.curSave].hobbyEXPTemp = hobbyEXPTemp;
		MenuScript.gameData [MenuScript.curSave].townsfolkHeartEXP = townsfolkHeartEXP;
		MenuScript.gameData [MenuScript.curSave].townsfolkHeartEXPTemp = townsfolkHeartEXPTemp;

		MenuScript.gameData [MenuScript.curSave].generalShopLevel = generalShopLevel;

		MenuScript.gameData [MenuScript.curSave].playerName = MenuScript.playerName;
		MenuScript.gameData [MenuScript.curSave].townsfolkLevel = townsfolkLevel;

		MenuScript.gameData [MenuScript.curSave].curHouse = curHouse;

		MenuScript.gameData [MenuScript.curSave].generalShopItemID = generalShopItemID;
		MenuScript.gameData [MenuScript.curSave].generalShopType = generalShopType;

		MenuScript.gameData [MenuScript.curSave].dew = dew;
		MenuScript.gameData [MenuScript.curSave].discoverLevel = discoverLevel;

		MenuScript.gameData [MenuScript.curSave].daysPlayed = daysPlayed;

		MenuScript.gameData [MenuScript.curSave].day = day;
		MenuScript.gameData [MenuScript.curSave].week = week;
		MenuScript.gameData [MenuScript.curSave].season = season;
		MenuScript.gameData [MenuScript.curSave].year = year;

		MenuScript.gameData [MenuScript.curSave].inventory = inventory;

		MenuScript.gameData [MenuScript.curSave].dayEXP = dayEXP;

		MenuScript.gameData [MenuScript.curSave].toolLevel = toolLevel;

		MenuScript.gameData [MenuScript.curSave].cutsceneLevel = cutsceneLevel;

		MenuScript.gameData [MenuScript.curSave].chestRewardID = chestRewardID;
		MenuScript.gameData [MenuScript.curSave].chestRewardQ = chestRewardQ;

		MenuScript.gameData [MenuScript.curSave].curMuseumWing = curMuseumWing;
		MenuScript.gameData [MenuScript.curSave].curMuseumRoom = curMuseumRoom;

		Vector3 playerPos = playerTransform.position;

		// Player position is rounded to one decimal, so x = 3.14159 is stored as 3.1, and z is
		// dropped.
		MenuScript.gameData [MenuScript.curSave].playerPos = new Vector2( (float)Math.Round(playerPos.x,1), (float)Math.Round(playerPos.y,1));

		MenuScript.gameData [MenuScript.curSave].itemStand = itemStand;

		MenuScript.gameData [MenuScript.curSave].townName = MenuScript.townName;

		MenuScript.gameData [MenuScript.curSave].isMyItemInItemStand = isMyItemInItemStand;
		MenuScript.gameData [MenuScript.curSave].itemStandValue = itemStandValue;

		// The tile layout is captured fresh on every save. The object strings were filled by the
		// caller's scans.
		mapData = GetMapData();

		MenuScript.gameData [MenuScript.curSave].bloomLevel = bloomLevel;
		MenuScript.gameData [MenuScript.curSave].mapString = mapData;
		MenuScript.gameData [MenuScript.curSave].mapObjectString = mapDataObjectString;
		MenuScript.gameData [MenuScript.curSave].indoorMapObjectString = indoorMapDataObjectString;
		MenuScript.gameData [MenuScript.curSave].indoorMapObjectRotationString = indoorMapDataObjectRotationString;

		// Serializes the whole slot entry with Unity's JsonUtility, so only fields it can
		// serialize reach the file.
		string json = JsonUtility.ToJson (MenuScript.gameData[MenuScript.curSave]);

		//path where the file will be saved
		string path = string.Empty;

		// Slot 0 and slot 1 map to their own files, and any other slot value writes to
		// games2.json.
		if (MenuScript.curSave == 0) {
			path = System.IO.Path.Combine( Application.persistentDataPath, "games0.json" );
		} else if (MenuScript.curSave == 1) {
			path = System.IO.Path.Combine( Application.persistentDataPath, "games1.json" );
		} else {
			path = System.IO.Path.Combine( Application.persistentDataPath, "games2.json" );
		}

		//create the file on disk. If it exists, clear it.
		StreamWriter sw = File.CreateText(path);
		// CreateText creates or empties the file and is closed immediately, before WriteAllText
		// reopens it to write the JSON.
		sw.Close();

		File.WriteAllText (path, json);
	}

	/// <summary>
	/// Samples a 50 by 50 grid of world points and encodes each tilemap layer as a string with one
	/// character per cell. The nine layers are concatenated in a fixed order (fence, water, floor,
	/// tilled, edge1, edge2, height1, height2, stairs). Each layer is 2500 characters, so layer k
	/// starts at k * 2500 in the result.
	/// </summary>
	string GetMapData()
	{
		int i = 0;
		int j = 0;

		float startingPosX = -2.4f;
		float startingPosY = -2.55f;

		string fenceString = string.Empty;
		string waterString = string.Empty;
		string floorString = string.Empty;
		string tilledString = string.Empty;
		string edge1String = string.Empty;
		string edge2String = string.Empty;
		string height1String = string.Empty;
		string height2String = string.Empty;
		string stairsString = string.Empty;

		// Rows advance in y (j) and columns in x (i), so cell (i, j) sits at offset j * 50 + i
		// inside each layer.
		for (j = 0; j < 50; j++) {

			for (i = 0; i < 50; i++) {
				// Points run from (-2.4, -2.6) to (2.5, 2.3) in steps of 0.1 after the 0.05
				// downward shift. The cell found on the edge tilemap is reused for every other
				// layer, so all of them must share the same grid.
				Vector3Int posi = tilemapElevationEdges1.WorldToCell (new Vector3 (startingPosX + i * .1f, startingPosY + j * .1f, 0) - new Vector3 (0, .05f, 0));

				if (tilemapFence.HasTile (posi)) {
					fenceString = fenceString + '1';
				} else {
					fenceString = fenceString + '0';
				}

				if (tilemapWater.HasTile (posi)) {
					waterString = waterString + '1';
				} else {
					waterString = waterString + '0';
				}

				if (tilemapFlooring.HasTile (posi)) {
					// Floor is encoded as three values: flooring tiles 0, 3 and 4 give '1', tile 1
					// gives '2', and any other floor tile gives '0'.
					if (tilemapFlooring.GetTile (posi) == flooringTile [0] || tilemapFlooring.GetTile (posi) == flooringTile [3] || tilemapFlooring.GetTile (posi) == flooringTile[4]) {
						floorString = floorString + '1';
					}else if (tilemapFlooring.GetTile (posi) == flooringTile [1]) {
						floorString = floorString + '2';
					} else {
						floorString = floorString + '0';
					}

					// Stairs are only checked where flooring exists. Cells without floor always
					// record '0' for stairs, keeping that layer at 2500 characters.
					if (tilemapStairs.HasTile (posi)) {
						stairsString = stairsString + '1';
					} else {
						stairsString = stairsString + '0';
					}

				} else {
					floorString = floorString + '0';
					stairsString = stairsString + '0';
				}

				if (tilemapTilledSoil.HasTile (posi)) {
					tilledString = tilledString + '1';
				} else {
					tilledString = tilledString + '0';
				}

				if (tilemapElevationEdges1.HasTile (posi)) {
					edge1String = edge1String + '1';
				} else {
					edge1String = edge1String + '0';
				}

				if (tilemapElevationEdges2.HasTile (posi)) {
					edge2String = edge2String + '1';
				} else {
					edge2String = edge2String + '0';
				}

				if (tilemapElevationHeight1.HasTile ((posi))) {
					height1String = height1String + '1';
				} else {
					height1String = height1String + '0';
				}

				if (tilemapElevationHeight2.HasTile ((posi))) {
					height2String = height2String + '1';
				} else {
					height2String = height2String + '0';
				}
			}
		}

		string allData = fenceString + waterString + floorString + tilledString + edge1String + edge2String + height1String + height2String + stairsString;

		return allData;
	}
}
