/*
 * Runs the per-day energy bar, item pickups with their on-screen notices, heart and hobby
 * experience, the day/night switch, fishing position probes, edit-mode entry and the build, recipe
 * and inventory menu tabs. Gaining day EXP is the main driver: heart gains call AddDayEXP, which
 * can roll a dewdrop find during a hangout, start NightTime near the cap, or exhaust the player
 * once the bar is already full. Pickups share three notification slots (addItemArray,
 * addItemRunningTotal, disableAddItemCoroutine) with DisablePickupObj, which hides a slot and
 * frees it by writing -1. Build menus share curCost, which BuildCost sets, RefreshBuildCost reads
 * to set canAffordToBuild, and ChargeBuildCost deducts.
 */
using System.Collections;
using System;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Tilemaps;
using UnityEngine.SceneManagement;
using TMPro;
using Rewired;

public partial class GameScript : MonoBehaviour
{

	#region Update
	/// <summary>
	/// Adds a to dayEXP, then applies at most one of three outcomes. Exhaustion needs the value
	/// from before this call to be at the cap, so it fires on the first nonzero gain after the bar
	/// is full: with maxDayEXP 100, dayEXP 100 and a = 5, dayEXP goes to 105, is set back to 100,
	/// and PlayerExhaust runs. The night check comes before the clamp, so the clamp branch only
	/// runs once timeOfDay is already 2.
	/// </summary>
	void AddDayEXP(int a)
	{
		dayEXPObjAnim.Play();
		int returnInt = dayEXP;
		dayEXP += a;

		float percent = (float)dayEXP / (float)maxDayEXP;
		// Random.Range with int arguments excludes the upper bound, so this is a 1-in-8 roll over
		// 0..7 on each gain while hanging out and canFindDewdrops is set.
		if (hangingOut == true && UnityEngine.Random.Range(0, 8) == 0 && canFindDewdrops == true)
		{
			// AddHeartEXPNoDayEXP reads its target from townsfolkToAddHeartEXP rather than from a
			// parameter, so the index has to be set before the call.
			townsfolkToAddHeartEXP = curTownsfolkHangingOutId;
			AddHeartEXPNoDayEXP(2);
			int bonus = 0;
			//heart level
			bonus += 5 * townWishLevel[99 + curTownsfolkHangingOutId];
			//satchel ally
			if (discoverLevel[228] == 2)
			{
				bonus += 10;
			}





			AddDewdrops(20 + bonus);
			txtDewdropsFound.text = "+" + (20 + bonus);
			SpawnItemSprite(9999, spawnedTownsfolkObj[curTownsfolkHangingOutId].transform.position);
			txtFoundDewdrops.text = GetDewdropsText(curTownsfolkHangingOutId);
			foundDewdropsImage.sprite = townsfolkHeadSprite[curTownsfolkHangingOutId];
			menuHangout.SetActive(true);

			// Clearing the flag blocks further finds on later gains until something sets
			// canFindDewdrops back to true.
			canFindDewdrops = false;
			StartCoroutine(EnableFindingDewdrops());
		}
		// Sets the bar to the cap and takes input focus away before exhausting.
		if (returnInt == maxDayEXP && timerGoing == false && a != 0)
		{

			dayEXP = maxDayEXP;
			interacting = true;
			SetButton(null);

			goodNightsSleep = false;

			PlayerExhaust();
		}
		else if (dayEXP >= maxDayEXP - 20 && timeOfDay != 2)
		{
			// Setting timeOfDay to 2 before starting NightTime keeps later gains in this 20-point
			// band from starting the coroutine again.
			timeOfDay = 2;
			StartCoroutine(NightTime());
		}
		else if (dayEXP >= maxDayEXP)
		{
			dayEXP = maxDayEXP;
			ErrorMessage("我累了。我要去睡觉！");
		}
		RefreshDayEXPBar();
		StartCoroutine(DelayedAdjacentObjectCheck(0.2f));
	}

	IEnumerator DelayedAdjacentElevationCheck(float w)
	{
		yield return new WaitForSeconds(w);
		AdjacentElevationCheck();
	}
	IEnumerator DelayedAdjacentObjectCheck(float w)
	{
		yield return new WaitForSeconds(w);
		AdjacentObjectCheck();
	}



	/// <summary>
	/// Scales the bar on x by the filled fraction and keeps y. For example, 50 of 200 gives 0.25.
	/// maxDayEXP must be nonzero for a finite scale.
	/// </summary>
	void RefreshDayEXPBar()
	{
		float percent = (float)dayEXP / (float)maxDayEXP;
		barDayEXP.transform.localScale = new Vector2(percent, barDayEXP.transform.localScale.y);
	}
#endregion



