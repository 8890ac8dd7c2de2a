/*
 * Places townsfolk and gobby characters around the town on each ResetTownsfolk call, and holds the
 * grid scans that find free spots for them. Each scan steps over 0.1-unit tiles near an anchor,
 * uses zero-length Physics2D raycasts as point tests against layer masks, and keeps the tiles
 * where nothing is hit; returned points carry a z taken from y for depth ordering. ResetTownsfolk
 * fills several area lists first, lets gobbies draw from them, then hands what is left to
 * townsfolk, removing every spot it uses so two characters never share one. Smaller helpers spawn
 * a notebook, regrow trees from stumps, restore UI selection and read the elevation under
 * debugSquare.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.EventSystems;

public partial class GameScript : MonoBehaviour {

	void ResetTownsfolk () {
		// The lists start empty, so an area whose building is inactive keeps Count 0 and every
		// draw below skips it.
		List<Vector3> openPositions = new List<Vector3> ();
		List<Vector3> outsideMarketplacePositions = new List<Vector3> ();
		List<Vector3> outsideTownSquarePositions = new List<Vector3> ();
		List<Vector3> inDaneTavernPositions = new List<Vector3> ();

		// Levels are only raised from 0 to 1, never lowered; ids 1 and 2 are always present, the
		// rest unlock by days played, discovery state or town beauty.
		if (townsfolkLevel[1] == 0) {
			townsfolkLevel[1] = 1;
		}
		if (townsfolkLevel[2] == 0) {
			townsfolkLevel[2] = 1;
		}
		if (daysPlayed > 1 && discoverLevel[122] == 2 && townsfolkLevel[3] == 0) {
			townsfolkLevel[3] = 1;
		}
		if (daysPlayed > 3 && townsfolkLevel[5] == 0) {
			townsfolkLevel[5] = 1;
		}
		if (daysPlayed > 6 && townsfolkLevel[4] == 0) { //laura
			townsfolkLevel[4] = 1;
		}
		if (townBeautyLvl >= 5000 && townsfolkLevel[9] == 0) {
			townsfolkLevel[9] = 1;
		}

		//destroy townsfolk spawns
		for (int a = 1; a < 20; a++) {
			if (spawnedTownsfolkObj[a]) {
				Destroy (spawnedTownsfolkObj[a]);
			}
		}

		//destroy gobbly spawns if still spawned
		for (int a = 0; a < 20; a++) {
			// The slot's position, id and reward are cleared together with its object so no stale
			// gobby data stays in the slot.
			if (spawnedGobbyObj[a]) {
				Destroy (spawnedGobbyObj[a]);
				gobbyPositions[a] = new Vector2 (99, 99);
				gobbyIds[a] = 0;
				gobbyRewards[a] = 0;
			}
		}

		if (MarketplaceObj.activeSelf) {
			outsideMarketplacePositions = GetOpenSpacesAroundMarketplace ();
		}
		// Town square spots are gathered only when GetTodaysEvent returns 0; on any other event
		// the list stays empty, so neither gobbies nor townsfolk are put there that day.
		if (townSquareObj.activeSelf && GetTodaysEvent () == 0) {
			outsideTownSquarePositions = GetOpenSpacesAroundTownSquare ();
		}
		if (townsfolkHouseObj[20] != null) {
			inDaneTavernPositions = GetOpenSpacesInsideTavern ();
		}
		if (townsfolkHouseObj[20] != null) {
			inDaneTavernPositions = GetOpenSpacesInsideTavern ();
		}
		openPositions = GetOpenSpaces ();

		gobbyCounter = 0;

		//destroy gobbly spawns if still spawned
		for (int a = 0; a < 6; a++) {
			if (spawnedGobbyObj[a]) {
				Destroy (spawnedGobbyObj[a]);
			}
		}

		int openOutsideSpacesForGobbies = GetNumOfGobbySpawns ();
		int openOutsideDaneSpacesForGobbies = GetNumOfGobbySpawns ();
		int openTownSquareSpacesForGobbies = GetNumOfGobbySpawns ();

		// Each gobby takes a random spot and removes it, so townsfolk placed later cannot reuse
		// it. The Count > 3 guard stops drawing once three spots remain: with 5 spots and a count
		// of 4, only two gobbies spawn (5 to 4 to 3) and three spots stay for townsfolk.
		for (int i = 0; i < openOutsideSpacesForGobbies; i++) { //spawn outside gobbies
			if (outsideMarketplacePositions.Count > 3) {
				int rand = Random.Range (0, outsideMarketplacePositions.Count);
				SpawnGobby (outsideMarketplacePositions [rand]);
				outsideMarketplacePositions.RemoveAt (rand);
			}
		}

		for (int i = 0; i < openOutsideDaneSpacesForGobbies; i++) {
			if (inDaneTavernPositions.Count > 3) {
				int rand = Random.Range (0, inDaneTavernPositions.Count);
				SpawnGobby (inDaneTavernPositions [rand]);
				inDaneTavernPositions.RemoveAt (rand);
			}
		}

		for (int i = 0; i < openTownSquareSpacesForGobbies; i++) { //spawn town square gobbies
			if (outsideTownSquarePositions.Count > 3) {
				int rand = Random.Range (0, outsideTownSquarePositions.Count);
				SpawnGobby (outsideTownSquarePositions [rand]);
				outsideTownSquarePositions.RemoveAt (rand);
			}
		}

		//townsfolk start
		for (int i = 1; i < 50; i++) {
			// The temporary heart exp is cleared for every id from 1 to 49 before any branch can
			// skip that id.
			townsfolkHeartEXPTemp [i] = 0;
			// When this branch runs, id 4 gets only its notebook and is not placed that day,
			// because the else-if chain skips the general branch.
			if (i == 4 && townsfolkLevel [i] == 2 && inventory[321] == 0) {
				SpawnLauraNotebook ();
			}
			else if (i == 8 && townsfolkLevel [i] < 7) {
				continue;
			}
			else if (i == 10 && townsfolkLevel [i] != 4 && townsfolkLevel [i] < 8) {
				if (townsfolkLevel [10] > 0 && townsfolkLevel [10] < 4) {
					townsfolkLevel [10]++;
				}
				else if (townsfolkLevel[10] == 6 && Random.Range(0, 4) == 0) {
					spawnedTownsfolkObj [10] = Instantiate (Resources.Load ("Object/Mel"), new Vector3 (-1.5f, 1, 0.001f), Quaternion.identity) as GameObject;
					spawnedTownsfolkObj [10].name = "Mel";
					spawnedTownsfolkObj [10].transform.SetParent (delucaObj.transform);
				}
				continue;
			}
			else if (i == 11 && townsfolkLevel [11] >= 3 && townsfolkLevel [11] < 17) { //maximilian
				// Two fixed spots alternate by the parity of day, and both set z as y times 0.001
				// (1.4 gives 0.0014). Levels outside 3 to 16 fall through to the general
				// placement.
				if (day % 2 == 0) {
					spawnedTownsfolkObj [11] = Instantiate (Resources.Load ("Object/Maximilian"), new Vector3 (0.8f, 1.4f, 0.0014f), Quaternion.identity) as GameObject;
				} else {
					spawnedTownsfolkObj [11] = Instantiate (Resources.Load ("Object/Maximilian"), new Vector3 (-0.9f, 0.4f, 0.0004f), Quaternion.identity) as GameObject;
				}
				spawnedTownsfolkObj [11].name = "Maximilian";
				spawnedTownsfolkObj [11].transform.SetParent (delucaObj.transform);
			}
			else if (townsfolkLevel [i] > 0 && i < 14) {
				bool spaceAssigned = false;

				// chance picks an area: 0 to 9 the marketplace, 10 to 19 the town square, 20 to 29
				// inside the townsfolk's own house. An empty or unbuilt choice falls through to
				// the later options.
				int chance = Random.Range (0, 100);

				// A z of -999 marks no spot found and is tested before spawning.
				Vector3 targetPos = new Vector3 (-999, -999, -999);

				// On the first day only the general list is used, and spaceAssigned stays false
				// there without effect.
				if (daysPlayed == 0) { //force into normal spawn spaces
					int rand = Random.Range (0, openPositions.Count);
					targetPos = openPositions [rand];
					openPositions.Remove (openPositions [rand]);
				}
				else {
					// For id 2 the house check below reads discoverLevel[120 + 2], which is
					// discoverLevel[122], already required to be 2 here, so forcing chance to 20
					// sends id 2 inside its house.
					if (i == 2 && generalShopLevel == 0 && discoverLevel[122] == 2) {
						chance = 20;
					}
					if (chance >= 0 && chance < 10 && outsideMarketplacePositions.Count > 0) { //outside marketplace spawns
						int rand = Random.Range (0, outsideMarketplacePositions.Count);
						targetPos = outsideMarketplacePositions [rand];
						outsideMarketplacePositions.Remove (outsideMarketplacePositions [rand]);
						spaceAssigned = true;
					}
					if (spaceAssigned == false && chance >= 10 && chance < 20 && outsideTownSquarePositions.Count > 0) { //outside town square spawns
						int rand = Random.Range (0, outsideTownSquarePositions.Count);
						targetPos = outsideTownSquarePositions [rand];
						outsideTownSquarePositions.Remove (outsideTownSquarePositions [rand]);
						spaceAssigned = true;
					}
					// discoverLevel[120 + i] tells whether townsfolk i has a built house (id 5
					// reads index 125). The inside search may itself return the -999 value;
					// spaceAssigned is still set, so no other area is tried.
					if (spaceAssigned == false && chance >= 20 && chance < 30 && discoverLevel[120 + i] == 2) { //inside townsfolk house
						targetPos = GetOpenSpaceInsideTownsfolkHouse (i);
						spaceAssigned = true;
					}
					// Reached for any chance value once the house is built and nothing was
					// assigned; the general list is used only when the house is not built.
					if (spaceAssigned == false && discoverLevel[120 + i] == 2) { //around townsfolk house
						targetPos = GetOpenSpaceAroundTownsfolkHouse (i);
						spaceAssigned = true;
					}
					else if (spaceAssigned == false && openPositions.Count > 0) { //whereever
						int rand = Random.Range (0, openPositions.Count);
						targetPos = openPositions [rand];
						openPositions.Remove (openPositions [rand]);
						spaceAssigned = true;
					}
				}
				// Ids 7 and 6 below levels 5 and 4 never spawn, yet the spot they drew stays
				// removed from its list.
				if (i == 7 && townsfolkLevel [i] < 5) {
					targetPos = new Vector3 (-999, -999, -999);
				}
				else if (i == 6 && townsfolkLevel [i] < 4) {
					targetPos = new Vector3 (-999, -999, -999);
				}
				if (targetPos.z != -999) {
					// z is recomputed as y times 0.001 whatever scale the source list used, so all
					// townsfolk sort on one scale: y of 1.2 gives z 0.0012.
					targetPos = new Vector3 (targetPos.x, targetPos.y, targetPos.y * 0.001f);
					spawnedTownsfolkObj [i] = Instantiate (Resources.Load ("Object/" + GetTownsfolkName (i)), targetPos, Quaternion.identity) as GameObject;
					spawnedTownsfolkObj [i].name = GetTownsfolkName (i);
					spawnedTownsfolkObj [i].transform.SetParent (mainTownObj.transform);
				}
				else {
					print ("not spawning " + i + ", pos: " + targetPos);
				}
			}
		}

		// The chicken toggle applies only to a spawned id 9 at or above its hangout threshold;
		// event 5 turns it on, any other event turns it off.
		if (spawnedTownsfolkObj [9] != null && townsfolkLevel [9] >= GetTownsfolkHangoutThreshold(9)) {
			if (GetTodaysEvent () == 5) {
				spawnedTownsfolkObj [9].SendMessage ("EnableChicken");
			}
			else {
				spawnedTownsfolkObj [9].SendMessage ("DisableChicken");
			}
		}

		// Ids 0 to 12 except 3 are rerolled. At heart level 20 or more there is a 1 in 8 chance of
		// a romance value: 2 when timesFlirted is a positive multiple of 5 (10 gives 2), otherwise
		// 1 (0 flirts gives 1). Every other case gets 0, and id 3 keeps its old value.
		for (int i = 0; i < 13; i++) {
			if (i != 3) {
				if (townsfolkHeartExpPackage [i].level >= 20) {
					if (Random.Range (0, 8) == 0) {
						if (timesFlirted[i] > 0 && timesFlirted [i] % 5 == 0) {
							townsfolkCanRomance [i] = 2;
						}
						else {
							townsfolkCanRomance [i] = 1;
						}
					}
					else {
						townsfolkCanRomance [i] = 0;
					}
				}
				else {
					townsfolkCanRomance [i] = 0;
				}
			}
		}
	}

	void SpawnLauraNotebook () {
		// Destroying the previous notebook first keeps at most one in the town.
		if (lauraNotebookObj != null) {
			Destroy (lauraNotebookObj);
		}
		string name = "Laura's Notebook";
		// The search starts at a random point from -1.5 to 1.5 on each axis in 0.1 steps, because
		// the integer Random.Range excludes 16.
		Vector3 position = FindGrassSpaceAroundPosition (new Vector3 (Random.Range(-15,16) * 0.1f, Random.Range(-15,16) * 0.1f, 0));
		// An x of -999 is treated as no spot, and then nothing is spawned.
		if (position.x != -999) {
			lauraNotebookObj = Instantiate (Resources.Load ("Object/" + name), position, Quaternion.identity) as GameObject;
			lauraNotebookObj.transform.SetParent (mainTownObj.transform);
			lauraNotebookObj.name = name;
		}
	}

	/// <summary>
	/// Interiors sit side by side along x at 9.6 plus 5 per house number, so house 2 starts at 19.6
	/// and is probed at x 19.7 to 20.3 and y 0.2 to 0.5, a 4 by 7 grid.
	/// </summary>
	Vector3 GetOpenSpaceInsideTownsfolkHouse (int id) {
		string name = GetTownsfolkName (id) + "'s House";
		int n = GetHouseNum (name);
		// The interior is activated only for the scan, because Physics2D raycasts do not hit
		// colliders on inactive objects; it is switched off again before returning.
		if (IndoorParentObj [n] != null) {
			IndoorParentObj [n].SetActive (true);
		}
		float posX = 9.6f + (5 * n);
		float posY = 0.1f;

		List<Vector3> insideHousePositions = new List<Vector3> ();
		for (int i = 1; i < 5; i++) {
			for (int j = 1; j < 8; j++) {
				// Probes sit 0.05 below the tile's y, the same offset every scan in this class
				// uses.
				Vector2 origin = new Vector2 (posX + j * 0.1f, posY + i * 0.1f - 0.05f);
				// A zero direction with zero distance makes the raycast a point test at origin.
				RaycastHit2D hit = Physics2D.Raycast (origin, Vector2.zero, 0.0f, 1536);
				if (hit) {
					continue;
				}
				else {
					insideHousePositions.Add (new Vector3 (posX + j * 0.1f, posY + i * 0.1f, (posY + i * 0.1f) * 0.0001f));
				}
			}
		}
		if (IndoorParentObj [n] != null) {
			IndoorParentObj [n].SetActive (false);
		}

		if (insideHousePositions.Count > 0) {
			int rand = Random.Range (0, insideHousePositions.Count);
			return insideHousePositions [rand];
		}
		return new Vector3 (-999, -999, -999);
	}

	/// <summary>
	/// Scans 6 rows by 10 columns around the house position. A free tile is also dropped when the
	/// point 0.1 below hits one mask or the point 0.1 above hits another.
	/// </summary>
	Vector3 GetOpenSpaceAroundTownsfolkHouse (int id) {
		List<Vector3> aroundHousePositions = new List<Vector3> ();
		float posX = townsfolkHouseObj[id].transform.position.x;
		float posY = townsfolkHouseObj[id].transform.position.y;
		for (int i = -4; i < 2; i++) { 
			for (int j = -3; j < 7; j++) { 
				Vector2 origin = new Vector2 (posX + j * 0.1f, posY + i * 0.1f - 0.05f);
				RaycastHit2D hit = Physics2D.Raycast (origin, Vector2.zero, 0.0f, 4214528);
				if (hit) {
					continue;
				}
				else {
					if (j > -24 && i > -25 && j < 25 && i < 24) {
						Vector2 hitDown = new Vector2 (origin.x, origin.y - 0.1f);
						RaycastHit2D downHit = Physics2D.Raycast (hitDown, Vector2.zero, 0.0f, 2097152);
						Vector2 hitUp = new Vector2 (origin.x, origin.y + 0.1f);
						RaycastHit2D upHit = Physics2D.Raycast (hitUp, Vector2.zero, 0.0f, 65536);
						if (downHit || upHit) {
							continue;
						}
						aroundHousePositions.Add (new Vector3 (posX + j * 0.1f, posY + i * 0.1f, (posY + i * 0.1f) * 0.0001f));
					}
				}
			}
		}
		if (aroundHousePositions.Count > 0) {
			int rand = Random.Range (0, aroundHousePositions.Count);
			return aroundHousePositions [rand];
		}
		return new Vector3 (-999, -999, -999);
	}

	/// <summary>
	/// Averages the positions of up to 40 houses and converts them to tile units: houses at (1, 2)
	/// and (2, 3) give mean (1.5, 2.5) and return (15, 25). With no houses it returns (0, 0).
	/// </summary>
	Vector2 GetCenterTilePos () {
		float centerX = 0;
		float centerY = 0;
		int entryNum = 0;
		for (int i = 0; i < 40; i++) {
			if (townsfolkHouseObj [i] != null) {
				centerX += townsfolkHouseObj [i].transform.position.x;
				centerY += townsfolkHouseObj [i].transform.position.y;
				entryNum++;
			}
		}
		if (entryNum == 0) {
			return new Vector2 (0, 0);
		}
		return new Vector2 (Mathf.Round(10.0f * centerX / entryNum), Mathf.Round(10.0f * centerY / entryNum));
	}

	/// <summary>
	/// Scans a 28 by 28 tile square around the house centre. Kept tiles must also lie between about
	/// tile -24 and 25 on x and -25 and 24 on y, and pass the below, above and slope probes.
	/// </summary>
	List<Vector3> GetOpenSpaces () {
		Vector2 centerTilePos = GetCenterTilePos ();
		print ("centerTilePos: " + centerTilePos);
		List<Vector3> openSpaces = new List<Vector3> ();
		float houseX2 = -2.4f;
		float houseY2 = -2.5f;
		for (int i = (int)centerTilePos.y - 14; i < (int)centerTilePos.y + 14; i++) { 
			for (int j = (int)centerTilePos.x - 14; j < (int)centerTilePos.x + 14; j++) { 
				Vector2 o = new Vector2 (j * 0.1f, i * 0.1f - 0.05f);
				RaycastHit2D hit = Physics2D.Raycast (o, Vector2.zero, 0.0f, 37768960);
				if (hit) {
					continue;
				}
				else {
					if (j > houseX2 * 10.0f && i > houseY2 * 10.0f && j < 25 && i < 24) {
						Vector2 hitDown = new Vector2 (o.x, o.y - 0.1f);
						RaycastHit2D downHit = Physics2D.Raycast (hitDown, Vector2.zero, 0.0f, 2097152);
						Vector2 hitUp = new Vector2 (o.x, o.y + 0.1f);
						RaycastHit2D upHit = Physics2D.Raycast (hitUp, Vector2.zero, 0.0f, 65536);
						Vector2 hitSlope = new Vector2 (o.x, o.y - 0.1f);
						RaycastHit2D slopeHit = Physics2D.Raycast (hitSlope, Vector2.zero, 0.0f, 1024);
						if (downHit || upHit || slopeHit) {
							continue;
						}
						openSpaces.Add (new Vector3 (j * 0.1f, i * 0.1f, (i * 0.1f) * 0.0001f));
					}
				}
			}
		}
		return openSpaces;
	}

	/// <summary>
	/// Returns fixed spots by id: six for id 0, four for id 1 and five for any other id, each with
	/// z already set to y times 0.001.
	/// </summary>
	List<Vector3> GetCowEventSpaces (int id) {
		if (id == 0) {
			List<Vector3> openSpaces = new List<Vector3> ();
			openSpaces.Add (new Vector3 (-1.3f, 0.8f, 0.0008f));
			openSpaces.Add (new Vector3 (-1.8f, 1.2f, 0.0012f));
			openSpaces.Add (new Vector3 (-1f, -0.7f, -0.0007f));
			openSpaces.Add (new Vector3 (-1.7f, -0.4f, -0.0004f));
			openSpaces.Add (new Vector3 (0.9f, 1.6f, 0.0016f));
			openSpaces.Add (new Vector3 (0, 1.2f, 0.0012f));
			return openSpaces;
		}
		else if (id == 1) {
			List<Vector3> openSpaces = new List<Vector3> ();
			openSpaces.Add (new Vector3 (0.6f, 0.4f, 0.0004f));
			openSpaces.Add (new Vector3 (-1.1f, 0.4f, 0.0004f));
			openSpaces.Add (new Vector3 (-0.6f, 0.9f, 0.0009f));
			openSpaces.Add (new Vector3 (-0.3f, -0.5f, -0.0005f));
			return openSpaces;
		}
		else {
			List<Vector3> openSpaces = new List<Vector3> ();
			openSpaces.Add (new Vector3 (1.1f, -0.1f, -0.0001f));
			openSpaces.Add (new Vector3 (1.1f, 0.6f, 0.0006f));
			openSpaces.Add (new Vector3 (0.8f, 0.9f, 0.0009f));
			openSpaces.Add (new Vector3 (-0.3f, 0.9f, 0.0009f));
			openSpaces.Add (new Vector3 (-0.8f, 0.6f, 0.0006f));
			return openSpaces;
		}
	}

	/// <summary>
	/// The pasture anchor is townsfolkHouseObj[32 + id]; it scans a 3 by 4 grid and sets z on the
	/// 0.001 scale.
	/// </summary>
	List<Vector3> GetOpenPastureSpaces (int id) {
		List<Vector3> openSpaces = new List<Vector3> ();
		float posX = townsfolkHouseObj[32 + id].transform.position.x;
		float posY = townsfolkHouseObj[32 + id].transform.position.y;
		for (int i = 0; i < 3; i++) { 
			for (int j = 0; j < 4; j++) { 
				Vector2 o = new Vector2 (posX + j * 0.1f, posY + i * 0.1f - 0.05f);
				RaycastHit2D hit = Physics2D.Raycast (o, Vector2.zero, 0.0f, 4214528);
				if (hit) {
					continue;
				}
				else {
					openSpaces.Add (new Vector3 (posX + j * 0.1f, posY + i * 0.1f, (posY + i * 0.1f) * 0.001f));
				}
			}
		}
		return openSpaces;
	}

	/// <summary>
	/// Same filtering as GetOpenSpaces over a wider 40 by 40 square, but with z on the 0.001 scale.
	/// </summary>
	List<Vector3> GetOpenSpacesXL () {
		Vector2 centerTilePos = GetCenterTilePos ();
		print ("centerTilePos: " + centerTilePos);
		List<Vector3> openSpaces = new List<Vector3> ();
		float houseX2 = -2.4f;
		float houseY2 = -2.5f;
		for (int i = (int)centerTilePos.y - 20; i < (int)centerTilePos.y + 20; i++) { 
			for (int j = (int)centerTilePos.x - 20; j < (int)centerTilePos.x + 20; j++) { 
				Vector2 o = new Vector2 (j * 0.1f, i * 0.1f - 0.05f);
				RaycastHit2D hit = Physics2D.Raycast (o, Vector2.zero, 0.0f, 37768960);
				if (hit) {
					continue;
				}
				else {
					if (j > houseX2 * 10.0f && i > houseY2 * 10.0f && j < 25 && i < 24) {
						Vector2 hitDown = new Vector2 (o.x, o.y - 0.1f);
						RaycastHit2D downHit = Physics2D.Raycast (hitDown, Vector2.zero, 0.0f, 2097152);
						Vector2 hitUp = new Vector2 (o.x, o.y + 0.1f);
						RaycastHit2D upHit = Physics2D.Raycast (hitUp, Vector2.zero, 0.0f, 65536);
						Vector2 hitSlope = new Vector2 (o.x, o.y - 0.1f);
						RaycastHit2D slopeHit = Physics2D.Raycast (hitSlope, Vector2.zero, 0.0f, 1024);
						if (downHit || upHit || slopeHit) {
							continue;
						}
						openSpaces.Add (new Vector3 (j * 0.1f, i * 0.1f, (i * 0.1f) * 0.001f));
					}
				}
			}
		}
		return openSpaces;
	}

	/// <summary>
	/// Probes a 5 by 5 area around pos. Each stump hit has a 1 in 3 chance to be replaced by a
	/// Small Alm Tree at the stump's position, stored in spawnedTreeObj at the index GetTotalTrees
	/// returns in element 1.
	/// </summary>
	void ScanAlm (Vector3 pos) {
		float posX = pos.x;
		float posY = pos.y;
		for (int i = -2; i < 3; i++) { 
			for (int j = -2; j < 3; j++) { 
				Vector2 o = new Vector2 (posX + j * 0.1f, posY + i * 0.1f - 0.05f);
				RaycastHit2D hit = Physics2D.Raycast (o, Vector2.zero, 0.0f, 1024);
				if (hit) {
					if (hit.transform.gameObject.name == "Tree Stump" && Random.Range(0, 3) == 0) {
						Vector3 pos2 = hit.transform.gameObject.transform.position;
						Destroy (hit.transform.gameObject);
						int[] totalTree = GetTotalTrees ();
						spawnedTreeObj [totalTree[1]] = Instantiate (Resources.Load ("Object/Small Alm Tree"), pos2, Quaternion.identity) as GameObject;
						spawnedTreeObj [totalTree[1]].name = "Small Alm Tree";
					}
				}
			}
		}
	}

	void ScanLeif () {
	}

	/// <summary>
	/// Scans 7 rows by 9 columns from two tiles below and left of the quarry, z on the 0.001 scale.
	/// </summary>
	List<Vector3> GetOpenSpacesAroundQuarry () {
		List<Vector3> openSpaces = new List<Vector3> ();
		float posX = quarryObj.transform.position.x;
		float posY = quarryObj.transform.position.y;
		for (int i = -2; i < 5; i++) { 
			for (int j = -2; j < 7; j++) { 
				Vector2 o = new Vector2 (posX + j * 0.1f, posY + i * 0.1f - 0.05f);
				RaycastHit2D hit = Physics2D.Raycast (o, Vector2.zero, 0.0f, 4214528);
				if (hit) {
					continue;
				}
				else {
					openSpaces.Add (new Vector3 (posX + j * 0.1f, posY + i * 0.1f, (posY + i * 0.1f) * 0.001f));
				}
			}
		}
		return openSpaces;
	}

	/// <summary>
	/// Scans 11 rows by 15 columns from two tiles below and left of the marketplace, 165 probes in
	/// all.
	/// </summary>
	List<Vector3> GetOpenSpacesAroundMarketplace () {
		List<Vector3> openSpaces = new List<Vector3> ();
		float posX = MarketplaceObj.transform.position.x;
		float posY = MarketplaceObj.transform.position.y;
		for (int i = -2; i < 9; i++) { 
			for (int j = -2; j < 13; j++) { 

				Vector2 o = new Vector2 (posX + j * 0.1f, posY + i * 0.1f - 0.05f);
				RaycastHit2D hit = Physics2D.Raycast (o, Vector2.zero, 0.0f, 4214528);
				if (hit) {
					continue;
				}
				else {
					openSpaces.Add (new Vector3 (posX + j * 0.1f, posY + i * 0.1f, (posY + i * 0.1f) * 0.0001f));
				}
			}
		}
		return openSpaces;
	}

	/// <summary>
	/// Scans 9 rows by 10 columns from one tile below and left of the town square.
	/// </summary>
	List<Vector3> GetOpenSpacesAroundTownSquare () {
		List<Vector3> openSpaces = new List<Vector3> ();
		float posX = townSquareObj.transform.position.x;
		float posY = townSquareObj.transform.position.y;
		for (int i = -1; i < 8; i++) { 
			for (int j = -1; j < 9; j++) { 
				Vector2 o = new Vector2 (posX + j * 0.1f, posY + i * 0.1f - 0.05f);
				RaycastHit2D hit = Physics2D.Raycast (o, Vector2.zero, 0.0f, 4214528);
				if (hit) {
					continue;
				}
				else {
					openSpaces.Add (new Vector3 (posX + j * 0.1f, posY + i * 0.1f, (posY + i * 0.1f) * 0.0001f));
				}
			}
		}
		return openSpaces;
	}

	/// <summary>
	/// Scans only the inner 3 by 5 block of the square and returns one random free tile.
	/// </summary>
	Vector3 GetOpenSpaceAroundTownSquare () {
		List<Vector3> openSpaces = new List<Vector3> ();
		float posX = townSquareObj.transform.position.x;
		float posY = townSquareObj.transform.position.y;
		for (int i = 1; i < 4; i++) { 
			for (int j = 1; j < 6; j++) { 
				Vector2 o = new Vector2 (posX + j * 0.1f, posY + i * 0.1f - 0.05f);
				RaycastHit2D hit = Physics2D.Raycast (o, Vector2.zero, 0.0f, 4214528);
				if (hit) {
					continue;
				}
				else {
					openSpaces.Add (new Vector3 (posX + j * 0.1f, posY + i * 0.1f, (posY + i * 0.1f) * 0.0001f));
				}
			}
		}
		return openSpaces [Random.Range (0, openSpaces.Count)];
	}

	/// <summary>
	/// No raycasts are made here. Columns 2 and 3 are skipped and only odd columns are kept, which
	/// leaves columns 1 and 5: 4 rows by 2 columns gives 8 spots at x plus 0.1 and x plus 0.5.
	/// </summary>
	List<Vector3> GetOpenSpacesAroundPasture (int i) {
		List<Vector3> openSpaces = new List<Vector3> ();
		float posX = spawnedAnimalObj [i].transform.position.x;
		float posY = spawnedAnimalObj [i].transform.position.y;
		for (int k = 0; k < 4; k++) { 
			for (int l = 0; l < 6; l++) { 
				if (l > 1 && l < 4) {
					continue;
				}
				if (l % 2 != 0) {
					openSpaces.Add (new Vector3 (posX + l * 0.1f, posY + k * 0.1f, (posY + k * 0.1f) * 0.0001f));
				}
			}
		}
		return openSpaces;
	}

	/// <summary>
	/// Builds "&lt;s&gt;'s House", looks up its discover index and reports true only for level 2.
	/// </summary>
	bool TownsfolkHasHouseBuilt (string s) {
		string name = s + "'s House";
		int n = GetDiscoverLevel (name);
		if (discoverLevel [n] == 2) {
			return true;
		}
		return false;
	}

	void AlwaysSelectedButton () {
		// Restores the last selected button when the event system has lost its selection, unless
		// building is true.
		if (eventSystem.currentSelectedGameObject == null && lastSelectedObj != null && building == false) {
			SetButton (lastSelectedObj);
		}
	}

	/// <summary>
	/// overEdge is true only when the edge mask is hit, and the edge object's name picks elevation
	/// 1 or 2, otherwise 0. Off an edge, the mask giving 2 is tested before the one giving 1, so
	/// where both overlap 2 wins.
	/// </summary>
	void SetElevation () {
		overEdge = false;
		Vector2 origin = new Vector2 (debugSquare.position.x, debugSquare.position.y - 0.05f);
		RaycastHit2D hit = Physics2D.Raycast (origin, Vector2.zero, 0.0f, 0x00000800);
		if (hit) {
			overEdge = true;
			if (hit.collider.gameObject.name == "ElevationEdges1") {
				elevation = 1;
			}
			else if (hit.collider.gameObject.name == "ElevationEdges2") {
				elevation = 2;
			}
			else {
				elevation = 0;
			}

		}
		else {
			hit = Physics2D.Raycast (origin, Vector2.zero, 0.0f, 0x00100000);
			if (hit) {
				elevation = 2;
			}
			else {
				hit = Physics2D.Raycast (origin, Vector2.zero, 0.0f, 0x00080000);
				if (hit) {
					elevation = 1;
				}
				else {
					elevation = 0;
				}
			}
		}
		// This last test overrides every earlier result, so a hit sets elevation to -1 even over
		// an edge.
		hit = Physics2D.Raycast (origin, Vector2.zero, 0.0f, 0x00004000);
		if (hit) {
			elevation = -1;
		}
	}
}
