/*
 * Runs several world interactions for the player: opening level-gated hobby chests, the tarot card
 * binder, a once-per-day timed score event with a countdown and reward tiers, the museum progress
 * poster, two coin-fed casino games, a whirlybug ride and a forest sprite touch. Most flows set
 * `interacting` or `gambling` while a coroutine plays sounds and waits, then clear it. Score-event
 * methods share `newEventScore` and `eventScore`, keyed by `GetTodaysEvent()`. The casino games
 * share `inventory[280]` as the coin count and lazily build their reward arrays. Reward ids above
 * 1000 mean an unlock of id minus 1000, and other ids are items or dewdrops.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.Tilemaps;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using Rewired;

public partial class GameScript : MonoBehaviour {
	/// <summary>
	/// Below the required hobby level the player only gets a spoken hint. At or above it, only a
	/// level-50 chest whose `discoverLevel[220 + hobbyId]` is still 0 plays the opening animation.
	/// Otherwise the interaction simply ends.
	/// </summary>
	private void TryOpeningHobbyChest (int hobbyId, int reqLevel) {
		if (hobbyEXPPackage[hobbyId].level >= reqLevel) {
			if (reqLevel == 50 && discoverLevel[220 + hobbyId] == 0) {
				StartCoroutine(OpenSealedChest(hobbyId, reqLevel));
			} else {
				interacting = false;
			}
		} else {
			TalkToSelf("这个箱子被魔法封印了。我得达到" + reqLevel + " " + GetHobbyName(hobbyId) + "级才能打开！");
		}
	}
	/// <summary>
	/// The three layered animators are disabled first so the two `SetSpriteIndex` frames are not
	/// overwritten mid-animation, and they are turned back on at the end. Each facing direction
	/// (0–3) uses its own pair of pose frames but the same sound, `OpenChest` message and level-50
	/// unlock between them.
	/// </summary>
	private IEnumerator OpenSealedChest (int hobby, int reqLevel) {
		skinSpriteObj.GetComponent<Animator>().enabled = false;
		hairSpriteObj.GetComponent<Animator>().enabled = false;
		outfitSpriteObj.GetComponent<Animator>().enabled = false;
		// The chest is taken from the tile the player faces, so `facingDir` must still match the
		// chest when this coroutine starts.
		curChestObj = adjacentObj[facingDir];
		if (facingDir == 0) {
			SetSpriteIndex(1);
			yield return new WaitForSeconds(0.2f);
			audio.PlayOneShot(chestSound, MenuScript.soundEffectsVolume);
			curChestObj.SendMessage("OpenChest", dewdrop12);
			if (reqLevel == 50) {
				Unlock(220 + hobby);
			}
			SetSpriteIndex(2);
			yield return new WaitForSeconds(0.2f);
		} else if (facingDir == 1) {
			SetSpriteIndex(10);
			yield return new WaitForSeconds(0.2f);
			audio.PlayOneShot(chestSound, MenuScript.soundEffectsVolume);
			curChestObj.SendMessage("OpenChest", dewdrop12);
			if (reqLevel == 50) {
				Unlock(220 + hobby);
			}
			SetSpriteIndex(11);
			yield return new WaitForSeconds(0.2f);
		} else if (facingDir == 2) {
			SetSpriteIndex(5);
			yield return new WaitForSeconds(0.2f);
			audio.PlayOneShot(chestSound, MenuScript.soundEffectsVolume);
			curChestObj.SendMessage("OpenChest", dewdrop12);
			if (reqLevel == 50) {
				Unlock(220 + hobby);
			}
			SetSpriteIndex(4);
			yield return new WaitForSeconds(0.2f);
		} else if (facingDir == 3) {
			SetSpriteIndex(8);
			yield return new WaitForSeconds(0.2f);
			audio.PlayOneShot(chestSound, MenuScript.soundEffectsVolume);
			curChestObj.SendMessage("OpenChest", dewdrop12);
			if (reqLevel == 50) {
				Unlock(220 + hobby);
			}
			SetSpriteIndex(7);
			yield return new WaitForSeconds(0.2f);
		}
		skinSpriteObj.GetComponent<Animator>().enabled = true;
		hairSpriteObj.GetComponent<Animator>().enabled = true;
		outfitSpriteObj.GetComponent<Animator>().enabled = true;
	}
	/// <summary>
	/// Refreshes the binder before showing it so the card art and count reflect the current
	/// `tarottUnlock` state.
	/// </summary>
	private void CardBinder () {
		RefreshCardBinder();
		menuCardBinder.SetActive(true);
		SetButton(bFirstTarottCard);
	}
	/// <summary>
	/// Each of the 24 slots shows its monster sprite when unlocked and sprite 39 otherwise. For
	/// example, 5 unlocked cards produce "5/24 Found".
	/// </summary>
	private void RefreshCardBinder () {
		int collected = 0;
		for (int i = 0; i < 24; i++) {
			if (tarottUnlock[i] == 1) {
				collected++;
				tarottMonsterImage[i].sprite = tarottMonsterSprite[i];
			} else {
				tarottMonsterImage[i].sprite = tarottMonsterSprite[39];
			}
		}
		txtTarottCount.text = collected + "/24 Found";
	}
	/// <summary>
	/// `didEventToday` is set before the coroutine starts, so a second press during the fade is
	/// rejected. `newEventScore` is reset so points from an earlier run are not counted again.
	/// </summary>
	public void BeginScoreEvent () {
		if (didEventToday) {
			ErrorMessage("只能等到明年再尝试了！");
		} else {
			didEventToday = true;
			newEventScore = 0;
			SetButton(null);
			menuScoreEventInfo.SetActive(false);
			StartCoroutine(BeginScoreEvent2());
		}
	}
	/// <summary>
	/// Holds `interacting` for the whole run. The screen fades out for 0.4 s, spawns the event's
	/// creatures out of view (event 5 chickens, event 24 cows), then fades in. A 3-2-1-GO countdown
	/// takes about 3.2 s before `BeginTimer` starts with the event's `startingTime`.
	/// </summary>
	private IEnumerator BeginScoreEvent2 () {
		interacting = true;
		int todaysEvent = GetTodaysEvent();
		ScoreEvent e = GetScoreEvent(todaysEvent);
		FadeOutFast();
		yield return new WaitForSeconds(0.4f);
		if (todaysEvent == 5) {
			SpawnEventChickens();
		} else if (todaysEvent == 24) {
			SpawnEventCows();
		}
		FadeInFast();
		yield return new WaitForSeconds(0.5f);
		txtStartingCountdown.text = "3";
		audio.PlayOneShot(timerSound, MenuScript.soundEffectsVolume);
		menuStartingCountdown.SetActive(true);
		yield return new WaitForSeconds(0.9f);
		menuStartingCountdown.GetComponent<Animation>().Play();
		txtStartingCountdown.text = "2";
		audio.PlayOneShot(timerSound, MenuScript.soundEffectsVolume);
		yield return new WaitForSeconds(0.9f);
		menuStartingCountdown.GetComponent<Animation>().Play();
		txtStartingCountdown.text = "1";
		audio.PlayOneShot(timerSound, MenuScript.soundEffectsVolume);
		// Event music starts on the "1" tick, so it is already playing by the time "GO!" appears.
		musicBox.SendMessage("PlayEvent");
		yield return new WaitForSeconds(0.9f);
		menuStartingCountdown.GetComponent<Animation>().Play();
		txtStartingCountdown.text = "GO!";
		audio.PlayOneShot(deliverSound, MenuScript.soundEffectsVolume);
		yield return new WaitForSeconds(0.5f);
		menuStartingCountdown.SetActive(false);
		StartCoroutine(BeginTimer(e.startingTime));
	}
	/// <summary>
	/// Each chicken takes a random open position and that position is removed, so no two chickens
	/// share a spot. If fewer than 25 spaces exist, the later `eventObj` slots are left unset.
	/// </summary>
	private void SpawnEventChickens () {
		List<Vector3> openSpaces = GetOpenSpacesXL();
		for (int i = 0; i < 25; i++) {
			if (openSpaces.Count > 0) {
				int pos = UnityEngine.Random.Range(0, openSpaces.Count);
				eventObj[i] = Instantiate(chickenEventPrefab, openSpaces[pos], Quaternion.identity);
				eventObj[i].name = "chickenEvent";
				openSpaces.RemoveAt(pos);
			}
		}
	}
	/// <summary>
	/// Ten cows are spread over three areas, each area with its own spawn list and parent object. A
	/// random area is tried first; if its list is empty, the next area in the cycle 0→1→2→0 is
	/// used. If both are empty, that index gets no cow.
	/// </summary>
	private void SpawnEventCows () {
		List<Vector3> openSpaces0 = GetCowEventSpaces(0);
		List<Vector3> openSpaces1 = GetCowEventSpaces(1);
		List<Vector3> openSpaces2 = GetCowEventSpaces(2);
		for (int i = 0; i < 10; i++) {
			int mapChoice = UnityEngine.Random.Range(0, 3);
			if (mapChoice == 0) {
				if (openSpaces0.Count > 0) {
					int pos = UnityEngine.Random.Range(0, openSpaces0.Count);
					eventObj[i] = Instantiate(cowEventPrefab, openSpaces0[pos], Quaternion.identity);
					eventObj[i].name = "Cow Event";
					eventObj[i].transform.SetParent(delucaObj.transform);
					openSpaces0.RemoveAt(pos);
				} else if (openSpaces1.Count > 0) {
					int pos = UnityEngine.Random.Range(0, openSpaces1.Count);
					eventObj[i] = Instantiate(cowEventPrefab, openSpaces1[pos], Quaternion.identity);
					eventObj[i].name = "Cow Event";
					eventObj[i].transform.SetParent(forestEntrance.transform);
					openSpaces1.RemoveAt(pos);
				}
			} else if (mapChoice == 1) {
				if (openSpaces1.Count > 0) {
					int pos = UnityEngine.Random.Range(0, openSpaces1.Count);
					eventObj[i] = Instantiate(cowEventPrefab, openSpaces1[pos], Quaternion.identity);
					eventObj[i].name = "Cow Event";
					eventObj[i].transform.SetParent(forestEntrance.transform);
					openSpaces1.RemoveAt(pos);
				} else if (openSpaces2.Count > 0) {
					int pos = UnityEngine.Random.Range(0, openSpaces2.Count);
					eventObj[i] = Instantiate(cowEventPrefab, openSpaces2[pos], Quaternion.identity);
					eventObj[i].name = "Cow Event";
					eventObj[i].transform.SetParent(CavernEntrance.transform);
					openSpaces2.RemoveAt(pos);
				}
			} else if (mapChoice == 2) {
				if (openSpaces2.Count > 0) {
					int pos = UnityEngine.Random.Range(0, openSpaces2.Count);
					eventObj[i] = Instantiate(cowEventPrefab, openSpaces2[pos], Quaternion.identity);
					eventObj[i].name = "Cow Event";
					eventObj[i].transform.SetParent(CavernEntrance.transform);
					openSpaces2.RemoveAt(pos);
				} else if (openSpaces0.Count > 0) {
					int pos = UnityEngine.Random.Range(0, openSpaces0.Count);
					eventObj[i] = Instantiate(cowEventPrefab, openSpaces0[pos], Quaternion.identity);
					eventObj[i].name = "Cow Event";
					eventObj[i].transform.SetParent(delucaObj.transform);
					openSpaces0.RemoveAt(pos);
				}
			}
		}
	}
	/// <summary>
	/// Wraps the coroutine so the score event can be ended from a non-coroutine caller.
	/// </summary>
	private void EndScoreEvent () {
		StartCoroutine(EndScoreEvent2());
	}
	/// <summary>
	/// Cleans up behind a fade. It destroys every non-null `eventObj` slot among the first 25,
	/// hides `headChicken` for the chicken event, and grants a random bonus item. Then it opens the
	/// rewards panel.
	/// </summary>
	private IEnumerator EndScoreEvent2 () {
		FadeOutFast();
		yield return new WaitForSeconds(0.4f);
		int todaysEvent = GetTodaysEvent();
		if (todaysEvent == 5) {
			for (int i = 0; i < 25; i++) {
				if (eventObj[i] != null) {
					Destroy(eventObj[i]);
				}
			}
			headChicken.SetActive(false);
			// `Random.Range(0, 100)` returns 0–99, so the single-item prize comes with a 1 in 100
			// chance; otherwise 3 of the other item are given.
			if (UnityEngine.Random.Range(0, 100) == 0) {
				AddItem(242, 1);
			} else {
				AddItem(241, 3);
			}
			EventRewards();
		} else if (todaysEvent == 24) {
			for (int i = 0; i < 25; i++) {
				if (eventObj[i] != null) {
					Destroy(eventObj[i]);
				}
			}
			if (UnityEngine.Random.Range(0, 100) == 0) {
				AddItem(244, 1);
			} else {
				AddItem(243, 3);
			}
			EventRewards();
		}
		// The cavern blocker is restored from `exploredCavernToday` after the event, whatever
		// state the event left it in.
		if (exploredCavernToday) {
			cavernBlocker.SetActive(true);
		} else {
			cavernBlocker.SetActive(false);
		}
		FadeInFast();
		interacting = false;
		timerGoing = false;
	}
	/// <summary>
	/// Fills the title and description for today's event and focuses the Begin button so controller
	/// input lands on it.
	/// </summary>
	private void EventSign () {
		RefreshScoreEventInfo();
		menuScoreEventInfo.SetActive(true);
		bScoreEventBegin.SetActive(true);
		SetButton(bScoreEventBegin);
	}
	/// <summary>
	/// The panel first shows the stored score. The counting animation runs only when this run
	/// earned points.
	/// </summary>
	private void EventRewards () {
		RefreshScoreEventRewards();
		menuScoreEventRewards.SetActive(true);
		if (newEventScore > 0) {
			StartCoroutine(ScoreEventAnim());
		}
	}
	/// <summary>
	/// Counts the stored score up by one per 0.1 s tick. Each of the 5 tiers is then rewarded only
	/// if this run crossed it. For example, with an old score of 40, 25 new points and a threshold
	/// of 50, the final 65 passes 50 while 40 did not, so the tier is granted. A score already past
	/// 50 earns nothing again. The level-up sound plays on every tier check, not just on crossed
	/// ones.
	/// </summary>
	private IEnumerator ScoreEventAnim () {
		animatingPersonalGoals = true;
		int todaysEvent = GetTodaysEvent();
		ScoreEvent e = GetScoreEvent(todaysEvent);
		int oldScore = eventScore[todaysEvent];
		for (int i = 0; i < newEventScore; i++) {
			eventScore[todaysEvent]++;
			txtScoreEventRewardsPoints.text = eventScore[todaysEvent].ToString() + " " + e.valueName;
			audio.PlayOneShot(tickSound, MenuScript.soundEffectsVolume);
			yield return new WaitForSeconds(0.1f);
		}
		for (int i = 0; i < 5; i++) {
			audio.PlayOneShot(levelupSound, MenuScript.soundEffectsVolume);
			if (eventScore[todaysEvent] >= e.thresholds[i] && oldScore < e.thresholds[i]) {
				scoreBar[i].sprite = thresholdCompleteSprite;
				// Reward encoding: an id above 1000 unlocks id minus 1000, -1 gives 200 dewdrops,
				// and anything else gives 10 of that item.
				if (e.rewardIds[i] > 1000) {
					Unlock(e.rewardIds[i] - 1000);
				} else if (e.rewardIds[i] == -1) {
					AddDewdrops(200);
				} else {
					AddItem(e.rewardIds[i], 10);
				}
			}
		}
		yield return new WaitForSeconds(0.2f);
		// `animatingPersonalGoals` stays true until the count and rewards finish. `newEventScore`
		// is cleared afterwards so the same points cannot be replayed.
		animatingPersonalGoals = false;
		newEventScore = 0;
	}
	private void RefreshScoreEventInfo () {
		ScoreEvent e = GetScoreEvent(GetTodaysEvent());
		txtScoreEventTitle.text = e.name;
		txtScoreEventDesc.text = e.desc;
	}
	/// <summary>
	/// Draws each tier's threshold and reward icon with the same id encoding as `ScoreEventAnim`.
	/// Tiers are marked complete by the stored score alone. `SetNativeSize` is called because
	/// reward icons come from differently sized sprite sets.
	/// </summary>
	private void RefreshScoreEventRewards () {
		int todaysEvent = GetTodaysEvent();
		int score = eventScore[todaysEvent];
		ScoreEvent e = GetScoreEvent(todaysEvent);
		txtScoreEventRewardsTitle.text = e.name;
		txtScoreEventRewardsPoints.text = score.ToString() + " " + e.valueName;
		for (int i = 0; i < 5; i++) {
			txtScoreEventRewardsQ[i].text = e.thresholds[i].ToString() + " " + e.valueName;
			if (e.rewardIds[i] > 1000) {
				scoreEventRewardsImage[i].sprite = buildIconSprite[e.rewardIds[i] - 1000];
			} else if (e.rewardIds[i] == -1) {
				scoreEventRewardsImage[i].sprite = dewdrop12;
			} else {
				scoreEventRewardsImage[i].sprite = itemSprite[e.rewardIds[i]];
			}
			scoreEventRewardsImage[i].SetNativeSize();
			if (score >= e.thresholds[i]) {
				scoreBar[i].sprite = thresholdCompleteSprite;
			} else {
				scoreBar[i].sprite = thresholdIncompleteSprite;
			}
		}
		txtScoreEventDesc.text = e.desc;
	}
	private void MuseumPoster () {
		RefreshMuseumPoster();
		menuMuseum.SetActive(true);
	}
	/// <summary>
	/// Uses the player's y position to pick a view. At y ≥ 0.8 the poster shows the current room's
	/// count, from the `museumDonatedItem` index ranges of `curMuseumRoom`. Below that it shows the
	/// whole museum out of 118. The progress bar is scaled by the donated fraction, for example 7
	/// of 10 gives an x scale of 0.7.
	/// </summary>
	private void RefreshMuseumPoster () {
		string museumName = string.Empty;
		int numDonated = 0;
		int maxDonate = 0;
		if (playerTransform.position.y >= 0.8f) {
			switch (curMuseumRoom) {
			case 0:
				museumName = "Wood & Plank Room";
				// The first two rooms each count two separate runs of five donation flags.
				for (int i = 0; i < 5; i++) {
					if (museumDonatedItem[40 + i]) {
						numDonated++;
					}
					if (museumDonatedItem[60 + i]) {
						numDonated++;
					}
				}
				maxDonate = 10;
				break;
			case 1:
				museumName = "Ore & Brick Room";
				for (int i = 0; i < 5; i++) {
					if (museumDonatedItem[80 + i]) {
						numDonated++;
					}
					if (museumDonatedItem[100 + i]) {
						numDonated++;
					}
				}
				maxDonate = 10;
				break;
			case 2:
				museumName = "Fruit Room";
				for (int i = 0; i < 10; i++) {
					if (museumDonatedItem[120 + i]) {
						numDonated++;
					}
				}
				maxDonate = 10;
				break;
			case 3:
				museumName = "Crop Room";
				for (int i = 0; i < 10; i++) {
					if (museumDonatedItem[140 + i]) {
						numDonated++;
					}
				}
				maxDonate = 10;
				break;
			case 4:
				museumName = "Fish Room";
				for (int i = 0; i < 20; i++) {
					if (museumDonatedItem[160 + i]) {
						numDonated++;
					}
				}
				maxDonate = 20;
				break;
			case 5:
				museumName = "Bug Room";
				for (int i = 0; i < 20; i++) {
					if (museumDonatedItem[200 + i]) {
						numDonated++;
					}
				}
				maxDonate = 20;
				break;
			case 6:
				museumName = "Misc Room";
				for (int i = 0; i < 20; i++) {
					if (museumDonatedItem[240 + i]) {
						numDonated++;
					}
				}
				maxDonate = 19;
				break;
			case 7:
				museumName = "Misc Room 2";
				for (int i = 0; i < 20; i++) {
					if (museumDonatedItem[280 + i]) {
						numDonated++;
					}
				}
				maxDonate = 19;
				break;
			}
			float barScale = (float)numDonated / (float)maxDonate;
			barMuseum.localScale = new Vector3(barScale, 1, 1);
			txtMuseumCompletion.text = numDonated + "/" + maxDonate + " items donated";
		} else {
			museumName = TownName() + "'s Museum";
			float barScale = (float)museumDonations / 118.0f;
			barMuseum.localScale = new Vector3(barScale, 1, 1);
			txtMuseumCompletion.text = museumDonations + "/118 items donated";
		}
		txtMuseumName.text = museumName;
	}
	/// <summary>
	/// Takes a zero-based card index, while the name lookup is one-based. Locked cards show "???"
	/// with no rarity. Rarity is fixed by index: indexes 7, 15 and 23 are Legendary, indexes 4–6,
	/// 12–14 and 20–22 are Rare, and the rest are Common.
	/// </summary>
	public void HoverTarott (int a) {
		if (tarottUnlock[a] == 1) {
			txtTarottBinderName.text = GetTarottMonsterName(a + 1);
			if (a == 7 || a == 15 || a == 23) {
				txtTarottRarity.text = "Legendary";
			} else if (a == 4 || a == 5 || a == 6 || a == 12 || a == 13 || a == 14 || a == 20 || a == 21 || a == 22) {
				txtTarottRarity.text = "Rare";
			} else {
				txtTarottRarity.text = "Common";
			}
		} else {
			txtTarottBinderName.text = "???";
			txtTarottRarity.text = string.Empty;
		}
		HoverButtonEmpty(tarottCardButton[a].GetComponent<RectTransform>());
	}
	/// <summary>
	/// Refused once `usedSlotMachineThisWeek` is set; that flag is cleared only by
	/// `InitSlotMachine`. On refusal `interacting` is released here, since no menu opens.
	/// </summary>
	private void SlotMachine () {
		if (usedSlotMachineThisWeek) {
			ErrorMessage("I can only play this game once a week!");
			interacting = false;
		} else {
			txtCasinoTitle.text = "Lucky Slots!";
			menuCasino.SetActive(true);
			panelSlotMachine.SetActive(true);
			panelSpinMachine.SetActive(false);
			RefreshSlotMachine();
		}
	}
	private void SpinMachine () {
		txtCasinoTitle.text = "Wheel of Loot!";
		menuCasino.SetActive(true);
		panelSlotMachine.SetActive(false);
		panelSpinMachine.SetActive(true);
		RefreshSpinMachine();
	}
	/// <summary>
	/// Builds five wheel rewards with no repeats, because each pick removes its option. Each slot
	/// has a 1 in 4 chance of drawing from the unique list, and only uniques not yet discovered are
	/// eligible. Uniques are stored with 1000 added so the display and payout can tell them apart.
	/// </summary>
	private void InitSpinMachine () {
		casinoSpinId = new int[5];
		int[] options = new int[] {0,1,2,40,41,42,60,61,62,80,81,82,100,101,102,120,121,122,123,124,125,126,127,140,141,142,143,144,145,146,147,240,241,243,245,247};
		int[] uniqueOptions = new int[] {730};
		List<int> opList = new List<int>();
		List<int> uniqueOpList = new List<int>();
		for (int i = 0; i < options.Length; i++) {
			opList.Add(options[i]);
		}
		for (int i = 0; i < uniqueOptions.Length; i++) {
			if (discoverLevel[uniqueOptions[i]] == 0) {
				uniqueOpList.Add(uniqueOptions[i]);
			}
		}
		for (int i = 0; i < 5; i++) {
			int choice = UnityEngine.Random.Range(0, 4);
			if (choice == 0 && uniqueOpList.Count > 0) {
				int pos = UnityEngine.Random.Range(0, uniqueOpList.Count);
				casinoSpinId[i] = uniqueOpList[pos] + 1000;
				uniqueOpList.RemoveAt(pos);
			} else {
				int pos = UnityEngine.Random.Range(0, opList.Count);
				casinoSpinId[i] = opList[pos];
				opList.RemoveAt(pos);
			}
		}
	}
	/// <summary>
	/// Builds three rows of three for the slot machine and starts a fresh week. Only the first cell
	/// of a row can be a unique, with a 1 in 5 chance. When it is, the other two cells of that row
	/// become 0 (shown as dewdrops). Otherwise the row gets three distinct regular items.
	/// </summary>
	private void InitSlotMachine () {
		casinoSlotId = new int[9]; // 3x3
		usedSlotMachineThisWeek = false;
		int[] options = new int[] {1,2,40,41,42,60,61,62,80,81,82,100,101,102,120,121,122,123,124,125,126,127,140,141,142,143,144,145,146,147,240,241,243,245,247};
		int[] uniqueOptions = new int[] {267,307,347,387,427,467,547};
		List<int> opList = new List<int>();
		List<int> uniqueOpList = new List<int>();
		for (int i = 0; i < options.Length; i++) {
			opList.Add(options[i]);
		}
		for (int i = 0; i < uniqueOptions.Length; i++) {
			if (discoverLevel[uniqueOptions[i]] == 0) {
				uniqueOpList.Add(uniqueOptions[i]);
			}
		}
		int counter = 0;
		// `j` is the row and `i` the column, so `counter` equals `j * 3 + i`. `ShowSlot` relies on
		// this layout when it reads row `pos` as `pos * 3 + i`.
		for (int j = 0; j < 3; j++) {
			bool foundAUnique = false;
			for (int i = 0; i < 3; i++) {
				int choice = UnityEngine.Random.Range(0, 5);
				if (i == 0 && choice == 0 && uniqueOpList.Count > 0) {
					int pos = UnityEngine.Random.Range(0, uniqueOpList.Count);
					casinoSlotId[counter] = uniqueOpList[pos] + 1000;
					uniqueOpList.RemoveAt(pos);
					foundAUnique = true;
				} else if (foundAUnique) {
					casinoSlotId[counter] = 0;
				} else {
					int pos = UnityEngine.Random.Range(0, opList.Count);
					casinoSlotId[counter] = opList[pos];
					opList.RemoveAt(pos);
				}
				counter++;
			}
		}
	}
	/// <summary>
	/// Builds the grid on first use only, so the same rewards persist until `casinoSlotId` is
	/// rebuilt. After a play, the hover highlight is left on the chosen row.
	/// </summary>
	private void RefreshSlotMachine () {
		gambling = false;
		txtDelucaCoinStorage.text = string.Empty + inventory[280];
		if (casinoSlotId == null) {
			InitSlotMachine();
		}
		for (int i = 0; i < 9; i++) {
			if (casinoSlotId[i] >= 1000) {
				casinoSlotImage[i].sprite = buildIconSprite[casinoSlotId[i] - 1000];
			} else if (casinoSlotId[i] == 0) {
				casinoSlotImage[i].sprite = dewdrop12;
			} else {
				casinoSlotImage[i].sprite = itemSprite[casinoSlotId[i]];
			}
		}
		if (!usedSlotMachineThisWeek) {
			slotHover.SetActive(false);
		}
		bSpin.SetActive(true);
		SetButton(bSpin);
	}
	/// <summary>
	/// As with the slot grid, the wheel is built lazily. A 0 entry is a paid-out slot and is drawn
	/// as a dewdrop.
	/// </summary>
	private void RefreshSpinMachine () {
		gambling = false;
		txtDelucaCoinStorage.text = string.Empty + inventory[280];
		if (casinoSpinId == null) {
			InitSpinMachine();
		}
		for (int i = 0; i < 5; i++) {
			if (casinoSpinId[i] == 0) {
				casinoSpinImage[i].sprite = dewdrop12;
			} else if (casinoSpinId[i] >= 1000) {
				casinoSpinImage[i].sprite = buildIconSprite[casinoSpinId[i] - 1000];
			} else {
				casinoSpinImage[i].sprite = itemSprite[casinoSpinId[i]];
			}
		}
		spinHover.SetActive(false);
		bSpin.SetActive(true);
		SetButton(bSpin);
	}
	/// <summary>
	/// Ignored while a spin is running or the unlock popup is open. One coin in `inventory[280]` is
	/// required, but it is spent only when the animation ends. `gambling` blocks re-entry until the
	/// Refresh method clears it.
	/// </summary>
	public void Spin () {
		if (gambling == false && !menuUnlock.activeSelf) {
			if (inventory[280] > 0) {
				if (panelSlotMachine.activeSelf) {
					if (usedSlotMachineThisWeek) {
						ErrorMessage("I can only play this game once a week!");
					} else {
						gambling = true;
						SetButton(null);
						bSpin.SetActive(false);
						StartCoroutine(ShowSlot());
					}
				} else {
					gambling = true;
					SetButton(null);
					bSpin.SetActive(false);
					StartCoroutine(ShowSpin());
				}
			} else {
				ErrorMessage("I don't have enough Deluca Coins!");
			}
		}
	}
	/// <summary>
	/// The highlight steps through the three rows: 12–19 fast steps, 10–15 medium steps, then 5
	/// slow ones. The row is therefore (start + total steps) mod 3. For example, starting at 1 with
	/// 12 + 10 + 5 steps, 28 mod 3 lands on row 1.
	/// </summary>
	private IEnumerator ShowSlot () {
		int pos = UnityEngine.Random.Range(0, 3);
		SetSlotHover(pos);
		int phase1Count = UnityEngine.Random.Range(12, 20);
		int phase2Count = UnityEngine.Random.Range(10, 16);
		int phase3Count = 5;
		for (int i = 0; i < phase1Count; i++) {
			audio.PlayOneShot(tickSound, MenuScript.soundEffectsVolume);
			pos++;
			if (pos > 2) {
				pos = 0;
			}
			SetSlotHover(pos);
			yield return new WaitForSeconds(0.07f);
		}
		for (int i = 0; i < phase2Count; i++) {
			audio.PlayOneShot(tickSound, MenuScript.soundEffectsVolume);
			pos++;
			if (pos > 2) {
				pos = 0;
			}
			SetSlotHover(pos);
			yield return new WaitForSeconds(0.15f);
		}
		for (int i = 0; i < phase3Count; i++) {
			audio.PlayOneShot(tickSound, MenuScript.soundEffectsVolume);
			pos++;
			if (pos > 2) {
				pos = 0;
			}
			SetSlotHover(pos);
			yield return new WaitForSeconds(0.4f);
		}
		slotHover.GetComponent<Animation>().Play();
		audio.PlayOneShot(casinoSound, MenuScript.soundEffectsVolume);
		yield return new WaitForSeconds(0.5f);
		inventory[280]--;
		bool all3 = true;
		int[] item = new int[3];
		// A row holding a unique pays out only the unlock and 100 dewdrops, and only if it is
		// still undiscovered. A row of three regular items gives 5 of each.
		for (int i = 0; i < 3; i++) {
			if (casinoSlotId[pos*3+i] >= 1000) {
				all3 = false;
				if (discoverLevel[casinoSlotId[pos*3+i] - 1000] == 0) {
					Unlock(casinoSlotId[pos*3+i] - 1000);
					AddDewdrops(100);
				}
			} else {
				item[i] = casinoSlotId[pos*3+i];
			}
		}
		// The weekly lock is set even when the row only held a unique that was already discovered.
		usedSlotMachineThisWeek = true;
		if (all3) {
			AddItem(new int[] {item[0], item[1], item[2]}, new int[] {5, 5, 5});
		}
		yield return new WaitForSeconds(0.1f);
		// The grid is redrawn only when no unlock popup is showing.
		if (!menuUnlock.activeSelf) {
			RefreshSlotMachine();
		}
	}
	/// <summary>
	/// Uses the same three-speed cycling over the five wheel slots, with 3 final slow steps. The
	/// landing slot is (start + total steps) mod 5.
	/// </summary>
	private IEnumerator ShowSpin () {
		int pos = UnityEngine.Random.Range(0, 5);
		SetSpinHover(pos);
		int phase1Count = UnityEngine.Random.Range(12, 20);
		int phase2Count = UnityEngine.Random.Range(10, 16);
		int phase3Count = 3;
		for (int i = 0; i < phase1Count; i++) {
			audio.PlayOneShot(tickSound, MenuScript.soundEffectsVolume);
			pos++;
			if (pos > 4) {
				pos = 0;
			}
			SetSpinHover(pos);
			yield return new WaitForSeconds(0.07f);
		}
		for (int i = 0; i < phase2Count; i++) {
			audio.PlayOneShot(tickSound, MenuScript.soundEffectsVolume);
			pos++;
			if (pos > 4) {
				pos = 0;
			}
			SetSpinHover(pos);
			yield return new WaitForSeconds(0.15f);
		}
		for (int i = 0; i < phase3Count; i++) {
			audio.PlayOneShot(tickSound, MenuScript.soundEffectsVolume);
			pos++;
			if (pos > 4) {
				pos = 0;
			}
			SetSpinHover(pos);
			yield return new WaitForSeconds(0.4f);
		}
		spinHover.GetComponent<Animation>().Play();
		audio.PlayOneShot(casinoSound, MenuScript.soundEffectsVolume);
		yield return new WaitForSeconds(0.5f);
		inventory[280]--;
		// A won unique is unlocked and its slot becomes a dewdrop slot. An already-discovered
		// unique pays nothing and stays. Regular wins give 3 items, and a 0 slot gives 20
		// dewdrops. Both of those then zero the slot, so each prize is paid once.
		if (casinoSpinId[pos] >= 1000) {
			if (discoverLevel[casinoSpinId[pos]-1000] == 0) {
				Unlock(casinoSpinId[pos]-1000);
				casinoSpinId[pos] = 0;
			}
		} else {
			if (casinoSpinId[pos] == 0) {
				AddDewdrops(20);
			} else {
				AddItem(casinoSpinId[pos], 3);
			}
			casinoSpinId[pos] = 0;
			yield return new WaitForSeconds(0.1f);
			if (!menuUnlock.activeSelf) {
				RefreshSpinMachine();
			}
		}
	}
	/// <summary>
	/// Reparents the shared highlight onto the chosen slot and resets its local transform so it
	/// sits exactly over it, then plays that slot's pulse.
	/// </summary>
	private void SetSpinHover (int a) {
		spinHover.transform.SetParent(casinoSpinObj[a].transform);
		spinHover.transform.localPosition = new Vector3(0, 0, 0);
		spinHover.transform.localScale = new Vector3(1, 1, 1);
		spinHover.SetActive(true);
		casinoSpinObj[a].GetComponent<Animation>().Play();
	}
	private void SetSlotHover (int a) {
		slotHover.transform.SetParent(casinoSlotObj[a].transform);
		slotHover.transform.localPosition = new Vector3(0, 0, 0);
		slotHover.transform.localScale = new Vector3(1, 1, 1);
		slotHover.SetActive(true);
		casinoSlotObj[a].GetComponent<Animation>().Play();
	}
	/// <summary>
	/// `finalPos` is captured before any movement, just beside the player. The bug rises 0.1, then
	/// glides to that point at 0.5 units per second. The loops end because `MoveTowards` returns
	/// the exact target once within a step. Parenting the player to the bug carries them up 50 ×
	/// 0.01 = 0.5 units while the screen fades. Controls and the shadow are restored before
	/// travelling to the new location.
	/// </summary>
	private IEnumerator RideWhirlybug (GameObject g) {
		Vector3 finalPos = new Vector3(playerTransform.position.x - 0.05f, playerTransform.position.y + 0.04f, playerTransform.position.z - 0.01f);
		yield return new WaitForSeconds(0.1f);
		g.GetComponent<Animator>().Play("whirlyBurst");
		yield return new WaitForSeconds(0.3f);
		Vector3 newPos = new Vector3(g.transform.position.x, g.transform.position.y + 0.1f, g.transform.position.z);
		while (g.transform.position != newPos) {
			g.transform.position = Vector3.MoveTowards(g.transform.position, newPos, Time.deltaTime * 0.5f);
			yield return new WaitForSeconds(0.01f);
		}
		yield return new WaitForSeconds(0.1f);
		StartCoroutine(Move(playerTransform.gameObject, new string[] {"FaceDownFast"}));
		while (g.transform.position != finalPos) {
			g.transform.position = Vector3.MoveTowards(g.transform.position, finalPos, Time.deltaTime * 0.5f);
			yield return new WaitForSeconds(0.01f);
		}
		yield return new WaitForSeconds(0.2f);
		g.GetComponent<Animator>().Play("whirlyClosed");
		playerTransform.SetParent(g.transform);
		playerTransform.GetComponent<PlayerController>().enabled = false;
		yield return new WaitForSeconds(0.2f);
		playerShadow.SetActive(false);
		FadeOut();
		for (int i = 0; i < 50; i++) {
			g.transform.position = new Vector3(g.transform.position.x, g.transform.position.y + 0.01f, g.transform.position.z);
			yield return new WaitForSeconds(0.01f);
		}
		yield return new WaitForSeconds(0.1f);
		playerTransform.SetParent(null);
		playerTransform.GetComponent<PlayerController>().enabled = true;
		playerShadow.SetActive(true);
		TravelToLocation("Endless Forest");
	}
	/// <summary>
	/// Waits 0.6 s after `Touch` so the sprite's reaction can play before it is destroyed.
	/// Adjacency is then rechecked so `adjacentObj` no longer refers to the destroyed object.
	/// </summary>
	private IEnumerator ForestSprite () {
		adjacentObj[facingDir].SendMessage("Touch");
		yield return new WaitForSeconds(0.6f);
		audio.PlayOneShot(forestSpriteSound, MenuScript.soundEffectsVolume);
		Destroy(adjacentObj[facingDir]);
		AdjacentObjectCheck();
		AdjacentElevationCheck();
		yield return new WaitForSeconds(0.01f);
		interacting = false;
	}
}
