/*
 * Handles the once-a-day resets for the town: it settles the market stalls, grows trees and crops,
 * respawns ore, fish and bugs, moves pending townsfolk dialogue levels into effect, and queues
 * milestone mail. Most methods read and write the same shared arrays and objects: discoverLevel
 * gates optional bonuses, townWishLevel raises spawn counts, and spawned objects are parented
 * under mainTownObj. Spawners follow one pattern: destroy the old objects, collect candidate
 * points with zero-length Physics2D raycasts, then pick random points and remove each one used.
 * Mail creation stops adding once mailList holds 20 entries.
 */
using System;
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;
using System.Xml.Serialization;
using Rewired;

/// <summary>
/// 游戏场景主控脚本，负责管理游戏中的核心系统：
/// - 日历与今日事件（季节、星期）
/// - 市场摊位结算
/// - 树木/作物/矿石的生长与刷新
/// - 居民（NPC）对话等级
/// - 邮件系统
/// - 鱼/昆虫/哥布林生成
/// </summary>
public partial class GameScript : MonoBehaviour
{
	/// <summary>
	/// 一天结束后结算商店摊位：统计已售出的商品、检查任务需求、计算售价、发放经验并刷新摊位。
	/// </summary>
	void ResetMarketplace(){

		//Reset things for the new day
		int numSold = 0; // 记录本次重置中实际出售的商品数量（用于个人目标统计）

		// Before we reset our marketplace and dialog states, we need to see if our 
		// player sold anything. if they did then we need to check quest progress 
		// to see if we sold any quest related items
		for (int i = 0; i < 8; i++) { // 遍历商店 8 个摊位
			// A stand counts as sold only while it holds a real item ID. After it is priced it is
			// set to 9999, so a second run on the same day skips it and does not count or pay for
			// it again.
			if (itemStand [i] != -1 && itemStand [i] != 9999) { // 检查是否有商品（-1 表示空，9999 表示售出）
				// this means we sold this item so lets check to see if it was a quest need
				numSold++;
				CheckQuestSell (itemStand [i]); // 检查该商品是否为任务需求品
				// now reset the stand value that sold
				itemStandValue[i] = GetItemValue( itemStand[i] );
				
                // Each range test uses a lower bound that is included and an upper bound that is
                // not, so ID 90 does not qualify for this bonus.
                if (discoverLevel[221] == 2) {
                    if (itemStand[i] >= 80 && itemStand[i] < 90)
                    {
						itemStandValue[i] = itemStandValue[i] * 2;
					}
                }
                if (discoverLevel[222] == 2) {
                    if (itemStand[i] >= 40 && itemStand[i] < 50)
                    {
						itemStandValue[i] = itemStandValue[i] * 2;
					}
				}
                if (discoverLevel[227] == 2) {
                    if (itemStand[i] >= 60 && itemStand[i] < 70 || itemStand[i] >= 100 && itemStand[i] < 110)
                    {
						itemStandValue[i] = itemStandValue[i] * 2;
					}
				}
				// The flat +2 comes after every doubling. A base of 10 that was doubled ends at
				// 22, not 24.
				if (discoverLevel[209] == 2) {
					itemStandValue[i] = itemStandValue[i] + 2;
				}
				itemStand[i] = 9999; // 标记为已售出
				itemsSold++;
				AddEXP(8, 2); // 销售经验：爱好 8，+2 EXP
			}
		}
	// Personal goals get one "Sell" update carrying the total count, and none when nothing sold.
	if (numSold > 0) { 
			AddToPersonalGoals("Sell",numSold);
		}
		// Runs after the loop, so every sold stand already holds 9999 and its new price is in
		// itemStandValue.
		RefreshItemStands(); // 刷新商店摊位
	}
	/// <summary>
	/// 将数字索引转换为星期名称
	/// </summary>
	/// <param name="dayIndex">1=周一 至 7=周日</param>
	string GetDayName(int dayIndex){
		// Any index outside 1 to 7 falls through the switch and returns an empty string.
		string dayName = string.Empty;
		switch (dayIndex) {
		case 1:
			dayName = "Monday";
			break;
		case 2:
			dayName = "Tuesday";
			break;
		case 3:
			dayName = "Wednesday";
			break;
		case 4:
			dayName = "Thursday";
			break;
		case 5:
			dayName = "Friday";
			break;
		case 6:
			dayName = "Saturday";
			break;
		case 7:
			dayName = "Sunday";
			break;
		}
		return dayName;
	}
	/// <summary>
	/// 将数字索引转换为季节名称
	/// </summary>
	string GetSeasonName(int seasonIndex){
		// Only 0 to 3 map to a name. Any other value returns an empty string.
		string seasonName = string.Empty;
		switch (seasonIndex) {
		case 0:
			seasonName = "Spring";
			break;
		case 1:
			seasonName = "Summer";
			break;
		case 2:
			seasonName = "Autumn";
			break;
		case 3:
			seasonName = "Winter";
			break;
		}
		return seasonName;
	}
	/// <summary>
	/// 获取库存 UI 中各类别按钮的名称
	/// </summary>
	/// <param name="categoryIndex">库存类别索引 0~9</param>
	string GetInventoryTopButtonName(int categoryIndex){
		// Indices outside 0 to 9 return an empty string.
		string buttonName = string.Empty;
		switch (categoryIndex) {
		case 0:
			buttonName = "泥土块";
			break;
		case 1:
			buttonName = "木头 + 木板";
			break;
		case 2:
			buttonName = "矿石 + 矿锭";
			break;
		case 3:
			buttonName = "水果 + 蔬菜";
			break;
		case 4:
			buttonName = "Fish";
			break;
		case 5:
			buttonName = "Bugs";
			break;
		case 6:
			buttonName = "杂项 1";
			break;
		case 7:
			buttonName = "杂项 2";
			break;
		case 8:
			buttonName = "钥匙类";
			break;
		case 9:
			buttonName = "Tools";
			break;
		}
		return buttonName;
	}