	#region Items + Heart EXP + XP
	/// <summary>
	/// package[0] is the item id and package[1] the quantity, so the array needs at least two
	/// elements.
	/// </summary>
	void AddItemMsg(int[] package)
	{
		AddItem(package[0], package[1]);
	}
	/// <summary>
	/// Id 999 and out-of-range ids change no inventory entry or personal goal. They only drive the
	/// notification. Unlocks run only when the id takes over a slot, so repeat pickups that stack
	/// onto a showing slot unlock nothing.
	/// </summary>
	void AddItem(int id, int q)
	{
		if (id != 999 && id < inventory.Length)
		{
			inventory[id] += q;

			AddToPersonalGoals("Collect", id, q);
		}
		bool isNewItem = false;
		int type = 0;
		// Despite its name, isNewItem is true when one of the three slots is already showing this
		// id. When no slot matches, type stays 0, so slot 0 is taken over and its previous item is
		// dropped.
		for (int i = 0; i < 3; i++)
		{
			//find slot
			if (addItemArray[i] == id)
			{
				isNewItem = true;
				type = i;
				break;
			}
		}

		//CLEAR PICKUP--------------------------------------------------------------------------------
		if (isNewItem == true)
		{
			// The stored enumerator lets the pending hide be cancelled. Without this, an older
			// timer would hide the slot and reset it to -1 while it is still showing the new
			// total.
			if (disableAddItemCoroutine[type] != null)
			{
				StopCoroutine(disableAddItemCoroutine[type]);
			}
			disableAddItemCoroutine[type] = DisablePickupObj(type);

			pickupNotificationAnim[type].Play("pickupShake");
			// Stacks onto the shown total: picking up 2 and then 3 of one item inside the timer
			// window shows "+5" followed by the item name.
			addItemRunningTotal[type] += q;
			txtPickupNotification[type].text = "+" + addItemRunningTotal[type] + " " + GetItemName(id);

			StartCoroutine(disableAddItemCoroutine[type]);
		}
		else
		{
			if (disableAddItemCoroutine[type] != null)
			{
				StopCoroutine(disableAddItemCoroutine[type]);
			}
			disableAddItemCoroutine[type] = DisablePickupObj(type);

			addItemArray[type] = id;
			addItemRunningTotal[type] = q;

			// Deactivating and then reactivating the object puts it back in its enabled state, so
			// the notice starts fresh for the new item.
			pickupNotificationObj[type].SetActive(false);

			if (id == 999)
			{
				pickupNotificationSprite[type].sprite = dewdrop12;
				txtPickupNotification[type].text = "+" + q + "露珠";
			}
			else if (id < inventory.Length)
			{
				pickupNotificationSprite[type].sprite = itemSprite[id];
				txtPickupNotification[type].text = "+" + addItemRunningTotal[type] + " " + GetItemName(id);
			}


			pickupNotificationObj[type].SetActive(true);

			StartCoroutine(disableAddItemCoroutine[type]);

			//unlock
			if (id >= 120 && id < 140)
			{
				// Ids 120–139 map to discoverLevel 40–59, so id 125 gives index 45. Id 129 is
				// skipped, and nothing is unlocked while building is true.
				int find = id - 80;

				if (id != 129)
				{
					if (discoverLevel[find] == 0 && building == false)
					{
						Unlock(find);
					}
				}
			}
			else if (id >= 140 && id < 160)
			{

				if (id != 149)
				{
					// When the faced adjacent object has this name, the level is written as 1
					// directly, with no Unlock call and no check of the current level or of
					// building. Ids 140–159 map to discoverLevel 80–99, and 149 is skipped.
					if (adjacentObj[facingDir] != null && adjacentObj[facingDir].name == "Dudley")
					{


						int find = id - 60;
						discoverLevel[find] = 1;
					}
					else
					{
						int find = id - 60;
						if (discoverLevel[find] == 0 && building == false)
						{
							Unlock(find);
						}
					}

				}

			}
		}
	}
	/// <summary>
	/// Uses the same slot logic as AddItem(int, int) but has no bounds check on id, no
	/// personal-goal update, handles the 999 label when stacking, unlocks every id in both ranges
	/// including 129 and 149, and has no special case for the adjacent object name.
	/// </summary>
	void AddItemRefund(int id, int q)
	{
		if (id != 999)
		{
			inventory[id] += q;
		}
		bool isNewItem = false;
		int type = 0;
		for (int i = 0; i < 3; i++)
		{
			//find slot
			if (addItemArray[i] == id)
			{
				isNewItem = true;
				type = i;
				break;
			}
		}

		//CLEAR PICKUP--------------------------------------------------------------------------------
		if (isNewItem == true)
		{
			if (disableAddItemCoroutine[type] != null)
			{
				StopCoroutine(disableAddItemCoroutine[type]);
			}
			disableAddItemCoroutine[type] = DisablePickupObj(type);

			pickupNotificationAnim[type].Play("pickupShake");
			addItemRunningTotal[type] += q;
			if (id == 999)
			{
				txtPickupNotification[type].text = "+" + q + "露珠";
			}
			else
			{

				txtPickupNotification[type].text = "+" + addItemRunningTotal[type] + " " + GetItemName(id);

			}
			StartCoroutine(disableAddItemCoroutine[type]);
		}
		else
		{
			if (disableAddItemCoroutine[type] != null)
			{
				StopCoroutine(disableAddItemCoroutine[type]);
			}
			disableAddItemCoroutine[type] = DisablePickupObj(type);

			addItemArray[type] = id;
			addItemRunningTotal[type] = q;

			pickupNotificationObj[type].SetActive(false);

			if (id == 999)
			{
				pickupNotificationSprite[type].sprite = dewdrop12;
				txtPickupNotification[type].text = "+" + q + "露珠";
			}
			else
			{
				pickupNotificationSprite[type].sprite = itemSprite[id];
				txtPickupNotification[type].text = "+" + addItemRunningTotal[type] + " " + GetItemName(id);
			}


			pickupNotificationObj[type].SetActive(true);

			StartCoroutine(disableAddItemCoroutine[type]);

			//unlock
			if (id >= 120 && id < 140)
			{
				int find = id - 80;
				if (discoverLevel[find] == 0 && building == false)
				{
					Unlock(find);
				}
			}
			else if (id >= 140 && id < 160)
			{
				int find = id - 60;
				if (discoverLevel[find] == 0 && building == false)
				{
					Unlock(find);
				}
			}
		}
	}
	// ADD ITEM
	void AddItem(int[] ids, int[] qs)
	{
		for (int i = 0; i < ids.Length; i++)
		{
			inventory[ids[i]] += qs[i];

			//unlock
			if (ids[i] >= 120 && ids[i] < 129)
			{
				if (discoverLevel[ids[i] - 80] == 0)
				{
					discoverLevel[ids[i] - 80] = 1;
				}
			}
			else if (ids[i] >= 140 && ids[i] < 149)
			{
				if (discoverLevel[ids[i] - 60] == 0)
				{
					discoverLevel[ids[i] - 60] = 1;
				}
			}

			bool isNewItem = false;
			// The fallback slot is the item's position in ids, not 0. This lets up to three new
			// items in one call each take their own slot.
			int type = i;
			for (int j = 0; j < 3; j++)
			{
				//find slot
				if (addItemArray[j] == ids[i])
				{
					isNewItem = true;
					type = j;
					break;
				}
			}

			//CLEAR PICKUP--------------------------------------------------------------------------------
			if (isNewItem == true)
			{
				if (disableAddItemCoroutine[type] != null)
				{
					StopCoroutine(disableAddItemCoroutine[type]);
				}
				disableAddItemCoroutine[type] = DisablePickupObj(type);

				pickupNotificationAnim[type].Play("pickupShake");
				addItemRunningTotal[type] += qs[i];
				txtPickupNotification[type].text = "+" + addItemRunningTotal[type] + " " + GetItemName(ids[i]);
				StartCoroutine(disableAddItemCoroutine[type]);
			}
			else
			{
				if (disableAddItemCoroutine[type] != null)
				{
					StopCoroutine(disableAddItemCoroutine[type]);
				}
				disableAddItemCoroutine[type] = DisablePickupObj(type);

				addItemArray[type] = ids[i];
				addItemRunningTotal[type] = qs[i];

				pickupNotificationObj[type].SetActive(false);

				pickupNotificationSprite[type].sprite = itemSprite[ids[i]];
				txtPickupNotification[type].text = "+" + addItemRunningTotal[type] + " " + GetItemName(ids[i]);

				pickupNotificationObj[type].SetActive(true);

				StartCoroutine(disableAddItemCoroutine[type]);
			}
		}
	}
	/// <summary>
	/// Adds heart EXP to the townsfolk selected through townsfolkToAddHeartEXP, without touching
	/// day EXP, and then resets the selector to 0. That townsfolk's spawned object must exist,
	/// because its transform is read.
	/// </summary>
	void AddHeartEXPNoDayEXP(int a)
	{
		townsfolkHeartEXPTemp[townsfolkToAddHeartEXP] += a;
		ShowHeartParticles(spawnedTownsfolkObj[townsfolkToAddHeartEXP].transform);
		townsfolkToAddHeartEXP = 0;
	}
	/// <summary>
	/// Adds a fixed 12 heart EXP to the preselected townsfolk. The particles appear on the spawned
	/// townsfolk, or on the faced adjacent object if that townsfolk is not spawned. Then 5 day EXP
	/// is added, which can start night or exhaustion.
	/// </summary>
	public void AddHeartEXP()
	{

		townsfolkHeartEXPTemp[townsfolkToAddHeartEXP] += 3 * 4;





		if (spawnedTownsfolkObj[townsfolkToAddHeartEXP] != null)
		{
			ShowHeartParticles(spawnedTownsfolkObj[townsfolkToAddHeartEXP].transform);
		}
		else if (adjacentObj[facingDir] != null)
		{
			ShowHeartParticles(adjacentObj[facingDir].transform);
		}
		townsfolkToAddHeartEXP = 0;
		AddDayEXP(5);
	}

