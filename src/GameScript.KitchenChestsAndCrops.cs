/*
 * Runs the player's hands-on actions as coroutines: pulling weeds, picking crops, chopping wood,
 * working the kitchen stations and opening the four kinds of chest. Most of them freeze the skin,
 * hair and outfit Animators. They then step through fixed pose indices chosen by facingDir with
 * 0.2 second waits, and act on adjacentObj[facingDir] or the passed object. The weed, crop, wood
 * and kitchen paths then turn the Animators back on and clear interacting so input can start the
 * next action. The shared flags interacting, openingChest and currentlyImmobilized, together with
 * the menuUnlock object, decide when control returns. Chest coroutines hand off to reward methods
 * that roll 0–99, and kitchen ingredients live in the nine-slot activeIngredients array that
 * RefreshActiveIngredients mirrors into the UI.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;

public partial class GameScript : MonoBehaviour
{
  /// <summary>
  /// Pulls the weed in adjacentObj[facingDir]: grants one of item 240 and AddEXP(0,1), spawns the
  /// pickup sprite and destroys the weed mid-animation. Every facing runs the same reward steps and
  /// only the pose indices differ: facing 0 uses 1 then 2, 1 uses 10 then 11, 2 uses 5 then 4, 3
  /// uses 8 then 7. A facingDir outside 0–3 skips straight to the shared tail, which still grants
  /// day EXP and counts a gathered item.
  /// </summary>
  private IEnumerator PickUpWeeds(){
    // The Animators are switched off so the poses set by SetSpriteIndex are not overwritten by the
    // running animation; they are switched back on near the end.
    skinSpriteObj.GetComponent<Animator>().enabled = false;
    hairSpriteObj.GetComponent<Animator>().enabled = false;
    outfitSpriteObj.GetComponent<Animator>().enabled = false;
    if(facingDir == 0){
      SetSpriteIndex(1);
      yield return new WaitForSeconds(0.2f);
      AddItem(240,1);
      AddEXP(0,1);
      // The spawn position is read from the weed before Destroy is called on it.
      SpawnItemSprite(240,adjacentObj[facingDir].transform.position);
      Destroy(adjacentObj[facingDir]);
      audio.PlayOneShot(weedSound,MenuScript.soundEffectsVolume);
      SetSpriteIndex(2);
      yield return new WaitForSeconds(0.2f);
    }else if(facingDir == 1){
      SetSpriteIndex(10);
      yield return new WaitForSeconds(0.2f);
      AddItem(240,1);
      AddEXP(0,1);
      SpawnItemSprite(240,adjacentObj[facingDir].transform.position);
      Destroy(adjacentObj[facingDir]);
      audio.PlayOneShot(weedSound,MenuScript.soundEffectsVolume);
      SetSpriteIndex(11);
      yield return new WaitForSeconds(0.2f);
    }else if(facingDir == 2){
      SetSpriteIndex(5);
      yield return new WaitForSeconds(0.2f);
      AddItem(240,1);
      AddEXP(0,1);
      SpawnItemSprite(240,adjacentObj[facingDir].transform.position);
      Destroy(adjacentObj[facingDir]);
      audio.PlayOneShot(weedSound,MenuScript.soundEffectsVolume);
      SetSpriteIndex(4);
      yield return new WaitForSeconds(0.2f);
      axeObj.SetActive(false);
    }else if(facingDir == 3){
      SetSpriteIndex(8);
      yield return new WaitForSeconds(0.2f);
      AddItem(240,1);
      AddEXP(0,1);
      SpawnItemSprite(240,adjacentObj[facingDir].transform.position);
      Destroy(adjacentObj[facingDir]);
      audio.PlayOneShot(weedSound,MenuScript.soundEffectsVolume);
      SetSpriteIndex(7);
      yield return new WaitForSeconds(0.2f);
      axeObj.SetActive(false);
    }
    // Shared tail that runs for every facing value: day EXP, the hobby personal goal and the quest
    // check are credited once per weed.
    AddDayEXP(3);
    AddToPersonalGoals("Hobby_Perform",0);
    CheckQuestHobby(0);
    skinSpriteObj.GetComponent<Animator>().enabled = true;
    hairSpriteObj.GetComponent<Animator>().enabled = true;
    outfitSpriteObj.GetComponent<Animator>().enabled = true;
    itemsGathered++;
    yield return new WaitForSeconds(0.05f);
    // Control returns to the player only when the unlock menu is closed and the player is not
    // immobilized; otherwise interacting stays true. The elevation check below runs either way.
    if(menuUnlock.activeSelf == false && currentlyImmobilized == false){
      interacting = false;
    }
    AdjacentElevationCheck();
  }

  /// <summary>
  /// Copies the nine activeIngredients slots into ingredientImage. A slot holding 0 counts as empty
  /// and shows transIngredient; any other value is used directly as an index into itemSprite. For
  /// example, slots {12,0,...} show itemSprite[12] and then the empty sprite.
  /// </summary>
  void RefreshActiveIngredients(){
    for(var i = 0; i < 9; i++){
      if(activeIngredients[i] != 0){
        ingredientImage[i].sprite = itemSprite[activeIngredients[i]];
      }else{
        ingredientImage[i].sprite = transIngredient;
      }
    }
  }


  /// <summary>
  /// Dispatches a kitchen interaction by the GameObject's name. The ingredient station removes or
  /// adds ingredients depending on which side of x = 110.15 the player stands. The Bubble, Sizzle
  /// and Chop stations play a cooking pose and call their Cook method, but only while facingDir is
  /// 2.
  /// </summary>
  private IEnumerator Kitchen(GameObject g){
    var t = 0;

    if(g.name == "Ingredients"){
      t = 0;
    }else if(g.name == "Bubble"){
      t = 1;
    }else if(g.name == "Sizzle"){
      t = 2;
    }else if(g.name == "Chop"){
      t = 3;
    }

    if(t == 0){
      // Below the threshold the station hands back an ingredient; at or above it the add menu
      // opens. With nothing to remove, or all nine slots full, interacting is simply released.
      if(playerTransform.position.x < 110.15f){
        if(GetTotalActiveIngredients() != 0){
          // RemoveIngredient clears interacting itself, so this branch does not.
          StartCoroutine(RemoveIngredient());
        }else{
          // The short wait keeps interacting set until a later frame before releasing it.
          yield return new WaitForSeconds(0.01f);
          interacting = false;  
        }     
      }else{
        if(GetTotalActiveIngredients() != 9){
          // This path leaves interacting true; this coroutine does not release it.
          AddIngredientMenu(g);
        }else{
          yield return new WaitForSeconds(0.01f);
          interacting = false;  
        } 
      }
    }else{
      skinSpriteObj.GetComponent<Animator>().enabled = false;
      hairSpriteObj.GetComponent<Animator>().enabled = false;
      outfitSpriteObj.GetComponent<Animator>().enabled = false;
      // Cooking only happens when facingDir is 2. Any other facing restores the Animators and
      // releases interacting without cooking.
      if(facingDir == 2){
        SetSpriteIndex(5);
        yield return new WaitForSeconds(0.2f);
        // KitchenAnim is sent and the sound plays before the level check, so a locked Sizzle or
        // Chop station still animates and sounds before the error message appears.
        g.SendMessage("KitchenAnim");
        if(t == 1){
          audio.PlayOneShot(bubbleSound,MenuScript.soundEffectsVolume);
          CookBubblePot();
        }else if(t == 2){
          audio.PlayOneShot(sizzleSound,MenuScript.soundEffectsVolume);
          // lev[0] is the level GetUpgradeLevelAndRemainder derives from structureUpgradeEXP[20].
          // Sizzle needs 3 or more and Chop needs 6 or more, so a level of 4 allows Sizzle but not
          // Chop.
          var lev = GetUpgradeLevelAndRemainder(structureUpgradeEXP[20]);
          if(lev[0]>=3){
            CookSizzlePan();
          }else{
            ErrorMessage("我得先升级酒馆才行！");
          }
        }else if(t == 3){
          audio.PlayOneShot(chopCookSound,MenuScript.soundEffectsVolume);
          var lev = GetUpgradeLevelAndRemainder(structureUpgradeEXP[20]);
          if(lev[0]>=6){
            CookChopBoard();
          }else{
            ErrorMessage("我得先升级酒馆才行！");
          }
        }
        SetSpriteIndex(4);
        yield return new WaitForSeconds(0.2f);
        axeObj.SetActive(false);
        skinSpriteObj.GetComponent<Animator>().enabled = true;
        hairSpriteObj.GetComponent<Animator>().enabled = true;
        outfitSpriteObj.GetComponent<Animator>().enabled = true;
        yield return new WaitForSeconds(0.05f);
        // Unlike the weed path, immobilization is not checked here, and the elevation check only
        // runs when interacting is released.
        if(menuUnlock.activeSelf == false){
          interacting = false;
          AdjacentElevationCheck();
        }
      }else{
        skinSpriteObj.GetComponent<Animator>().enabled = true;
        hairSpriteObj.GetComponent<Animator>().enabled = true;
        outfitSpriteObj.GetComponent<Animator>().enabled = true;
        yield return new WaitForSeconds(0.01f);
        interacting = false;  
      }
    }
    
  }

  /// <summary>
  /// Takes back the highest-numbered filled ingredient slot. It scans from 8 down to 0, empties the
  /// first non-zero slot and returns that item to inventory. Example: slots {12,7,0,...,0} stop at
  /// i=1, so item 7 is returned and slot 1 becomes 0. Kitchen only starts this while at least one
  /// slot is non-zero.
  /// </summary>
  private IEnumerator RemoveIngredient(){
    audio.PlayOneShot(removeIngredientSound,MenuScript.soundEffectsVolume);
    var id = -1;
    for(var i = 8; i >= 0; i--){
      if(activeIngredients[i] != 0){
        id = activeIngredients[i];
        activeIngredients[i] = 0;
        break;
      }
    }
    AddItem(id,1);
    SpawnItemSprite(id,adjacentObj[facingDir].transform.position);
    // The UI is refreshed after the slot is cleared so the emptied slot shows transIngredient.
    RefreshActiveIngredients();
    yield return new WaitForSeconds(0.01f);
    interacting = false;  
  }

  /// <summary>
  /// Opens a placed chest whose reward is stored per tile, using the index from GetTrueTileIndex to
  /// read chestRewardID and chestRewardQ. A non-negative ID gives q of that item and sends its
  /// sprite to the chest's OpenChest receiver; a negative ID gives q dewdrops instead. The four
  /// facing branches differ only in pose indices. This coroutine does not re-enable the Animators
  /// or reset openingChest or interacting itself.
  /// </summary>
  private IEnumerator OpenChest(GameObject g){
    skinSpriteObj.GetComponent<Animator>().enabled = false;
    hairSpriteObj.GetComponent<Animator>().enabled = false;
    outfitSpriteObj.GetComponent<Animator>().enabled = false;
    if(facingDir == 0){
      SetSpriteIndex(1);
      yield return new WaitForSeconds(0.2f);
      // openingChest guards the reward: once it is set, further calls only play the pose and grant
      // nothing, and this coroutine never sets it back to false.
      if(openingChest == false){
        openingChest = true;
        curChestObj = g;
        var pos = GetTrueTileIndex(g.transform.position);
        // curChestIndex keeps the tile index; the random-reward chest coroutines store -1 here
        // instead.
        curChestIndex = pos;
        audio.PlayOneShot(chestSound,MenuScript.soundEffectsVolume);
        var r = chestRewardID[pos];
        var q = chestRewardQ[pos];
        if(chestRewardID[pos]>=0){
          chestRewardName = GetItemName(chestRewardID[pos]);
          curChestObj.SendMessage("OpenChest",itemSprite[r]);
          AddItem(r,q);
        }else{
          chestRewardName = "Dewdrop";
          curChestObj.SendMessage("OpenChest",dewdropSprite);
          AddDewdrops(q);
        }
      }
      SetSpriteIndex(2);
      yield return new WaitForSeconds(0.2f);
    }else if(facingDir == 1){
      SetSpriteIndex(10);
      yield return new WaitForSeconds(0.2f);
      if(openingChest == false){
        openingChest = true;
        curChestObj = g;
        var pos = GetTrueTileIndex(g.transform.position);
        curChestIndex = pos;
        audio.PlayOneShot(chestSound,MenuScript.soundEffectsVolume);
        var r = chestRewardID[pos];
        var q = chestRewardQ[pos];
        if(chestRewardID[pos]>=0){
          chestRewardName = GetItemName(chestRewardID[pos]);
          curChestObj.SendMessage("OpenChest",itemSprite[r]);
          AddItem(r,q);
        }else{
          chestRewardName = "Dewdrop";
          curChestObj.SendMessage("OpenChest",dewdropSprite);
          AddDewdrops(q);
        }
      }
      SetSpriteIndex(11);
      yield return new WaitForSeconds(0.2f);
    }else if(facingDir == 2){
      SetSpriteIndex(5);
      yield return new WaitForSeconds(0.2f);
      if(openingChest == false){
        openingChest = true;
        curChestObj = g;
        var pos = GetTrueTileIndex(g.transform.position);
        curChestIndex = pos;
        audio.PlayOneShot(chestSound,MenuScript.soundEffectsVolume);
        var r = chestRewardID[pos];
        var q = chestRewardQ[pos];
        if(chestRewardID[pos]>=0){
          chestRewardName = GetItemName(chestRewardID[pos]);
          curChestObj.SendMessage("OpenChest",itemSprite[r]);
          AddItem(r,q);
        }else{
          chestRewardName = "Dewdrop";
          curChestObj.SendMessage("OpenChest",dewdropSprite);
          AddDewdrops(q);
        }
      }
      SetSpriteIndex(4);
      yield return new WaitForSeconds(0.2f);
    }else if(facingDir == 3){
      SetSpriteIndex(8);
      yield return new WaitForSeconds(0.2f);
      if(openingChest == false){
        openingChest = true;
        curChestObj = g;
        var pos = GetTrueTileIndex(g.transform.position);
        curChestIndex = pos;
        audio.PlayOneShot(chestSound,MenuScript.soundEffectsVolume);
        var r = chestRewardID[pos];
        var q = chestRewardQ[pos];
        if(chestRewardID[pos]>=0){
          chestRewardName = GetItemName(chestRewardID[pos]);
          curChestObj.SendMessage("OpenChest",itemSprite[r]);
          AddItem(r,q);
        }else{
          chestRewardName = "Dewdrop";
          curChestObj.SendMessage("OpenChest",dewdropSprite);
          AddDewdrops(q);
        }
      }
      SetSpriteIndex(7);
      yield return new WaitForSeconds(0.2f);
    }
  }

  /// <summary>
  /// Same pose sequence and openingChest guard as OpenChest, but the reward comes from
  /// GetFancyChestReward and curChestIndex is -1 because there is no per-tile reward entry.
  /// </summary>
  private IEnumerator OpenFancyChest(GameObject g){
    skinSpriteObj.GetComponent<Animator>().enabled = false;
    hairSpriteObj.GetComponent<Animator>().enabled = false;
    outfitSpriteObj.GetComponent<Animator>().enabled = false;
    if(facingDir == 0){
      SetSpriteIndex(1);
      yield return new WaitForSeconds(0.2f);
      if(openingChest == false){
        openingChest = true;
        curChestObj = g;
        curChestIndex = -1;
        audio.PlayOneShot(chestSound,MenuScript.soundEffectsVolume);
        GetFancyChestReward();
      }
      SetSpriteIndex(2);
      yield return new WaitForSeconds(0.2f);
    }else if(facingDir == 1){
      SetSpriteIndex(10);
      yield return new WaitForSeconds(0.2f);
      if(openingChest == false){
        openingChest = true;
        curChestObj = g;
        curChestIndex = -1;
        audio.PlayOneShot(chestSound,MenuScript.soundEffectsVolume);
        GetFancyChestReward();
      }
      SetSpriteIndex(11);
      yield return new WaitForSeconds(0.2f);
    }else if(facingDir == 2){
      SetSpriteIndex(5);
      yield return new WaitForSeconds(0.2f);
      if(openingChest == false){
        openingChest = true;
        curChestObj = g;
        curChestIndex = -1;
        audio.PlayOneShot(chestSound,MenuScript.soundEffectsVolume);
        GetFancyChestReward();
      }
      SetSpriteIndex(4);
      yield return new WaitForSeconds(0.2f);
    }else if(facingDir == 3){
      SetSpriteIndex(8);
      yield return new WaitForSeconds(0.2f);
      if(openingChest == false){
        openingChest = true;
        curChestObj = g;
        curChestIndex = -1;
        audio.PlayOneShot(chestSound,MenuScript.soundEffectsVolume);
        GetFancyChestReward();
      }
      SetSpriteIndex(7);
      yield return new WaitForSeconds(0.2f);
    }
  }

  /// <summary>
  /// Forest variant of OpenFancyChest; only the reward roll differs.
  /// </summary>
  private IEnumerator OpenForestChest(GameObject g){
    skinSpriteObj.GetComponent<Animator>().enabled = false;
    hairSpriteObj.GetComponent<Animator>().enabled = false;
    outfitSpriteObj.GetComponent<Animator>().enabled = false;
    if(facingDir == 0){
      SetSpriteIndex(1);
      yield return new WaitForSeconds(0.2f);
      if(openingChest == false){
        openingChest = true;
        curChestObj = g;
        curChestIndex = -1;
        audio.PlayOneShot(chestSound,MenuScript.soundEffectsVolume);
        GetForestChestReward();
      }
      SetSpriteIndex(2);
      yield return new WaitForSeconds(0.2f);
    }else if(facingDir == 1){
      SetSpriteIndex(10);
      yield return new WaitForSeconds(0.2f);
      if(openingChest == false){
        openingChest = true;
        curChestObj = g;
        curChestIndex = -1;
        audio.PlayOneShot(chestSound,MenuScript.soundEffectsVolume);
        GetForestChestReward();
      }
      SetSpriteIndex(11);
      yield return new WaitForSeconds(0.2f);
    }else if(facingDir == 2){
      SetSpriteIndex(5);
      yield return new WaitForSeconds(0.2f);
      if(openingChest == false){
        openingChest = true;
        curChestObj = g;
        curChestIndex = -1;
        audio.PlayOneShot(chestSound,MenuScript.soundEffectsVolume);
        GetForestChestReward();
      }
      SetSpriteIndex(4);
      yield return new WaitForSeconds(0.2f);
    }else if(facingDir == 3){
      SetSpriteIndex(8);
      yield return new WaitForSeconds(0.2f);
      if(openingChest == false){
        openingChest = true;
        curChestObj = g;
        curChestIndex = -1;
        audio.PlayOneShot(chestSound,MenuScript.soundEffectsVolume);
        GetForestChestReward();
      }
      SetSpriteIndex(7);
      yield return new WaitForSeconds(0.2f);
    }
  }

  /// <summary>
  /// Cavern variant of OpenFancyChest; only the reward roll differs.
  /// </summary>
  private IEnumerator OpenCavernChest(GameObject g){
    skinSpriteObj.GetComponent<Animator>().enabled = false;
    hairSpriteObj.GetComponent<Animator>().enabled = false;
    outfitSpriteObj.GetComponent<Animator>().enabled = false;
    if(facingDir == 0){
      SetSpriteIndex(1);
      yield return new WaitForSeconds(0.2f);
      if(openingChest == false){
        openingChest = true;
        curChestObj = g;
        curChestIndex = -1;
        audio.PlayOneShot(chestSound,MenuScript.soundEffectsVolume);
        GetCavernChestReward();
      }
      SetSpriteIndex(2);
      yield return new WaitForSeconds(0.2f);
    }else if(facingDir == 1){
      SetSpriteIndex(10);
      yield return new WaitForSeconds(0.2f);
      if(openingChest == false){
        openingChest = true;
        curChestObj = g;
        curChestIndex = -1;
        audio.PlayOneShot(chestSound,MenuScript.soundEffectsVolume);
        GetCavernChestReward();
      }
      SetSpriteIndex(11);
      yield return new WaitForSeconds(0.2f);
    }else if(facingDir == 2){
      SetSpriteIndex(5);
      yield return new WaitForSeconds(0.2f);
      if(openingChest == false){
        openingChest = true;
        curChestObj = g;
        curChestIndex = -1;
        audio.PlayOneShot(chestSound,MenuScript.soundEffectsVolume);
        GetCavernChestReward();
      }
      SetSpriteIndex(4);
      yield return new WaitForSeconds(0.2f);
    }else if(facingDir == 3){
      SetSpriteIndex(8);
      yield return new WaitForSeconds(0.2f);
      if(openingChest == false){
        openingChest = true;
        curChestObj = g;
        curChestIndex = -1;
        audio.PlayOneShot(chestSound,MenuScript.soundEffectsVolume);
        GetCavernChestReward();
      }
      SetSpriteIndex(7);
      yield return new WaitForSeconds(0.2f);
    }
  }

  /// <summary>
  /// Rolls r in 0–99 (the integer Random.Range excludes its upper bound) and picks a band. 0–4 (5%)
  /// unlocks an entry, 5–49 (45%) gives 25 dewdrops, 50–89 (40%) gives item 280 and 90–99 (10%)
  /// gives item 281. The result sprite goes to curChestObj, so the caller must set curChestObj
  /// first.
  /// </summary>
  void GetFancyChestReward(){
    var r = UnityEngine.Random.Range(0,100);
    if (r < 5){
      // The unlock band walks a fixed list of discoverLevel entries and unlocks the first one
      // still at 0, after which the chest shows the trans sprite. Only when every entry is already
      // non-zero does doNext become true, paying 100 dewdrops with the dewdrop sprite instead.
      var doNext = false;
      if(discoverLevel[262] == 0){
        Unlock(262);
      }else if(discoverLevel[302] == 0){
        Unlock(302);
      }else if(discoverLevel[342] == 0){
        Unlock(342);
      }else if(discoverLevel[382] == 0){
        Unlock(382);
      }else if(discoverLevel[422] == 0){
        Unlock(422);
      }else if(discoverLevel[462] == 0){
        Unlock(462);
      }else if(discoverLevel[542] == 0){
        Unlock(542);
      }else if(discoverLevel[263] == 0){
        Unlock(263);
      }else if(discoverLevel[303] == 0){
        Unlock(303);
      }else if(discoverLevel[343] == 0){
        Unlock(343);
      }else if(discoverLevel[383] == 0){
        Unlock(383);
      }else if(discoverLevel[423] == 0){
        Unlock(423);
      }else if(discoverLevel[463] == 0){
        Unlock(463);
      }else if(discoverLevel[543] == 0){
        Unlock(543);
      }else{
        doNext = true;
        AddDewdrops(100);
      }
      if(doNext){
        curChestObj.SendMessage("OpenChest",dewdropSprite);
      }else{
        curChestObj.SendMessage("OpenChest",trans);
      }
    }else if (r < 50){
      AddDewdrops(25);
      curChestObj.SendMessage("OpenChest",dewdropSprite);
    }else if (r < 90){
      AddItem(280,1);
      curChestObj.SendMessage("OpenChest",itemSprite[280]);
    }else if (r < 100){
      AddItem(281,1);
      curChestObj.SendMessage("OpenChest",itemSprite[281]);
    }
  }

  /// <summary>
  /// Forest roll: r == 0 (1%) runs the unlock chain over its own seven entries, and 1–79 (79%)
  /// gives 10 dewdrops. 80–89 (10%) gives 1–3 of a random item 40–42, and 90–99 (10%) gives 1–3 of
  /// a random item 0–2. Example: r = 85 with Range(40,43) returning 41 gives item 41.
  /// </summary>
  void GetForestChestReward(){
    var r = UnityEngine.Random.Range(0,100);
    if (r == 0){
      var doNext = false;
      if(discoverLevel[265] == 0){
        Unlock(265);
      }else if(discoverLevel[305] == 0){
        Unlock(305);
      }else if(discoverLevel[345] == 0){
        Unlock(345);
      }else if(discoverLevel[385] == 0){
        Unlock(385);
      }else if(discoverLevel[425] == 0){
        Unlock(425);
      }else if(discoverLevel[465] == 0){
        Unlock(465);
      }else if(discoverLevel[545] == 0){
        Unlock(545);
      }else{
        doNext = true;
        AddDewdrops(100);
      }
      if(doNext){
        curChestObj.SendMessage("OpenChest",dewdropSprite);
      }else{
        curChestObj.SendMessage("OpenChest",trans);
      }
    }else if (r < 80){
      AddDewdrops(10);
      curChestObj.SendMessage("OpenChest",dewdropSprite);
    }else if (r < 90){
      var id = UnityEngine.Random.Range(40,43);
      // Range(1,4) yields a quantity of 1, 2 or 3.
      AddItem(id,UnityEngine.Random.Range(1,4));
      curChestObj.SendMessage("OpenChest",itemSprite[id]);
    }else{
      var id = UnityEngine.Random.Range(0,3);
      AddItem(id,UnityEngine.Random.Range(1,4));
      curChestObj.SendMessage("OpenChest",itemSprite[id]);
    }
  }

  /// <summary>
  /// Cavern roll: same bands and 40–42 item range as the forest chest, but 90–99 gives 1–3 of a
  /// random item 80–83 from Range(80,84).
  /// </summary>
  void GetCavernChestReward(){
    var r = UnityEngine.Random.Range(0,100);
    if (r == 0){
      var doNext = false;
      if(discoverLevel[266] == 0){
        Unlock(266);
      }else if(discoverLevel[306] == 0){
        Unlock(306);
      }else if(discoverLevel[346] == 0){
        Unlock(346);
      }else if(discoverLevel[386] == 0){
        Unlock(386);
      }else if(discoverLevel[426] == 0){
        Unlock(426);
      }else if(discoverLevel[466] == 0){
        Unlock(466);
      }else if(discoverLevel[546] == 0){
        Unlock(546);
      }else{
        // Every listed entry is already discovered, so the chest falls back to 100 dewdrops.
        doNext = true;
        AddDewdrops(100);
      }
      if(doNext){
        curChestObj.SendMessage("OpenChest",dewdropSprite);
      }else{
        curChestObj.SendMessage("OpenChest",trans);
      }
    }else if (r < 80){
      AddDewdrops(10);
      curChestObj.SendMessage("OpenChest",dewdropSprite);
    }else if (r < 90){
      var id = UnityEngine.Random.Range(40,43);
      AddItem(id,UnityEngine.Random.Range(1,4));
      curChestObj.SendMessage("OpenChest",itemSprite[id]);
    }else if (r < 100){
      var id = UnityEngine.Random.Range(80,84);
      AddItem(id,UnityEngine.Random.Range(1,4));
      curChestObj.SendMessage("OpenChest",itemSprite[id]);
    }
  }

  /// <summary>
  /// Harvests the crop in adjacentObj[facingDir] by sending it a Request message; what the crop
  /// yields is decided by that object's receiver, not here. It uses the same pose indices per
  /// facing as PickUpWeeds.
  /// </summary>
  private IEnumerator PickCrop(){
    skinSpriteObj.GetComponent<Animator>().enabled = false;
    hairSpriteObj.GetComponent<Animator>().enabled = false;
    outfitSpriteObj.GetComponent<Animator>().enabled = false;
    if(facingDir == 0){
      SetSpriteIndex(1);
      yield return new WaitForSeconds(0.2f);
      audio.PlayOneShot(treeSound,MenuScript.soundEffectsVolume);
      ParticleWood(adjacentObj[facingDir].transform.position);
      adjacentObj[facingDir].SendMessage("Request");
      SetSpriteIndex(2);
      yield return new WaitForSeconds(0.2f);
    }else if(facingDir == 1){
      SetSpriteIndex(10);
      yield return new WaitForSeconds(0.2f);
      ParticleWood(adjacentObj[facingDir].transform.position);
      audio.PlayOneShot(treeSound,MenuScript.soundEffectsVolume);
      adjacentObj[facingDir].SendMessage("Request");
      SetSpriteIndex(11);
      yield return new WaitForSeconds(0.2f);
    }else if(facingDir == 2){
      SetSpriteIndex(5);
      yield return new WaitForSeconds(0.2f);
      ParticleWood(adjacentObj[facingDir].transform.position);
      audio.PlayOneShot(treeSound,MenuScript.soundEffectsVolume);
      adjacentObj[facingDir].SendMessage("Request");
      SetSpriteIndex(4);
      yield return new WaitForSeconds(0.2f);
      axeObj.SetActive(false);
    }else if(facingDir == 3){
      SetSpriteIndex(8);
      yield return new WaitForSeconds(0.2f);
      ParticleWood(adjacentObj[facingDir].transform.position);
      audio.PlayOneShot(treeSound,MenuScript.soundEffectsVolume);
      adjacentObj[facingDir].SendMessage("Request");
      SetSpriteIndex(7);
      yield return new WaitForSeconds(0.2f);
      axeObj.SetActive(false);
    }
    skinSpriteObj.GetComponent<Animator>().enabled = true;
    hairSpriteObj.GetComponent<Animator>().enabled = true;
    outfitSpriteObj.GetComponent<Animator>().enabled = true;
    yield return new WaitForSeconds(0.05f);
    // Elevation is rechecked only when control is handed back. If the menu is open or the player
    // is immobilized, both steps are skipped.
    if(menuUnlock.activeSelf == false && currentlyImmobilized == false){
      interacting = false;
      AdjacentElevationCheck();
    }
}

  /// <summary>
  /// Chops the object in adjacentObj[facingDir]: shows the axe, plays a two-frame swing, sends
  /// Request to the target and then decides whether to chain another chop. Each facing f uses
  /// axeSprite[2f] for the first frame and axeSprite[2f+1] for the second. Poses run in reverse
  /// order to PickCrop, so facing 0 goes 2 then 1.
  /// </summary>
  private IEnumerator ChopWood(){
    axeObj.SetActive(true);
    skinSpriteObj.GetComponent<Animator>().enabled = false;
    hairSpriteObj.GetComponent<Animator>().enabled = false;
    outfitSpriteObj.GetComponent<Animator>().enabled = false;
    if(facingDir == 0){
      SetSpriteIndex(2);
      // The axe's local z is -0.001 or 0.001 depending on facing; facing 2 changes from -0.001 to
      // 0.001 between its two frames.
      axeObj.transform.localPosition = new Vector3(0,-0.06f,-0.001f);
      axeObj.GetComponent<SpriteRenderer>().sprite = axeSprite[0];
      yield return new WaitForSeconds(0.2f);
      audio.PlayOneShot(chopSound,MenuScript.soundEffectsVolume);
      ParticleWood(adjacentObj[facingDir].transform.position);
      adjacentObj[facingDir].SendMessage("Request");
      axeObj.GetComponent<SpriteRenderer>().sprite = axeSprite[1];
      SetSpriteIndex(1);
      yield return new WaitForSeconds(0.2f);
      axeObj.SetActive(false);
    }else if(facingDir == 1){
      axeObj.transform.localPosition = new Vector3(0,-0.06f,0.001f);
      axeObj.GetComponent<SpriteRenderer>().sprite = axeSprite[2];
      SetSpriteIndex(11);
      yield return new WaitForSeconds(0.2f);
      ParticleWood(adjacentObj[facingDir].transform.position);
      audio.PlayOneShot(chopSound,MenuScript.soundEffectsVolume);
      adjacentObj[facingDir].SendMessage("Request");
      axeObj.GetComponent<SpriteRenderer>().sprite = axeSprite[3];
      SetSpriteIndex(10);
      yield return new WaitForSeconds(0.2f);
      axeObj.SetActive(false);
    }else if(facingDir == 2){
      axeObj.transform.localPosition = new Vector3(0,-0.06f,-0.001f);
      axeObj.GetComponent<SpriteRenderer>().sprite = axeSprite[4];
      SetSpriteIndex(4);
      yield return new WaitForSeconds(0.2f);
      ParticleWood(adjacentObj[facingDir].transform.position);
      audio.PlayOneShot(chopSound,MenuScript.soundEffectsVolume);
      adjacentObj[facingDir].SendMessage("Request");
      axeObj.transform.localPosition = new Vector3(0,-0.06f,0.001f);
      axeObj.GetComponent<SpriteRenderer>().sprite = axeSprite[5];
      SetSpriteIndex(5);
      yield return new WaitForSeconds(0.2f);
      axeObj.SetActive(false);
    }else if(facingDir == 3){
      axeObj.transform.localPosition = new Vector3(0,-0.06f,0.001f);
      axeObj.GetComponent<SpriteRenderer>().sprite = axeSprite[6];
      SetSpriteIndex(7);
      yield return new WaitForSeconds(0.2f);
      ParticleWood(adjacentObj[facingDir].transform.position);
      audio.PlayOneShot(chopSound,MenuScript.soundEffectsVolume);
      adjacentObj[facingDir].SendMessage("Request");
      axeObj.GetComponent<SpriteRenderer>().sprite = axeSprite[7];
      SetSpriteIndex(8);
      yield return new WaitForSeconds(0.2f);
      axeObj.SetActive(false);
    }
    skinSpriteObj.GetComponent<Animator>().enabled = true;
    hairSpriteObj.GetComponent<Animator>().enabled = true;
    outfitSpriteObj.GetComponent<Animator>().enabled = true;
    // AdjacentObjectCheck runs after the swing, so the chained Interact below reads adjacentObj as
    // refreshed after the Request.
    yield return new WaitForSeconds(0.1f);
    AdjacentObjectCheck();
    AdjacentElevationCheck();
    yield return new WaitForSeconds(0.01f);
    // Holding Submit keeps chopping: interacting is cleared and Interact is called at once, but
    // only while dayEXP is below maxDayEXP. Otherwise control returns unless the player is
    // immobilized; menuUnlock is not checked on this path.
    if(Input.GetButton("Submit") && dayEXP < maxDayEXP){
      interacting = false;
      Interact();
    }else if(currentlyImmobilized == false){
      interacting = false;
    }
  }


  
}
