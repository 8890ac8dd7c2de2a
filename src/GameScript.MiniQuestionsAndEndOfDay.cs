/*
 * Handles the answers to the small yes/no prompts (sleeping, removing a placed object, donating to
 * the museum) and runs the day change that sleeping starts. GoToSleep fades out and starts
 * EndOfDay, which adds the day's temporary townsfolk and hobby experience to the totals and
 * animates one card per gain through six shared slots. EndOfDayNext then starts NewDayMenu, which
 * advances the date, announces and sets up any calendar event, and shows a rested or tired
 * message. EndOfDay and ShowExpCard coordinate through expSlotStatus: 0 is free, 1 is animating
 * and 2 is finished. The rest covers the town beauty appraisal animation, the level curve in
 * GetHeartExpPackage and typewriter-style dialogue.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using Rewired;
using Random = UnityEngine.Random;

public partial class GameScript : MonoBehaviour {

    /// <summary>
    /// Branches on miniQuestionType: 0 sleeps, 1 removes objectToDestroy with a refund, 2 donates.
    /// Any other value only closes the panel. The panel is closed and the flags are released on
    /// every path.
    /// </summary>
    public void YesToMiniQuestion()
    {
      if (this.miniQuestionType == 0)
      {
        // interacting is raised before the sleep coroutine starts. StopAnsweringMiniQuestion,
        // started below, clears it again after 0.1 s, and NewDayMenu raises it once more later.
        GameScript.interacting = true;
        this.goodNightsSleep = true;
        this.StartCoroutine(this.GoToSleep());
      }
      else if (this.miniQuestionType == 1)
      {
        this.audio.PlayOneShot(this.destroySound, MenuScript.soundEffectsVolume);
        // The refund is looked up from the discover-level index of the object's name and paid
        // before any branch, so every removal returns materials.
        int discoverLevel = this.GetDiscoverLevel(this.objectToDestroy.name);
        this.RefundMaterials(this.GetBuildItemCost(discoverLevel));
        // These three named structures are deactivated rather than destroyed. Each resets its own
        // fixed discoverLevel entry to 1.
        if (this.objectToDestroy.name == "Marketplace")
        {
          GameScript.discoverLevel[164] = 1;
          this.objectToDestroy.SetActive(false);
          this.objectToDestroy = (GameObject) null;
          // The marketplace is also referenced from townsfolkHouseObj slot 24, so that reference
          // is cleared as well.
          this.townsfolkHouseObj[24] = (GameObject) null;
        }
        else if (this.objectToDestroy.name == "Town Square")
        {
          GameScript.discoverLevel[170] = 1;
          this.objectToDestroy.SetActive(false);
          this.objectToDestroy = (GameObject) null;
        }
        else if (this.objectToDestroy.name == "Air Balloon Platform")
        {
          GameScript.discoverLevel[168] = 1;
          this.objectToDestroy.SetActive(false);
          this.objectToDestroy = (GameObject) null;
        }
        else
        {
          this.sayingYesToMiniQuestion = true;
          // Houses and structures own an interior object found by house number. House 21's
          // interior is only hidden, and only when it exists; any other interior is destroyed.
          if (this.objectToDestroy.tag == "house" || this.objectToDestroy.tag == "structure")
          {
            int houseNum = this.GetHouseNum(this.objectToDestroy.name);
            if (houseNum == 21 && this.IndoorParentObj[houseNum] != (GameObject) null)
              this.IndoorParentObj[houseNum].SetActive(false);
            else
              UnityEngine.Object.Destroy((UnityEngine.Object) this.IndoorParentObj[houseNum]);
          }
          // The object's own discoverLevel entry is set to 1, the same value the three special
          // cases above use.
          GameScript.discoverLevel[discoverLevel] = 1;
          // Removing a desk clears the desk flag of the house the player is currently in.
          if (this.objectToDestroy.name == "Desk")
            GameScript.townsfolkHasDesk[GameScript.curHouse] = 0;
          // Unity's Destroy is deferred to the end of the frame, so the object is still valid for
          // the rest of this call.
          UnityEngine.Object.Destroy((UnityEngine.Object) this.objectToDestroy);
        }
      }
      else if (this.miniQuestionType == 2)
      {
        this.sayingYesToMiniQuestion = true;
        this.DonateToMuseum();
      }
      this.panelMiniQuestion.SetActive(false);
      this.StartCoroutine(this.StopAnsweringMiniQuestion());
    }

    /// <summary>
    /// The guard makes a repeat donation of the same id do nothing, so inventory is never taken
    /// twice for one item.
    /// </summary>
    private void DonateToMuseum()
    {
      if (this.museumDonatedItem[this.potentialDonationID])
        return;
      this.inventory[this.potentialDonationID]--;
      this.museumDonatedItem[this.potentialDonationID] = true;
      this.audio.PlayOneShot(this.museumDonateSound, MenuScript.soundEffectsVolume);
      // This picks the room to redraw. In room 0 with the player at y 1.5, the front room is
      // refreshed; at y 4, or in any other room, RefreshMuseumRoom runs.
      if (this.curMuseumRoom == 0 && (double) this.playerTransform.position.y < 3.0)
        this.RefreshMuseumFrontRoom();
      else
        this.RefreshMuseumRoom();
      // The count rises only after a donation has actually gone through.
      ++this.museumDonations;
    }

    private void GetTotalMuseumDonations()
    {
    }

    /// <summary>
    /// Declining takes no action; it only closes the panel and releases the flags the same way as
    /// YesToMiniQuestion.
    /// </summary>
    public void NoToMiniQuestion()
    {
      this.panelMiniQuestion.SetActive(false);
      this.StartCoroutine(this.StopAnsweringMiniQuestion());
    }

    /// <summary>
    /// Both flags are cleared only after a 0.1 s wait, so for that window other code still sees an
    /// interaction in progress.
    /// </summary>
    private IEnumerator StopAnsweringMiniQuestion()
    {
      yield return (object) new WaitForSeconds(0.1f);
      GameScript.answeringMiniQuestion = false;
      GameScript.interacting = false;
    }

    private void CloseAllMenus()
    {
      this.menuDonate.SetActive(false);
      this.menuRecipes.SetActive(false);
      this.menuBuy.SetActive(false);
      this.menuInventory.SetActive(false);
      this.menuMail.SetActive(false);
      this.menuInteract.SetActive(false);
      this.menuTalk.SetActive(false);
      this.menuCoffeeShop.SetActive(false);
      this.menuAirBalloon.SetActive(false);
    }

    /// <summary>
    /// Any hangout is ended and every menu closed before the fade. After 0.65 s EndOfDay runs as
    /// its own coroutine; GoToSleep does not wait for it.
    /// </summary>
    private IEnumerator GoToSleep()
    {
      if (this.hangingOut)
        this.StopHangout();
      this.CloseAllMenus();
      this.FadeOut();
      yield return (object) new WaitForSeconds(0.65f);
      this.StartCoroutine(this.EndOfDay());
    }

    private void SkipEndOfDay()
    {
    }

    /// <summary>
    /// Called from the end-of-day confirm button, which EndOfDay only shows after every experience
    /// card has finished.
    /// </summary>
    public void EndOfDayNext()
    {
      this.menuEndOfDay.SetActive(false);
      this.musicBox.SendMessage("PlayDay");
      this.StartCoroutine(this.NewDayMenu());
    }

    /// <summary>
    /// appraising blocks a second appraisal while OldTownBeauty is still animating; OldTownBeauty
    /// clears it when done. The selection is cleared and the button hidden before the animation
    /// starts.
    /// </summary>
    public void Appraise()
    {
      if (this.appraising)
        return;
      this.appraising = true;
      this.audio.PlayOneShot(this.mailSound, MenuScript.soundEffectsVolume);
      this.SetButton((GameObject) null);
      this.bAppraise.SetActive(false);
      this.StartCoroutine(this.OldTownBeauty());
    }

    /// <summary>
    /// Weeks are 7 days and seasons 28. For example, day 3, week 1, season 2 gives 3 + 7 + 56 = 66.
    /// </summary>
    private int GetDayOfYear()
    {
      return GameScript.day + GameScript.week * 7 + GameScript.season * 28;
    }

    private IEnumerator NewDayMenu()
    {
      // The date must be advanced first, because the texts below read the new day, week and
      // season.
      this.IncreaseDate();
      GameScript.interacting = true;
      this.panelEvent.SetActive(false);
      this.txtNewDay.text = this.GetDayName(GameScript.day);
      // The day within the season is week * 7 + day; week 2, day 4 shows "Day 18".
      this.txtNewDaySeason.text = "Day " + (GameScript.week * 7 + GameScript.day) + " of " + this.GetSeasonName(GameScript.season);
      this.menuNewDay.SetActive(true);
      yield return (object) new WaitForSeconds(1f);
      // CheckForEventToday also fills the event panel and event data. The title card stays up 2 s
      // on an event day and 0.4 s otherwise.
      if (this.CheckForEventToday())
        yield return (object) new WaitForSeconds(2f);
      else
        yield return (object) new WaitForSeconds(0.4f);
      this.menuNewDay.GetComponent<Animation>().Play("menunewday2");
      yield return (object) new WaitForSeconds(1.2f);
      this.menuNewDay.SetActive(false);
      yield return (object) new WaitForSeconds(0.1f);
      // NewDay runs while the screen is still faded out, before the fade-in below.
      this.NewDay();
      yield return (object) new WaitForSeconds(0.65f);
      int todaysEvent = this.GetTodaysEvent();
      GameScript.Current_Event = todaysEvent;
      // The event cutscene plays at most once per day, and only when there is an event and the
      // object in townsfolkHouseObj slot 30 exists and is active.
      if (!this.showedEventCutsceneToday && todaysEvent > 0 && this.townsfolkHouseObj[30] != null && this.townsfolkHouseObj[30].activeSelf)
      {
        GameScript.canHangOutToday = false;
        // Events 121–133 and 141–153 each match townsfolk 1–13. That person is moved next to the
        // town square, and their romance level becomes timesDated * 4; for example, event 125 with
        // 3 dates sets townsfolk 5 to 12.
        for (int index = 1; index < 14; ++index)
        {
          if (todaysEvent == 120 + index || todaysEvent == 140 + index)
          {
            this.spawnedTownsfolkObj[index].SendMessage("SetPos", (object) this.GetOpenSpaceAroundTownSquare());
            GameScript.townsfolkRomanceLevel[index] = this.timesDated[index] * 4;
          }
        }
        yield return (object) new WaitForSeconds(0.2f);
        this.showedEventCutsceneToday = true;
        // In town the coroutine waits for the camera pan to finish; anywhere else it simply fades
        // in.
        if (GameScript.curLocation == "Town")
          yield return (object) this.StartCoroutine(this.PanCameraAroundObj(this.townsfolkHouseObj[30]));
        else
          this.FadeIn();
      }
      else
        this.FadeIn();
      yield return (object) new WaitForSeconds(0.01f);
      // maxDayEXP equal to 125 selects the rested path: a quick save, the bonus marker, the rest
      // sound and a rested message.
      if (GameScript.maxDayEXP == 125)
        this.QuickSave();
      yield return (object) new WaitForSeconds(0.1f);
      if (GameScript.maxDayEXP == 125)
      {
        this.bonusPlus.SetActive(true);
        this.audio.PlayOneShot(this.restSound, MenuScript.soundEffectsVolume);
        // Random.Range with ints excludes the upper bound, so 0–4 are drawn and each of the five
        // messages can appear.
        switch (Random.Range(0, 5))
        {
          case 0:
            this.NotificationMessage("美美地睡了一觉后，我感觉精神满满了！");
            break;
          case 1:
            this.NotificationMessage("美美地睡了一觉后，我感觉创意满满了！");
            break;
          case 2:
            this.NotificationMessage("美美地睡了一觉后，我感觉自信满满了！");
            break;
          case 3:
            this.NotificationMessage("美美地睡了一觉后，我感觉好满足啊！");
            break;
          case 4:
            this.NotificationMessage("美美地睡了一觉后，我感觉一切都好美好啊！");
            break;
        }
      }
      else
      {
        this.bonusPlus.SetActive(false);
        this.audio.PlayOneShot(this.noRestSound, MenuScript.soundEffectsVolume);
        switch (Random.Range(0, 5))
        {
          case 0:
            this.NotificationMessage("昨天晚上没有睡好觉……今天感觉好烦啊。");
            break;
          case 1:
            this.NotificationMessage("昨天晚上没有睡好觉……今天感觉好累啊。");
            break;
          case 2:
            this.NotificationMessage("昨天晚上没有睡好觉……今天感觉好怪啊。");
            break;
          case 3:
            this.NotificationMessage("昨天晚上没有睡好觉……今天感觉好懒啊。");
            break;
          case 4:
            this.NotificationMessage("昨天晚上没有睡好觉……今天感觉好没力气啊。");
            break;
        }
      }
      // Input is released only after the whole new-day sequence and its message.
      GameScript.interacting = false;
    }

    /// <summary>
    /// Returns true when today's event id is positive. On an event day it shows the event panel,
    /// counts the event toward goals and rebuilds the shared event data.
    /// </summary>
    private bool CheckForEventToday()
    {
      int todaysEvent = this.GetTodaysEvent();
      GameScript.Current_Event = todaysEvent;
      if (todaysEvent > 0)
      {
        this.audio.PlayOneShot(this.eventSound, MenuScript.soundEffectsVolume);
        this.panelEventImage.sprite = this.calendarEventSprite[todaysEvent];
        this.txtPanelEvent.text = this.GetEventName(todaysEvent);
        this.panelEvent.SetActive(true);
        ++this.eventsExperienced;
        this.AddToPersonalGoals("Town_Event");
        // Fresh 20-entry arrays are made on each event day, so nothing from an earlier event
        // carries over.
        GameScript.eventInfoInt = new int[20];
        GameScript.eventInfoInt2 = new int[20];
        GameScript.eventInfoString = new string[20];
        if (todaysEvent == 1)
        {
          for (int index = 0; index < 5; ++index)
          {
            // Event 1 fills five entries with random values from 140 to 145; the upper bound 146
            // is excluded.
            GameScript.eventInfoInt[index] = Random.Range(140, 146);
            GameScript.eventInfoString[index] = string.Empty;
          }
        }
        else if (todaysEvent == 2)
        {
          // Event 2 fills four slots. A coin flip picks common or rare; a rare pick that is
          // already discovered falls back to a common item. eventInfoInt2 marks the rare slots
          // with 1.
          int[] commonItems = new int[5]{ 41, 61, 83, 126, 163 };
          int[] rareItems = new int[6]{ 560, 561, 562, 563, 620, 643 };
          List<int> rareItemPool = new List<int>();
          for (int index = 0; index < rareItems.Length; ++index)
            rareItemPool.Add(rareItems[index]);
          for (int slot = 0; slot < 4; ++slot)
          {
            int roll = Random.Range(0, 2);
            if (roll == 0)
            {
              int pick = Random.Range(0, rareItemPool.Count);
              if (GameScript.discoverLevel[rareItemPool[pick]] != 0)
              {
                GameScript.eventInfoInt[slot] = commonItems[Random.Range(0, commonItems.Length)];
                GameScript.eventInfoInt2[slot] = 0;
              }
              else
              {
                GameScript.eventInfoInt[slot] = rareItemPool[pick];
                GameScript.eventInfoInt2[slot] = 1;
                // A used rare item leaves the pool, so no rare item repeats. At most 4 of the 6
                // are removed, so the pool is never empty when it is drawn from.
                rareItemPool.RemoveAt(pick);
              }
            }
            else
            {
              GameScript.eventInfoInt[slot] = commonItems[Random.Range(0, commonItems.Length)];
              GameScript.eventInfoInt2[slot] = 0;
            }
          }
        }
        else
        {
          // Other events zero the first 20 entries. eventInfoInt2 stays at the all-zero array
          // created above.
          for (int index = 0; index < 20; ++index)
          {
            GameScript.eventInfoInt[index] = 0;
            GameScript.eventInfoString[index] = string.Empty;
          }
        }
      }
      else
        this.panelEvent.SetActive(false);
      // InitEvent is sent only in town with that object active. It passes a fresh GetTodaysEvent
      // result, not the local value.
      if (this.townsfolkHouseObj[30] != null && this.townsfolkHouseObj[30].activeSelf && GameScript.curLocation == "Town")
        this.townsfolkHouseObj[30].SendMessage("InitEvent", (object) this.GetTodaysEvent());
      return todaysEvent > 0;
    }

    /// <summary>
    /// Shows the end-of-day summary: it commits the day's experience, plays the cards through the
    /// six slots, then enables the confirm button.
    /// </summary>
    private IEnumerator EndOfDay()
    {
      if (this.MarketplaceObj.activeSelf)
        this.ResetMarketplace();
      this.bEndOfDayConfirm.SetActive(false);
      this.menuEndOfDay.SetActive(true);
      // All six slots start free and hidden before any card is queued.
      for (int index = 0; index < 6; ++index)
      {
        this.expSlotStatus[index] = 0;
        this.expCard[index].SetActive(false);
      }
      List<ExpCard> expCardList = new List<ExpCard>();
      // Townsfolk ids 1–19 and hobby ids 0–9 are scanned. Gains are added to the totals here.
      // ShowExpCard subtracts the Temp value to recover the pre-gain amount, so Temp must stay
      // unchanged until the cards finish.
      for (int id = 1; id < 20; ++id)
      {
        if (GameScript.townsfolkHeartEXPTemp[id] > 0)
        {
          expCardList.Add(new ExpCard("Townsfolk", id, GameScript.townsfolkHeartEXPTemp[id]));
          GameScript.townsfolkHeartEXP[id] += GameScript.townsfolkHeartEXPTemp[id];
        }
      }
      for (int id = 0; id < 10; ++id)
      {
        if (GameScript.hobbyEXPTemp[id] > 0)
        {
          expCardList.Add(new ExpCard("Hobby", id, GameScript.hobbyEXPTemp[id]));
          GameScript.hobbyEXP[id] += GameScript.hobbyEXPTemp[id];
        }
      }
      // One card starts every 0.5 s. A result of 99 means all six slots are still animating, so
      // the loop waits and retries. Finished slots are reused, which lets more than six cards
      // cycle through.
      while (expCardList.Count > 0)
      {
        int nextOpenOrCompleteSlot = this.GetNextOpenOrCompleteSlot();
        if (nextOpenOrCompleteSlot != 99)
        {
          this.expSlotStatus[nextOpenOrCompleteSlot] = 1;
          this.StartCoroutine(this.ShowExpCard(nextOpenOrCompleteSlot, expCardList[0]));
          expCardList.RemoveAt(0);
          yield return (object) new WaitForSeconds(0.5f);
        }
        else
          yield return (object) new WaitForSeconds(0.5f);
      }
      // Polls every 0.1 s until no slot is still animating.
      while (true)
      {
        bool canProceed = true;
        for (int index = 0; index < 6; ++index)
        {
          if (this.expSlotStatus[index] == 1)
            canProceed = false;
        }
        if (canProceed)
          break;
        yield return (object) new WaitForSeconds(0.1f);
      }
      this.bEndOfDayConfirm.SetActive(true);
      yield return (object) new WaitForSeconds(0.01f);
      // The 0.01 s wait lets the just-activated confirm button exist for a frame before it is
      // selected.
      this.SetButton(this.bEndOfDayConfirm);
    }

    /// <summary>
    /// Animates the town beauty score from oldTownBeautyLvl to a freshly calculated value. It then
    /// updates the title and flowers and clears appraising.
    /// </summary>
    public System.Collections.IEnumerator OldTownBeauty()
    {
        txtOldBeauty.text = string.Empty + oldTownBeautyLvl;
        txtOldBeautyTitle.text = GetTownBeautyTag(oldTownBeautyLvl);
        int newTownBeautyLvl = CalculateTownBeauty();
        panelTownBeauty.SetActive(true);
        // When nothing changed, only the flag is cleared; the panel shows the old value and title.
        if (oldTownBeautyLvl == newTownBeautyLvl)
        {
            appraising = false;
        } else
        {
            bool wasPositive = false;
            txtDif.gameObject.SetActive(false);
            menuOldTownBeauty.SetActive(true);
            yield return new WaitForSeconds(0.6f);
            int dif = 0;

            // The difference is shown in red with a minus sign, or in green with a plus sign.
            if (oldTownBeautyLvl > newTownBeautyLvl)
            {
                dif = oldTownBeautyLvl - newTownBeautyLvl;
                txtDif.color = colorRedText;
                txtDif.text = "-" + dif;
            } else
            {
                wasPositive = true;
                dif = newTownBeautyLvl - oldTownBeautyLvl;
                txtDif.color = colorGreenText;
                txtDif.text = "+" + dif;
            }

            txtDif.gameObject.SetActive(true);
            int count = 0;
            // Only one of the two loops runs. Each step is 5 when the gap is small. Going from 100
            // to 180 takes 16 steps and plays a tick on 4 of them.
            while (oldTownBeautyLvl < newTownBeautyLvl)
            {
                if (townBeautyLvl - oldTownBeautyLvl > 500)
                    oldTownBeautyLvl += 50;
                else
                    oldTownBeautyLvl += 5;
                txtOldBeauty.text = string.Empty + oldTownBeautyLvl;
                count++;
                if (count % 4 == 0)
                    audio.PlayOneShot(expTick, MenuScript.soundEffectsVolume);
                yield return new WaitForSeconds(0.01f);
            }

            // Counts down in steps of 50 while the gap exceeds 500, then in steps of 5, ticking on
            // every fourth step.
            while (oldTownBeautyLvl > newTownBeautyLvl)
            {
                if (oldTownBeautyLvl - newTownBeautyLvl > 500)
                    oldTownBeautyLvl -= 50;
                else
                    oldTownBeautyLvl -= 5;
                txtOldBeauty.text = string.Empty + oldTownBeautyLvl;
                count++;
                if (count % 4 == 0)
                    audio.PlayOneShot(expTick, MenuScript.soundEffectsVolume);
                yield return new WaitForSeconds(0.01f);
            }

            // Steps of 5 can overshoot; for example, 100 toward 103 ends at 105. So the exact
            // value is set here, and townBeautyLvl is updated as well.
            oldTownBeautyLvl = newTownBeautyLvl;
            townBeautyLvl = oldTownBeautyLvl;
            txtOldBeauty.text = string.Empty + oldTownBeautyLvl;
            oldBeautyAnim.Play();
            string newTitle = GetTownBeautyTag(oldTownBeautyLvl);

            // The title animation, sound and flower update happen only when the title actually
            // changes.
            if (newTitle != txtOldBeautyTitle.text)
            {
                txtOldBeautyTitle.text = newTitle;
                oldBeautyTagAnim.Play();

                if (wasPositive == true)
                    audio.PlayOneShot(levelupSound, MenuScript.soundEffectsVolume);
                else
                    audio.PlayOneShot(clickCancel, MenuScript.soundEffectsVolume);

                SetBeautyFlowers(oldTownBeautyLvl);
                yield return new WaitForSeconds(0.2f);
            } else
            {
                yield return new WaitForSeconds(0.2f);
            }
            appraising = false;
        }
    }

    /// <summary>
    /// Animates one experience card. It shows the level before today's gain, fills the bar through
    /// each level gained and stops at 99, then sets the slot to 2 so it can be reused.
    /// </summary>
    private IEnumerator ShowExpCard(int slot, ExpCard e)
    {
      this.expCard[slot].SetActive(false);
      float percent = 0.0f;
      int percentFinal = 0;
      HeartExpPackage heartExpPackage;
      if (e.type == "Townsfolk")
      {
        // The starting point is the total minus today's gain, which EndOfDay already added.
        heartExpPackage = this.GetHeartExpPackage(GameScript.townsfolkHeartEXP[e.id] - GameScript.townsfolkHeartEXPTemp[e.id]);
        this.txtEXPCardName[slot].text = this.GetTownsfolkName(e.id);
        this.txtEXPCardLevel[slot].text = "Lv." + heartExpPackage.level;
        if (heartExpPackage.level >= 99)
        {
          this.txtEXPCardPercent[slot].text = "MAX";
          this.expCardBar[slot].localScale = new Vector3(1f, 1f, 1f);
        }
        else
        {
          // The bar is remainder / cap, rounded and clamped to 100; remainder 7 of cap 10 shows
          // 70%.
          percent = Mathf.Round((float) heartExpPackage.remainder / (float) heartExpPackage.cap * 100f);
          percentFinal = (int) percent;
          if (percentFinal > 100)
            percentFinal = 100;
          this.txtEXPCardPercent[slot].text = percentFinal + "%";
          this.expCardBar[slot].localScale = new Vector3((float) percentFinal / 100f, 1f, 1f);
        }
        // Townsfolk portraits sit at the origin, while hobby icons are shifted down by one unit.
        this.expCardImage[slot].GetComponent<RectTransform>().localPosition = new Vector3(0.0f, 0.0f, 0.0f);
        this.expCardImage[slot].sprite = this.townsfolkSprite[e.id];
        this.expCardImage[slot].SetNativeSize();
      }
      else
      {
        heartExpPackage = this.GetHeartExpPackage(GameScript.hobbyEXP[e.id] - GameScript.hobbyEXPTemp[e.id]);
        this.txtEXPCardName[slot].text = this.GetHobbyName(e.id);
        this.txtEXPCardLevel[slot].text = "Lv." + heartExpPackage.level;
        if (heartExpPackage.level >= 99)
        {
          this.txtEXPCardPercent[slot].text = "MAX";
          this.expCardBar[slot].localScale = new Vector3(1f, 1f, 1f);
        }
        else
        {
          percent = Mathf.Round((float) heartExpPackage.remainder / (float) heartExpPackage.cap * 100f);
          percentFinal = (int) percent;
          if (percentFinal > 100)
            percentFinal = 100;
          this.txtEXPCardPercent[slot].text = percentFinal + "%";
          this.expCardBar[slot].localScale = new Vector3((float) percentFinal / 100f, 1f, 1f);
        }
        this.expCardImage[slot].GetComponent<RectTransform>().localPosition = new Vector3(0.0f, -1f, 0.0f);
        this.expCardImage[slot].sprite = this.hobbySprite[e.id];
        this.expCardImage[slot].SetNativeSize();
      }
      this.expCard[slot].SetActive(true);
      this.audio.PlayOneShot(this.clickSelect, MenuScript.soundEffectsVolume);
      yield return (object) new WaitForSeconds(0.4f);
      HeartExpPackage finalPackage;
      if (e.type == "Townsfolk")
        finalPackage = this.GetHeartExpPackage(GameScript.townsfolkHeartEXP[e.id]);
      else
        finalPackage = this.GetHeartExpPackage(GameScript.hobbyEXP[e.id]);
      // For each level gained, the bar rises 2% per step to 100, with a tick every 8%. The
      // level-up sound plays, the level goes up, the bar resets to 0 and the card shakes. The loop
      // also stops once the level reaches 99.
      while (finalPackage.level > heartExpPackage.level && heartExpPackage.level < 99)
      {
        while (percentFinal < 100)
        {
          percentFinal += 2;
          if (percentFinal % 8 == 0)
            this.audio.PlayOneShot(this.expTick, MenuScript.soundEffectsVolume);
          this.expCardBar[slot].localScale = new Vector3((float) percentFinal / 100f, 1f, 1f);
          this.txtEXPCardPercent[slot].text = percentFinal + "%";
          yield return (object) new WaitForSeconds(0.001f);
        }
        yield return (object) new WaitForSeconds(0.02f);
        this.audio.PlayOneShot(this.levelupSound, MenuScript.soundEffectsVolume);
        ++heartExpPackage.level;
        this.txtEXPCardLevel[slot].text = "Lv." + heartExpPackage.level;
        percentFinal = 0;
        this.expCardBar[slot].localScale = new Vector3((float) percentFinal / 100f, 1f, 1f);
        this.expCard[slot].GetComponent<Animation>().Play("expCardShake");
      }
      if (heartExpPackage.level >= 99)
      {
        heartExpPackage.level = 99;
        this.expCardBar[slot].localScale = new Vector3(1f, 1f, 1f);
        this.txtEXPCardPercent[slot].text = "MAX";
      }
      else
      {
        // The final remainder is always below the cap for levels under 99, so this target stays
        // under 100%. The bar climbs 1% per step, ticking every 14%.
        percent = Mathf.Round((float) finalPackage.remainder / (float) finalPackage.cap * 100f);
        int percentFinal2 = (int) percent;
        while (percentFinal < percentFinal2)
        {
          ++percentFinal;
          if (percentFinal % 14 == 0)
            this.audio.PlayOneShot(this.expTick, MenuScript.soundEffectsVolume);
          this.expCardBar[slot].localScale = new Vector3((float) percentFinal / 100f, 1f, 1f);
          this.txtEXPCardPercent[slot].text = percentFinal + "%";
          yield return (object) new WaitForSeconds(0.01f);
        }
      }
      yield return (object) new WaitForSeconds(0.5f);
      // Marks the slot as finished, so EndOfDay can stop waiting on it or reuse it.
      this.expSlotStatus[slot] = 2;
    }

    /// <summary>
    /// Returns the first free slot, otherwise the first finished slot, otherwise 99 when all six
    /// are still animating.
    /// </summary>
    private int GetNextOpenOrCompleteSlot()
    {
      int slot = 99;
      bool found = false;
      for (int index = 0; index < 6; ++index)
      {
        if (this.expSlotStatus[index] == 0)
        {
          slot = index;
          found = true;
          break;
        }
      }
      if (!found)
      {
        for (int index = 0; index < 6; ++index)
        {
          if (this.expSlotStatus[index] == 2)
          {
            slot = index;
            found = true;
            break;
          }
        }
      }
      return slot;
    }

    /// <summary>
    /// Starts at level 1 with a cap of 10 and subtracts the cap while the experience covers it.
    /// After each level-up the cap grows by 1 at multiples of 3 and by 5 at multiples of 10. It
    /// also grows by 1 more from level 50, 1 more from 75 and 10 more from 90.
    /// </summary>
    private HeartExpPackage GetHeartExpPackage(int exp)
    {
      int level = 1;
      int cap = 10;
      // For example, 25 experience gives level 2 with 15 left, then level 3 with 5 left and the
      // cap raised to 11; the result is level 3, 5 of 11. Zero experience gives level 1, 0 of 10.
      while (exp - cap >= 0)
      {
        exp -= cap;
        ++level;
        if (level % 3 == 0)
          ++cap;
        if (level % 10 == 0)
          cap += 5;
        if (level >= 50)
          ++cap;
        if (level >= 75)
          ++cap;
        if (level >= 90)
          cap += 10;
      }
      // At level 99 or above the result is fixed at level 99 with 1 of 1, which displays as a full
      // bar.
      if (level >= 99)
      {
        level = 99;
        exp = 1;
        cap = 1;
      }
      return new HeartExpPackage(level, exp, cap);
    }

    /// <summary>
    /// Runs forever. Every 1.25–3.5 s (5–14 quarter seconds) it shows the blink overlay for 0.15 s,
    /// except while the portrait uses the lilithEvil sprite.
    /// </summary>
    private IEnumerator Blink()
    {
      this.blinkObj.gameObject.SetActive(false);
      while (true)
      {
        yield return (object) new WaitForSeconds((float) Random.Range(5, 15) * 0.25f);
        if (this.portrait.sprite != this.lilithEvil)
          this.blinkObj.gameObject.SetActive(true);
        yield return (object) new WaitForSeconds(0.15f);
        this.blinkObj.gameObject.SetActive(false);
      }
    }

    /// <summary>
    /// Types s out one character every 0.03 s. It plays a pop sound every 2 characters and toggles
    /// the mouth every 4. showingDialogue stays true until the text is fully shown.
    /// </summary>
    private IEnumerator ShowDialogue(string s)
    {
      this.canSkipDialogue = false;
      this.txtDialogueText.gameObject.SetActive(false);
      this.txtDialogueText.text = s;
      this.showingDialogue = true;
      this.StartCoroutine(this.EnableSkipDialogue());
      yield return (object) new WaitForSeconds(0.1f);
      this.mouth.gameObject.SetActive(false);
      int counter = 0;
      this.txtDialogueText.maxVisibleCharacters = 200;
      this.txtDialogueText.gameObject.SetActive(true);
      while (true)
      {
        this.txtDialogueText.maxVisibleCharacters = counter;
        if (counter % 2 == 0)
          this.audio.PlayOneShot(this.dialoguePopSound[Random.Range(0, 3)], MenuScript.soundEffectsVolume);
        if (counter % 4 == 0)
        {
          if (this.mouth.gameObject.activeSelf)
            this.mouth.gameObject.SetActive(false);
          else
            this.mouth.gameObject.SetActive(true);
        }
        // A character count of 0 is treated as text that has not been laid out yet, so the loop
        // keeps running rather than ending at once.
        if (counter >= this.txtDialogueText.textInfo.characterCount && this.txtDialogueText.textInfo.characterCount != 0)
          break;
        ++counter;
        yield return (object) new WaitForSeconds(0.03f);
      }
      this.showingDialogue = false;
      // A question moves the selection to the yes button; plain dialogue shows the continue arrow
      // instead.
      if (this.question)
      {
        this.question = false;
        this.SetButton(this.buttonYes);
      }
      else
        this.Dialogue_Arrow.SetActive(true);
      this.mouth.gameObject.SetActive(false);
    }

    /// <summary>
    /// Same typewriter effect for the player's own text box, without the mouth. showingDialogue is
    /// raised only after the 0.1 s delay.
    /// </summary>
    private IEnumerator SelfShowDialogue(string s)
    {
      this.canSkipDialogue = false;
      this.txtSelfDialogueText.gameObject.SetActive(false);
      this.txtSelfDialogueText.text = s;
      this.StartCoroutine(this.EnableSkipDialogue());
      yield return (object) new WaitForSeconds(0.1f);
      this.showingDialogue = true;
      int counter = 0;
      this.txtSelfDialogueText.maxVisibleCharacters = 200;
      this.txtSelfDialogueText.gameObject.SetActive(true);
      while (true)
      {
        this.txtSelfDialogueText.maxVisibleCharacters = counter;
        if (counter % 2 == 0)
          this.audio.PlayOneShot(this.dialoguePopSound[Random.Range(0, 3)], MenuScript.soundEffectsVolume);
        if (counter < this.txtSelfDialogueText.textInfo.characterCount || this.txtSelfDialogueText.textInfo.characterCount == 0)
        {
          ++counter;
          yield return (object) new WaitForSeconds(0.03f);
        }
        else
          break;
      }
      this.showingDialogue = false;
      this.Dialogue_Arrow.SetActive(true);
    }

    /// <summary>
    /// Item ids are 1-based; id 1 maps to itemSprite[0].
    /// </summary>
    private Sprite GetItemSprite(int id)
    {
      return id < 100 ? this.itemSprite[id - 1] : this.itemSprite[id - 1];
    }

    /// <summary>
    /// Returns a name for ids 40–43 and an empty string for any other id.
    /// </summary>
    private string GetDelucaStructureName(int id)
    {
      string name = string.Empty;
      switch (id)
      {
        case 40:
          name = "Casino";
          break;
        case 41:
          name = "Pet Rescue";
          break;
        case 42:
          name = "Card Shop";
          break;
        case 43:
          name = "Auction House";
          break;
      }
      return name;
    }
}