	/// <summary>
	/// 根据日历（calendarEvents 数组）查询今日特殊事件类型
	/// 事件类型：1=开花日
	/// </summary>
	int GetTodaysEvent(){
		// Each season takes 28 slots and each week 7, and day is treated as 1-based. For example,
		// day 3, week 2, season 1 gives 3 + 14 + 28 - 1 = 44.
		int dayOfYear = day + week * 7 + season * 28 - 1;
		return calendarEvents [dayOfYear];
	}
	/// <summary>
	/// 在采石场周围生成矿石节点（Wyvernite、Dragalium、石矿等）
	/// </summary>
	void QuarrySpawn ()
	{
		List<Vector3> openSpaces = GetOpenSpacesAroundQuarry();
		// Integer Random.Range leaves out the upper bound, so this rolls 0, 1 or 2. A roll of 0
		// spawns nothing. With discoverLevel[214] at 2, a roll of 1 spawns up to 2 ores and a roll
		// of 2 up to 3.
		int refreshNum = UnityEngine.Random.Range (0, 3);
		if (refreshNum == 1 || refreshNum == 2) { 
			if (discoverLevel[214] == 2) {
				refreshNum = refreshNum + 1;
			}
			for (int i = 0; i < refreshNum; i++) {
				// The totals are fetched again on every pass, so an ore spawned earlier in this
				// loop counts toward the cap of 30. Element 1 gives the slot that the new ore
				// fills.
				int[] oreNumbers = GetTotalOres();
				if (oreNumbers[0] < 30) {
					string text = string.Empty;
					// Wyvernite is rolled first at 1 in 25, then Dragalium at 1 in 25. Otherwise
					// the 0–99 roll gives Orichalcum 5%, Magicite 25% and Stone 70%. The name
					// picks both the resource path and the object name.
					if (discoverLevel[212] == 2 && UnityEngine.Random.Range (0, 25) == 0) {
						text = "Wyvernite Deposit";
					} else if (discoverLevel[213] == 2 && UnityEngine.Random.Range (0, 25) == 0) {
						text = "Dragalium Deposit";
					} else {
						int ranNum = UnityEngine.Random.Range (0, 100);
					if (ranNum < 5) {
						text = "Orichalcum Deposit";
					} else if (ranNum < 30) {
						text = "Magicite Deposit";
					} else {
						text = "Stone Deposit";
					}
					}
					if (openSpaces.Count > 0) {
					int r = UnityEngine.Random.Range (0, openSpaces.Count);
					spawnedOreObj[oreNumbers[1]] = UnityEngine.Object.Instantiate (UnityEngine.Resources.Load<GameObject> ("Object/" + text), openSpaces [r], Quaternion.identity) as GameObject;
					spawnedOreObj[oreNumbers[1]].name = text;
					spawnedOreObj[oreNumbers[1]].transform.SetParent (mainTownObj.transform);
					// Removing the used point keeps two ores in one call from sharing a position.
					openSpaces.RemoveAt (r);
					} else {
					print ("NO QUARRY SPAWN LOCATION");
					}
				}
			}
		}
	}
	/// <summary>
	/// 树木生长逻辑：树桩可能长成幼树，其他树随机生长
	/// </summary>
	void GrowTrees ()
	{
		for (int i = 0; i < 30; i++) {
			if (spawnedTreeObj [i] != null) {
				if (spawnedTreeObj[i].name == "Tree Stump") {
					// The checks run in order, so with both unlocks a stump becomes an Alm tree 1
					// time in 75. Leif only gets its 1-in-75 roll after the Alm roll fails. If
					// neither happens, the stump still has a 1-in-6 chance to receive "Grow".
					if (discoverLevel[210] == 2 && UnityEngine.Random.Range (0, 75) == 0) {
							Vector3 position = spawnedTreeObj[i].transform.position;
							UnityEngine.Object.Destroy (spawnedTreeObj[i]);
							spawnedTreeObj[i] = UnityEngine.Object.Instantiate (UnityEngine.Resources.Load<GameObject> ("Object/Small Alm Tree"), position, Quaternion.identity) as GameObject;
							spawnedTreeObj [i].name = "Small Alm Tree";
							spawnedTreeObj[i].transform.SetParent (mainTownObj.transform);
					} else if (discoverLevel[211] == 2 && UnityEngine.Random.Range (0, 75) == 0) {
							Vector3 position = spawnedTreeObj[i].transform.position;
							UnityEngine.Object.Destroy (spawnedTreeObj[i]);
							spawnedTreeObj[i] = UnityEngine.Object.Instantiate (UnityEngine.Resources.Load<GameObject> ("Object/Small Leif Tree"), position, Quaternion.identity) as GameObject;
							spawnedTreeObj [i].name = "Small Leif Tree";
							spawnedTreeObj[i].transform.SetParent (mainTownObj.transform);
					} else if (UnityEngine.Random.Range(0,6) == 0) {
							print ("GROW!!!!");
						spawnedTreeObj[i].SendMessage ("Grow");
					}
				}
				else if (UnityEngine.Random.Range(0,6) == 0) {
				// Every tree other than a stump gets an independent 1-in-6 chance each day to
				// receive "Grow".
				spawnedTreeObj[i].SendMessage ("Grow");
				}
			}
		}
	}
	/// <summary>
	/// 每日刷新所有树木和作物的生长状态
	/// 开花日：树木和作物的 bloomLevel 直接设为 99
	/// </summary>
	void ResetTreesAndCrops ()
	{
		// On the flower-day event (type 1), every tree and crop is pushed straight to bloom level
		// 99, whatever its countdown was.
		bool isFlowerDay = false;
		
		//bloomLevel reflects when the tree will bloom
		if (GetTodaysEvent() == 1) {
			isFlowerDay = true;
		}
		
		for (int i = 0; i < 2500; i++) {
			if (mapDataObj[i] != null) {
				if (mapDataObj[i].tag == "tree") {
					
					if (isFlowerDay) {
						bloomLevel[i] = 99;
					}
					
					// For trees, 99 means blooming, and the tree receives "Bloom" each day while
					// it stays there. Any other value is a countdown. From 0 it is set to 2, the
					// next day it drops to 1, and the day after it reaches 0, blooms and becomes
					// 99.
					if (bloomLevel [i] == 99) {
						mapDataObj [i].SendMessage ("Bloom", i);
					} else if (bloomLevel [i] > 0) {
						bloomLevel [i]--;
						if (bloomLevel [i] == 0) {
							mapDataObj [i].SendMessage ("Bloom", i);
							bloomLevel [i] = 99;
						}
					} else if (bloomLevel [i] == 0) {
						bloomLevel [i] = 2;
					}
				} else if (mapDataObj [i].tag == "crop") {
					// Crops count up instead, by one each day. Every crop, changed or not, is then
					// sent its current level and map index in a CropPackage.
					if (isFlowerDay) {
						bloomLevel [i] = 99;
					} else {
						bloomLevel [i]++;
					}
					mapDataObj[i].SendMessage ("InitCrop", new CropPackage (bloomLevel [i], i));
				}
			}
		}
	}