	/// <summary>
	/// Adds day EXP before the heart EXP, so a hangout dewdrop roll inside AddDayEXP can also add
	/// its 2 heart EXP to the same or another townsfolk. The selector is reset to 0 even though
	/// this overload does not read it.
	/// </summary>
	public void AddHeartEXP(int townsfolk, int value)
	{
		AddDayEXP(5);
		townsfolkHeartEXPTemp[townsfolk] += value;

		ShowHeartParticles(spawnedTownsfolkObj[townsfolk].transform);
		townsfolkToAddHeartEXP = 0;
	}
	void ShowHeartParticles(Transform t)
	{
		audio.PlayOneShot(heartSound, MenuScript.soundEffectsVolume);
		// The object is moved while inactive and then enabled, so the effect starts at the new
		// position instead of continuing from the old one.
		heartParticleObj.SetActive(false);
		heartParticleObj.transform.position = t.position;
		heartParticleObj.SetActive(true);
	}
	/// <summary>
	/// The passive bonus is added into value before both storing and display. For example, 10 plus
	/// a bonus of 3 stores and shows "+13".
	/// </summary>
	void AddEXP(int stat, int value)
	{
		int bonusEXP = 0;

		bonusEXP = CheckToTriggerPassiveBonuses(stat);
		value += bonusEXP;

		hobbyEXPTemp[stat] += value;
		// SetParent keeps the world position by default, so the popup keeps its world origin spot
		// until its Init handler does anything else.
		GameObject newEXPObj = (GameObject)Instantiate(addEXPObj, new Vector3(0, 0, 0), Quaternion.identity);

		newEXPObj.transform.SetParent(canvasObj.transform);
		newEXPObj.SendMessage("Init", "+" + value + " " + GetHobbyName(stat) + "经验");
	}
	#endregion

