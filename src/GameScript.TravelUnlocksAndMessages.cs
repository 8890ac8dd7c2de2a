/*
 * Moves the player between areas by air balloon and handles the steps after arrival. It also
 * refreshes the Deluca area, picks the mouse cursor sprite, accepts unlock popups, moves dialogue
 * forward and shows timed error or notice messages. TravelToLocation sets interacting to true and
 * starts TravelToLocation2. That coroutine fades out, makes one area root active, sets music,
 * lights and the player's position, then records curLocation. It ends on one of three paths: a
 * date cutscene, the walk out of the balloon, or an arrival on foot. Most of these paths clear
 * interacting and menuOpen again, and ContinueTalk, AcceptUnlock and the message methods share
 * those same flags.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;
using TMPro;
using System;
using UnityEngine.SceneManagement;
using UnityEngine.EventSystems;
using Rewired;

public partial class GameScript : MonoBehaviour {
    /// <summary>
    /// Waits 0.1s, then lowers orthographicSize by 0.01 every 0.01s until it is at most 1.0. The
    /// size is then set to exactly 1.0, because repeated float subtraction can stop a little below
    /// it. For example, from 1.5 this takes about 50 steps. Each wait lasts at least one frame, so
    /// the real time grows at low frame rates. If the size is already 1.0 or less, the loop is
    /// skipped. Only after that do the menu, canvas and scenic flags go back to normal.
    /// </summary>
    private IEnumerator ExitScenicMode2()
    {
        yield return new WaitForSeconds(0.1f);
        while (Camera.main.orthographicSize > 1.0f)
        {
            Camera.main.orthographicSize -= 0.01f;
            yield return new WaitForSeconds(0.01f);
        }
        Camera.main.orthographicSize = 1.0f;
        yield return new WaitForSeconds(0.1f);
        interacting = false;
        menuOpen = false;
        menuOptions.SetActive(false);
        canvasObj.SetActive(true);
        inScenicMode = false;
        exitingScenicMode = false;
    }
    private IEnumerator AStarPathfinding(Vector3 targetPos)
    {
        yield return new WaitForSeconds(1.0f);
    }
    /// <summary>
    /// Sets interacting to true before the coroutine starts, so input is blocked during the fade
    /// and the area switch. TravelToLocation2 clears it again on most of its ending paths.
    /// </summary>
    void TravelToLocation(string s)
    {
        audio.PlayOneShot(airBalloonSound, MenuScript.soundEffectsVolume);
        interacting = true;
        StartCoroutine(TravelToLocation2(s));

    }
    IEnumerator TravelToLocation2(string s)
    {
        // doingCutscene stops the hangout from resuming when an arrival cutscene starts.
        // dateCutscene sends the ending to DateCutscene instead of the balloon exit.
        bool doingCutscene = false;
        bool dateCutscene = false;
        // Endless Forest is the only destination that skips the fast fade-out here. Its ending
        // still calls FadeIn.
        if (s != "Endless Forest")
        {
            FadeOutFast();
        }
        yield return new WaitForSeconds(0.4f);
        menuMain.SetActive(false);
        // Starts as true. Arrivals that are really a walk from a next-door area set it to false,
        // so the walk out of the balloon is skipped: entering Endless Forest or Dust Cavern, or
        // coming back from them to their entrance.
        bool exitingAirBalloon = true;
        menuForge.SetActive(false);
        // Turns off all four season particle objects. Only Town turns one back on, the one whose
        // index equals season. A season value outside 0–3 leaves all four off.
        for (int i = 0; i < 4; i++)
        {
            seasonParticleObj[i].SetActive(false);
        }
        if (s == "Town")
        {
            for (int i = 0; i < 4; i++)
            {
                if (i == season)
                {
                    seasonParticleObj[i].SetActive(true);
                }
                else
                {
                    seasonParticleObj[i].SetActive(false);
                }
            }
            // Counts as night once dayEXP is within 20 of maxDayEXP. For example, if maxDayEXP
            // were 100, a dayEXP of 79 plays day music and 80 plays night music. The same test is
            // repeated in each area branch.
            if(dayEXP < maxDayEXP - 20)
            {
                musicBox.SendMessage("PlayDay"); //get day music
            }
            else
            {
                musicBox.SendMessage("PlayNight");
                dayLightObj.SetActive(false);
                nightLightObj.SetActive(true);
                nightLightObj.GetComponent<Animation>().Play("NightFadeIn");
                // Notifies each house slot that is not null and waits 0.1s after each one while
                // the screen is dark. With 30 houses this adds at least 3 seconds before arrival.
                // Empty slots add no delay. DontRequireReceiver lets houses with no NightTime
                // handler pass without error.
                for (int i = 0; i < 40; i++)
                {
                    if(townsfolkHouseObj[i] != null)
                    {
                        townsfolkHouseObj[i].SendMessage("NightTime", SendMessageOptions.DontRequireReceiver);
                        yield return new WaitForSeconds(0.1f);
                    }
                }
            }
            // Each area branch turns off every other area root and turns on its own. This keeps
            // only one area visible.
            Camera.main.backgroundColor = normalBGColor;
            forestEntrance.SetActive(false);
            forestParentObj.SetActive(false);
            CavernEntrance.SetActive(false);
            CavernParentObj.SetActive(false);
            delucaObj.SetActive(false);
            grandLibraryObj.SetActive(false);
            masterForgeObj.SetActive(false);
            mainTownObj.SetActive(true);
            PlayerController.pos = new Vector3(airBalloonPlatformObj.transform.position.x + 0.5f, airBalloonPlatformObj.transform.position.y + 0.3f, airBalloonPlatformObj.transform.position.y + 0.4f);
            // The logical position, the debug marker and the sprite transform are set together, so
            // movement and hit checks start from the same point.
            debugSquare.position = PlayerController.pos;
            playerTransform.position = PlayerController.pos;
            // Sets the lights again from the same threshold, so after arriving in Town exactly one
            // of the day or night lights is active.
            nightLightObj.SetActive(false);
            dayLightObj.SetActive(false);
            if (dayEXP >= maxDayEXP - 20)
            {
                nightLightObj.SetActive(true);
            }
            else
            {
                dayLightObj.SetActive(true);
            }
            isIndoor = false;
        }
        else if (s == "Deluca")
        {
            if (dayEXP < maxDayEXP - 20)
            {
                musicBox.SendMessage("PlayDay"); //get day music
            }
            else
            {
                musicBox.SendMessage("PlayNight");
                dayLightObj.SetActive(false);
                nightLightObj.SetActive(true);
                nightLightObj.GetComponent<Animation>().Play("NightFadeIn");
            }
            Camera.main.backgroundColor = normalBGColor;
            mainTownObj.SetActive(false);
            forestParentObj.SetActive(false);
            CavernEntrance.SetActive(false);
            CavernParentObj.SetActive(false);
            forestEntrance.SetActive(false);
            grandLibraryObj.SetActive(false);
            masterForgeObj.SetActive(false);
            delucaObj.SetActive(true);
            PlayerController.pos = new Vector3(2.4f, 1.2f, 1.2f);
            debugSquare.position = PlayerController.pos;
            playerTransform.position = PlayerController.pos;
            // Rebuilds the Deluca shops, NPCs and chest for the current upgrade level and day
            // before the player appears.
            RefreshDeluca();
            // Dates are added to the calendar as 120 + townsfolk id (see ContinueTalk). So if
            // today's event is 125 and the player is hanging out with townsfolk 5, the arrival
            // plays the date cutscene.
            int todaysEvent = GetTodaysEvent();
            if (hangingOut && curTownsfolkHangingOutId == todaysEvent - 120)
            {
                dateCutscene = true;
            }
        }
        else if (s == "Grand Library")
        {
            if (dayEXP < maxDayEXP - 20)
            {
                musicBox.SendMessage("PlayDay"); //get day music
            }
            else
            {
                musicBox.SendMessage("PlayNight");
                dayLightObj.SetActive(false);
                nightLightObj.SetActive(true);
                nightLightObj.GetComponent<Animation>().Play("NightFadeIn");
            }
            Camera.main.backgroundColor = grandLibraryBGColor;
            mainTownObj.SetActive(false);
            forestParentObj.SetActive(false);
            CavernEntrance.SetActive(false);
            CavernParentObj.SetActive(false);
            forestEntrance.SetActive(false);
            delucaObj.SetActive(false);
            grandLibraryObj.SetActive(true);
            masterForgeObj.SetActive(false);
            PlayerController.pos = new Vector3(0.9f, 0.1f, 0.0001f);
            debugSquare.position = PlayerController.pos;
            playerTransform.position = PlayerController.pos;
        }
        else if (s == "Master Forge")
        {
            if (dayEXP < maxDayEXP - 20)
            {
                musicBox.SendMessage("PlayDay"); //get day music
            }
            else
            {
                musicBox.SendMessage("PlayNight");
                dayLightObj.SetActive(false);
                nightLightObj.SetActive(true);
                nightLightObj.GetComponent<Animation>().Play("NightFadeIn");
            }
            Camera.main.backgroundColor = masterForgeBGColor;
            mainTownObj.SetActive(false);
            forestParentObj.SetActive(false);
            CavernEntrance.SetActive(false);
            CavernParentObj.SetActive(false);
            forestEntrance.SetActive(false);
            delucaObj.SetActive(false);
            grandLibraryObj.SetActive(false);
            masterForgeObj.SetActive(true);
            // Called after the forge root is turned on and before the player is placed.
            InitForge();
            PlayerController.pos = new Vector3(-0.1f, 0f, 0f);
            debugSquare.position = PlayerController.pos;
            playerTransform.position = PlayerController.pos;
        }
        else if (s == "Forest Entrance")
        {
            // Unlike the town areas, the forest entrance does not switch the day or night lights.
            // Only the music changes with the time, and the background stays the same.
            if (dayEXP < maxDayEXP - 20)
            {
                musicBox.SendMessage("PlayForest"); //get day music
                Camera.main.backgroundColor = forestBGColor;

            }
            else
            {
                musicBox.SendMessage("PlayNight");
                Camera.main.backgroundColor = forestBGColor;
            }
            // The three whirlybugs go back to fixed spots 0.2 apart on every arrival.
            whirlybugObj[0].transform.position = new Vector3(0.4f, -0.3f, -0.0003f);
            whirlybugObj[1].transform.position = new Vector3(0.6f, -0.3f, -0.0003f);
            whirlybugObj[2].transform.position = new Vector3(0.8f, -0.3f, -0.0003f);
            mainTownObj.SetActive(false);
            forestParentObj.SetActive(false);
            CavernEntrance.SetActive(false);
            CavernParentObj.SetActive(false);
            delucaObj.SetActive(false);
            grandLibraryObj.SetActive(false);
            masterForgeObj.SetActive(false);
            forestEntrance.SetActive(true);
            // curLocation still holds the area the player came from, because it is updated only
            // after the branches. Coming back from Endless Forest puts the player at the trail
            // instead of at the balloon.
            if (curLocation == "Endless Forest")
            {
                PlayerController.pos = new Vector3(-0.2f, 0.1f, 0f);
                debugSquare.position = PlayerController.pos;
                exitingAirBalloon = false;
            }
            else
            {
                PlayerController.pos = new Vector3(-0.2f, 0.6f, 0.6f);
                debugSquare.position = PlayerController.pos;
            }
            debugSquare.position = PlayerController.pos;
            playerTransform.position = PlayerController.pos;
            // When this cutscene starts, doingCutscene stops the hangout from resuming. The
            // balloon exit below also leaves the input flags unchanged.
            if(cutsceneLevel[9] == 0)
            {
                doingCutscene = true;
                StartCoroutine(LilithCutscene());
            }
            // After ten or more trips into Endless Forest, the weed object is hidden.
            if (enteredForestCount >= 10)
            {
                witherWeedObj.SetActive(false);
            }
            else
            {
                witherWeedObj.SetActive(true);
            }
            // The chest shows until discoverLevel entry 727 becomes nonzero.
            if(discoverLevel[727] == 0)
            {
                axeChest.SetActive(true);
            }
            else
            {
                axeChest.SetActive(false);
            }
        }
        else if (s == "Cavern Entrance")
        {
            if (dayEXP < maxDayEXP - 20)
            {
                musicBox.SendMessage("PlayCavern"); //get day music
                Camera.main.backgroundColor = CavernBGColor;
            }
            else
            {
                musicBox.SendMessage("PlayNight");
                Camera.main.backgroundColor = CavernBGColor;
            }

            mainTownObj.SetActive(false);
            CavernParentObj.SetActive(false);
            forestEntrance.SetActive(false);
            forestParentObj.SetActive(false);
            delucaObj.SetActive(false);
            grandLibraryObj.SetActive(false);
            masterForgeObj.SetActive(false);
            CavernEntrance.SetActive(true);
            // Coming back from Dust Cavern puts the player at the cave mouth and skips the balloon
            // exit.
            if (curLocation == "Dust Cavern")
            {
                PlayerController.pos = new Vector3(-0.4f, 0.2f, 0.0002f);
                debugSquare.position = PlayerController.pos;
                exitingAirBalloon = false;
            }
            else
            {
                PlayerController.pos = new Vector3(0.6f, 0.6f, 0.6f);
                debugSquare.position = PlayerController.pos;
            }
            playerTransform.position = PlayerController.pos;
            // exploredCavernToday is set when Dust Cavern is entered below, so any arrival after
            // that shows the blocker.
            if (exploredCavernToday == true)
            {
                cavernBlocker.SetActive(true);
            }
            else
            {
                cavernBlocker.SetActive(false);
            }
            // After ten or more trips into Dust Cavern, the toad moves aside and the note appears.
            if (enteredCavernCount >= 10)
            {
                toadObj.transform.position = new Vector3(-0.6f, 0.1f, 0.0001f);
                cavernNote.SetActive(true);
            }
            else
            {
                toadObj.transform.position = new Vector3(-0.1f, 0.9f, 0.0009f);
                cavernNote.SetActive(false);
            }
            if (discoverLevel[724] == 0)
            {
                pickAxeChest.SetActive(true);
            }
            else
            {
                pickAxeChest.SetActive(false);
            }
        }
        else if (s == "Endless Forest")
        {
            // Each trip adds one to the counter that the Forest Entrance branch compares with 10.
            enteredForestCount++;
            Camera.main.backgroundColor = forestBGColor;
            mainTownObj.SetActive(false);
            forestEntrance.SetActive(false);
            CavernEntrance.SetActive(false);
            CavernParentObj.SetActive(false);
            delucaObj.SetActive(false);
            forestParentObj.SetActive(true);
            // Gives 5 seconds of knockout immunity, counted from when the coroutine starts.
            StartCoroutine(KnockOutImmunity());
            // Runs before a start node is picked from forestNodeList. The player is then placed at
            // a free space next to a node chosen at random, where Random.Range with int arguments
            // excludes its upper bound.
            GenerateForest();
            PlayerController.pos = GetEmptyForestSpace(forestNodeList[UnityEngine.Random.Range(0, forestNodeList.Count)]);
            debugSquare.position = PlayerController.pos;
            playerTransform.position = PlayerController.pos;
            exitingAirBalloon = false;
            exploredForestToday = true;
        }
        else if (s == "Dust Cavern")
        {
            enteredCavernCount++;
            Camera.main.backgroundColor = CavernBGColor;
            mainTownObj.SetActive(false);
            CavernEntrance.SetActive(false);
            forestEntrance.SetActive(false);
            forestParentObj.SetActive(false);
            delucaObj.SetActive(false);
            CavernParentObj.SetActive(true);
            StartCoroutine(KnockOutImmunity());
            GenerateCavern();
            // Picks a random node, then steps forward and wraps to 0 until it finds a node whose
            // id is below 100. For example, with 5 nodes, a start of 3, and ids of 100 or more at
            // 3 and 4, it checks 4, wraps, and takes node 0 if that id is below 100. At least one
            // node must have an id below 100 for the loop to end.
            int node = UnityEngine.Random.Range(0, CavernNodeList.Count);
            while (true)
            {
                if (CavernNodeIdList[node] < 100)
                {
                    break;
                }
                node++;
                if(node >= CavernNodeList.Count)
                {
                    node = 0;
                }
            }
            PlayerController.pos = GetEmptyCavernSpace(CavernNodeList[node]);
            debugSquare.position = PlayerController.pos;
            playerTransform.position = PlayerController.pos;
            exitingAirBalloon = false;
            exploredCavernToday = true;
        }

        // Set only after the branches, so the branches can still compare against the previous
        // area.
        curLocation = s;
        yield return new WaitForSeconds(0.1f);
        // Puts the camera on the player, 0.4 units higher, at z -5.
        Camera.main.gameObject.transform.position = new Vector3(playerTransform.position.x, playerTransform.position.y + 0.4f, -5.0f);
        if (hangingOut && !doingCutscene)
        {
            QuickResumeHangout();
        }

        yield return new WaitForSeconds(0.1f);
        if (dateCutscene)
        {
            StartCoroutine(DateCutscene());
        }
        else if (exitingAirBalloon)
        {
            FadeIn();
            // Tests a single point 0.15 below the player: a zero direction with distance 0 makes
            // Raycast a point test on the interactible layer mask. If nothing is found, this path
            // does nothing more.
            Vector2 ray = new Vector2(playerTransform.position.x, playerTransform.position.y - 0.1f - 0.05f);
            RaycastHit2D hit = Physics2D.Raycast(ray, Vector2.zero, 0, 65536); //interactibles
            if (hit)
            {
                // Hides the object found at that point while the player takes two steps down, then
                // shows it again and plays the door sound.
                GameObject g = hit.transform.gameObject;
                g.SetActive(false);
                yield return new WaitForSeconds(0.1f);
                yield return StartCoroutine(Move(playerTransform.gameObject, new string[] { "Down", "Down" }));
                yield return new WaitForSeconds(0.1f);
                g.SetActive(true);
                audio.PlayOneShot(airBalloonDoorSound, MenuScript.soundEffectsVolume);
                // While the forest entrance cutscene is still pending, this branch does nothing.
                // The cutscene coroutine is left in charge of the input flags, and no location
                // panel is shown.
                if (curLocation == "Forest Entrance" && cutsceneLevel[9] == 0)
                {
                }
                else
                {
                    AdjacentObjectCheck(); //see if I can talk or visit
                    interacting = false;
                    menuOpen = false;
                    // For Town, the panel shows TownName() instead of the literal string "Town".
                    if (curLocation == "Town")
                    {
                        ShowLocationPanel(TownName());
                    }
                    else
                    {
                        ShowLocationPanel(curLocation);
                    }
                }
            }
        }
        else
        {
            // The arrival on foot tells the player object that the knockout has ended if one was
            // in progress.
            FadeIn();
            if (PlayerController.knockingOut)
            {
                playerTransform.gameObject.SendMessage("DoneKnockingOut");
            }
            // The first Dust Cavern cutscene runs only while cutsceneLevel entry 10 is 0 and
            // sceneAshObj exists. Otherwise control goes straight back to the player.
            if (curLocation == "Dust Cavern" && cutsceneLevel[10] == 0 && sceneAshObj != null)
            {
                StartCoroutine(AshCutscene());
            }
            else
            {
                AdjacentObjectCheck(); //see if I can talk or visit
                interacting = false;
                menuOpen = false;
            }
        }
    }
    /// <summary>
    /// Reads the upgrade level from structureUpgradeEXP entry 52. Levels 10 and up show all three
    /// shops. Levels 6–9 show the card shop and pet rescue, with the auction house as a ruin.
    /// Levels 3–5 show only pet rescue. Lower levels show all three ruins. For each shop, exactly
    /// one of the normal object and the ruin object is active. For example, level 7 turns on
    /// auctionHouseRUINObj and the other two normal shops.
    /// </summary>
    void RefreshDeluca()
    {
        int[] upgradeLevelAndRemainder = GetUpgradeLevelAndRemainder(structureUpgradeEXP[52]);
        if (upgradeLevelAndRemainder[0] >= 10)
        {
            cardShopObj.SetActive(true);
            petRescueObj.SetActive(true);
            auctionHouseObj.SetActive(true);
            cardShopRUINObj.SetActive(false);
            petRescueRUINObj.SetActive(false);
            auctionHouseRUINObj.SetActive(false);
        }
        else if (upgradeLevelAndRemainder[0] >= 6)
        {
            cardShopObj.SetActive(true);
            petRescueObj.SetActive(true);
            auctionHouseObj.SetActive(false);
            cardShopRUINObj.SetActive(false);
            petRescueRUINObj.SetActive(false);
            auctionHouseRUINObj.SetActive(true);
        }
        else if (upgradeLevelAndRemainder[0] >= 3)
        {
            cardShopObj.SetActive(false);
            petRescueObj.SetActive(true);
            auctionHouseObj.SetActive(false);
            cardShopRUINObj.SetActive(true);
            petRescueRUINObj.SetActive(false);
            auctionHouseRUINObj.SetActive(true);
        }
        else
        {
            cardShopObj.SetActive(false);
            petRescueObj.SetActive(false);
            auctionHouseObj.SetActive(false);
            cardShopRUINObj.SetActive(true);
            petRescueRUINObj.SetActive(true);
            auctionHouseRUINObj.SetActive(true);
        }
        // From level 3 up, the fisherman moves 1.4 units left and is mirrored by a negative x
        // scale.
        if (upgradeLevelAndRemainder[0] >= 3)
        {
            gobbyFishermanObj.transform.position = new Vector3(-1.7f, -0.9f, -0.0009f);
            gobbyFishermanObj.transform.localScale = new Vector3(-1.0f, 1.0f, 1.0f);

        }
        else
        {
            gobbyFishermanObj.transform.position = new Vector3(-0.3f, -0.9f, -0.0009f);
            gobbyFishermanObj.transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);
        }
        // The fishing pole chest shows until discoverLevel entry 733 becomes nonzero.
        if(discoverLevel[733] == 0)
        {
            fishingPoleChestObj.SetActive(true);
        }
        else
        {
            fishingPoleChestObj.SetActive(false);
        }
        // All four interiors are hidden whenever Deluca is refreshed, so arrival is always
        // outdoors.
        casinoIndoorObj.SetActive(false);
        petRescueIndoorObj.SetActive(false);
        cardShopIndoorObj.SetActive(false);
        auctionHouseIndoorObj.SetActive(false);
        // Townsfolk 8 appears only when its level is exactly 5 and day is 6 or 7. An existing
        // instance is moved and reused instead of spawned again. On other days this code does not
        // deactivate it.
        if(townsfolkLevel[8] == 5)
        {
            if(day == 6 || day == 7)
            {
                if (spawnedTownsfolkObj[8] == null)
                {
                    spawnedTownsfolkObj[8] = Instantiate((GameObject)Resources.Load("Object/Zana"), new Vector3(-1.5f, 0.8f, 0.0f), Quaternion.identity);
                    spawnedTownsfolkObj[8].name = "Zana";
                    spawnedTownsfolkObj[8].transform.SetParent(delucaObj.transform);
                }
                else
                {
                    spawnedTownsfolkObj[8].transform.position = new Vector3(-1.5f, 0.8f, 0.0f);
                    spawnedTownsfolkObj[8].SetActive(true);
                }
            }
        }
        // For townsfolk 28, level 0 spawns it at the far spot (x 210.1). Above level 9, even days
        // use the near spot and odd days use the far one. For example, day 4 places it at (-0.8,
        // 0.8). Levels 1–9, or level 0 when an instance already exists, change nothing here.
        if (spawnedTownsfolkObj[28] == null && townsfolkLevel[28] == 0)
        {
            spawnedTownsfolkObj[28] = Instantiate((GameObject)Resources.Load("Object/Hamilton"), new Vector3(210.1f, 0.4f, 0.0004f), Quaternion.identity);
            spawnedTownsfolkObj[28].name = "Hamilton";
            spawnedTownsfolkObj[28].transform.SetParent(delucaObj.transform);
        }
        else if (spawnedTownsfolkObj[28] == null && townsfolkLevel[28] > 9)
        {
            if (day % 2 == 0)
            {
                spawnedTownsfolkObj[28] = Instantiate((GameObject)Resources.Load("Object/Hamilton"), new Vector3(-0.8f, 0.8f, 0.0009f), Quaternion.identity);
            }
            else
            {
                spawnedTownsfolkObj[28] = Instantiate((GameObject)Resources.Load("Object/Hamilton"), new Vector3(210.1f, 0.4f, 0.0004f), Quaternion.identity);
            }
            spawnedTownsfolkObj[28].name = "Hamilton";
            spawnedTownsfolkObj[28].transform.SetParent(delucaObj.transform);
        }
        else if(spawnedTownsfolkObj[28] != null && townsfolkLevel[28] > 9)
        {
            if (day % 2 == 0)
            {
                spawnedTownsfolkObj[28].transform.position = new Vector3(-0.8f, 0.8f, 0.0009f);
            }
            else
            {
                spawnedTownsfolkObj[28].transform.position = new Vector3(210.1f, 0.4f, 0.0004f);
            }
            spawnedTownsfolkObj[28].name = "Hamilton";
            spawnedTownsfolkObj[28].transform.SetParent(delucaObj.transform);
        }
    }
    /// <summary>
    /// Runs that overlap are not tracked: an earlier run clears the flag 5s after it started, even
    /// if a later run began after it.
    /// </summary>
    IEnumerator KnockOutImmunity()
    {
        knockOutImmunity = true;
        yield return new WaitForSeconds(5.0f);
        knockOutImmunity = false;
    }
    /// <summary>
    /// Snaps the mouse to a 0.1 grid. x is shifted by -0.05 before rounding, and the box sits 0.05
    /// above the snapped y with z = y × 0.001. For example, world (1.27, 0.84) gives x =
    /// Round(12.2)/10 = 1.2 and y = Round(8.4)/10 = 0.8, so the box is at (1.2, 0.85, 0.0008).
    /// </summary>
    void SetClickWhiteBox(Vector3 mPos)
    {
        Vector3 curPos = Camera.main.ScreenToWorldPoint(mPos);
        float curX = (Mathf.Round((curPos.x - 0.05f) * 10f)) / 10f;
        float curY = (Mathf.Round(curPos.y * 10)) / 10f;
        Vector3 newPosition = new Vector3(curX, curY + 0.05f, curY * 0.001f);
        clickWhiteBox.transform.position = newPosition;
        SetCursorSprite(clickWhiteBox.transform.position);
    }
    /// <summary>
    /// Checks the tile layer first. Weed, tree and crop map to cursor 1, ore to 2, wood to 3 and
    /// bug to 4. A tile with any other tag leaves the cursor as it is. When no tile is hit, an
    /// interactible gives cursor 5, and nothing at all gives 0. The cursorType checks make the
    /// animation restart only when the type actually changes, and type 0 plays no animation.
    /// </summary>
    void SetCursorSprite(Vector3 pos)
    {
        RaycastHit2D hit;
        Vector2 ray = new Vector2(pos.x, pos.y);
        hit = Physics2D.Raycast(ray, Vector2.zero, 0, 1024); //layermask ONLY tile
        if (hit)
        {
            if(hit.transform.gameObject.tag == "weed" || hit.transform.gameObject.tag == "tree" || hit.transform.gameObject.tag == "crop")
            {
                if (cursorType != 1)
                {
                    cursorType = 1;
                    cursorRenderer.sprite = cursor[cursorType];
                    cursorAnim.Play();
                }
            }
            else if (hit.transform.gameObject.tag == "ore")
            {
                if (cursorType != 2)
                {
                    cursorType = 2;
                    cursorRenderer.sprite = cursor[cursorType];
                    cursorAnim.Play();
                }
            }
            else if (hit.transform.gameObject.tag == "wood")
            {
                if (cursorType != 3)
                {
                    cursorType = 3;
                    cursorRenderer.sprite = cursor[cursorType];
                    cursorAnim.Play();
                }
            }
            else if (hit.transform.gameObject.tag == "bug")
            {
                if (cursorType != 4)
                {
                    cursorType = 4;
                    cursorRenderer.sprite = cursor[cursorType];
                    cursorAnim.Play();
                }
            }
        }
        else
        {
            ray = new Vector2(pos.x, pos.y);
            hit = Physics2D.Raycast(ray, Vector2.zero, 0, 16384); //layermask ONLY interactible
            if (hit)
            {
                if (cursorType != 5)
                {
                    cursorType = 5;
                    cursorRenderer.sprite = cursor[cursorType];
                    cursorAnim.Play();
                }
            }
            else
            {
                if (cursorType != 0)
                {
                    cursorType = 0;
                    cursorRenderer.sprite = cursor[cursorType];
                }
            }
            
        }
    }

    /// <summary>
    /// Branch order matters: a chest being opened comes first, then an open casino menu, and only
    /// then the end of a conversation. In the casino, the spin machine is refreshed if its panel is
    /// active, otherwise the slot machine.
    /// </summary>
    void AcceptUnlock()
    {
        menuUnlock.SetActive(false);
        canAcceptUnlock = false;
        print("Accepting Unlock;");
        if (openingChest)
        {
            print("OPENING CHEST");
            if (curChestObj != null)
            {
                DestroyChest(curChestObj, curChestIndex);
            }
            interacting = false;
            menuOpen = false;
        }
        else if (menuCasino.activeSelf)
        {
            if(panelSpinMachine.activeSelf)
            {
                RefreshSpinMachine();
            }
            else
            {
                RefreshSlotMachine();
            }
        }
        else
        {
            interacting = false;
            DoneTalking();
        }
    }

    /// <summary>
    /// canAcceptUnlock has to be true as well as the popup being visible, so an early press cannot
    /// close it.
    /// </summary>
    public void TryToAcceptUnlock()
    {
        if (menuUnlock.activeSelf && canAcceptUnlock)
        {
            AcceptUnlock();
        }
    }
    /// <summary>
    /// Stops the typewriter coroutine and shows up to 200 characters in both text boxes at once. It
    /// also clears canSkipDialogue, which EnableSkipDialogue sets again after 0.3s.
    /// </summary>
    void SkipDialogue()
    {
        if (canSkipDialogue)
        {
            canSkipDialogue = false;
            StopCoroutine(ShowDialogueCoroutine);
            Dialogue_Arrow.SetActive(true);
            txtDialogueText.maxVisibleCharacters = 200;
            txtSelfDialogueText.maxVisibleCharacters = 200;
            showingDialogue = false;
            mouth.gameObject.SetActive(false);
        }
    }
    IEnumerator EnableSkipDialogue()
    {
        yield return new WaitForSeconds(0.3f);
        canSkipDialogue = true;
    }
    /// <summary>
    /// Checks in order: talking to self, hangout talk, compliment, gossip (type 3), hangout talk
    /// type 4, and otherwise the next TalkPhase. Each ending path clears talking and menuOpen,
    /// hides the talk menu and starts DelayedSetInteracting.
    /// </summary>
    void ContinueTalk()
    {
        canContinueWithConversation = false;
        panelTalkAnimator.Play("bacrConfirm");
        Dialogue_Arrow.SetActive(false);
        if (talkingToSelf)
        {
            DoneTalking();
        }
        else if (hangoutTalking)
        {
            DoneTalkingHangout();
        }
        else if (complimenting)
        {
            talking = false;
            menuOpen = false;
            talkingToSelf = false;
            // With no object next to the player in the facing direction, the heart EXP goes to
            // townsfolk id 1.
            if(adjacentObj[facingDir] != null)
            {
                townsfolkToAddHeartEXP = GetTownsfolkID(adjacentObj[facingDir].name);
            }
            else
            {
                townsfolkToAddHeartEXP = 1;
            }
            complimentedToday = true;
            menuTalk.SetActive(false);
            StartCoroutine(DelayedSetInteracting());
            talkPhasing = false;
            complimenting = false;
            int i = townsfolkToAddHeartEXP;
            // A romance state of 1 is a flirt worth 25 EXP. A state of 2 is a date worth 40 EXP
            // and adds calendar event 120 + id; for example, id 5 gives 125, which
            // TravelToLocation2 matches as 125 − 120. Any other state gives 20 EXP and a personal
            // goal. States 1 and 2 are reset to 0 after use.
            if (townsfolkCanRomance[i] == 1) //flirt
            {
                timesFlirted[i]++;
                townsfolkCanRomance[i] = 0;
                AddHeartEXP(townsfolkToAddHeartEXP, 25);
            }
            else if (townsfolkCanRomance[i] == 2) //date
            {
                interacting = true;
                timesDated[i]++;
                timesFlirted[i]++;
                townsfolkCanRomance[i] = 0;
                AddHeartEXP(townsfolkToAddHeartEXP, 40);
                AddEventToCalendar(120 + i);
            }
            else
            {
                AddHeartEXP(townsfolkToAddHeartEXP, 20);
                AddToPersonalGoals("Compliment");
            }
            if(adjacentObj[facingDir] != null)
            {
                adjacentObj[facingDir].SendMessage("ResumeRandomLooking", SendMessageOptions.DontRequireReceiver);
            }
        }
        else if (curTalkType == 3) //Gossip
        {
            talking = false;
            menuOpen = false;
            talkingToSelf = false;
            townsfolkToAddHeartEXP = GetTownsfolkID(adjacentObj[facingDir].name);
            
            AddHeartEXP(townsfolkToAddHeartEXP, 10);
            menuTalk.SetActive(false);
            StartCoroutine(DelayedSetInteracting());
            talkPhasing = false;
            complimenting = false;
            if (adjacentObj[facingDir] != null)
            {
                adjacentObj[facingDir].SendMessage("ResumeRandomLooking", SendMessageOptions.DontRequireReceiver);
            }
        }
        else if (curTalkType == 4) //hangoutTalking
        {
            talking = false;
            menuOpen = false;
            talkingToSelf = false;
            townsfolkToAddHeartEXP = curTownsfolkHangingOutId;
            AddHeartEXP(townsfolkToAddHeartEXP, 25);
            menuTalk.SetActive(false);
            StartCoroutine(DelayedSetInteracting());
            talkPhasing = false;
            complimenting = false;
        }
        else
        {
            StartCoroutine(TalkPhase(curTownsfolkName));
        }
    }
    /// <summary>
    /// A press while the text is still typing only skips it. Continuing also needs the arrow to be
    /// showing, no unlock, event or keyboard menu open, and canContinueWithConversation to be true.
    /// </summary>
    public void TryToContinueTalk()
    {
        if (showingDialogue)
        {
            SkipDialogue();
        }
        else if (Dialogue_Arrow.activeSelf && !menuUnlock.activeSelf && !menuEventAdded.activeSelf && canContinueWithConversation && !menuKeyboard.activeSelf)
        {
            ContinueTalk();
        }
    }

    public void closeAirBalloonMenu()
    {
        menuAirBalloon.SetActive(false);
        interacting = false;
    }

    /// <summary>
    /// Only entries that are 0 become 1, so higher discover levels stay as they are. Both methods
    /// cover entries 0–999.
    /// </summary>
    void UnlockAllDiscoverLevel()
    {
        for(int i = 0; i < 1000; i++)
        {
            if (discoverLevel[i] == 0)
            {
                discoverLevel[i] = 1;
            }
        }
    }
    void RemoveAllDiscoverLevel()
    {
        for (int i = 0; i < 1000; i++)
        {
            discoverLevel[i] = 0;
        }
    }

    void ErrorShake()
    {
        errorMessageObj.GetComponent<Animation>().Play("errorShake");
    }

    /// <summary>
    /// Stops any pending hide timer first, so an older timer cannot hide the new message early. It
    /// plays the error sound and hides the message after 3.5s. While givingAnimalFood is true, no
    /// timer is started and the message stays on screen.
    /// </summary>
    void ErrorMessage(string s)
    {
        if (errorMessageObj.activeSelf && ErrorMessageCoroutine != null)
        {
            StopCoroutine(ErrorMessageCoroutine);
            errorMessageObj.SetActive(false);
        }
        pointerHandParentAnim.Play();
        txtErrorMessage.text = s;
        errorMessageObj.SetActive(true);
        audio.PlayOneShot(errorSound, MenuScript.soundEffectsVolume);
        if (givingAnimalFood)
        {
            //dont do it
        }
        else
        {
            ErrorMessageCoroutine = HideErrorMessage();
            StartCoroutine(ErrorMessageCoroutine);
        }
    }

    /// <summary>
    /// Works the same way as ErrorMessage but plays no sound.
    /// </summary>
    void NotificationMessage(string s)
    {
        if (errorMessageObj.activeSelf && ErrorMessageCoroutine != null)
        {
            StopCoroutine(ErrorMessageCoroutine);
            errorMessageObj.SetActive(false);
        }
        pointerHandParentAnim.Play();
        txtErrorMessage.text = s;
        errorMessageObj.SetActive(true);
        if (givingAnimalFood)
        {
            //dont do it
        }
        else
        {
            ErrorMessageCoroutine = HideErrorMessage();
            StartCoroutine(ErrorMessageCoroutine);
        }
    }

    IEnumerator HideErrorMessage()
    {
        yield return new WaitForSeconds(3.5f);
        errorMessageObj.SetActive(false);
    }

    /// <summary>
    /// Returns the first active child of inventoryParent as the focus target. If there is none, it
    /// turns the five build-top buttons and ten edit-mode buttons back on and returns the first
    /// build-top button.
    /// </summary>
    GameObject GetNextActiveButtonInInventory()
    {
        foreach(Transform child in inventoryParent.transform)
        {
            if (child.gameObject.activeSelf)
            {
                return child.gameObject;
            }
        }
        //can fail below here for buttons that expect an array[10]
        for(int i = 0; i < 10; i++)
        {
            if(i < 5)
            {
                buildTopObj[i].GetComponent<Button>().interactable = true;
            }
            editModeButton[i].interactable = true;
        }
        
        return buildTopObj[0];
    }

    /// <summary>
    /// Works the same way as GetNextActiveButtonInInventory, but searches the children of
    /// buildIconParent.
    /// </summary>
    GameObject GetNextActiveButton()
    {
        foreach (Transform child in buildIconParent.transform)
        {
            if (child.gameObject.activeSelf)
            {
                return child.gameObject;
            }
        }
        //can fail below here for buttons that expect an array[10]
        for (int i = 0; i < 10; i++)
        {
            if(i < 5)
            {
                buildTopObj[i].GetComponent<Button>().interactable = true;
            }
            editModeButton[i].interactable = true;
        }
        
        return buildTopObj[0];
    }
}