	void ResetPlayer ()
	{
		RefreshDayEXPBar();
	}

	void CleanUpTownsfolk ()
	{
	}

	/// <summary>
	/// 重置钓鱼点位，生成新钓鱼节点
	/// </summary>
	void ResetFish ()
	{
		// The field list is reused when it already exists, so candidates from the previous day
		// never leak into today's search.
		if (potentialFishSpawn == null) {
			potentialFishSpawn = new List<Vector2>();
		} else {
			potentialFishSpawn.Clear();
		}

		int i = 0;
		for (; i < 20; i++) {
			// The first 20 fish slots are destroyed before respawning, and new fish fill the array
			// again from index 0.
			UnityEngine.Object.Destroy (spawnedFishObj [i]);
		}

		int j = 0;
		int k = 0;
		int maxNumberOfFish;
		// Each townWishLevel[2] step adds one to the exclusive upper bound of the spawn count.
		maxNumberOfFish = 6 + townWishLevel [2];

		int l = 0;
		float xStart = -2.4f;
		float yStart = -2.5f;

		for (l = 0; l < 50; l++) {
			for (k = 0; k < 50; k++) {
				Vector2 origin = new Vector2 (xStart + k * 0.1f, yStart + l * 0.1f - 0.05f);
				// The grid covers 50 by 50 points, 0.1 apart, starting at (-2.4, -2.5). A
				// zero-length raycast only reports a collider that overlaps the point, tested
				// against layer mask 16384.
				RaycastHit2D hit = Physics2D.Raycast (origin, Vector2.zero, 0f, 16384);
				if (hit) {
					//zone 14 is where the water is
					bool isOpenSpace = true;

					// A point qualifies only if all eight neighbours also hit the same mask. This
					// keeps fish away from the edge of that area.
					for (int m = -1; m <= 1; m++) {
						for (int n = -1; n <= 1; n++) {
							if (m == 0 && n == 0) {
								continue;
							}

							Vector2 origin2 = new Vector2 (xStart + (k + n) * 0.1f, yStart + (l + m) * 0.1f - 0.05f);
							RaycastHit2D hit2 = Physics2D.Raycast (origin2, Vector2.zero, 0f, 16384);
							if (hit2) {
								continue;
							}

							isOpenSpace = false;
						}
					}

					if (isOpenSpace) {
						Vector2 origin3 = new Vector2 (xStart + k * 0.1f, yStart + l * 0.1f - 0.05f);
						// A qualifying point is dropped if anything on mask 1574912 overlaps it.
						// Such rejections are printed with their coordinates.
						RaycastHit2D hit3 = Physics2D.Raycast (origin3, Vector2.zero, 0f, 1574912);
						if (hit3 == false || hit3.transform == null) {
							// The stored point leaves out the -0.05 y offset that the raycasts
							// used.
							potentialFishSpawn.Add (new Vector2 (xStart + k * 0.1f, yStart + l * 0.1f));
						} else {
							print (string.Concat ("hit ", hit3.transform.gameObject.name, "   x:", xStart + k * 0.1f, "  y:", yStart + l * 0.1f));
						}
					}
				}
			}
		}

		if (potentialFishSpawn.Count > 0) {
			// The count is 3 up to max - 1. For example, townWishLevel[2] = 2 gives a max of 8 and
			// so 3 to 7 fish, fewer if candidates run out first.
			int r = UnityEngine.Random.Range (3, maxNumberOfFish);
			for (int n = 0; n < r; n++) { 
				int r2 = UnityEngine.Random.Range (0, potentialFishSpawn.Count);
				spawnedFishObj[j] = UnityEngine.Object.Instantiate<GameObject> (fishObj, potentialFishSpawn[r2], Quaternion.identity);
				spawnedFishObj[j].name = "Fish";
				spawnedFishObj [j].transform.SetParent (mainTownObj.transform);
				j++;
				// Each chosen point is removed so no two fish share it. The loop stops early once
				// no points remain.
				potentialFishSpawn.RemoveAt (r2);
				if (potentialFishSpawn.Count == 0) {
					break;
				}
			}
		}
	}