	#region Animation
	/// <summary>
	/// Moves the object 10 units per step, roughly every 0.01 s but at most once per frame. The
	/// check comes before each step, so the object can end up past target by less than one step.
	/// </summary>
	IEnumerator MoveUIObjUp(RectTransform t, Vector2 target)
	{
		while (t.anchoredPosition.y < target.y)
		{

			t.Translate(Vector2.up * 10);
			yield return new WaitForSeconds(0.01f);
		}
	}
	IEnumerator MoveUIObjDown(RectTransform t, Vector2 target)
	{
		while (t.anchoredPosition.y > target.y)
		{
			t.Translate(Vector2.down * 10);
			yield return new WaitForSeconds(0.01f);
		}
	}
	/// <summary>
	/// Shows the notice for 3 s, plays the exit animation, and hides the object after 0.3 s.
	/// Resetting addItemArray to -1 stops later pickups of the same id from stacking onto a hidden
	/// slot.
	/// </summary>
	IEnumerator DisablePickupObj(int i)
	{
		yield return new WaitForSeconds(3f);
		pickupNotificationAnim[i].Play("pickupOut");
		yield return new WaitForSeconds(0.3f);

		pickupNotificationObj[i].SetActive(false);
		if (i < 3)
		{
			addItemArray[i] = -1;
		}
	}
	#endregion

	#region Day/Night
	/// <summary>
	/// Turns off the night light and plays the day fade even indoors, where the day light object is
	/// not switched on here. Houses are told one at a time, 0.1 s apart, and null entries among the
	/// 40 are skipped without a wait.
	/// </summary>
	IEnumerator DayTime()
	{
		nightLightObj.SetActive(false);
		if (isIndoor == false)
		{
			dayLightObj.SetActive(true);
		}
		dayLightObj.GetComponent<Animation>().Play("DayFadeIn");
		//townsfolk
		for (int i = 0; i < 40; i++)
		{
			if (townsfolkHouseObj[i] != null)
			{
				// DontRequireReceiver avoids an error for houses that have no DayTime handler.
				townsfolkHouseObj[i].SendMessage("DayTime", SendMessageOptions.DontRequireReceiver);
				yield return new WaitForSeconds(0.1f);
			}
		}



		yield return null;
	}
	IEnumerator LerpBGColorNight()
	{
		if (curLocation == "Endless Forest" || curLocation == "Forest Entrance")
		{
			Color startColor = forestBGColor;
			Color targetColor = forestBGColorNight;
			// Each step closes 12% of the remaining gap, so after 30 steps (about 1.5 s) roughly
			// 0.88^30 ≈ 2% of the difference is left. Locations other than these three get only
			// the final 0.1 s wait.
			for (int j = 0; j < 30; j++)
			{
				Camera.main.backgroundColor = Color.Lerp(Camera.main.backgroundColor, targetColor, 0.12f);
				yield return new WaitForSeconds(0.05f);
			}
		}
		else if (curLocation == "Cavern Entrance")
		{
			Color startColor = CavernBGColor;
			Color targetColor = CavernBGColorNight;
			for (int j = 0; j < 30; j++)
			{
				Camera.main.backgroundColor = Color.Lerp(Camera.main.backgroundColor, targetColor, 0.12f);
				yield return new WaitForSeconds(0.05f);
			}
		}
		yield return new WaitForSeconds(0.1f);
	}
	/// <summary>
	/// The night music starts for every location, but the light and house changes happen only in
	/// Town and Deluca. Outdoors, the order is: day fade out, 0.4 s, night light on, 1.5 s, houses
	/// 0.1 s apart, 0.5 s, day light off. With 10 houses that takes about 3.4 s.
	/// </summary>
	IEnumerator NightTime()
	{
		musicBox.SendMessage("PlayNight");
		if (curLocation == "Town" || curLocation == "Deluca")
		{
			textCounter = 0;
			dayLightObj.GetComponent<Animation>().Play("DayFadeOut");
			if (isIndoor == false)
			{
				yield return new WaitForSeconds(0.4f);
				if (nightLightObj.activeSelf == false)
				{
					nightLightObj.SetActive(true);
				}
				nightLightObj.GetComponent<Animation>().Play("NightFadeIn");
			}


			yield return new WaitForSeconds(1.5f);
			//townsfolk
			for (int i = 0; i < 40; i++)
			{
				if (townsfolkHouseObj[i] != null)
				{
					townsfolkHouseObj[i].SendMessage("NightTime", SendMessageOptions.DontRequireReceiver);
					yield return new WaitForSeconds(0.1f);
				}
			}

			yield return new WaitForSeconds(0.5f);
			dayLightObj.SetActive(false);
		}
		else
		{
			yield return null;
		}

	}
	#endregion

