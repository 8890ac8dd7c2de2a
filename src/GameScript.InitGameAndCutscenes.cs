/*
 * Builds the play scene when a saved game is loaded (InitGame) or a new game starts
 * (InitFirstTime), then drives scripted NPC scenes and swaps the talk portrait. Both start paths
 * scan map objects into strings, wipe and destroy the map, then LoadMap, and they use timed yields
 * so each stage settles before the next. The cutscene coroutines share one pattern: end any
 * hangout, set interacting to block play, chain Move steps that each finish before the next, raise
 * townsfolkLevel, then start dialogue. The portrait helpers change the talk panel while dialogue
 * runs, using curTalkingNPC to pick per-NPC sprites.
 */
using System.Collections;
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public partial class GameScript : MonoBehaviour
{
	/// <summary>
	/// Load path for a saved game, run as a coroutine in staged steps with short waits between
	/// them. interacting is set true near the end and cleared only after the last wait, so player
	/// input stays blocked while the screen fades in.
	/// </summary>
	IEnumerator InitGame()
	{
		// Resets the first three discovery flags and inventory slot 3 on every load, whatever the
		// save held.
		discoverLevel[0] = 1;
		discoverLevel[1] = 1;
		discoverLevel[2] = 0;
		inventory[3] = 0;
		// Starts with only the main town active; the location branch below switches to the forest
		// or cavern entrance if the save is there.
		mainTownObj.SetActive(true);
		forestEntrance.SetActive(false);
		CavernEntrance.SetActive(false);
		forestParentObj.SetActive(false);
		CavernParentObj.SetActive(false);
		delucaObj.SetActive(false);
		yield return new WaitForSeconds(0.1f);

		// The scans turn the scene's current objects into strings before WipeMap and
		// DestroyMapObjects remove those objects.
		mapDataObjectString = ScanMapForObjects();
		indoorMapDataObjectString = ScanIndoorMapForObjects();
		WipeMap();
		DestroyMapObjects();
		RestoreMapDataFromMenuScript();
		LoadMap();
		// Shop refreshes run as their own coroutines, and only when indoor slot 25 or 31 exists,
		// so InitGame does not wait for them.
		if (IndoorParentObj[25] != null)
		{
			StartCoroutine(RefreshGeneralShop());
		}
		if (IndoorParentObj[31] != null)
		{
			StartCoroutine(RefreshDecorShop());
		}
		yield return new WaitForSeconds(0.1f);

		SetWallpapersAndFloors();
		interacting = false;
		talking = false;
		// Indoor state comes only from the player's x position: any x past 9 counts as indoors
		// (the intro places the player at x 15.1 with isIndoor true).
		isIndoor = playerTransform.position.x > 9f;
		CameraScript.followingPlayer = true;
		// SendMessage calls SetTarget on any component of the main camera's object that has it.
		Camera.main.SendMessage("SetTarget", playerTransform);
		RefreshTopMenu();
		txtLoadingObj.SetActive(false);
		StartCoroutine(DelayedSetElevation());

		if (curLocation == "Forest Entrance")
		{
			mainTownObj.SetActive(false);
			forestEntrance.SetActive(true);
			// Day/night test: with maxDayEXP 100, dayEXP 79 gives forest music and the day colour,
			// while 80 or more gives the night colour and no music change here.
			if (dayEXP < maxDayEXP - 20)
			{
				musicBox.SendMessage("PlayForest");
				Camera.main.backgroundColor = forestBGColor;
			}
			else
			{
				Camera.main.backgroundColor = forestBGColorNight;
			}
		}
		else if (curLocation == "Cavern Entrance")
		{
			mainTownObj.SetActive(false);
			CavernEntrance.SetActive(true);
			if (dayEXP < maxDayEXP - 20)
			{
				musicBox.SendMessage("PlayCavern");
				Camera.main.backgroundColor = CavernBGColor;
			}
			else
			{
				Camera.main.backgroundColor = CavernBGColorNight;
			}
			// The cavern blocker is shown only if the cavern was already explored today.
			cavernBlocker.SetActive(exploredCavernToday);
		}
		else
		{
			// Town uses the same 20-point threshold to pick day or night music, but keeps
			// normalBGColor in both cases.
			if (dayEXP < maxDayEXP - 20)
			{
				musicBox.SendMessage("PlayDay");
			}
			else
			{
				musicBox.SendMessage("PlayNight");
			}
			Camera.main.backgroundColor = normalBGColor;
		}
		yield return new WaitForSeconds(0.2f);

		// Only seasons 2 and 3 change the scene here, through SetAutumn and SetWinter. Other
		// season values keep the default look.
		if (season == 3)
		{
			SetWinter();
		}
		else if (season == 2)
		{
			SetAutumn();
		}
		// The object in house slot 30 gets today's event only when it exists and is active;
		// Current_Event is set from the same call further down.
		if (townsfolkHouseObj[30] != null && townsfolkHouseObj[30].activeSelf)
		{
			townsfolkHouseObj[30].SendMessage("InitEvent", GetTodaysEvent());
		}
		// GetUpgradeLevelAndRemainder returns an array whose first element is the level. Structure
		// 28 at level 3 or higher refreshes the Deluca shops.
		int[] info = GetUpgradeLevelAndRemainder(structureUpgradeEXP[28]);
		if (info[0] >= 3)
		{
			RefreshDelucaShops();
		}
		interacting = true;
		yield return new WaitForSeconds(0.1f);

		FadeIn();
		// Turning the component off and on again makes Unity call its OnDisable and OnEnable, so
		// the hair reskin starts over.
		hairSpriteObj.GetComponent<ReSkinAnimation>().enabled = false;
		hairSpriteObj.GetComponent<ReSkinAnimation>().enabled = true;
		Current_Event = GetTodaysEvent();
		canPlaceTile = true;
		// Unlock 208 runs only once: the discoverLevel check keeps it from repeating on later
		// loads after townsfolk 4 passes level 20.
		if (townsfolkLevel[4] > 20 && discoverLevel[208] == 0)
		{
			Unlock(208);
		}
		yield return new WaitForSeconds(0.2f);

		interacting = false;
		// Three passes of the same elevation check, run after the final wait.
		AdjacentElevationCheck();
		AdjacentElevationCheck();
		AdjacentElevationCheck();
	}

	/// <summary>
	/// Applies saved wallpaper and flooring to indoor slots 0–19, using the same index i in
	/// IndoorParentObj, wallpaper and flooring. Null slots are skipped, so missing interiors keep
	/// whatever they had.
	/// </summary>
	void SetWallpapersAndFloors()
	{
		for (int i = 0; i < 20; i++)
		{
			if (IndoorParentObj[i] != null)
			{
				IndoorScript indoor = IndoorParentObj[i].GetComponent<IndoorScript>();
				indoor.ChangeWallpaper(wallpaper[i]);
				indoor.ChangeFlooring(flooring[i]);
			}
		}
	}

	/// <summary>
	/// Activates each of the 12 farm animals with a level above zero and places it at its saved
	/// position. Animals at level 0 or below are skipped, not disabled.
	/// </summary>
	void EnableFarmAnimals()
	{
		for (int i = 0; i < 12; i++)
		{
			if (farmAnimalLevel[i] <= 0)
			{
				continue;
			}
			farmAnimalObj[i].SetActive(true);
			Vector2 animalPos = farmAnimalPositions[i];
			// z is y times 0.001, so an animal at y 2 gets z 0.002; depth follows vertical
			// position.
			farmAnimalObj[i].transform.position = new Vector3(animalPos.x, animalPos.y, animalPos.y * 0.001f);
			// Want wins over drop: an animal with want 1 and drop 2 receives only InitWant. With
			// neither set it gets InitNormal.
			if (farmAnimalWant[i] > 0)
			{
				farmAnimalObj[i].SendMessage("InitWant");
			}
			else if (farmAnimalDrop[i] > 0)
			{
				farmAnimalObj[i].SendMessage("InitDrop");
			}
			else
			{
				farmAnimalObj[i].SendMessage("InitNormal");
			}
		}
	}

	/// <summary>
	/// Hides all 12 farm animal slots, whatever their level; each slot must hold an object.
	/// </summary>
	void DisableFarmAnimals()
	{
		for (int i = 0; i < 12; i++)
		{
			farmAnimalObj[i].SetActive(false);
		}
	}

	/// <summary>
	/// New game path. Game state is reset before the first SaveGame, so the saved data holds the
	/// starting values. interacting stays true until IntroCutscene clears it.
	/// </summary>
	IEnumerator InitFirstTime()
	{
		interacting = true;
		musicBox.SendMessage("PlayDay");
		// Fresh 2500-entry chest reward arrays replace any previous ones, with every entry at
		// zero.
		chestRewardID = new int[2500];
		chestRewardQ = new int[2500];
		week = 0;
		season = 0;
		year = 1;
		// NewYear runs after week, season and year are reset, so it sees year 1, season 0.
		NewYear();

		discoverLevel[0] = 1;
		discoverLevel[1] = 1;
		discoverLevel[2] = 0;
		discoverLevel[121] = 2;
		discoverLevel[162] = 2;
		discoverLevel[167] = 2;
		discoverLevel[200] = 1;
		discoverLevel[205] = 2;
		discoverLevel[206] = 2;
		discoverLevel[207] = 2;
		mailList = new List<Mail>();
		for (int i = 0; i < 5; i++)
		{
			toolLevel[i] = 0;
		}
		txtDayOfWeek.text = "Monday";
		inventory[0] = 50;
		inventory[1] = 50;
		// The top menu and the player stay hidden until IntroCutscene shows the player again.
		menuTop.SetActive(false);
		playerTransform.gameObject.SetActive(false);
		DisableFarmAnimals();

		itemStand = new int[8];
		// Every item stand slot starts at -1 instead of the array default 0.
		for (int i = 0; i < 8; i++)
		{
			itemStand[i] = -1;
		}

		mapDataObjectString = ScanMapForObjects();
		indoorMapDataObjectString = ScanIndoorMapForObjects();
		// SaveGame is called after the scans and before WipeMap, while the scanned strings still
		// describe the current scene.
		SaveGame();
		WipeMap();
		DestroyMapObjects();
		// Townsfolk 1 and 2 are raised to level 1 only if they are at 0; nonzero levels are kept.
		// Their positions are always overwritten.
		if (townsfolkLevel[1] == 0)
		{
			townsfolkLevel[1] = 1;
		}
		if (townsfolkLevel[2] == 0)
		{
			townsfolkLevel[2] = 1;
		}
		townsfolkPositions[1] = new Vector2(0.1f, -0.1f);
		townsfolkPositions[2] = new Vector2(0.7f, -0.5f);
		LoadMap();
		yield return new WaitForSeconds(0.1f);

		// day is set to 1 after LoadMap and before RefreshTopMenu, so the top menu shows day 1.
		day = 1;
		RefreshTopMenu();
		// Started without waiting, so the event and tile setup below runs right away while the
		// intro plays.
		StartCoroutine(IntroCutscene());
		if (townsfolkHouseObj[30] != null && townsfolkHouseObj[30].activeSelf)
		{
			townsfolkHouseObj[30].SendMessage("InitEvent", GetTodaysEvent());
		}
		Current_Event = GetTodaysEvent();
		canPlaceTile = true;
	}

	/// <summary>
	/// Two camera pans, each with fade in, a 4-second hold, fade out and 0.8 seconds of black, then
	/// the player is placed inside house 1.
	/// </summary>
	IEnumerator IntroCutscene()
	{
		// Camera follow is off during the pans so the fixed camera positions are not overridden.
		CameraScript.followingPlayer = false;
		yield return new WaitForSeconds(1f);

		Camera.main.transform.position = new Vector3(0.68f, 2.22f, -5f);
		CameraScript.panningDir = 1;
		FadeIn();
		yield return new WaitForSeconds(4f);
		FadeOut();
		yield return new WaitForSeconds(0.8f);

		Camera.main.transform.position = new Vector3(0f, -0.6f, -5f);
		CameraScript.panningDir = 3;
		FadeIn();
		yield return new WaitForSeconds(4f);
		FadeOut();
		yield return new WaitForSeconds(0.8f);

		// panningDir 0 stops panning before the camera goes back to following the player.
		CameraScript.panningDir = 0;
		PlayerController.pos = new Vector2(15.1f, 0.4f);
		// PlayerController.pos, the debug square and the transform are set to the same spot, with
		// the camera 0.3 above the player.
		debugSquare.position = PlayerController.pos;
		playerTransform.position = new Vector3(15.1f, 0.4f, 0.151f);
		Camera.main.transform.position = new Vector3(PlayerController.pos.x, PlayerController.pos.y + 0.3f, -5f);
		CameraScript.followingPlayer = true;
		IndoorParentObj[1].SetActive(true);
		curHouse = 1;
		isIndoor = true;
		// lastOutsidePos is the outdoor point that goes with house 1, kept while the player starts
		// indoors.
		lastOutsidePos = new Vector2(-0.3f, 0.1f);
		playerTransform.gameObject.SetActive(true);
		dayLightObj.SetActive(false);
		yield return new WaitForSeconds(0.1f);

		txtLoadingObj.SetActive(false);
		StartCoroutine(Move(playerTransform.gameObject, new string[] { "FaceDownFast" }));
		FadeIn();
		// Clears the interacting flag set by InitFirstTime, giving control to the player.
		interacting = false;
	}

	IEnumerator WillowCutscene()
	{
		if (hangingOut)
		{
			QuickStopHangout();
		}
		// Each Move is awaited with yield return StartCoroutine, so the steps run one after
		// another. Willow walks four left and one up, then AdjacentObjectCheck runs before Talk.
		yield return StartCoroutine(Move(playerTransform.gameObject, new string[] { "FaceDownFast" }));
		yield return new WaitForSeconds(0.2f);
		Exclamation(spawnedTownsfolkObj[1]);
		yield return new WaitForSeconds(1.1f);
		yield return StartCoroutine(Move(spawnedTownsfolkObj[1], new string[] { "Left", "Left", "Left", "Left", "Up" }));
		AdjacentObjectCheck();
		Talk();
		interacting = false;
		yield return null;
	}

	/// <summary>
	/// Player steps out of the way, then Willow is moved to the player's starting spot with a door
	/// sound and walks up into view before the dialogue starts.
	/// </summary>
	IEnumerator WillowBedCutscene()
	{
		if (hangingOut)
		{
			QuickStopHangout();
		}
		interacting = true;
		// This flag stays set after the coroutine ends; nothing in this coroutine clears it.
		willowBedCutscene = true;
		FaceUp(spawnedTownsfolkObj[1]);
		yield return new WaitForSeconds(0.2f);

		// The position is stored before the player moves, because SetPos later uses it as the
		// NPC's entry point.
		Vector3 startPos = playerTransform.position;
		yield return StartCoroutine(Move(playerTransform.gameObject, new string[] { "Up", "Up", "Left", "Left", "FaceRight" }));
		yield return StartCoroutine(Move(spawnedTownsfolkObj[2], new string[] { "FaceUp" }));
		spawnedTownsfolkObj[1].SendMessage("SetPos", startPos);
		audio.PlayOneShot(doorSound, MenuScript.soundEffectsVolume);
		yield return new WaitForSeconds(0.2f);
		yield return StartCoroutine(Move(spawnedTownsfolkObj[1], new string[] { "Up", "Up", "Up", "Up", "FaceDown" }));
		TalkToSpecificTownsfolk("Willow0");
	}

	/// <summary>
	/// Same entry pattern as Willow's bed scene, with an extra adjacency check between Dalton's two
	/// walks.
	/// </summary>
	IEnumerator DaltonCutscene()
	{
		if (hangingOut)
		{
			QuickStopHangout();
		}
		interacting = true;
		FaceUp(spawnedTownsfolkObj[2]);
		yield return new WaitForSeconds(0.2f);

		Vector3 startPos = playerTransform.position;
		yield return StartCoroutine(Move(playerTransform.gameObject, new string[] { "Up", "Up", "Left", "Left", "FaceDown", "FaceUp", "FaceRight" }));
		yield return StartCoroutine(Move(spawnedTownsfolkObj[2], new string[] { "FaceUp" }));
		spawnedTownsfolkObj[2].SendMessage("SetPos", startPos);
		audio.PlayOneShot(doorSound, MenuScript.soundEffectsVolume);
		yield return new WaitForSeconds(0.2f);
		yield return StartCoroutine(Move(spawnedTownsfolkObj[2], new string[] { "Up", "Up", "FaceRight" }));
		AdjacentObjectCheck();
		yield return StartCoroutine(Move(spawnedTownsfolkObj[2], new string[] { "Up", "FaceLeft", "FaceRight", "FaceDown" }));
		// Level is set before the dialogue starts, so it is already raised when
		// TalkToSpecificTownsfolk is called.
		townsfolkLevel[2] = 5;
		TalkToSpecificTownsfolk("Dalton");
	}

	/// <summary>
	/// Door-entry pattern with the player stepping right; Dudley reaches level 3.
	/// </summary>
	IEnumerator DudleyCutscene()
	{
		if (hangingOut)
		{
			QuickStopHangout();
		}
		interacting = true;
		FaceUp(spawnedTownsfolkObj[3]);
		yield return new WaitForSeconds(0.2f);

		Vector3 startPos = playerTransform.position;
		yield return StartCoroutine(Move(playerTransform.gameObject, new string[] { "Up", "Up", "Right", "Right", "FaceDown", "FaceUp", "FaceLeft" }));
		yield return StartCoroutine(Move(spawnedTownsfolkObj[3], new string[] { "FaceUp" }));
		spawnedTownsfolkObj[3].SendMessage("SetPos", startPos);
		audio.PlayOneShot(doorSound, MenuScript.soundEffectsVolume);
		yield return new WaitForSeconds(0.2f);
		yield return StartCoroutine(Move(spawnedTownsfolkObj[3], new string[] { "Up", "Up", "FaceRight" }));
		townsfolkLevel[3] = 3;
		TalkToSpecificTownsfolk("Dudley");
	}

	/// <summary>
	/// Sets up Lilith and Fiona at fixed spots, walks the player down, then turns the camera to
	/// Fiona as she walks in. InCutscene is set and not cleared here.
	/// </summary>
	IEnumerator LilithCutscene()
	{
		interacting = true;
		InCutscene = true;
		Vector3 lilithStartPos = new Vector3(-0.2f, -0.1f, -0.0001f);
		// Creates Lilith from Resources only if the slot is empty; otherwise the existing object
		// is moved. The name is set either way.
		if (spawnedTownsfolkObj[7] == null)
		{
			spawnedTownsfolkObj[7] = (GameObject)Instantiate(Resources.Load("Object/Lilith"), lilithStartPos, Quaternion.identity);
		}
		else
		{
			spawnedTownsfolkObj[7].transform.position = lilithStartPos;
		}
		spawnedTownsfolkObj[7].name = "Lilith";
		fionaObj.transform.position = new Vector3(0.1f, -0.1f, -0.0001f);
		fionaObj.SetActive(true);
		yield return new WaitForSeconds(0.1f);

		yield return StartCoroutine(Move(playerTransform.gameObject, new string[] { "Down", "Down" }));
		yield return StartCoroutine(Move(spawnedTownsfolkObj[7], new string[] { "FaceRight" }));
		yield return new WaitForSeconds(0.1f);
		Camera.main.SendMessage("SetTarget", fionaObj.transform);
		yield return new WaitForSeconds(0.2f);
		yield return StartCoroutine(Move(fionaObj, new string[] { "Left", "Left" }));
		// Both townsfolk 29 and 7 go to level 1 before Fiona's dialogue.
		townsfolkLevel[29] = 1;
		townsfolkLevel[7] = 1;
		TalkToSpecificTownsfolk("Fiona");
	}

	/// <summary>
	/// Door-entry pattern for Lilith; level goes to 8.
	/// </summary>
	IEnumerator LilithCutscene2()
	{
		if (hangingOut)
		{
			QuickStopHangout();
		}
		interacting = true;
		FaceUp(spawnedTownsfolkObj[7]);
		yield return new WaitForSeconds(0.2f);

		Vector3 startPos = playerTransform.position;
		yield return StartCoroutine(Move(playerTransform.gameObject, new string[] { "Up", "Up", "Right", "Right", "FaceDown", "FaceUp", "FaceLeft" }));
		yield return StartCoroutine(Move(spawnedTownsfolkObj[7], new string[] { "FaceUp" }));
		spawnedTownsfolkObj[7].SendMessage("SetPos", startPos);
		audio.PlayOneShot(doorSound, MenuScript.soundEffectsVolume);
		yield return new WaitForSeconds(0.2f);
		yield return StartCoroutine(Move(spawnedTownsfolkObj[7], new string[] { "Up", "Up", "FaceRight" }));
		townsfolkLevel[7] = 8;
		TalkToSpecificTownsfolk("Lilith");
	}

	/// <summary>
	/// Three womp sounds at 0.4 and 0.2 second gaps, with the camera moved to the scene's Ash
	/// object between them.
	/// </summary>
	IEnumerator AshCutscene()
	{
		if (hangingOut)
		{
			QuickStopHangout();
		}
		print("ashcutscene1");
		sceneAshObj.SendMessage("AshShake");
		interacting = true;
		audio.PlayOneShot(wompSound, MenuScript.soundEffectsVolume);
		yield return new WaitForSeconds(0.4f);

		audio.PlayOneShot(wompSound, MenuScript.soundEffectsVolume);
		Camera.main.SendMessage("SetTarget", sceneAshObj.transform);
		// Puts the scene's Ash object in slot 6, so later code that uses spawnedTownsfolkObj[6]
		// acts on that object.
		spawnedTownsfolkObj[6] = sceneAshObj;
		yield return new WaitForSeconds(0.4f);

		audio.PlayOneShot(wompSound, MenuScript.soundEffectsVolume);
		yield return new WaitForSeconds(0.2f);
		townsfolkLevel[6] = 1;
		TalkToSpecificTownsfolk("Ash");
	}

	/// <summary>
	/// Reuses the scene Ash object, gives the camera back to the player and walks Ash down three
	/// tiles to face the player before dialogue at level 2.
	/// </summary>
	IEnumerator AshCutscene2()
	{
		if (hangingOut)
		{
			QuickStopHangout();
		}
		interacting = true;
		spawnedTownsfolkObj[6] = sceneAshObj;
		yield return new WaitForSeconds(0.2f);

		Camera.main.SendMessage("SetTarget", playerTransform);
		yield return StartCoroutine(Move(spawnedTownsfolkObj[6], new string[] { "Down", "Down", "Down", "FaceLeft" }));
		yield return StartCoroutine(Move(playerTransform.gameObject, new string[] { "FaceRight" }));
		yield return new WaitForSeconds(0.1f);
		townsfolkLevel[6] = 2;
		TalkToSpecificTownsfolk("Ash");
	}

	/// <summary>
	/// Maximilian is created once and parented under delucaObj. The world position is set on every
	/// run, after parenting, so the parent's transform does not shift it.
	/// </summary>
	IEnumerator MaximilianCutscene()
	{
		if (hangingOut)
		{
			QuickStopHangout();
		}
		interacting = true;
		if (spawnedTownsfolkObj[11] == null)
		{
			spawnedTownsfolkObj[11] = Instantiate(Resources.Load<GameObject>("Object/Maximilian"), Vector3.zero, Quaternion.identity);
			spawnedTownsfolkObj[11].name = "Maximilian";
			spawnedTownsfolkObj[11].transform.SetParent(delucaObj.transform);
		}
		spawnedTownsfolkObj[11].transform.position = new Vector3(220f, 0.5f, 0.0005f);
		FaceUp(spawnedTownsfolkObj[11]);
		yield return new WaitForSeconds(0.2f);

		yield return StartCoroutine(Move(playerTransform.gameObject, new string[] { "Up" }));
		townsfolkLevel[11] = 1;
		TalkToSpecificTownsfolk("Maximilian");
	}

	/// <summary>
	/// Sets up the spin and slot machines, creates Zana and Hamilton only if their slots are empty,
	/// and places them side by side 0.3 apart before Hamilton steps left to talk.
	/// </summary>
	IEnumerator ZanaCutscene()
	{
		if (hangingOut)
		{
			QuickStopHangout();
		}
		interacting = true;
		InCutscene = true;
		InitSpinMachine();
		InitSlotMachine();
		if (spawnedTownsfolkObj[8] == null)
		{
			spawnedTownsfolkObj[8] = Instantiate(Resources.Load<GameObject>("Object/Zana"), Vector3.zero, Quaternion.identity);
			spawnedTownsfolkObj[8].name = "Zana";
		}
		if (spawnedTownsfolkObj[28] == null)
		{
			spawnedTownsfolkObj[28] = Instantiate(Resources.Load<GameObject>("Object/Hamilton"), Vector3.zero, Quaternion.identity);
			spawnedTownsfolkObj[28].name = "Hamilton";
		}
		spawnedTownsfolkObj[8].transform.position = new Vector3(209.8f, 0.4f, 0.0004f);
		spawnedTownsfolkObj[28].transform.position = new Vector3(210.1f, 0.4f, 0.0004f);
		FaceUp(spawnedTownsfolkObj[8]);
		FaceLeft(spawnedTownsfolkObj[28]);
		yield return new WaitForSeconds(0.2f);

		yield return StartCoroutine(Move(playerTransform.gameObject, new string[] { "Up", "Left", "FaceUp" }));
		yield return StartCoroutine(Move(spawnedTownsfolkObj[28], new string[] { "Left" }));
		// Both Zana and Hamilton go to level 1, but the dialogue opened is Hamilton's.
		townsfolkLevel[8] = 1;
		townsfolkLevel[28] = 1;
		TalkToSpecificTownsfolk("Hamilton");
	}

	/// <summary>
	/// Door-entry pattern for Zana; level goes to 10.
	/// </summary>
	IEnumerator ZanaCutscene2()
	{
		if (hangingOut)
		{
			QuickStopHangout();
		}
		interacting = true;
		FaceUp(spawnedTownsfolkObj[8]);
		yield return new WaitForSeconds(0.2f);

		Vector3 startPos = playerTransform.position;
		yield return StartCoroutine(Move(playerTransform.gameObject, new string[] { "Up", "Up", "Right", "Right", "FaceDown", "FaceUp", "FaceLeft" }));
		yield return StartCoroutine(Move(spawnedTownsfolkObj[8], new string[] { "FaceUp" }));
		spawnedTownsfolkObj[8].SendMessage("SetPos", startPos);
		audio.PlayOneShot(doorSound, MenuScript.soundEffectsVolume);
		yield return new WaitForSeconds(0.2f);
		yield return StartCoroutine(Move(spawnedTownsfolkObj[8], new string[] { "Up", "Up", "FaceRight" }));
		townsfolkLevel[8] = 10;
		TalkToSpecificTownsfolk("Zana");
	}

	/// <summary>
	/// Door-entry pattern for Laura; level goes to 5.
	/// </summary>
	IEnumerator LauraCutscene()
	{
		if (hangingOut)
		{
			QuickStopHangout();
		}
		interacting = true;
		FaceUp(spawnedTownsfolkObj[4]);
		yield return new WaitForSeconds(0.2f);

		Vector3 startPos = playerTransform.position;
		yield return StartCoroutine(Move(playerTransform.gameObject, new string[] { "Up", "Up", "Right", "Right", "FaceDown", "FaceUp", "FaceLeft" }));
		yield return StartCoroutine(Move(spawnedTownsfolkObj[4], new string[] { "FaceUp" }));
		spawnedTownsfolkObj[4].SendMessage("SetPos", startPos);
		audio.PlayOneShot(doorSound, MenuScript.soundEffectsVolume);
		yield return new WaitForSeconds(0.2f);
		yield return StartCoroutine(Move(spawnedTownsfolkObj[4], new string[] { "Up", "Up", "FaceRight" }));
		townsfolkLevel[4] = 5;
		TalkToSpecificTownsfolk("Laura");
	}

	/// <summary>
	/// Door-entry pattern for Terric; level goes to 3.
	/// </summary>
	IEnumerator TerricCutscene()
	{
		if (hangingOut)
		{
			QuickStopHangout();
		}
		interacting = true;
		FaceUp(spawnedTownsfolkObj[9]);
		yield return new WaitForSeconds(0.2f);

		Vector3 startPos = playerTransform.position;
		yield return StartCoroutine(Move(playerTransform.gameObject, new string[] { "Up", "Up", "Right", "Right", "FaceDown", "FaceUp", "FaceLeft" }));
		yield return StartCoroutine(Move(spawnedTownsfolkObj[9], new string[] { "FaceUp" }));
		spawnedTownsfolkObj[9].SendMessage("SetPos", startPos);
		audio.PlayOneShot(doorSound, MenuScript.soundEffectsVolume);
		yield return new WaitForSeconds(0.2f);
		yield return StartCoroutine(Move(spawnedTownsfolkObj[9], new string[] { "Up", "Up", "FaceRight" }));
		townsfolkLevel[9] = 3;
		TalkToSpecificTownsfolk("Terric");
	}

	/// <summary>
	/// Door-entry pattern for Mel; level goes to 9.
	/// </summary>
	IEnumerator MelCutscene()
	{
		if (hangingOut)
		{
			QuickStopHangout();
		}
		interacting = true;
		FaceUp(spawnedTownsfolkObj[10]);
		yield return new WaitForSeconds(0.2f);

		Vector3 startPos = playerTransform.position;
		yield return StartCoroutine(Move(playerTransform.gameObject, new string[] { "Up", "Up", "Right", "Right", "FaceDown", "FaceUp", "FaceLeft" }));
		yield return StartCoroutine(Move(spawnedTownsfolkObj[10], new string[] { "FaceUp" }));
		spawnedTownsfolkObj[10].SendMessage("SetPos", startPos);
		audio.PlayOneShot(doorSound, MenuScript.soundEffectsVolume);
		yield return new WaitForSeconds(0.2f);
		yield return StartCoroutine(Move(spawnedTownsfolkObj[10], new string[] { "Up", "Up", "FaceRight" }));
		townsfolkLevel[10] = 9;
		TalkToSpecificTownsfolk("Mel");
	}

	/// <summary>
	/// Like LauraCutscene, but the player steps right only once; level goes to 12.
	/// </summary>
	IEnumerator LauraCutscene2()
	{
		if (hangingOut)
		{
			QuickStopHangout();
		}
		interacting = true;
		FaceUp(spawnedTownsfolkObj[4]);
		yield return new WaitForSeconds(0.2f);

		Vector3 startPos = playerTransform.position;
		yield return StartCoroutine(Move(playerTransform.gameObject, new string[] { "Up", "Up", "Right", "FaceDown", "FaceUp", "FaceLeft" }));
		yield return StartCoroutine(Move(spawnedTownsfolkObj[4], new string[] { "FaceUp" }));
		spawnedTownsfolkObj[4].SendMessage("SetPos", startPos);
		audio.PlayOneShot(doorSound, MenuScript.soundEffectsVolume);
		yield return new WaitForSeconds(0.2f);
		yield return StartCoroutine(Move(spawnedTownsfolkObj[4], new string[] { "Up", "Up", "FaceRight" }));
		townsfolkLevel[4] = 12;
		TalkToSpecificTownsfolk("Laura");
	}

	/// <summary>
	/// Door-entry pattern for Bubsy; level goes to 3.
	/// </summary>
	IEnumerator BubsyCutscene()
	{
		if (hangingOut)
		{
			QuickStopHangout();
		}
		interacting = true;
		FaceUp(spawnedTownsfolkObj[5]);
		yield return new WaitForSeconds(0.2f);

		Vector3 startPos = playerTransform.position;
		yield return StartCoroutine(Move(playerTransform.gameObject, new string[] { "Up", "Up", "Right", "Right", "FaceDown", "FaceUp", "FaceLeft" }));
		yield return StartCoroutine(Move(spawnedTownsfolkObj[5], new string[] { "FaceUp" }));
		spawnedTownsfolkObj[5].SendMessage("SetPos", startPos);
		audio.PlayOneShot(doorSound, MenuScript.soundEffectsVolume);
		yield return new WaitForSeconds(0.2f);
		yield return StartCoroutine(Move(spawnedTownsfolkObj[5], new string[] { "Up", "Up", "FaceRight" }));
		townsfolkLevel[5] = 3;
		TalkToSpecificTownsfolk("Bubsy");
	}

	/// <summary>
	/// Same as BubsyCutscene except for the level it sets, 7.
	/// </summary>
	IEnumerator BubsyCutscene2()
	{
		if (hangingOut)
		{
			QuickStopHangout();
		}
		interacting = true;
		FaceUp(spawnedTownsfolkObj[5]);
		yield return new WaitForSeconds(0.2f);

		Vector3 startPos = playerTransform.position;
		yield return StartCoroutine(Move(playerTransform.gameObject, new string[] { "Up", "Up", "Right", "Right", "FaceDown", "FaceUp", "FaceLeft" }));
		yield return StartCoroutine(Move(spawnedTownsfolkObj[5], new string[] { "FaceUp" }));
		spawnedTownsfolkObj[5].SendMessage("SetPos", startPos);
		audio.PlayOneShot(doorSound, MenuScript.soundEffectsVolume);
		yield return new WaitForSeconds(0.2f);
		yield return StartCoroutine(Move(spawnedTownsfolkObj[5], new string[] { "Up", "Up", "FaceRight" }));
		townsfolkLevel[5] = 7;
		TalkToSpecificTownsfolk("Bubsy");
	}

	/// <summary>
	/// Door-entry pattern for Willow with the player stepping right; level goes to 14.
	/// </summary>
	IEnumerator WillowCutsceneOffice()
	{
		if (hangingOut)
		{
			QuickStopHangout();
		}
		interacting = true;
		FaceUp(spawnedTownsfolkObj[1]);
		yield return new WaitForSeconds(0.2f);

		Vector3 startPos = playerTransform.position;
		yield return StartCoroutine(Move(playerTransform.gameObject, new string[] { "Up", "Up", "Right", "Right", "FaceDown", "FaceUp", "FaceLeft" }));
		yield return StartCoroutine(Move(spawnedTownsfolkObj[1], new string[] { "FaceUp" }));
		spawnedTownsfolkObj[1].SendMessage("SetPos", startPos);
		audio.PlayOneShot(doorSound, MenuScript.soundEffectsVolume);
		yield return new WaitForSeconds(0.2f);
		yield return StartCoroutine(Move(spawnedTownsfolkObj[1], new string[] { "Up", "Up", "FaceRight" }));
		townsfolkLevel[1] = 14;
		TalkToSpecificTownsfolk("Willow");
	}

	/// <summary>
	/// Swaps in Laura's messy portrait but keeps the current speaker's normal mouth sprite, picked
	/// by curTalkingNPC.
	/// </summary>
	void LauraMessy()
	{
		portrait.sprite = lauraMessy;
		mouth.sprite = mouthSprite[curTalkingNPC];
	}

	/// <summary>
	/// Shakes the talk bar and uses Laura's own sad portrait and mouth instead of the per-NPC
	/// arrays.
	/// </summary>
	void LauraMessySad()
	{
		panelTalkAnimator.Play("barTalkShake");
		portrait.sprite = lauraMessySad;
		mouth.sprite = lauraSadMouth;
	}

	void WillowLaughing()
	{
		panelTalkAnimator.Play("barTalkShake");
		portrait.sprite = willowLaughing;
	}

	/// <summary>
	/// Shakes the talk bar and shows the blush portrait of the current speaker, indexed by
	/// curTalkingNPC; the mouth sprite is left as it is.
	/// </summary>
	void PortraitBlush()
	{
		panelTalkAnimator.Play("barTalkShake");
		portrait.sprite = portraitSpriteBlush[curTalkingNPC];
	}

	/// <summary>
	/// Same as PortraitBlush but with the cry portrait array.
	/// </summary>
	void PortraitCry()
	{
		panelTalkAnimator.Play("barTalkShake");
		portrait.sprite = portraitSpriteCry[curTalkingNPC];
	}

	void DaltonBigEyes()
	{
		panelTalkAnimator.Play("barTalkShake");
		portrait.sprite = daltonBigEyes;
	}
}