	/// <summary>
	/// 重置新露卡水族馆的观赏鱼
	/// </summary>
	void ResetDelucaFish ()
	{
		// The nine aquarium slots are cleared before respawning, skipping empty ones.
		for (int i = 0; i < 9; i++) {
			if (spawnedDelucaFishObj [i] != null) {
				UnityEngine.Object.Destroy (spawnedDelucaFishObj [i]);
			}
		}

		int i2 = 0;
		// This local list hides the field of the same name, so the field kept by ResetFish is left
		// alone.
		List<Vector2> potentialFishSpawn = new List<Vector2>();

		potentialFishSpawn.Add (new Vector2 (-1f, -0.5f));
		potentialFishSpawn.Add (new Vector2 (-0.8f, -0.5f));
		potentialFishSpawn.Add (new Vector2 (-0.7f, -0.5f));
		potentialFishSpawn.Add (new Vector2 (-0.5f, -0.5f));
		potentialFishSpawn.Add (new Vector2 (-0.5f, -1.2f));
		potentialFishSpawn.Add (new Vector2 (-0.7f, -1.2f));
		potentialFishSpawn.Add (new Vector2 (-0.8f, -1.3f));
		potentialFishSpawn.Add (new Vector2 (-1.2f, -1.3f));
		potentialFishSpawn.Add (new Vector2 (-1.3f, -1.2f));
		potentialFishSpawn.Add (new Vector2 (-1.4f, -1.3f));
		potentialFishSpawn.Add (new Vector2 (-1.5f, -1.3f));
		potentialFishSpawn.Add (new Vector2 (-1.9f, -0.8f));
		potentialFishSpawn.Add (new Vector2 (-1.9f, -0.3f));
		
		if (potentialFishSpawn.Count > 0) {
			// Picks 3 to 6 of the 13 fixed points, each at most once, and parents the fish under
			// delucaObj.
			int r = UnityEngine.Random.Range (3, 7);
			for (int n = 0; n < r; n++) { 
				int r2 = UnityEngine.Random.Range (0, potentialFishSpawn.Count);
				spawnedDelucaFishObj[i2] = UnityEngine.Object.Instantiate<GameObject> (fishObj, potentialFishSpawn[r2], Quaternion.identity);
				spawnedDelucaFishObj[i2].name = "Fish";
				spawnedDelucaFishObj [i2].transform.SetParent (delucaObj.transform);
				i2++;
				potentialFishSpawn.RemoveAt (r2);
				if (potentialFishSpawn.Count == 0) {
					break;
				}
			}
		}
	}