	#region Fishing
	/// <summary>
	/// Searches outward from v in rings 0.1 apart, testing four points per ring until one has
	/// nothing on spawnMask. There is no upper limit on the ring, so it returns only once a free
	/// point is found.
	/// </summary>
	Vector3 GetAdjacentEmptySpace(Vector3 v)
	{
		float xPos = v.x;
		float yPos = v.y;
		// Order is 0 down, 1 left, 2 up, 3 right. The random start affects only the first ring.
		// Starting at 2, ring 1 tries 2, 3, 0, 1, and every later ring starts at 0.
		int checkDir = UnityEngine.Random.Range(0, 4);
		int attempts = 0;
		int countUp = 1;
		Vector3 returnVec = new Vector3(0, 0, 0);
		bool successful = false;
		while (true)
		{

			if (checkDir == 0)
			{
				Vector2 checkPos = new Vector2(xPos, yPos - 0.05f - countUp * 0.1f);
				// A zero direction with zero distance makes the raycast a point test. The probe
				// sits 0.05 below the candidate point.
				RaycastHit2D hit = Physics2D.Raycast(checkPos, Vector2.zero, 0, spawnMask);
				if (!hit)
				{
					// z is y times 0.001, so positions further down get a smaller z. Left and
					// right results use the unchanged y for z.
					returnVec = new Vector3(xPos, yPos - countUp * 0.1f, (yPos - countUp * 0.1f) * 0.001f);
					break;
				}

			}
			else if (checkDir == 1)
			{
				Vector2 checkPos = new Vector2(xPos - countUp * 0.1f, yPos - 0.05f);
				RaycastHit2D hit = Physics2D.Raycast(checkPos, Vector2.zero, 0, spawnMask);
				if (!hit)
				{
					returnVec = new Vector3(xPos - countUp * 0.1f, yPos, (yPos) * 0.001f);
					break;
				}
			}
			else if (checkDir == 2)
			{
				Vector2 checkPos = new Vector2(xPos, yPos - 0.05f + countUp * 0.1f);
				RaycastHit2D hit = Physics2D.Raycast(checkPos, Vector2.zero, 0, spawnMask);
				if (!hit)
				{
					returnVec = new Vector3(xPos, yPos + countUp * 0.1f, (yPos + countUp * 0.1f) * 0.001f);
					break;
				}
			}
			else if (checkDir == 3)
			{
				Vector2 checkPos = new Vector2(xPos + countUp * 0.1f, yPos - 0.05f);
				RaycastHit2D hit = Physics2D.Raycast(checkPos, Vector2.zero, 0, spawnMask);
				if (!hit)
				{
					returnVec = new Vector3(xPos + countUp * 0.1f, yPos, (yPos) * 0.001f);
					break;
				}
			}


			checkDir++;
			attempts++;
			if (attempts > 3)
			{
				attempts = 0;
				checkDir = 0;
				countUp++;
			}
			else if (checkDir > 3)
			{
				checkDir = 0;
			}
		}
		return returnVec;
	}
	/// <summary>
	/// Fires only while fishing is true. It marks the bobber as catchable, plays the cue sound, and
	/// splashes at the bobber.
	/// </summary>
	void AbleToCatch()
	{
		if (fishing == true)
		{
			audio.PlayOneShot(fishReadySound, MenuScript.soundEffectsVolume);
			ParticleWater(bobber.transform.position);
			canCatchFish = true;
			bobberAnim.GetComponent<Animator>().Play("bobberReady");
		}
	}
	void NotAbleToCatch()
	{
		canCatchFish = false;
		bobberAnim.GetComponent<Animator>().Play("bobberIdle");
	}
	/// <summary>
	/// Tests layer 13 at the four points 0.1 around the bobber, in the order down, left, up, right,
	/// using the same 0.05 downward probe offset as GetAdjacentEmptySpace. The first hit is
	/// returned, and null means nothing adjacent.
	/// </summary>
	GameObject GetPotentialCatch(Vector2 bobberPos)
	{
		//down
		Vector2 checkPos = new Vector2(bobberPos.x, bobberPos.y - 0.05f - 0.1f);
		RaycastHit2D hit = Physics2D.Raycast(checkPos, Vector2.zero, 0, 1 << 13);
		if (hit)
		{
			return hit.transform.gameObject;
		}
		//left
		checkPos = new Vector2(bobberPos.x - 0.1f, bobberPos.y - 0.05f);
		hit = Physics2D.Raycast(checkPos, Vector2.zero, 0, 1 << 13);
		if (hit)
		{
			return hit.transform.gameObject;
		}
		//up
		checkPos = new Vector2(bobberPos.x, bobberPos.y - 0.05f + 0.1f);
		hit = Physics2D.Raycast(checkPos, Vector2.zero, 0, 1 << 13);
		if (hit)
		{
			return hit.transform.gameObject;
		}
		//right
		checkPos = new Vector2(bobberPos.x + 0.1f, bobberPos.y - 0.05f);
		hit = Physics2D.Raycast(checkPos, Vector2.zero, 0, 1 << 13);
		if (hit)
		{
			return hit.transform.gameObject;
		}
		return null;
	}
	#endregion
	#region House Interior/Exterior
	/// <summary>
	/// Covers only the first 20 entries of both arrays and deactivates only objects that are
	/// currently active.
	/// </summary>
	void DisableTownsfolk()
	{
		for (int i = 0; i < 20; i++)
		{
			if (spawnedTownsfolkObj[i] != null)
			{
				if (spawnedTownsfolkObj[i].activeSelf == true)
				{
					spawnedTownsfolkObj[i].SetActive(false);
				}
			}
			if (spawnedGobbyObj[i] != null)
			{
				if (spawnedGobbyObj[i].activeSelf == true)
				{
					spawnedGobbyObj[i].SetActive(false);
				}
			}
		}

	}
	/// <summary>
	/// Reactivates every non-null entry, including ones that were inactive before DisableTownsfolk,
	/// after moving each one to the free spot FindEmptySpaceAroundPosition returns.
	/// </summary>
	void EnableTownsfolk()
	{
		for (int i = 0; i < 20; i++)
		{
			if (spawnedTownsfolkObj[i] != null)
			{
				spawnedTownsfolkObj[i].transform.position = FindEmptySpaceAroundPosition(spawnedTownsfolkObj[i].transform.position);

				spawnedTownsfolkObj[i].SetActive(true);
			}
			if (spawnedGobbyObj[i] != null)
			{
				spawnedGobbyObj[i].transform.position = FindEmptySpaceAroundPosition(spawnedGobbyObj[i].transform.position);
				spawnedGobbyObj[i].SetActive(true);
			}
		}
	}
	/// <summary>
	/// The selector, player, townsfolk and menu changes happen 0.21 s after FadeOutFast, and the
	/// focused first button depends on isIndoor.
	/// </summary>
	IEnumerator InitEditMode()
	{
		FadeOutFast();
		inEditMode = true;
		yield return new WaitForSeconds(0.21f);

		editRoomSelector.SetActive(false);
		editRoomSelector.transform.position = playerTransform.position;
		playerTransform.gameObject.SendMessage("HideForEditMode");

		DisableTownsfolk();
		FadeInFast();
		menuEditMode.SetActive(true);
		if (isIndoor == true)
		{
			panelIndoorButtons.SetActive(true);
			panelOutdoorButtons.SetActive(false);
			SetButton(bActionIndoor[0]);
		}
		else
		{
			panelIndoorButtons.SetActive(false);
			panelOutdoorButtons.SetActive(true);
			SetButton(bAction[0]);
		}


		yield return new WaitForSeconds(0.11f);
		inEditMode = true;
		// After a further 0.11 s, the interaction mask is limited to layers 17 and 9, and all four
		// adjacency flags are cleared.
		mask = (1 << 17 | 1 << 9);
		menuOpen = false;

		hasAdjacent[0] = false;
		hasAdjacent[1] = false;
		hasAdjacent[2] = false;
		hasAdjacent[3] = false;
	}
	#endregion
	#region Buttons
	public void SelectTopRecipeButton(int a)
	{
		lastRecipeButton = a;
		SetButton(firstRecipeButton);
		// When MenuScript.gameType is 1, the three top tabs are made non-interactable so
		// navigation stays inside the recipe list.
		if (MenuScript.gameType == 1)
		{
			for (int i = 0; i < 3; i++)
			{
				topRecipeButton[i].GetComponent<Button>().interactable = false;
			}
		}
	}
	public void SelectTopInventoryButton(int a)
	{
		// Page 9 is the tool page: it is always entered and always locks the 10 tabs and the first
		// 5 main buttons. Other pages open only if HaveItemsInCategory is true and lock the
		// buttons only when gameType is 1.
		if (a == 9)
		{
			audio.PlayOneShot(clickSelect, MenuScript.soundEffectsVolume);
			// With the counter at 0, HoverAudio skips the next hover sound, so the first hover
			// after a selection is silent.
			curAudioCounter = 0;
			lastTopInventoryButtonSelected = a;
			for (int i = 0; i < 10; i++)
			{
				inventoryTopButton[i].GetComponent<Button>().interactable = false;
				if (i < 5)
				{
					mainButton[i].interactable = false;
				}

			}
			SetButton(inventoryToolObj[0]);
		}
		else if (HaveItemsInCategory(a))
		{
			audio.PlayOneShot(clickSelect, MenuScript.soundEffectsVolume);
			curAudioCounter = 0;
			lastTopInventoryButtonSelected = a;
			SetButton(GetNextActiveButtonInInventory());
			if (MenuScript.gameType == 1)
			{
				for (int i = 0; i < 10; i++)
				{
					inventoryTopButton[i].GetComponent<Button>().interactable = false;
					if (i < 5)
					{
						mainButton[i].interactable = false;
					}
				}
			}
		}
	}


