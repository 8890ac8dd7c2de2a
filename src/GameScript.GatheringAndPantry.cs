/*
 * Moves the player into indoor spaces and runs short gathering actions, all as coroutines in the
 * partial GameScript. Door transitions fade out, disable the player's BoxCollider2D and wait, then
 * move PlayerController.pos, debugSquare and the player transform together. They then swap which
 * scene objects are active, place the camera, fade in and re-enable the collider. Gathering
 * coroutines freeze the skin, hair and outfit Animators, pick a pose with SetSpriteIndex for
 * facingDir 0 to 3, and wait 0.2 s before acting on adjacentObj[facingDir]. They then restore the
 * Animators. Most routines release the shared interacting flag at the end, but not while
 * currentlyImmobilized or menuUnlock holds the player. Pantry helpers scan the 18 pantryItem
 * slots, where 999 marks dewdrops.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Rewired;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using TMPro;
using System.Security.Cryptography;
using System;
using Object = UnityEngine.Object;
using Random = UnityEngine.Random;

public partial class GameScript : MonoBehaviour {
    
    //Indoor Scenarios
    //-------------------------------------------	
    private IEnumerator LeaveMuseumRoom() {
        audio.PlayOneShot(doorSound, MenuScript.soundEffectsVolume);
        FadeOutFast();
        playerTransform.GetComponent<BoxCollider2D>().enabled = false;
        yield return new WaitForSeconds(0.21f);
        Vector3 newPos = GetMuseumMidRoomPos();
        PlayerController.pos = new Vector2(newPos.x, newPos.y);
        debugSquare.position = PlayerController.pos;
        playerTransform.position = new Vector3(newPos.x, newPos.y, newPos.y * 0.001f);
        
        museumRoomObj.SetActive(false);
        // Wing 1 shows the left middle room and refreshes exclamation markers 0 to 3; any other
        // wing value shows the right room with markers 4 to 7.
        if(curMuseumWing == 1) {
            museumMidLeftObj.SetActive(true);
            for(int i = 0; i < 4; i++) {
                SetMuseumMidRoomExcla(i);
            }
        }
        else {
            museumMidRightObj.SetActive(true);
            for(int i = 4; i < 8; i++) {
                SetMuseumMidRoomExcla(i);
            }
        }
        // The camera goes one unit above the player here, while OpenDoor places it one unit below.
        Camera.main.transform.position = new Vector3(playerTransform.position.x, playerTransform.position.y + 1, -5);
        FadeInFast();
        yield return new WaitForSeconds(0.1f);
        CloseDoorBehindPlayer();
        yield return new WaitForSeconds(0.05f);
        // A companion is moved to the player's spot. It gets LastPosition only if it is active.
        // The (bool) cast uses Unity's object test, which is false for both null and destroyed
        // objects.
        if (hangingOut) {
            if ((bool)hangOutObj) {
                hangOutObj.transform.position = playerTransform.position;
                if (hangOutObj.activeSelf) {
                    hangOutObj.SendMessage("LastPosition", playerTransform.position);
                }
            }
        }
        // The collider and the interacting lock are released only after the camera, door and
        // companion are settled.
        isIndoor = true;
        playerTransform.GetComponent<BoxCollider2D>().enabled = true;
        interacting = false;
    }
    /// <summary>
    /// Enters building curHouseNum. Each interior sits on its own strip of the x axis at x = 10 +
    /// 5n, y 0, so house 3 lands at (25, 0). Numbers 0 to 39 use IndoorParentObj[n], 40 to 43 use
    /// named interiors, and higher numbers activate nothing. House 0 sets inMyHouse, and houses 25
    /// and 29 add the store sound.
    /// </summary>
    private IEnumerator OpenDoor(int curHouseNum) {
        curHouse = curHouseNum;
        if (curHouse == 0) {
            inMyHouse = true;
        }
        else {
            inMyHouse = false;
        }
        // The outdoor position is stored before PlayerController.pos is overwritten below.
        lastOutsidePos = PlayerController.pos;
        audio.PlayOneShot(doorSound, MenuScript.soundEffectsVolume);
        if(curHouseNum == 25 || curHouseNum == 29)
            audio.PlayOneShot(enterStoreSound, MenuScript.soundEffectsVolume);
        FadeOutFast();
        playerTransform.GetComponent<BoxCollider2D>().enabled = false;
        yield return new WaitForSeconds(0.21f);
        Vector2 newPos = new Vector2(10 + curHouseNum * 5, 0);
        PlayerController.pos = new Vector2(newPos.x, newPos.y);
        debugSquare.position = PlayerController.pos;
        playerTransform.position = new Vector3(newPos.x, newPos.y, newPos.y * 0.001f);
        
        // Both day and night lighting objects are turned off while indoors.
        dayLightObj.SetActive(false);
        nightLightObj.SetActive(false);
        if (curHouseNum < 40) {
            IndoorParentObj[curHouseNum].SetActive(true);
        }
        else {
            if (curHouseNum == 40) {
                casinoIndoorObj.SetActive(true);
            }
            else if (curHouseNum == 41) {
                petRescueIndoorObj.SetActive(true);
            }
            else if (curHouseNum == 42) {
                cardShopIndoorObj.SetActive(true);
            }
            else if (curHouseNum == 43) {
                auctionHouseIndoorObj.SetActive(true);
            }
        }
        
        // The camera snaps to one unit below the player at z -5 before fading back in.
        Camera.main.transform.position = new Vector3(playerTransform.position.x, playerTransform.position.y - 1, -5);
        FadeInFast();
        yield return new WaitForSeconds(0.15f);
        //location name
        if (curHouse >= 40) {
            ShowLocationPanel(GetDelucaStructureName(curHouse));
        }
        else if (curHouse != 20) {
            int realItemNumber = 120 + curHouse;
            if(curHouse >= 20) realItemNumber += 20;
            ShowLocationPanel(GetBuildItemName(realItemNumber));
        }
        // After the fade-in the logical position and debugSquare move 0.1 up, while the transform
        // stays where it was placed.
        PlayerController.pos = new Vector2(newPos.x, newPos.y + 0.1f);
        debugSquare.position = PlayerController.pos;
        yield return new WaitForSeconds(0.11f);
        isIndoor = true;
        playerTransform.GetComponent<BoxCollider2D>().enabled = true;
        // The companion is teleported in only now, after the collider is back, with the same null
        // and active checks as the museum exit.
        if (hangingOut) {
            if ((bool)hangOutObj) {
                hangOutObj.transform.position = playerTransform.position;
                if (hangOutObj.activeSelf) {
                    hangOutObj.SendMessage("LastPosition", playerTransform.position);
                }
            }
        }
        // Only the first matching branch runs. Each cutscene fires when its cutsceneLevel slot is
        // still 0. A pending cutscene for house 20, 22 or 27 therefore skips that building's setup
        // on this visit. Only the final else branch clears interacting; in every other branch this
        // coroutine leaves it set.
        if (curHouseNum == 25 && cutsceneLevel[1] == 0) {
            StartCoroutine(DaltonCutscene());
        }
        else if (curHouseNum == 0 && cutsceneLevel[2] == 0) {
            StartCoroutine(WillowBedCutscene());
        }
        else if (curHouseNum == 3 && cutsceneLevel[3] == 0) {
            StartCoroutine(DudleyCutscene());
        }
        else if (curHouseNum == 4 && cutsceneLevel[4] == 0) {
            StartCoroutine(LauraCutscene());
        }
        else if (curHouseNum == 21 && cutsceneLevel[5] == 0) {
            StartCoroutine(LauraCutscene2());
        }
        else if (curHouseNum == 5 && cutsceneLevel[6] == 0) {
            StartCoroutine(BubsyCutscene());
        }
        else if (curHouseNum == 20 && cutsceneLevel[7] == 0) {
            StartCoroutine(BubsyCutscene2());
        }
        else if (curHouseNum == 23 && cutsceneLevel[8] == 0) {
            StartCoroutine(WillowCutsceneOffice());
        }
        else if (curHouseNum == 40 && cutsceneLevel[11] == 0) {
            StartCoroutine(ZanaCutscene());
        }
        else if(curHouseNum == 9 && cutsceneLevel[12] == 0) {
            StartCoroutine(TerricCutscene());
        }
        else if (curHouseNum == 10 && cutsceneLevel[13] == 0) {
            StartCoroutine(MelCutscene());
        }
        else if (curHouseNum == 42 && cutsceneLevel[14] == 0) {
            StartCoroutine(MaximilianCutscene());
        }
        else if (curHouseNum == 8 && cutsceneLevel[15] == 0) {
            StartCoroutine(ZanaCutscene2());
        }
        else if (curHouseNum == 7 && cutsceneLevel[16] == 0) {
            StartCoroutine(LilithCutscene2());
        }
        else if (curHouseNum == 22) {
            for (int i = 0; i < 3; i++) {
                lumberImage[i].sprite = itemSprite[40 + i];
            }
            InitLumberMill();
            yield return new WaitForSeconds(0.1f);
            AdjacentObjectCheck();
        }
        else if (curHouseNum == 27) {
            for (int i = 0; i < 3; i++) {
                lumberImage[i].sprite = itemSprite[80 + i]; //smelter ores
            }
            InitSmelter();
            yield return new WaitForSeconds(0.1f);
            AdjacentObjectCheck();
        }
        else if (curHouseNum == 20) {
            menuActiveIngredients.SetActive(true);
            RefreshActiveIngredients();
            if (DewdropsInPantry() && IndoorParentObj[20] != null) {
                IndoorParentObj[20].SendMessage("EnableExcla");
            }
            else {
                IndoorParentObj[20].SendMessage("DisableExcla");
            }
            yield return new WaitForSeconds(0.1f);
            AdjacentObjectCheck();
        }
        else {
            yield return new WaitForSeconds(0.1f);
            AdjacentObjectCheck();
            interacting = false;
        }
        // This check sits outside the chain, so house 21 refreshes the museum front room whether
        // or not LauraCutscene2 was started.
        if (curHouseNum == 21) {
            RefreshMuseumFrontRoom();
        }
    }
    /// <summary>
    /// Collects one pantry slot per call. It scans from slot 17 down to 0 and takes the first slot
    /// holding 999. A masterpiece pays 200 and clears its flag; any other pays 50. The slot becomes
    /// -1 either way. Example: if slots 2 and 10 hold 999 and 10 is a masterpiece, the first call
    /// pays 200 from slot 10 and the next pays 50 from slot 2. The collectingDewdrops flag is set
    /// and cleared within this one call.
    /// </summary>
    private void CollectDewdropsFromPantry() {
        if (!collectingDewdrops) {
            collectingDewdrops = true;
            for (int i = 17; i >= 0; i--) {
                if (pantryItem[i] == 999) {
                    audio.PlayOneShot(dewdropSound, MenuScript.soundEffectsVolume);
                    if(isMasterpiece[i]) {
                        AddDewdrops(200);
                        isMasterpiece[i] = false;
                        pantryItem[i] = -1;
                    }
                    else {
                        AddDewdrops(50);
                        pantryItem[i] = -1;
                    }
                    RefreshPantry();
                    break;
                }
            }
        }
        collectingDewdrops = false;
    }
    /// <summary>
    /// Returns true as soon as any of the 18 slots holds the dewdrop marker 999, and false if none
    /// does.
    /// </summary>
    private bool DewdropsInPantry() {
        for (int i = 0; i < 18; i++) {
            if (pantryItem[i] == 999) {
                return true;
            }
        }
        return false;
    }
    /// <summary>
    /// Turning the panel off before on restarts its activation even when it is already showing, so
    /// anything run on enable plays again with the new text.
    /// </summary>
    private void ShowLocationPanel(string s) {
        panelLocation.SetActive(false);
        txtLocation.text = s;
        panelLocation.SetActive(true);
    }
    //Interacting Scenarios
    //-------------------------------------------

    private IEnumerator ReelIn() {
        audio.PlayOneShot(reelInSound, MenuScript.soundEffectsVolume);
        if (facingDir == 0) {
            fishingRodObj.GetComponent<SpriteRenderer>().sprite = fishingRodSprite[0];
            yield return new WaitForSeconds(0.2f);
        }
        else if (facingDir == 1) {
            fishingRodObj.GetComponent<SpriteRenderer>().sprite = fishingRodSprite[2];
            yield return new WaitForSeconds(0.2f);

        }
        else if (facingDir == 2) {
            fishingRodObj.GetComponent<SpriteRenderer>().sprite = fishingRodSprite[4];
            yield return new WaitForSeconds(0.2f);

        }
        else if (facingDir == 3) {
            fishingRodObj.GetComponent<SpriteRenderer>().sprite = fishingRodSprite[6];
            yield return new WaitForSeconds(0.2f);
        }
        // A catch counts only if canCatchFish is set and a fish object is present. Then
        // CatchFishSuccess runs, the fish is destroyed and the flag resets. A present fish without
        // the flag is sent RunAway instead.
        if(canCatchFish && potentialCatch != null) {
            audio.PlayOneShot(successSound, MenuScript.soundEffectsVolume);
            CatchFishSuccess();
            Destroy(potentialCatch.gameObject);
            canCatchFish = false;
        }
        else if(potentialCatch != null) {
            potentialCatch.SendMessage("RunAway");
        }
        fishingRodObj.SetActive(false);
        skinSpriteObj.GetComponent<Animator>().enabled = true;
        hairSpriteObj.GetComponent<Animator>().enabled = true;
        outfitSpriteObj.GetComponent<Animator>().enabled = true;
        // The player stays locked while immobilized. Fishing state, rod and bobber are cleared
        // either way.
        if (!currentlyImmobilized) {
            interacting = false;
        }
        fishing = false;
        bobber.SetActive(false);
        yield return null;
    }

    /// <summary>
    /// Maps a tool tier to experience. Only 36 and 37 are listed, giving 5 and 10; every other tier
    /// returns 0.
    /// </summary>
    private int GetEXP(int tier) {
        int exp = 0;
        switch (tier) {
            case 36:
                exp = 5;//Wooden axe
                break;
            case 37:
                exp = 10;//stone axe
                break;
        }
        return exp;
    }
    /// <summary>
    /// One pickaxe swing toward facingDir. Each facing uses a sprite pair (0/1, 2/3, 4/5, 6/7) and
    /// its own small z offset on the pickaxe. Facing 2 flips that offset from -0.0001 to 0.0001
    /// between frames. Request reaches the adjacent object at the middle of the swing, after the
    /// first 0.2 s.
    /// </summary>
    private IEnumerator Mine() {
        pickaxeObj.SetActive(true);
        skinSpriteObj.GetComponent<Animator>().enabled = false;
        hairSpriteObj.GetComponent<Animator>().enabled = false;
        outfitSpriteObj.GetComponent<Animator>().enabled = false;

        if (facingDir == 0) {
            SetSpriteIndex(2);
            pickaxeObj.transform.localPosition = new Vector3(0, -0.06f, -0.00001f);
            pickaxeObj.GetComponent<SpriteRenderer>().sprite = pickaxeSprite[0];
            yield return new WaitForSeconds(0.2f);
            audio.PlayOneShot(mineSound, MenuScript.soundEffectsVolume);
            adjacentObj[facingDir].SendMessage("Request");
            pickaxeObj.GetComponent<SpriteRenderer>().sprite = pickaxeSprite[1];
            SetSpriteIndex(1);
            yield return new WaitForSeconds(0.2f);
            pickaxeObj.SetActive(false);
        }
        else if (facingDir == 1) {
            pickaxeObj.transform.localPosition = new Vector3(0, -0.06f, 0.00001f);
            pickaxeObj.GetComponent<SpriteRenderer>().sprite = pickaxeSprite[2];
            SetSpriteIndex(11);
            yield return new WaitForSeconds(0.2f);
            audio.PlayOneShot(mineSound, MenuScript.soundEffectsVolume);
            adjacentObj[facingDir].SendMessage("Request");
            pickaxeObj.GetComponent<SpriteRenderer>().sprite = pickaxeSprite[3];
            SetSpriteIndex(10);
            yield return new WaitForSeconds(0.2f);
            pickaxeObj.SetActive(false);
        }
        else if (facingDir == 2) {
            pickaxeObj.transform.localPosition = new Vector3(0, -0.06f, -0.0001f);
            pickaxeObj.GetComponent<SpriteRenderer>().sprite = pickaxeSprite[4];
            SetSpriteIndex(4);
            yield return new WaitForSeconds(0.2f);
            audio.PlayOneShot(mineSound, MenuScript.soundEffectsVolume);
            adjacentObj[facingDir].SendMessage("Request");
            pickaxeObj.transform.localPosition = new Vector3(0, -0.06f, 0.0001f);
            pickaxeObj.GetComponent<SpriteRenderer>().sprite = pickaxeSprite[5];
            SetSpriteIndex(5);
            yield return new WaitForSeconds(0.2f);
            pickaxeObj.SetActive(false);
        }
        else if (facingDir == 3) {
            pickaxeObj.transform.localPosition = new Vector3(0, -0.06f, 0.0001f);
            pickaxeObj.GetComponent<SpriteRenderer>().sprite = pickaxeSprite[6];
            SetSpriteIndex(7);
            yield return new WaitForSeconds(0.2f);
            audio.PlayOneShot(mineSound, MenuScript.soundEffectsVolume);
            adjacentObj[facingDir].SendMessage("Request");
            pickaxeObj.GetComponent<SpriteRenderer>().sprite = pickaxeSprite[7];
            SetSpriteIndex(8);
            yield return new WaitForSeconds(0.2f);
            pickaxeObj.SetActive(false);
        }
        skinSpriteObj.GetComponent<Animator>().enabled = true;
        hairSpriteObj.GetComponent<Animator>().enabled = true;
        outfitSpriteObj.GetComponent<Animator>().enabled = true;

        // If Submit is still held after 0.1 s and daily experience is below maxDayEXP, the lock is
        // released and Interact runs again, which repeats the swing. The button is read through
        // UnityEngine.Input, not Rewired.
        yield return new WaitForSeconds(0.1f);
        if (Input.GetButton("Submit") && dayEXP < maxDayEXP) {
            interacting = false;
            Interact();
        }
        else if (!currentlyImmobilized) {
            interacting = false;
        }
    }

    /// <summary>
    /// One tree shake toward facingDir: a pose, a 0.2 s wait, wood particles and tree sound at the
    /// tree, Request to the tree, then a second pose. Facing 0 plays the sound before the
    /// particles, and the other facings do the reverse within the same frame. The facing 2 and 3
    /// branches also deactivate axeObj.
    /// </summary>
    private IEnumerator ShakeTree() {
        skinSpriteObj.GetComponent<Animator>().enabled = false;
        hairSpriteObj.GetComponent<Animator>().enabled = false;
        outfitSpriteObj.GetComponent<Animator>().enabled = false;

        if (facingDir == 0) {
            SetSpriteIndex(1);
            yield return new WaitForSeconds(0.2f);
            audio.PlayOneShot(treeSound, MenuScript.soundEffectsVolume);
            ParticleWood(adjacentObj[facingDir].transform.position);
            adjacentObj[facingDir].SendMessage("Request");
            SetSpriteIndex(2);
            yield return new WaitForSeconds(0.2f);
        }
        else if (facingDir == 1) {
            SetSpriteIndex(10);
            yield return new WaitForSeconds(0.2f);
            ParticleWood(adjacentObj[facingDir].transform.position);
            audio.PlayOneShot(treeSound, MenuScript.soundEffectsVolume);
            adjacentObj[facingDir].SendMessage("Request");
            SetSpriteIndex(11);
            yield return new WaitForSeconds(0.2f);
        }
        else if (facingDir == 2) {
            SetSpriteIndex(5);
            yield return new WaitForSeconds(0.2f);
            ParticleWood(adjacentObj[facingDir].transform.position);
            audio.PlayOneShot(treeSound, MenuScript.soundEffectsVolume);
            adjacentObj[facingDir].SendMessage("Request");
            SetSpriteIndex(4);
            yield return new WaitForSeconds(0.2f);
            axeObj.SetActive(false);
        }
        else if (facingDir == 3) {
            SetSpriteIndex(8);
            yield return new WaitForSeconds(0.2f);
            ParticleWood(adjacentObj[facingDir].transform.position);
            audio.PlayOneShot(treeSound, MenuScript.soundEffectsVolume);
            adjacentObj[facingDir].SendMessage("Request");
            SetSpriteIndex(7);
            yield return new WaitForSeconds(0.2f);
            axeObj.SetActive(false);
        }
        skinSpriteObj.GetComponent<Animator>().enabled = true;
        hairSpriteObj.GetComponent<Animator>().enabled = true;
        outfitSpriteObj.GetComponent<Animator>().enabled = true;
        yield return new WaitForSeconds(0.05f);
        // The lock is released and the elevation check runs only when the unlock menu is closed
        // and the player is not immobilized.
        if (!menuUnlock.activeSelf && !currentlyImmobilized) {
            interacting = false;
            AdjacentElevationCheck();
        }
    }
    /// <summary>
    /// Picks up the adjacent meteorite as item 283 with AddEXP(0, 5). SpawnItemSprite reads the
    /// object's position before Destroy removes it, so that order must hold. The day experience,
    /// counter and hobby-goal updates after the branches run even for an out-of-range facingDir.
    /// </summary>
    private IEnumerator PickUpMeteorite() {
        skinSpriteObj.GetComponent<Animator>().enabled = false;
        hairSpriteObj.GetComponent<Animator>().enabled = false;
        outfitSpriteObj.GetComponent<Animator>().enabled = false;

        if (facingDir == 0) {
            SetSpriteIndex(1);
            yield return new WaitForSeconds(0.2f);
            AddItem(283, 1);
            AddEXP(0, 5);
            SpawnItemSprite(283, adjacentObj[facingDir].transform.position);
            Destroy(adjacentObj[facingDir]);
            audio.PlayOneShot(meteoriteSound, MenuScript.soundEffectsVolume);
            SetSpriteIndex(2);
            yield return new WaitForSeconds(0.2f);
        }
        else if (facingDir == 1) {
            SetSpriteIndex(10);
            yield return new WaitForSeconds(0.2f);
            AddItem(283, 1);
            AddEXP(0, 5);
            SpawnItemSprite(283, adjacentObj[facingDir].transform.position);
            Destroy(adjacentObj[facingDir]);
            audio.PlayOneShot(meteoriteSound, MenuScript.soundEffectsVolume);
            SetSpriteIndex(11);
            yield return new WaitForSeconds(0.2f);
        }
        else if (facingDir == 2) {
            SetSpriteIndex(5);
            yield return new WaitForSeconds(0.2f);
            AddItem(283, 1);
            AddEXP(0, 5);
            SpawnItemSprite(283, adjacentObj[facingDir].transform.position);
            Destroy(adjacentObj[facingDir]);
            audio.PlayOneShot(meteoriteSound, MenuScript.soundEffectsVolume);
            SetSpriteIndex(4);
            yield return new WaitForSeconds(0.2f);
            axeObj.SetActive(false);
        }
        else if (facingDir == 3) {
            SetSpriteIndex(8);
            yield return new WaitForSeconds(0.2f);
            AddItem(283, 1);
            AddEXP(0, 5);
            SpawnItemSprite(283, adjacentObj[facingDir].transform.position);
            Destroy(adjacentObj[facingDir]);
            audio.PlayOneShot(meteoriteSound, MenuScript.soundEffectsVolume);
            SetSpriteIndex(7);
            yield return new WaitForSeconds(0.2f);
            axeObj.SetActive(false);
        }
        AddDayEXP(3);
        itemsGathered++;
        AddToPersonalGoals("Hobby_Perform", 0);
        CheckQuestHobby(0);
        skinSpriteObj.GetComponent<Animator>().enabled = true;
        hairSpriteObj.GetComponent<Animator>().enabled = true;
        outfitSpriteObj.GetComponent<Animator>().enabled = true;
        yield return new WaitForSeconds(0.05f);
        // Unlike ShakeTree, AdjacentElevationCheck below runs even while the player stays locked.
        if (!menuUnlock.activeSelf && !currentlyImmobilized) {
            interacting = false;
        }
        AdjacentElevationCheck();
    }
    /// <summary>
    /// Destroys the adjacent object, shakes the screen and, after 1 s, sends the camera to follow
    /// sceneAshObj. It then removes the four wompers 0.2 s apart, each with a womp sound, before
    /// starting AshCutscene2. It never clears interacting itself.
    /// </summary>
    private IEnumerator WomperWhistle() {
        Destroy(adjacentObj[facingDir]);
        audio.PlayOneShot(whistleSound, MenuScript.soundEffectsVolume);
        Camera.main.SendMessage("ScreenShake");
        yield return new WaitForSeconds(1.0f);
        Camera.main.SendMessage("SetTarget", sceneAshObj.transform);
        for (int i = 0; i < 4; i++) {
            sceneWomperObj[i].SendMessage("DestroyWomper");
            audio.PlayOneShot(wompSound, MenuScript.soundEffectsVolume);
            yield return new WaitForSeconds(0.2f);
        }
        yield return new WaitForSeconds(0.2f);
        StartCoroutine(AshCutscene2());
    }

    /// <summary>
    /// Picks up the adjacent notebook as item 321 with the level-up sound, in the same posed
    /// sequence as the other pickups but with no experience.
    /// </summary>
    private IEnumerator PickUpLauraNotebook() {
        skinSpriteObj.GetComponent<Animator>().enabled = false;
        hairSpriteObj.GetComponent<Animator>().enabled = false;
        outfitSpriteObj.GetComponent<Animator>().enabled = false;

        if (facingDir == 0) {
            SetSpriteIndex(1);
            yield return new WaitForSeconds(0.2f);
            AddItem(321, 1);
            SpawnItemSprite(321, adjacentObj[facingDir].transform.position);
            Destroy(adjacentObj[facingDir]);
            audio.PlayOneShot(levelupSound, MenuScript.soundEffectsVolume);
            SetSpriteIndex(2);
            yield return new WaitForSeconds(0.2f);
        }
        else if (facingDir == 1) {
            SetSpriteIndex(10);
            yield return new WaitForSeconds(0.2f);
            AddItem(321, 1);
            SpawnItemSprite(321, adjacentObj[facingDir].transform.position);
            Destroy(adjacentObj[facingDir]);
            audio.PlayOneShot(levelupSound, MenuScript.soundEffectsVolume);
            SetSpriteIndex(11);
            yield return new WaitForSeconds(0.2f);
        }
        else if (facingDir == 2) {
            SetSpriteIndex(5);
            yield return new WaitForSeconds(0.2f);
            AddItem(321, 1);
            SpawnItemSprite(321, adjacentObj[facingDir].transform.position);
            Destroy(adjacentObj[facingDir]);
            audio.PlayOneShot(levelupSound, MenuScript.soundEffectsVolume);
            SetSpriteIndex(4);
            yield return new WaitForSeconds(0.2f);
            axeObj.SetActive(false);
        }
        else if (facingDir == 3) {
            SetSpriteIndex(8);
            yield return new WaitForSeconds(0.2f);
            AddItem(321, 1);
            SpawnItemSprite(321, adjacentObj[facingDir].transform.position);
            Destroy(adjacentObj[facingDir]);
            audio.PlayOneShot(levelupSound, MenuScript.soundEffectsVolume);
            SetSpriteIndex(7);
            yield return new WaitForSeconds(0.2f);
            axeObj.SetActive(false);
        }
        // townsfolkLevel[4] becomes 3 after any branch, including an out-of-range facingDir.
        townsfolkLevel[4] = 3;
        skinSpriteObj.GetComponent<Animator>().enabled = true;
        hairSpriteObj.GetComponent<Animator>().enabled = true;
        outfitSpriteObj.GetComponent<Animator>().enabled = true;
        yield return new WaitForSeconds(0.05f);
        // Only the unlock menu is checked here; currentlyImmobilized does not keep the lock as it
        // does in the other pickups.
        if (!menuUnlock.activeSelf) {
            interacting = false;
        }
        AdjacentElevationCheck();
        
    }

    /// <summary>
    /// The clover is picked only during a hangout. Otherwise the player speaks a line to themself
    /// and the clover stays in place.
    /// </summary>
    private void HeartClover() {
        if(hangingOut)
            StartCoroutine(PickUpHeartClover());
        else {
            TalkToSelf("这是心形三叶草！我应该在和我喜欢的人出去玩的时候把它摘下来……");
        }
    }

    /// <summary>
    /// Picks the adjacent clover as item 258 with AddEXP(0, 5) and the hobby-goal updates, in the
    /// shared posed pickup sequence.
    /// </summary>
    private IEnumerator PickUpHeartClover() {
        skinSpriteObj.GetComponent<Animator>().enabled = false;
        hairSpriteObj.GetComponent<Animator>().enabled = false;
        outfitSpriteObj.GetComponent<Animator>().enabled = false;

        if (facingDir == 0) {
            SetSpriteIndex(1);
            yield return new WaitForSeconds(0.2f);
            AddItem(258, 1);
            AddEXP(0, 5);
            SpawnItemSprite(258, adjacentObj[facingDir].transform.position);
            Destroy(adjacentObj[facingDir]);
            audio.PlayOneShot(heartCloverSound, MenuScript.soundEffectsVolume);
            SetSpriteIndex(2);
            yield return new WaitForSeconds(0.2f);
        }
        else if (facingDir == 1) {
            SetSpriteIndex(10);
            yield return new WaitForSeconds(0.2f);
            AddItem(258, 1);
            AddEXP(0, 5);
            SpawnItemSprite(258, adjacentObj[facingDir].transform.position);
            Destroy(adjacentObj[facingDir]);
            audio.PlayOneShot(heartCloverSound, MenuScript.soundEffectsVolume);
            SetSpriteIndex(11);
            yield return new WaitForSeconds(0.2f);
        }
        else if (facingDir == 2) {
            SetSpriteIndex(5);
            yield return new WaitForSeconds(0.2f);
            AddItem(258, 1);
            AddEXP(0, 5);
            SpawnItemSprite(258, adjacentObj[facingDir].transform.position);
            Destroy(adjacentObj[facingDir]);
            audio.PlayOneShot(heartCloverSound, MenuScript.soundEffectsVolume);
            SetSpriteIndex(4);
            yield return new WaitForSeconds(0.2f);
            axeObj.SetActive(false);
        }
        else if (facingDir == 3) {
            SetSpriteIndex(8);
            yield return new WaitForSeconds(0.2f);
            AddItem(258, 1);
            AddEXP(0, 5);
            SpawnItemSprite(258, adjacentObj[facingDir].transform.position);
            Destroy(adjacentObj[facingDir]);
            audio.PlayOneShot(heartCloverSound, MenuScript.soundEffectsVolume);
            SetSpriteIndex(7);
            yield return new WaitForSeconds(0.2f);
            axeObj.SetActive(false);
        }
        AddToPersonalGoals("Hobby_Perform", 0);
        CheckQuestHobby(0);
        skinSpriteObj.GetComponent<Animator>().enabled = true;
        hairSpriteObj.GetComponent<Animator>().enabled = true;
        outfitSpriteObj.GetComponent<Animator>().enabled = true;
        itemsGathered++;
        yield return new WaitForSeconds(0.05f);
        AdjacentElevationCheck();
        // With a companion present and the player free, the companion faces the player and the
        // player turns toward the companion. The turn is chosen by position with a 0.05 tolerance,
        // checking below, then left, then above, else right. Example: companion at (2, 1) and
        // player at (2.5, 1) gives no vertical match, and 2.05 < 2.5 turns the player left.
        // BeginCloverTalk then starts with the hangout partner's name. This routine does not clear
        // interacting.
        if (!menuUnlock.activeSelf && !currentlyImmobilized && hangOutObj != null) {
            hangOutObj.SendMessage("FacePlayer", playerTransform.position);
            if (hangOutObj.transform.position.y + 0.05f < playerTransform.position.y) {
                StartCoroutine(Move(playerTransform.gameObject, "FaceDownFast"));
            }
            else if (hangOutObj.transform.position.x + 0.05f < playerTransform.position.x) {
                StartCoroutine(Move(playerTransform.gameObject, "FaceLeftFast"));
            }
            else if (hangOutObj.transform.position.y - 0.05f > playerTransform.position.y) {
                StartCoroutine(Move(playerTransform.gameObject, "FaceUpFast"));
            }
            else {
                StartCoroutine(Move(playerTransform.gameObject, "FaceRightFast"));
            }
            BeginCloverTalk(curTownsfolkHangingOutName);
        }
    }
}