	/// <summary>
	/// 重置昆虫生成点，生成新昆虫节点
	/// </summary>
	void ResetBugs ()
	{
		if (potentialBugSpawn == null) {
			potentialBugSpawn = new List<Vector2>();
		} else {
			potentialBugSpawn.Clear();
		}

		for (int i = 0; i < 20; i++) {
			UnityEngine.Object.Destroy (spawnedBugObj [i]);
		}

		int j = 0;
		int maxNumberOfBugs;
		// Each townWishLevel[3] step adds one to the exclusive upper bound, so at level 0 this
		// gives 3 bugs.
		maxNumberOfBugs = 4 + townWishLevel [3];

		
		int k = 0;
		int l = 0;
		float xStart = -2.4f;
		float yStart = -2.5f;

		for (l = 0; l < 50; l++) {
			for (k = 0; k < 50; k++) {
				Vector2 origin = new Vector2 (xStart + k * 0.1f, yStart + l * 0.1f - 0.05f);
				// The grid is the same as the fish search, but here a point is a candidate only
				// when nothing on mask 12603152 overlaps it.
				RaycastHit2D hit = Physics2D.Raycast (origin, Vector2.zero, 0f, 12603152);
				if (hit) {
					continue;
				}
				potentialBugSpawn.Add (new Vector2 (xStart + k * 0.1f, yStart + l * 0.1f));
			}
		}

		if (potentialBugSpawn.Count > 0) {
			int r = UnityEngine.Random.Range (3, maxNumberOfBugs);
			for (int n = 0; n < r; n++) { 
				int r2 = UnityEngine.Random.Range (0, potentialBugSpawn.Count);
				spawnedBugObj[j] = UnityEngine.Object.Instantiate<GameObject> (bugObj, potentialBugSpawn[r2], Quaternion.identity);
				spawnedBugObj[j].name = "Bug";
				spawnedBugObj [j].transform.SetParent (mainTownObj.transform);
				j++;
				// Grid points are all distinct, so removing by value drops exactly the chosen
				// point.
				potentialBugSpawn.Remove (potentialBugSpawn[r2]);
				if (potentialBugSpawn.Count == 0) {
					break;
				}
			}
		}
	}

	/// <summary>
	/// 将明日对话等级应用到当前对话等级，并清空明日等级
	/// </summary>
	void ResetDialogueLevels ()
	{
		for (int i = 0; i < 50; i++) {
			// A zero means no change is pending. A pending level only ever raises the current one,
			// never lowers it, and it is cleared either way.
			if (townsfolkTomorrowLevel [i] != 0) {
				if (townsfolkTomorrowLevel [i] > townsfolkLevel [i]) {
					townsfolkLevel[i] = townsfolkTomorrowLevel[i];
				}
				townsfolkTomorrowLevel [i] = 0;
			}
		}
	}