	public void HoverMainButton()
	{
		HoverAudio();
	}

	/// <summary>
	/// Highlights tab a among the 10, moves the pointer to it, and refreshes either the tool menu
	/// (page 9) or the inventory. a must be in 0..9.
	/// </summary>
	public void HoverTopInventoryButton(int a)
	{
		panelToolDesc.SetActive(false);
		inventoryBarImage.sprite = slicedTan3;
		HoverAudio();
		curInventoryPage = a;
		for (int i = 0; i < 10; i++)
		{
			if (i != a)
			{
				inventoryTopButton[i].GetComponent<Image>().sprite = inventoryTopSprite0;
			}
			else
			{
				inventoryTopButton[i].GetComponent<Image>().sprite = inventoryTopSprite1;
			}
		}
		SetPointerOnButton(inventoryTopButton[a].GetComponent<RectTransform>());
		txtInventoryPage.text = GetInventoryTopButtonName(a);
		panelInventoryDew.SetActive(false);
		if (a == 9)
		{
			RefreshToolMenu();
		}
		else
		{
			RefreshInventory();
		}
	}

	void HoverAudio()
	{
		if (curAudioCounter > 0)
		{
			audio.PlayOneShot(clickMove, MenuScript.soundEffectsVolume);
		}
		curAudioCounter++;
	}

