/*
 * Sets up shop purchases and the tile-elevation checks they rely on. MenuBuy reads the shop, event
 * or Deluca slot in front of the player, then fills the purchase dialog. It stores the chosen id,
 * kind, slot, cost and currency in shared fields (curBuyId, curBuyType, curShopIndex, curBuyCost,
 * curShopCurrency). Purchase later reads those fields, takes the payment, grants the item,
 * building or animal, marks the slot as sold, then re-runs AdjacentObjectCheck and, for most
 * shops, AdjacentElevationCheck. AdjacentElevationCheck fills adjacentElevation,
 * adjacentElevationSprite and hasAdjacent for four neighbour points around the player's feet,
 * using point probes on physics layers 11, 19 and 20.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using UnityEngine.Tilemaps;
using TMPro;

public partial class GameScript : MonoBehaviour {

	/// <summary>
	/// Fills the four neighbour slots in index order: 0 is below, 1 is left, 2 is above and 3 is
	/// right. For each slot, a layer-11 edge tilemap takes priority, then layer 20 (elevation 2),
	/// then layer 19 (elevation 1), otherwise 0. The results are compared with the player's own
	/// elevation to set hasAdjacent, which walkable-edge sprites and adjacentStairs can then clear
	/// again.
	/// </summary>
	private void AdjacentElevationCheck () {
		// 0
		Vector2 rayOrigin = new Vector2 (playerTransform.position.x, playerTransform.position.y - 0.05f);
		Vector2 rayDir = new Vector2 (rayOrigin.x, rayOrigin.y - 0.1f);
		// With a zero direction and zero distance, the raycast only reports a collider overlapping
		// the probe point itself, so it works as a point query masked to layer 11.
		RaycastHit2D hit = Physics2D.Raycast (rayDir, Vector2.zero, 0f, (1 << 11));
		if (hit) {
			// Only colliders named ElevationEdges1 or ElevationEdges2 write the slot. Any other
			// layer-11 hit leaves adjacentElevation[0] and its sprite as they were from the
			// previous call.
			if (hit.transform.gameObject.name == "ElevationEdges1") {
				adjacentElevation [0] = 1;
				// The edge tile's sprite is stored so the walkable-sprite comparison further down
				// can match it against the walkableElevation lists.
				Vector3Int hitPos = tilemapElevationEdges1.WorldToCell (new Vector3 (rayDir.x, rayDir.y, 0)); // World To Tilemap here
				adjacentElevationSprite [0] = tilemapElevationEdges1.GetSprite (hitPos);
			} else if (hit.transform.gameObject.name == "ElevationEdges2") {
				adjacentElevation [0] = 2;
				Vector3Int hitPos = tilemapElevationEdges1.WorldToCell (new Vector3 (rayDir.x, rayDir.y, 0));
				adjacentElevationSprite [0] = tilemapElevationEdges2.GetSprite (hitPos);
			}
		} else {
			// When there is no edge-tilemap hit, the same point is checked on layer 20 first. A
			// layer-20 hit counts as elevation 2 and carries no sprite.
			rayDir = new Vector2 (rayOrigin.x, rayOrigin.y - 0.1f);
			hit = Physics2D.Raycast (rayDir, Vector2.zero, 0f, (1 << 20));
			if (hit) {
				adjacentElevation [0] = 2;
				adjacentElevationSprite [0] = null;
			} else {
				rayDir = new Vector2 (rayOrigin.x, rayOrigin.y - 0.1f);
				// Layer 19 is checked only after layer 20 misses, so a point covered by both
				// layers reads as elevation 2.
				hit = Physics2D.Raycast (rayDir, Vector2.zero, 0f, (1 << 19));
				if (hit) {
					adjacentElevation [0] = 1;
					adjacentElevationSprite [0] = null;
				} else {
					// A point with nothing on any of the three layers counts as ground level 0.
					// The sprite is cleared, which also keeps the walkable check from matching it.
					adjacentElevation [0] = 0;
					adjacentElevationSprite [0] = null;
				}
			}
		}
		// 1
		rayDir = new Vector2 (rayOrigin.x - 0.1f, rayOrigin.y);
		// Slot 1 repeats the same three-step test at the point 0.1 left of the base point.
		hit = Physics2D.Raycast (rayDir, Vector2.zero, 0f, (1 << 11));
		if (hit) {
			if (hit.transform.gameObject.name == "ElevationEdges1") {
				adjacentElevation [1] = 1;
				Vector3Int hitPos = tilemapElevationEdges1.WorldToCell (new Vector3 (rayDir.x, rayDir.y, 0)); // World To Tilemap here
				adjacentElevationSprite [1] = tilemapElevationEdges1.GetSprite (hitPos);
			} else if (hit.transform.gameObject.name == "ElevationEdges2") {
				adjacentElevation [1] = 2;
				Vector3Int hitPos = tilemapElevationEdges1.WorldToCell (new Vector3 (rayDir.x, rayDir.y, 0));
				adjacentElevationSprite [1] = tilemapElevationEdges2.GetSprite (hitPos);
			}
		} else {
			rayDir = new Vector2 (rayOrigin.x - 0.1f, rayOrigin.y);
			hit = Physics2D.Raycast (rayDir, Vector2.zero, 0f, (1 << 20));
			if (hit) {
				adjacentElevation [1] = 2;
				adjacentElevationSprite [1] = null;
			} else {
				rayDir = new Vector2 (rayOrigin.x - 0.1f, rayOrigin.y);
				hit = Physics2D.Raycast (rayDir, Vector2.zero, 0f, (1 << 19));
				if (hit) {
					adjacentElevation [1] = 1;
					adjacentElevationSprite [1] = null;
				} else {
					adjacentElevation [1] = 0;
					adjacentElevationSprite [1] = null;
				}
			}
		}
		// 2
		rayDir = new Vector2 (rayOrigin.x, rayOrigin.y + 0.1f);
		// Slot 2 probes 0.1 above the base point. It still sits below the player's own position,
		// e.g. y 2.05 versus 2.0 is 0.05 above.
		hit = Physics2D.Raycast (rayDir, Vector2.zero, 0f, (1 << 11));
		if (hit) {
			if (hit.transform.gameObject.name == "ElevationEdges1") {
				adjacentElevation [2] = 1;
				Vector3Int hitPos = tilemapElevationEdges1.WorldToCell (new Vector3 (rayDir.x, rayDir.y, 0)); // World To Tilemap here
				adjacentElevationSprite [2] = tilemapElevationEdges1.GetSprite (hitPos);
			} else if (hit.transform.gameObject.name == "ElevationEdges2") {
				adjacentElevation [2] = 2;
				Vector3Int hitPos = tilemapElevationEdges2.WorldToCell (new Vector3 (rayDir.x, rayDir.y, 0));
				adjacentElevationSprite [2] = tilemapElevationEdges2.GetSprite (hitPos);
			}
		} else {
			rayDir = new Vector2 (rayOrigin.x, rayOrigin.y + 0.1f);
			hit = Physics2D.Raycast (rayDir, Vector2.zero, 0f, (1 << 20));
			if (hit) {
				adjacentElevation [2] = 2;
				adjacentElevationSprite [2] = null;
			} else {
				rayDir = new Vector2 (rayOrigin.x, rayOrigin.y + 0.1f);
				hit = Physics2D.Raycast (rayDir, Vector2.zero, 0f, (1 << 19));
				if (hit) {
					adjacentElevation [2] = 1;
					adjacentElevationSprite [2] = null;
				} else {
					adjacentElevation [2] = 0;
					adjacentElevationSprite [2] = null;
				}
			}
		}
		// 3
		rayDir = new Vector2 (rayOrigin.x + 0.1f, rayOrigin.y);
		// Slot 3 probes 0.1 right of the base point.
		hit = Physics2D.Raycast (rayDir, Vector2.zero, 0f, (1 << 11));
		if (hit) {
			if (hit.transform.gameObject.name == "ElevationEdges1") {
				adjacentElevation [3] = 1;
				Vector3Int hitPos = tilemapElevationEdges1.WorldToCell (new Vector3 (rayDir.x, rayDir.y, 0)); // World To Tilemap here
				adjacentElevationSprite [3] = tilemapElevationEdges1.GetSprite (hitPos);
			} else if (hit.transform.gameObject.name == "ElevationEdges2") {
				adjacentElevation [3] = 2;
				Vector3Int hitPos = tilemapElevationEdges1.WorldToCell (new Vector3 (rayDir.x, rayDir.y, 0));
				adjacentElevationSprite [3] = tilemapElevationEdges2.GetSprite (hitPos);
			}
		} else {
			rayDir = new Vector2 (rayOrigin.x + 0.1f, rayOrigin.y);
			hit = Physics2D.Raycast (rayDir, Vector2.zero, 0f, (1 << 20));
			if (hit) {
				adjacentElevation [3] = 2;
				adjacentElevationSprite [3] = null;
			} else {
				rayDir = new Vector2 (rayOrigin.x + 0.1f, rayOrigin.y);
				hit = Physics2D.Raycast (rayDir, Vector2.zero, 0f, (1 << 19));
				if (hit) {
					adjacentElevation [3] = 1;
					adjacentElevationSprite [3] = null;
				} else {
					adjacentElevation [3] = 0;
					adjacentElevationSprite [3] = null;
				}
			}
		}
		// A neighbour whose level differs from the player's current elevation is flagged. For
		// example, with elevation 1, a slot read as 0 or 2 sets hasAdjacent for that side. Equal
		// levels leave the flag untouched here.
		if (adjacentElevation [0] != elevation) {
			hasAdjacent [0] = true;
		}
		if (adjacentElevation [1] != elevation) {
			hasAdjacent [1] = true;
		}
		if (adjacentElevation [2] != elevation) {
			hasAdjacent [2] = true;
		}
		if (adjacentElevation [3] != elevation) {
			hasAdjacent [3] = true;
		}
		// Remove from list if an object with the layer (is special) is there
		AdjacentObjectCheck ();
		// This runs after AdjacentObjectCheck so adjacentObj reflects the current surroundings.
		// Only slots 1 to 3 are tested; the slot below (0) is never exempted by a walkable sprite.
		if (elevation == 1) {
			// A side is exempted only when its adjacent object is on layer 11 and the probe stored
			// an edge sprite. Slots filled from layers 19 or 20 always have a null sprite, so they
			// can never qualify.
			if (adjacentObj [1] != null && adjacentObj [1].layer == 11 && adjacentElevationSprite [1] != null) {
				// The edge sprite must equal one of the first six entries of walkableElevation1.
				// On a match, the side is treated as passable: both its object reference and its
				// hasAdjacent flag are cleared.
				if (adjacentElevationSprite [1] == walkableElevation1 [0] ||
					adjacentElevationSprite [1] == walkableElevation1 [1] ||
					adjacentElevationSprite [1] == walkableElevation1 [2] ||
					adjacentElevationSprite [1] == walkableElevation1 [3] ||
					adjacentElevationSprite [1] == walkableElevation1 [4] ||
					adjacentElevationSprite [1] == walkableElevation1 [5]) {
					adjacentObj [1] = null;
					hasAdjacent [1] = false;
				}
			}
			if (adjacentObj [2] != null && adjacentObj [2].layer == 11 && adjacentElevationSprite [2] != null) {
				if (adjacentElevationSprite [2] == walkableElevation1 [0] ||
					adjacentElevationSprite [2] == walkableElevation1 [1] ||
					adjacentElevationSprite [2] == walkableElevation1 [2] ||
					adjacentElevationSprite [2] == walkableElevation1 [3] ||
					adjacentElevationSprite [2] == walkableElevation1 [4] ||
					adjacentElevationSprite [2] == walkableElevation1 [5]) {
					adjacentObj [2] = null;
					hasAdjacent [2] = false;
				}
			}
			if (adjacentObj [3] != null && adjacentObj [3].layer == 11 && adjacentElevationSprite [3] != null) {
				if (adjacentElevationSprite [3] == walkableElevation1 [0] ||
					adjacentElevationSprite [3] == walkableElevation1 [1] ||
					adjacentElevationSprite [3] == walkableElevation1 [2] ||
					adjacentElevationSprite [3] == walkableElevation1 [3] ||
					adjacentElevationSprite [3] == walkableElevation1 [4] ||
					adjacentElevationSprite [3] == walkableElevation1 [5]) {
					adjacentObj [3] = null;
					hasAdjacent [3] = false;
				}
			}
		} else if (elevation == 2) { // from 2
			// This is the same exemption for a player standing at elevation 2, compared against
			// walkableElevation2 instead. Other elevation values skip the exemption entirely.
			if (adjacentObj [1] != null && adjacentObj [1].layer == 11 && adjacentElevationSprite [1] != null) {
				if (adjacentElevationSprite [1] == walkableElevation2 [0] ||
					adjacentElevationSprite [1] == walkableElevation2 [1] ||
					adjacentElevationSprite [1] == walkableElevation2 [2] ||
					adjacentElevationSprite [1] == walkableElevation2 [3] ||
					adjacentElevationSprite [1] == walkableElevation2 [4] ||
					adjacentElevationSprite [1] == walkableElevation2 [5]) {
					adjacentObj [1] = null;
					hasAdjacent [1] = false;
				}
			}
			if (adjacentObj [2] != null && adjacentObj [2].layer == 11 && adjacentElevationSprite [2] != null) {
				if (adjacentElevationSprite [2] == walkableElevation2 [0] ||
					adjacentElevationSprite [2] == walkableElevation2 [1] ||
					adjacentElevationSprite [2] == walkableElevation2 [2] ||
					adjacentElevationSprite [2] == walkableElevation2 [3] ||
					adjacentElevationSprite [2] == walkableElevation2 [4] ||
					adjacentElevationSprite [2] == walkableElevation2 [5]) {
					adjacentObj [2] = null;
					hasAdjacent [2] = false;
				}
			}
			if (adjacentObj [3] != null && adjacentObj [3].layer == 11 && adjacentElevationSprite [3] != null) {
				if (adjacentElevationSprite [3] == walkableElevation2 [0] ||
					adjacentElevationSprite [3] == walkableElevation2 [1] ||
					adjacentElevationSprite [3] == walkableElevation2 [2] ||
					adjacentElevationSprite [3] == walkableElevation2 [3] ||
					adjacentElevationSprite [3] == walkableElevation2 [4] ||
					adjacentElevationSprite [3] == walkableElevation2 [5]) {
					adjacentObj [3] = null;
					hasAdjacent [3] = false;
				}
			}
		}
		// Stair flags override everything above for sides 1 to 3, forcing hasAdjacent false. Side
		// 0 is not affected by adjacentStairs here.
		if (adjacentStairs [2]) {
			hasAdjacent [2] = false; // dont allow edge2->1
		}
		if (adjacentStairs [1]) { // dont allow edge1->2
			hasAdjacent [1] = false;
		}
		if (adjacentStairs [3]) { // dont allow edge1->2
			hasAdjacent [3] = false;
		}
	}

	/// <summary>
	/// Returns the description text for coffee-shop menu indices 0 to 5. Indices 0 to 2 describe
	/// donuts and 3 to 5 describe coffees, each naming the skill it boosts. Any other index yields
	/// an empty string.
	/// </summary>
	private string GetCoffeeShopMenuOptionDesc (int a) {
		string txt = string.Empty;
		switch (a) {
		case 0:
			txt = "一只润泽饱满的甜甜圈。吃这个会促进我的采矿！";
			break;
		case 1:
			txt = "一只松软的甜甜圈，又甜又香。吃这个会促进我的农务！";
			break;
		case 2:
			txt = "一只美味的甜甜圈，满是奶油，光滑闪亮。吃这个会促进我的采集！";
			break;
		case 3:
			txt = "一杯浓咖啡。喝这个会促进我的捕虫技能！";
			break;
		case 4:
			txt = "一杯甜甜的咖啡。喝这个会促进我的钓鱼技能！！";
			break;
		case 5:
			txt = "温和芬芳的咖啡。喝这个会促进我的伐木技能！";
			break;
		}
		return txt;
	}

	/// <summary>
	/// Opens the purchase dialog for the shop slot shopIndex and records what is being bought, for
	/// Purchase to read later. It needs adjacentObj[facingDir] to be set, because the selection
	/// arrow is placed on it.
	/// </summary>
	private void MenuBuy (int shopIndex) {
		verticalArrow.transform.position = adjacentObj [facingDir].transform.position;
		verticalArrow.SetActive (true);
		// Currency is reset to 0 (dewdrops) on every call, so only the trade-event branch switches
		// it to an item.
		curShopCurrency = 0; // dew
		// Branches are tried in this order: indoor general shop (house 25), decor shop (31),
		// auction house (43), then the Town events 1 and 2. If none match, curBuyId and curBuyType
		// keep whatever the previous purchase left in them.
		if (isIndoor && curHouse == 25) { // general shop
			curBuyId = generalShopItemID [shopIndex];
			curBuyType = generalShopType [shopIndex];
			curShopIndex = shopIndex;
		} else if (isIndoor && curHouse == 31) { // decorating shop
			curBuyId = decorShopItemID [shopIndex];
			curBuyType = decorShopType [shopIndex];
			curShopIndex = shopIndex;
		} else if (isIndoor && curHouse == 43) { // auction house
			curBuyId = auctionHouseId [shopIndex];
			curBuyType = 1; // will always be a building for now
			curShopIndex = shopIndex;
		} else if (GetTodaysEvent () == 1 && curLocation == "Town") { // event::donut&coffee
			curBuyId = eventInfoInt [shopIndex];
			curBuyType = 0; // always an item
			curShopIndex = shopIndex;
		} else if (GetTodaysEvent () == 2 && curLocation == "Town") { // event::trade
			curBuyId = eventInfoInt [shopIndex];
			curBuyType = eventInfoInt2 [shopIndex];
			curShopIndex = shopIndex;
			// For the trade event, the price is paid in item 294 rather than dew. Purchase checks
			// inventory[294] and the dialog shows itemSprite[294] as the currency icon.
			curShopCurrency = 294; // item
		}

		// Type 0 is an item. Any other value, including the auction house's fixed 1 and whatever
		// eventInfoInt2 holds, takes the building path.
		if (curBuyType == 0) { // item
			menuBuyItemObj.SetActive (true);
			menuBuyBuildItemObj.SetActive (false);
			menuBuyAnimalObj.SetActive (false);
			txtMenuBuyName.text = GetItemName (curBuyId) + " x1";
			menuBuyItemImage.sprite = itemSprite [curBuyId];
			// Items cost three times their item value; for example, a value of 40 gives a price of
			// 120. Buildings use GetBuildItemValue unchanged.
			curBuyCost = GetItemValue (curBuyId) * 3;
			txtMenuBuyCost.text = "" + curBuyCost;
		} else { // building
			menuBuyItemObj.SetActive (false);
			menuBuyBuildItemObj.SetActive (true);
			menuBuyAnimalObj.SetActive (false);
			txtMenuBuyName.text = GetBuildItemName (curBuyId);
			menuBuyBuildItemImage.sprite = buildIconSprite [curBuyId];
			curBuyCost = GetBuildItemValue (curBuyId);
			txtMenuBuyCost.text = "" + curBuyCost;
		}

		// The currency icon shows dewdrop12 for dew, otherwise the sprite of the currency item.
		if (curShopCurrency == 0) { // dew
			menuBuyDewdropImage.sprite = dewdrop12;
		} else {
			menuBuyDewdropImage.sprite = itemSprite [curShopCurrency];
		}

		menuBuy.SetActive (true);
		// Focus moves to the purchase button, so controller or keyboard confirmation goes straight
		// to Purchase.
		eventSystem.SetSelectedGameObject (bPurchase);
	}

	/// <summary>
	/// This overload handles the Deluca stalls and picks the stock from the tag instead of the
	/// house number. Items here cost five times their value instead of three, and animals have a
	/// fixed price.
	/// </summary>
	private void MenuBuy (int shopIndex, string tag) { // for deluca
		verticalArrow.transform.position = adjacentObj [facingDir].transform.position;
		verticalArrow.SetActive (true);
		curShopCurrency = 0; // dew
		if (tag == "delucaItem") {
			curBuyId = delucaItemShopId [shopIndex];
			curBuyType = 0;
			curShopIndex = shopIndex;
			curShopCurrency = 0; // dew
		} else if (tag == "delucaFurniture") {
			curBuyId = delucaFurnitureShopId [shopIndex];
			curBuyType = 1;
			curShopIndex = shopIndex;
			curShopCurrency = 0; // dew
		} else if (tag == "delucaAnimal") {
			// The animal stall has a single stock id rather than an array, so shopIndex does not
			// affect which id is offered. Ids below 100 are animals; 100 and above are fish tanks,
			// priced as buildings.
			curBuyId = delucaAnimalShopId;
			if (curBuyId < 100) {
				curBuyType = 2; // animal
			} else {
				curBuyType = 1; // fishtank
			}
			curShopIndex = shopIndex;
			curShopCurrency = 0; // dew
		}

		if (curBuyType == 0) { // item
			menuBuyItemObj.SetActive (true);
			menuBuyBuildItemObj.SetActive (false);
			menuBuyAnimalObj.SetActive (false);
			print ("curBuyId: " + curBuyId);
			txtMenuBuyName.text = GetItemName (curBuyId) + " x1";
			menuBuyItemImage.sprite = itemSprite [curBuyId];
			curBuyCost = GetItemValue (curBuyId) * 5;
			txtMenuBuyCost.text = "" + curBuyCost;
		} else if (curBuyType == 2) { // animal (we will actually buy building)
			menuBuyItemObj.SetActive (false);
			menuBuyBuildItemObj.SetActive (false);
			menuBuyAnimalObj.SetActive (true);
			int tempType = 0;
			// The animal icon comes from bands of three ids. Ids 0–2 use animalSprite[0], 3–5 use
			// [1] and 6–8 use [2], and anything higher uses [3]. For example, id 4 shows
			// animalSprite[1].
			if (curBuyId < 3) {
				tempType = 0;
			} else if (curBuyId < 6) {
				tempType = 1;
			} else if (curBuyId < 9) {
				tempType = 2;
			} else {
				tempType = 3;
			}
			txtMenuBuyName.text = GetFarmAnimalName (curBuyId);
			menuBuyAnimalImage.sprite = animalSprite [tempType];
			// Every animal costs a flat 250 dew, regardless of its id.
			curBuyCost = 250;
			txtMenuBuyCost.text = "" + curBuyCost;
		} else { // building/fishtank
			menuBuyItemObj.SetActive (false);
			menuBuyBuildItemObj.SetActive (true);
			menuBuyAnimalObj.SetActive (false);
			txtMenuBuyName.text = GetBuildItemName (curBuyId);
			menuBuyBuildItemImage.sprite = buildIconSprite [curBuyId];
			curBuyCost = GetBuildItemValue (curBuyId);
			txtMenuBuyCost.text = "" + curBuyCost;
		}

		if (curShopCurrency == 0) { // dew
			menuBuyDewdropImage.sprite = dewdrop12;
		} else {
			menuBuyDewdropImage.sprite = itemSprite [curShopCurrency];
		}

		menuBuy.SetActive (true);
		eventSystem.SetSelectedGameObject (bPurchase);
	}

	/// <summary>
	/// Gives the price of a building id. A default tier is chosen from divisibility, and the switch
	/// then replaces it for listed ids.
	/// </summary>
	private int GetBuildItemValue (int id) {
		int value = 200;
		// Even ids cost 250. Odd multiples of 3 cost 300. Everything else stays at 200. For
		// example, 10 gives 250, 9 gives 300 and 7 gives 200.
		if (id % 2 == 0) {
			value = 250;
		} else if (id % 3 == 0) {
			value = 300;
		} else if (id % 4 == 0) {
			value = 350;
		}
		// Listed ids get fixed prices that replace the tier. For example, 172 is even and would
		// cost 250, but ends at 500; 525 ends at 950.
		switch (id) {
		case 172:
			value = 500;
			break;
		case 173:
			value = 500;
			break;
		case 174:
			value = 500;
			break;
		case 175:
			value = 500;
			break;
		// expert
		case 520:
			value = 1200;
			break;
		case 521:
			value = 1100;
			break;
		case 522:
			value = 1300;
			break;
		case 523:
			value = 1100;
			break;
		case 524:
			value = 1300;
			break;
		case 525:
			value = 950;
			break;
		// pro
		case 526:
			value = 900;
			break;
		case 527:
			value = 1100;
			break;
		case 528:
			value = 1200;
			break;
		case 529:
			value = 1100;
			break;
		case 530:
			value = 1350;
			break;
		case 531:
			value = 1200;
			break;
		case 532:
			value = 1100;
			break;
		case 533:
			value = 1200;
			break;
		case 534:
			value = 950;
			break;
		// monarch
		case 600:
			value = 750;
			break;
		case 601:
			value = 600;
			break;
		case 602:
			value = 750;
			break;
		case 603:
			value = 600;
			break;
		case 604:
			value = 750;
			break;
		case 605:
			value = 900;
			break;
		case 606:
			value = 750;
			break;
		case 607:
			value = 600;
			break;
		case 608:
			value = 750;
			break;
		case 609:
			value = 600;
			break;
		case 610:
			value = 750;
			break;
		case 611:
			value = 900;
			break;
		case 612:
			value = 750;
			break;
		case 613:
			value = 600;
			break;
		case 614:
			value = 750;
			break;
		// aqua
		case 680:
			value = 450;
			break;
		case 681:
			value = 500;
			break;
		case 682:
			value = 450;
			break;
		case 683:
			value = 500;
			break;
		case 684:
			value = 450;
			break;
		case 685:
			value = 450;
			break;
		}
		return value;
	}

	/// <summary>
	/// Completes the purchase prepared by MenuBuy, using the shared fields it set. When there isn't
	/// enough currency, it only shows an error, and the dialog and state are left as they are.
	/// </summary>
	public void Purchase () {
		bool canCarryOut = false;
		// Dew is checked against actualDew; an item currency is checked against its inventory
		// count. An exactly equal balance is enough.
		if (curShopCurrency == 0) { // dew
			if (actualDew >= curBuyCost) {
				canCarryOut = true;
			}
		} else { // item
			if (inventory [curShopCurrency] >= curBuyCost) {
				canCarryOut = true;
			}
		}
		// The payment is taken and the dialog closed before the goods are granted.
		if (canCarryOut) {
			verticalArrow.SetActive (false);
			audio.PlayOneShot (purchaseSound, MenuScript.soundEffectsVolume);
			if (curShopCurrency == 0) { // dew
				RemoveDewdrops (curBuyCost);
			} else { // item
				inventory [curShopCurrency] -= curBuyCost;
			}
			menuBuy.SetActive (false);
			// The shop is found using the same house and event tests, in the same order, as
			// MenuBuy, so the two methods must be changed together. The Deluca branches instead
			// read the tag of the object the player is facing.
			if (curHouse == 25 && isIndoor) { // general shop
				Destroy (generalShopObj [curShopIndex]);
				if (curBuyType == 1) { // building
					// Buildings are granted by setting their discovery level to 1 and calling
					// Unlock, rather than by adding them to the inventory.
					discoverLevel [curBuyId] = 1;
					Unlock (curBuyId);
				} else { // item
					AddItem (generalShopItemID [curShopIndex], 1);
					interacting = false; // reset
				}
				// Setting the slot id to -1 marks it as sold. The adjacency checks then run again,
				// because the destroyed display object no longer blocks that side.
				generalShopItemID [curShopIndex] = -1;
				AdjacentObjectCheck ();
				AdjacentElevationCheck ();
				AddEXP (8, 2);
			} else if (curHouse == 31 && isIndoor) { // decor shop
				Destroy (decorShopObj [curShopIndex]);
				if (curBuyType == 1) { // building
					discoverLevel [curBuyId] = 1;
					Unlock (curBuyId);
				} else { // item
					AddItem (decorShopItemID [curShopIndex], 1);
					interacting = false; // reset
				}
				decorShopItemID [curShopIndex] = -1;
				AdjacentObjectCheck ();
				AdjacentElevationCheck ();
				AddEXP (8, 2);
			} else if (curHouse == 43 && isIndoor) { // auction house
				// Auction lots are always treated as buildings, matching MenuBuy's fixed type 1.
				adjacentObj [facingDir].SetActive (false);
				discoverLevel [curBuyId] = 1;
				Unlock (curBuyId);
				auctionHouseId [curShopIndex] = -1;
				AdjacentObjectCheck ();
				AdjacentElevationCheck ();
				AddEXP (8, 20);
			} else if (GetTodaysEvent () == 1 && curLocation == "Town") { // event::donut&coffee
				adjacentObj [facingDir].SetActive (false);
				AddItem (eventInfoInt [curShopIndex], 1); // item only
				// Event slots are marked sold with 0 rather than -1.
				eventInfoInt [curShopIndex] = 0;
				interacting = false; // reset
				AdjacentObjectCheck ();
				AdjacentElevationCheck ();
				AddEXP (8, 6);
			} else if (GetTodaysEvent () == 2 && curLocation == "Town") { // event::trade
				adjacentObj [facingDir].SetActive (false);
				if (curBuyType == 1) { // building
					discoverLevel [eventInfoInt [curShopIndex]] = 1;
					Unlock (eventInfoInt [curShopIndex]);
				} else { // item
					AddItem (eventInfoInt [curShopIndex], 1);
					interacting = false;
				}
				eventInfoInt [curShopIndex] = 0;
				eventInfoInt2 [curShopIndex] = 0;
				interacting = false;
				AdjacentObjectCheck ();
				AdjacentElevationCheck ();
				AddEXP (8, 6);
			} else if (adjacentObj [facingDir].tag == "delucaItem") { // deluca item
				delucaItemObj [curShopIndex].SetActive (false);
				AddItem (delucaItemShopId [curShopIndex], 1);
				interacting = false; // reset
				delucaItemShopId [curShopIndex] = -1;
				AdjacentObjectCheck ();
				AddEXP (8, 2);
			} else if (adjacentObj [facingDir].tag == "delucaFurniture") { // deluca furniture
				delucaFurnitureObj [curShopIndex].SetActive (false);
				discoverLevel [curBuyId] = 1;
				Unlock (curBuyId);
				delucaFurnitureShopId [curShopIndex] = -1;
				AdjacentObjectCheck ();
				AddEXP (8, 2);
			} else if (adjacentObj [facingDir].tag == "delucaAnimal") { // deluca animal
				// A fish tank is detected with an id above 100, while MenuBuy treats 100 and above
				// as a fish tank.
				if (curBuyId > 100) { // fish tank
					delucaBuildItemObj.SetActive (false);
					discoverLevel [curBuyId] = 1;
					Unlock (curBuyId);
					delucaAnimalShopId = -1;
					AdjacentObjectCheck ();
					AddEXP (8, 2);
				} else {
					delucaAnimalObj.SetActive (false);
					// Animals raise farmAnimalLevel instead of discoverLevel. The id is offset by
					// 5000 so that Unlock can tell it apart from a building id.
					farmAnimalLevel [curBuyId] = 1;
					Unlock (curBuyId + 5000); // add 5000 to tell that code that it's an animal discovery level (since it isnt a building)
					delucaAnimalShopId = -1;
					AdjacentObjectCheck ();
					AddEXP (8, 2);
				}
			}
		} else { // not enough currency
			// The dew message is a fixed string. The item message names the currency item through
			// GetItemName.
			if (curShopCurrency == 0) { // dew
				ErrorMessage ("我没有足够的露珠！");
			} else { // item
				ErrorMessage ("I don't have enough " + GetItemName (curShopCurrency) + "!");
			}
		}
	}

	/// <summary>
	/// Point-probes layer 21 at the same foot position AdjacentElevationCheck uses, 0.05 below the
	/// player, and reports whether anything there overlaps it.
	/// </summary>
	private bool OnStairs () {
		Vector2 rayOrigin = new Vector2 (playerTransform.position.x, playerTransform.position.y - 0.05f);
		RaycastHit2D hit = Physics2D.Raycast (rayOrigin, Vector2.zero, 0f, (1 << 21));
		if (hit) {
			return true;
		}
		return false;
	}

	/// <summary>
	/// Point-probes p on layer 11 and returns true only when the collider found is named
	/// ElevationEdges1. The distance of 10 has no effect with a zero direction.
	/// </summary>
	private bool HitElevationEdge1 (Vector2 p) {
		RaycastHit2D hit = Physics2D.Raycast (p, Vector2.zero, 10, (1 << 11));
		bool onEdge = false;
		if (hit) {
			if (hit.transform.gameObject.name == "ElevationEdges1") {
				onEdge = true;
			}
		}
		return onEdge;
	}
}