	internal string Name ()
	{
		return MenuScript.playerName;
	}

	internal string TownName ()
	{
		return MenuScript.townName;
	}

	/// <summary>
	/// 里程碑触发邮件奖励
	/// </summary>
	void CheckForMail ()
	{
		// The mail sources are tried in a fixed order, hobby then townsfolk then museum, and each
		// checks the 20-mail cap again. When the box is nearly full, earlier sources therefore
		// take the space.
		if (mailList.Count < 20) {
			TryToAddHobbyMail();
		}

		if (mailList.Count < 20) {
			TryToAddTownsfolkMail();
		}

		if (mailList.Count < 20) {
			TryToAddMuseumMail();
		}
	}

	void TryToAddHobbyMail ()
	{
		for (int h = 0; h < 10; h++) { // 遍历 10 种爱好等级（0-9）
			int lv = hobbyEXPPackage [h].level;

			// Milestones fall at every multiple of 5 from 5 to 95. The loop stops at the first
			// multiple above the current level.
			for (int j = 5; j < 99; j += 5) {
				if (j > 99) {
					j = 99;
				}
				if (j > lv) {
					break;
				}
				// Only the lowest unreached milestone is mailed, at most one per hobby per call.
				// With level 17 and milestone 5, this call sends 10 and the next sends 15.
				if (lv >= j && j > hobbyMilestone [h]) { // 防止重复触发邮件
					if (mailList.Count < 20) {
						print ("Hobby " + h + " is level " + lv + " and reached the milestone of " + j);
						hobbyMilestone [h] = j;
						int[] rewardQ = GetHobbyRandomMailRewardAndQ (h);
						// The sender is a random discovered townsfolk, and 2 is passed as the mail
						// type. Townsfolk mail passes 1 and museum mail passes 3.
						mailList.Add (new Mail (GetRandomTownsfolkForMail (), rewardQ [0], rewardQ [1], 2, h, j));
					}
					// The break comes even when the mailbox is full and no mail was added. The
					// milestone is then left unchanged, so it is retried on a later call.
					break;
				}
			}
		}
	}

	void TryToAddTownsfolkMail ()
	{
		for (int h = 1; h < 14; h++) {
			int lv2 = townsfolkHeartExpPackage [h].level;

			// Only townsfolk 1 to 13 whose discoverLevel[120 + h] is 2 can trigger mail, and the
			// townsfolk themselves is the sender.
			if (discoverLevel[120 + h] == 2) {
				for (int j = 5; j < 99; j += 5) {
					if (j > 99) {
						j = 99;
					}
					if (j > lv2) {
						break;
					}
					if (lv2 >= j && j > townsfolkMilestone [h]) {
						if (mailList.Count < 20) {
							print ("Townsfolk " + h + " is level " + lv2 + " and reached the milestone of " + j);
							townsfolkMilestone [h] = j;
							int[] rewardQ = GetRandomTownsfolkMailRewardAndQ ();
							mailList.Add (new Mail (h, rewardQ [0], rewardQ [1], 1, h, j));
						}
						break;
					}
				}
			}
		}
	}

	void TryToAddMuseumMail ()
	{
		int lv3 = museumDonations;

		// Museum milestones fall every 10 donations, from 10 to 190, again one per call.
		for (int j = 10; j < 200; j += 10) {
			if (j > lv3) {
				break;
			}
			if (lv3 >= j && j > museumMilestone) {
				if (mailList.Count < 20) {
					print ("MUSEUM is level " + lv3 + " and reached the milestone of " + j);
					museumMilestone = j;
					int[] rewardQ = GetRandomTownsfolkMailRewardAndQ ();
					mailList.Add (new Mail (GetRandomTownsfolkForMail (), rewardQ [0], rewardQ [1], 3, 0, j));
				}
				break;
			}
		}
	}

	int GetRandomTownsfolkForMail ()
	{
		// Falls back to townsfolk 1 when none has been discovered yet.
		int townsfolkID = 1;
		List<int> discoveredFolks = new List<int>();
		for (int i = 1; i < 14; i++) {
			if (discoverLevel [120 + i] == 2) {
				discoveredFolks.Add (i);
			}
		}
		
		if (discoveredFolks.Count > 0) {
			townsfolkID = discoveredFolks [UnityEngine.Random.Range (0, discoveredFolks.Count)];
		}
		return townsfolkID;
	}