	public void HoverTopBuildButton(int a)
	{
		HoverAudio();
		curBuildPage = a;
		for (int j = 0; j < 5; j++)
		{
			if (j != a)
			{
				buildTopObj[j].GetComponent<Image>().sprite = inventoryTopSprite0;
			}
			else
			{
				buildTopObj[j].GetComponent<Image>().sprite = inventoryTopSprite1;
			}

			// The three cost preview images are cleared on every tab change, before
			// RefreshBuildPanel runs.
			if (j < 3)
			{
				previewCostImage[j].sprite = trans;
			}
		}
		SetPointerOnButton(buildTopObj[curBuildPage].GetComponent<RectTransform>());

		RefreshBuildPanel();
	}

	public void HoverTopRecipeButton(int a)
	{
		panelHoverRecipe.SetActive(false);
		HoverAudio();

		curRecipePage = a;
		for (int j = 0; j < 3; j++)
		{
			if (j != a)
			{
				topRecipeButton[j].GetComponent<Image>().sprite = inventoryTopSprite0;
			}
			else
			{
				topRecipeButton[j].GetComponent<Image>().sprite = inventoryTopSprite1;
			}
		}

		SetPointerOnButton(topRecipeButton[curRecipePage].GetComponent<RectTransform>());

		panelBlankAnim.Play();
		RefreshRecipeMenu();
	}

	/// <summary>
	/// Does nothing if the page has nothing buildable. Otherwise it locks the 5 build tabs and the
	/// 10 edit-mode buttons and focuses the first active option.
	/// </summary>
	public void SelectTopBuildButton(int a)
	{
		if (CanBuildAnything(a) == true)
		{
			curBuildPage = a;
			audio.PlayOneShot(clickSelect, MenuScript.soundEffectsVolume);
			curAudioCounter = 0;
			SetButton(GetNextActiveButton());
			for (int j = 0; j < 10; j++)
			{
				if (j < 5)
				{
					buildTopObj[j].GetComponent<Button>().interactable = false;
				}

				editModeButton[j].interactable = false;
			}
		}
	}
	public void SetSelectedBuildOptionPageButtonSprite()
	{
		// The sprite index is offset by 7, so page 2 uses buildTopSprite[9].
		buildOptionTopButton[curBuildPage].GetComponent<Image>().sprite = buildTopSprite[7 + curBuildPage];
	}
	void SetPlayerPosToWall()
	{
		// Fixes y at 0.7, keeps x, and syncs the debug square and the player's transform before
		// refreshing the raycasts.
		PlayerController.pos = new Vector2(PlayerController.pos.x, 0.7f);
		debugSquare.position = PlayerController.pos;
		playerTransform.position = PlayerController.pos;
		ObjectAndEmptySpaceRaycasts();
	}
	/// <summary>
	/// The cost layout is [id, qty] three times, and an id of -1 marks an empty pair. For example,
	/// {0, 1, -1, -1, -1, -1} costs 1 of item 0.
	/// </summary>
	void BuildCost(int[] a)
	{

		curCost = a;
		menuBuildCost.SetActive(true);
		RefreshBuildCost();
	}
	/// <summary>
	/// Subtracts each used pair without checking stock. canAffordToBuild, recomputed by
	/// RefreshBuildCost, is the flag that says whether the stock covers it.
	/// </summary>
	void ChargeBuildCost()
	{
		if (curCost[0] != -1)
		{
			inventory[curCost[0]] -= curCost[1];
			spriteBuildCostAnim[0].Play();
		}
		if (curCost[2] != -1)
		{
			inventory[curCost[2]] -= curCost[3];
			spriteBuildCostAnim[1].Play();
		}
		if (curCost[4] != -1)
		{
			inventory[curCost[4]] -= curCost[5];
			spriteBuildCostAnim[2].Play();
		}

		RefreshBuildCost();
	}
	void RefreshBuildCost()
	{

		canAffordToBuild = true;
		for (int i = 0; i < 3; i++)
		{
			if (curCost[i * 2] == -1)
			{
				buildCostObj[i].SetActive(false);
			}
			else
			{
				buildCostObj[i].SetActive(true);
				buildCostSprite[i].sprite = itemSprite[curCost[i * 2]];
				txtbuildCost[i].text = curCost[i * 2 + 1] + " " + GetItemName(curCost[i * 2]);

				txtbuildInStock[i].text = "/" + inventory[curCost[i * 2]];
				// An entry turns red once stock is below the required amount. Any such pair sets
				// canAffordToBuild to false.
				if (inventory[curCost[i * 2]] >= curCost[i * 2 + 1])
				{
					txtbuildCost[i].color = colorNormalText;
					txtbuildInStock[i].color = colorNormalText;
				}
				else
				{
					txtbuildCost[i].color = colorRedText;
					txtbuildInStock[i].color = colorRedText;
				}

				if (curCost[i * 2 + 1] > inventory[curCost[i * 2]])
				{
					canAffordToBuild = false;
				}
			}
		}
		if (isIndoor == true)
		{
			panelLimit.SetActive(false);
		}
		else
		{
			// For action 3, page 0 options 20–22 count trees and 23–25 count ores, each against
			// 30. Other options count fruit trees against 6 + 2 × townWishLevel[0]. Other pages
			// count crops against 6 + 2 × townWishLevel[1], so level 2 allows 10.
			if (curAction == 3)
			{
				panelLimit.SetActive(true);
				if (curBuildPage == 0)
				{
					print("curBuildOption: " + curBuildOption);
					if (curBuildOption == 20 || curBuildOption == 21 || curBuildOption == 22)
					{
						int[] getTrees = GetTotalTrees();
						int treeCount = getTrees[0];
						int maxTrees = 30;
						txtLimit.text = "Trees: " + treeCount + "/" + maxTrees;
					}
					else if (curBuildOption == 23 || curBuildOption == 24 || curBuildOption == 25)
					{
						int[] getRocks = GetTotalOres();
						int rocks = getRocks[0];
						int maxOres = 30;
						txtLimit.text = "Ores: " + rocks + "/" + maxOres;
					}
					else
					{
						int[] getFruits = GetTotalFruitTrees();
						int fruitsCount = getFruits[0];
						int maxFruits = 6 + townWishLevel[0] * 2;
						txtLimit.text = "Fruits: " + fruitsCount + "/" + maxFruits;
					}
				}
				else
				{
					int[] getCrops = GetTotalCrops();
					int cropsCount = getCrops[0];
					int maxCrops = 6 + townWishLevel[1] * 2;
					txtLimit.text = "Crops: " + cropsCount + "/" + maxCrops;
				}
			}
			else if (curAction == 4)
			{
				// Decor limits apply on page 2 except options 0 and 1, and on pages 3 and 4. The
				// cap is 15 + 5 × townWishLevel[5], so level 3 gives 30.
				if ((curBuildPage == 2 && (curBuildOption != 0 && curBuildOption != 1)) || (curBuildPage == 3 || curBuildPage == 4))
				{
					panelLimit.SetActive(true);
					int[] getDecor = GetTotalTownDecor();
					int decorCount = getDecor[0];
					int maxDecor = 15 + townWishLevel[5] * 5;
					txtLimit.text = "Decor: " + decorCount + "/" + maxDecor;
				}
				else
				{
					panelLimit.SetActive(false);
				}

			}
			else
			{
				panelLimit.SetActive(false);
			}
		}


	}
	#endregion
	#region Build Function Menu
	/// <summary>
	/// Only acts in edit mode. It sets a cost of 1 of item 0, leaves edit mode, and sets building
	/// to true, which also stops AddItem from calling Unlock until building is cleared.
	/// </summary>
	void SelectElevateAndMove()
	{
		if (inEditMode == true)
		{
			SetWhiteSquareColor(0);
			SetElevation();
			BuildCost(new int[] { 0, 1, -1, -1, -1, -1 });
			editRoomSelector.SetActive(true);
			whiteSquareObj.SetActive(true);
			SetButton(null);
			SetPointerOnButton(bAction[curAction].GetComponent<RectTransform>());
			canPlaceTile = false;
			building = true;
			inEditMode = false;
			tileHoverObj.gameObject.SetActive(true);
		}
	}
	/// <summary>
	/// Same as SelectElevateAndMove except that curCost is left as it was, so no new cost is set.
	/// </summary>
	void SelectLowerAndDestroy()
	{
		if (inEditMode == true)
		{
			SetWhiteSquareColor(0);
			SetElevation();
			editRoomSelector.SetActive(true);
			whiteSquareObj.SetActive(true);
			SetButton(null);
			SetPointerOnButton(bAction[curAction].GetComponent<RectTransform>());
			canPlaceTile = false;
			building = true;
			inEditMode = false;
			tileHoverObj.gameObject.SetActive(true);
		}
	}
	/// <summary>
	/// SelectFlooring, SelectNature and SelectStructures run the same steps: refresh the tab
	/// sprites and the panel, open the options menu, and focus the first tab.
	/// </summary>
	void SelectFlooring()
	{
		RefreshBuildTopSprite();
		RefreshBuildPanel();
		menuBuildOptions.SetActive(true);

		SetButton(buildTopObj[0]);
	}
	void SelectNature()
	{
		RefreshBuildTopSprite();
		RefreshBuildPanel();
		menuBuildOptions.SetActive(true);

		SetButton(buildTopObj[0]);
	}
	void SelectStructures()
	{
		RefreshBuildTopSprite();
		RefreshBuildPanel();
		menuBuildOptions.SetActive(true);

		SetButton(buildTopObj[0]);
	}
	#endregion
}