	int[] GetHobbyRandomMailRewardAndQ (int i)
	{
		// Any hobby index outside 0 to 9 returns item 0 with quantity 1.
		int itemID = 0;
		// qTyp: 奖励数量
		int qTyp = 1;

		if (i == 0)
		{
			// The upper bounds are exclusive here too. For example, hobby 0 gives one of items
			// 120–126 in a quantity of 1 to 3.
			itemID = UnityEngine.Random.Range (120, 127);
			qTyp = UnityEngine.Random.Range (1, 4);
		}
		else if (i == 1)
		{
			// A 1-in-4 roll gives a single item from 100–102. Otherwise three of an item from
			// 80–82.
			if (UnityEngine.Random.Range (0, 4) == 0)
			{
				itemID = UnityEngine.Random.Range (100, 103);
			}
			else
			{
				itemID = UnityEngine.Random.Range (80, 83);
				qTyp = 3;
			}
		}
		else if (i == 2)
		{
			if (UnityEngine.Random.Range (0, 4) == 0)
			{
				itemID = UnityEngine.Random.Range (60, 63);
			}
			else
			{
				itemID = UnityEngine.Random.Range (40, 43);
				qTyp = 3;
			}
		}
		else if (i == 3)
		{
			itemID = UnityEngine.Random.Range (200, 208);
		}
		else if (i == 4)
		{
			itemID = UnityEngine.Random.Range (160, 168);
		}
		else if (i == 5)
		{
			itemID = UnityEngine.Random.Range (140, 147);
			qTyp = UnityEngine.Random.Range (1, 4);
		}
		else if (i == 6)
		{
			if (UnityEngine.Random.Range (0, 2) == 0)
			{
				itemID = UnityEngine.Random.Range (120, 127);
			}
			else
			{
				itemID = UnityEngine.Random.Range (140, 147);
			}
			qTyp = UnityEngine.Random.Range (1, 4);
		}
		else if (i == 7)
		{
			if (UnityEngine.Random.Range (0, 2) == 0)
			{
				itemID = UnityEngine.Random.Range (100, 103);
			}
			else
			{
				itemID = UnityEngine.Random.Range (60, 63);
			}
		}
		else if (i == 8)
		{
			// Hobbies 8 and 9 give ID 9999 in amounts of 50, 100 or 150.
			itemID = 9999;
			qTyp = UnityEngine.Random.Range (1, 4) * 50;
		}
		else if (i == 9)
		{
			itemID = 9999;
			qTyp = UnityEngine.Random.Range (1, 4) * 50;
		}
		int[] result = new int[]{itemID, qTyp};
		return result;
	}

	int[] GetRandomTownsfolkMailRewardAndQ ()
	{
		int[] rewardAndQ = new int[2];
		// The ten cases are equally likely. ID 9999 comes up half the time, with 100 as the amount
		// in two of those five cases, and items 280, 281 and 283 fill the rest.
		switch (UnityEngine.Random.Range (0, 10)) {
		case 0:
			rewardAndQ[0] = 9999;
			rewardAndQ[1] = 50;
			break;
		case 1:
			rewardAndQ[0] = 9999;
			rewardAndQ[1] = 100;
			break;
		case 2:
			rewardAndQ[0] = 9999;
			rewardAndQ[1] = 100;
			break;
		case 3:
			rewardAndQ[0] = 9999;
			rewardAndQ[1] = 150;
			break;
		case 4:
			rewardAndQ[0] = 9999;
			rewardAndQ[1] = 200;
			break;
		case 5:
			rewardAndQ[0] = 280;
			rewardAndQ[1] = 1;
			break;
		case 6:
			rewardAndQ[0] = 280;
			rewardAndQ[1] = 2;
			break;
		case 7:
			rewardAndQ[0] = 281;
			rewardAndQ[1] = 1;
			break;
		case 8:
			rewardAndQ[0] = 281;
			rewardAndQ[1] = 2;
			break;
		case 9:
			rewardAndQ[0] = 283;
			rewardAndQ[1] = 1;
			break;
		}
		return rewardAndQ;
	}

	void SpawnGobby (Vector3 pos)
	{
		// A roll of 31–99 (69%) gives a plain Gobby with ID 0, 6–30 (25%) a Traveler with ID 1,
		// and 0–5 (6%) a Merchant with ID 2.
		int goblinType = UnityEngine.Random.Range (0, 100);
		if (goblinType > 30) {
			spawnedGobbyObj [gobbyCounter] = (GameObject)UnityEngine.Object.Instantiate (Resources.Load ("Object/Gobby"), pos, Quaternion.identity);
			gobbyIds[gobbyCounter] = 0;
		} else if (goblinType > 5) {
			spawnedGobbyObj [gobbyCounter] = (GameObject)UnityEngine.Object.Instantiate (Resources.Load ("Object/Gobby Traveler"), pos, Quaternion.identity);
			gobbyIds[gobbyCounter] = 1;
		} else {
			spawnedGobbyObj [gobbyCounter] = (GameObject)UnityEngine.Object.Instantiate (Resources.Load ("Object/Gobby Merchant"), pos, Quaternion.identity);
			gobbyIds[gobbyCounter] = 2;
		}

		// Each spawn's name, position, reward and ID go into the slot gobbyCounter points at. The
		// counter is only increased at the end, so these parallel arrays stay aligned.
		spawnedGobbyObj [gobbyCounter].name = string.Empty + gobbyCounter;
		spawnedGobbyObj [gobbyCounter].transform.SetParent (mainTownObj.transform);
		gobbyPositions [gobbyCounter] = new Vector2 (pos.x, pos.y);
		gobbyRewards [gobbyCounter] = 1;
		gobbyCounter++;
	}

	/// <summary>
	/// 获取酒馆室内的空闲位置
	/// </summary>
	/// <returns>可用位置列表</returns>
	List<Vector3> GetOpenSpacesInsideTavern ()
	{
		int buildingIndex = 20;
		int tavernIndex = buildingIndex;
		// The tavern interior is switched on before sampling, because Physics2D queries do not see
		// colliders on inactive objects.
		if (IndoorParentObj [tavernIndex] != null) {
			IndoorParentObj [tavernIndex].SetActive (true);
		}

		// With index 20, xStart is 110. The sampled points cover x from 109.4 to 110.0 and origin
		// y from 0.15 to 0.35.
		float xStart = 10f + 5f * tavernIndex;
		float yStart = 0.1f;
		List<Vector3> anchorPositions = new List<Vector3>();
		for (int j = 2; j < 5; j++) {
			for (int n = -6; n < 1; n++) {
				Vector2 origin = new Vector2 (xStart + n * 0.1f, yStart + j * 0.1f - 0.05f);
				RaycastHit2D hit = Physics2D.Raycast (origin, Vector2.zero, 0f, 1536);
				if (hit) {
					continue;
				}

				// Only points clear of mask 1536 are kept, and each point's z is its y scaled by
				// 0.0001.
				anchorPositions.Add (new Vector3 (xStart + n * 0.1f, yStart + j * 0.1f, (yStart + j * 0.1f) * 0.0001f));
			}
		}

		if (IndoorParentObj [tavernIndex] != null) {
			// Afterwards the interior is switched off again, unless the player's x is between 109
			// and 111.
			if (playerTransform.position.x > 109f && playerTransform.position.x < 111f) {
				// stay active
			} else {
				IndoorParentObj [tavernIndex].SetActive (false);
			}
		}

		return anchorPositions;
	}

	public void RandomizeCharacter ()
	{
		// Skin is 0 at 50%, 1 at 30% and 2 at 20%. Hair and colour take 0–6 and outfit 0–4, then
		// the player is redrawn.
		int skinRoll = UnityEngine.Random.Range (0, 10);
		if (skinRoll < 5) {
			MenuScript.curSkin = 0;
		} else if (skinRoll < 8) {
			MenuScript.curSkin = 1;
		} else {
			MenuScript.curSkin = 2;
		}

		MenuScript.curHair = UnityEngine.Random.Range (0, 7);
		MenuScript.curColor = UnityEngine.Random.Range (0, 7);
		MenuScript.curOutfit = UnityEngine.Random.Range (0, 5);
		playerParent.GetComponent<Animation> ().Play ("playerBoop");
		RefreshPlayer ();
	}

	int GetNumOfGobbySpawns ()
	{
		int goblinCoin = 0;
		// Returns 0 at 80%, 1 at 15% and 2 at 5%.
		int goblinCoinD = UnityEngine.Random.Range (0, 100);
		if (goblinCoinD < 80) {
			goblinCoin = 0;
		} else if (goblinCoinD < 95) {
			goblinCoin = 1;
		} else {
			goblinCoin = 2;
		}
		return goblinCoin;
	}
}
