/*
 * Builds the town from saved map data, saves it back, and tears it down, and also fills the tool
 * menu. LoadMap reads a 50x50 grid of tile flags from mapData and a '/'-separated list of object
 * names, sets nine tilemaps, and spawns or reuses objects into shared arrays (mapDataObj, the
 * spawned* lists, townsfolkHouseObj). It then fills the 20 indoor rooms and places townsfolk,
 * gobbies and fish. ScanMapForObjects and ScanIndoorMapForObjects do the reverse, using point
 * queries to write the scene back into the same string layout that LoadMap splits.
 * DestroyMapObjects and WipeMap clear the objects and tiles before another LoadMap.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.Tilemaps;
using UnityEngine.UI;
using Rewired;

public partial class GameScript : MonoBehaviour {
    /// <summary>
    /// Maps a tool level to its display prefix. Level 0 and any value outside 1 to 3 give an empty
    /// string.
    /// </summary>
    private string GetToolLevelPrefix(int a) {
        string toolLevelPrefix = string.Empty;
        switch (a) {
            case 0:
                toolLevelPrefix = string.Empty;
                break;
            case 1:
                toolLevelPrefix = "Novice";
                break;
            case 2:
                toolLevelPrefix = "Silver";
                break;
            case 3:
                toolLevelPrefix = "Master";
                break;
        }
        return toolLevelPrefix;
    }
    /// <summary>
    /// Maps a tool slot index 0 to 4 to the tool's display name. Any other index gives an empty
    /// string.
    /// </summary>
    private string GetToolName(int a) {
        string returnString = string.Empty;
        switch (a) {
            case 0:
                returnString = "Gloves";
                break;
            case 1:
                returnString = "Pickaxe";
                break;
            case 2:
                returnString = "Axe";
                break;
            case 3:
                returnString = "Bug Net";
                break;
            case 4:
                returnString = "Fishing Rod";
                break;
        }
        return returnString;
    }
    /// <summary>
    /// Swaps the inventory panel for the tools panel, then fills one row per tool slot.
    /// </summary>
    private void RefreshToolMenu() {
        panelInventoryIcons.SetActive(false);
        panelTools.SetActive(true);
        // Five tool slots, matching the indices that GetToolName handles.
        for (int i = 0; i < 5; i++) {
            // A level of 0 shows a fixed no-tool label instead of a prefix and name.
            if (toolLevel[i] == 0) {
                txtToolName[i].text = "没有工具";
            }
            else {
                txtToolName[i].text = GetToolLevelPrefix(toolLevel[i]) + " " + GetToolName(i);
            }
            // Each tool owns three icons, stored at toolIconImage[i * 3 + j]. Icons below the
            // level are drawn normal and the rest faded; for example, tool 1 at level 2 lights
            // icons 3 and 4 and fades icon 5.
            for (int j = 0; j < 3; j++) {
                if (j < toolLevel[i]) {
                    toolIconImage[j + i * 3].color = colorNormal;
                }
                else {
                    toolIconImage[j + i * 3].color = colorFaded;
                }
            }
        }
    }
    /// <summary>
    /// Expects mapData to hold nine 2500-character layers, each one char per cell of a 50x50 grid
    /// at index x + y * 50. The two object strings must split into at least 2500 and 1440 entries,
    /// or the indexing below throws.
    /// </summary>
    private void LoadMap() {
        int x = 0;
        int y = 0;
        // World origin of cell (0,0). Cells are 0.1 units apart, so the grid spans x from -2.4 to
        // 2.5 and y from -2.5 to 2.4.
        float xx = -2.4f;
        float yy = -2.5f;
        Vector3Int cellPos;
        char tileCheck, fenceCheck, pathCheck, dirtCheck, elevationCheckEdge1, elevationCheckEdge2, elevationCheckTile1, elevationCheckTile2, stairCheck;
        string[] mapObjectString = mapDataObjectString.Split('/');
        string[] indoorMapObjectString = indoorMapDataObjectString.Split('/');
        // Default rotation list of nulls, used when no rotation string was saved.
        string[] indoorMapObjectRotationString2 = new string[3000];
        if (indoorMapDataObjectRotationString != null) {
            indoorMapObjectRotationString2 = indoorMapDataObjectRotationString.Split('/');
        }
        // A saved rotation string with fewer than 1000 entries is discarded and replaced by nulls.
        // Parsing a null entry later throws, so that object lands in the catch below and keeps its
        // prefab scale.
        if (indoorMapObjectRotationString2.Length < 1000) {
            indoorMapObjectRotationString2 = new string[3000];
        }
        int curWeedObj = 0;
        int curFish = 0;
        int curBug = 0;
        int curOreObj = 0;
        int curTreeObj = 0;
        int curHouseObj = 0;
        int curTownDecorObj = 0;
        int curMeteoriteObj = 0;
        int curFruitTree = 0;
        int curCropObj = 0;
        for (y = 0; y < 50; y++) {
            for (x = 0; x < 50; x++) {
                // Every tilemap is set at the cell that tilemapElevationEdges1 computes for the
                // point 0.05 below the cell's world position. For example, x = 3, y = 4 uses world
                // point (-2.1, -2.15).
                cellPos = tilemapElevationEdges1.WorldToCell(new Vector3(xx + x * 0.1f, yy + y * 0.1f, 0) - new Vector3(0, .05f, 0));
                //Tiles
                tileCheck = mapData[x + y * 50];
                if (tileCheck == '1') {
                    tilemapFence.SetTile(cellPos, tileFence);
                }
                else {
                    tilemapFence.SetTile(cellPos, null);
                }
                // Layer at offset 2500 drives the water tilemap, whatever the local variable is
                // called.
                pathCheck = mapData[x + y * 50 + 2500];
                if (pathCheck == '1') {
                    tilemapWater.SetTile(cellPos, waterTile);
                }
                else {
                    tilemapWater.SetTile(cellPos, null);
                }
                // Layer at offset 5000 is the only one with two tile values: '1' and '2' pick
                // flooringTile[0] and flooringTile[1].
                dirtCheck = mapData[x + y * 50 + 5000];
                if (dirtCheck == '1') {
                    tilemapFlooring.SetTile(cellPos, flooringTile[0]);
                }
                else if (dirtCheck == '2') {
                    tilemapFlooring.SetTile(cellPos, flooringTile[1]);
                }
                else {
                    tilemapFlooring.SetTile(cellPos, null);
                }
                // Layer at offset 7500 drives tilled soil, not fences.
                fenceCheck = mapData[x + y * 50 + 7500];
                if (fenceCheck == '1') {
                    tilemapTilledSoil.SetTile(cellPos, tilledSoilTile);
                }
                else {
                    tilemapTilledSoil.SetTile(cellPos, null);
                }
                // Offsets 10000 through 20000 hold, in order, the two elevation edge layers, the
                // two elevation height layers and stairs. Each uses '1' for set and anything else
                // for clear.
                elevationCheckEdge1 = mapData[x + y * 50 + 10000];
                if (elevationCheckEdge1 == '1') {
                    tilemapElevationEdges1.SetTile(cellPos, elevatedEdge1);
                }
                else {
                    tilemapElevationEdges1.SetTile(cellPos, null);
                }
                elevationCheckEdge2 = mapData[x + y * 50 + 12500];
                if (elevationCheckEdge2 == '1') {
                    tilemapElevationEdges2.SetTile(cellPos, elevatedEdge2);
                }
                else {
                    tilemapElevationEdges2.SetTile(cellPos, null);
                }
                elevationCheckTile1 = mapData[x + y * 50 + 15000];
                if (elevationCheckTile1 == '1') {
                    tilemapElevationHeight1.SetTile(cellPos, elevatedTile1);
                }
                else {
                    tilemapElevationHeight1.SetTile(cellPos, null);
                }
                elevationCheckTile2 = mapData[x + y * 50 + 17500];
                if (elevationCheckTile2 == '1') {
                    tilemapElevationHeight2.SetTile(cellPos, elevatedTile2);
                }
                else {
                    tilemapElevationHeight2.SetTile(cellPos, null);
                }
                stairCheck = mapData[x + y * 50 + 20000];
                if (stairCheck == '1') {
                    tilemapStairs.SetTile(cellPos, stairDirtTile);
                }
                else {
                    tilemapStairs.SetTile(cellPos, null);
                }
                //Objects                
                if (spawnedFruitTreeObj != null) {
                    if (spawnedFruitTreeObj.Length == 24) {
                        spawnedFruitTreeObj = new GameObject[50];
                    }
                }
                if (spawnedCropObj != null) {
                    if (spawnedCropObj.Length == 24) {
                        spawnedCropObj = new GameObject[50];
                    }
                }                
                // Cell index into mapObjectString and mapDataObj. An entry of "0" marks an empty
                // cell.
                int c = x + y * 50;
                if (mapObjectString[c] == "0") {
                    mapDataObj[c] = null;
                }
                else {
                    bool skipGobbyAdd = false;
                    bool objectHasBeenSpawned = false;
                    // The z value is the world y times 0.001, so objects higher on the map get a
                    // larger z. For example, row 10 is at y -1.5 with z -0.0015.
                    Vector3 pos = new Vector3(-2.4f + (0.1f * x), -2.5f + (0.1f * y), (-2.5f + (0.1f * y)) * .001f);
                    // These three names reuse objects already in the scene instead of
                    // instantiating a prefab. Each is also stored in a fixed townsfolkHouseObj
                    // slot (24, 30 and 28), and none is added to the town decor list.
                    if (mapObjectString[c] == "Marketplace") {
                        skipGobbyAdd = true;
                        mapDataObj[c] = MarketplaceObj;
                        mapDataObj[c].transform.position = pos;
                        mapDataObj[c].SetActive(true);
                        // Called after the marketplace has been moved and activated.
                        RefreshItemStands();
                        townsfolkHouseObj[24] = mapDataObj[c];
                    }
                    else if (mapObjectString[c] == "Town Square") {
                        skipGobbyAdd = true;
                        mapDataObj[c] = townSquareObj;
                        mapDataObj[c].transform.position = pos;
                        mapDataObj[c].SetActive(true);
                        townsfolkHouseObj[30] = mapDataObj[c];
                    }
                    else if (mapObjectString[c] == "Air Balloon Platform") {
                        skipGobbyAdd = true;
                        mapDataObj[c] = airBalloonPlatformObj;
                        mapDataObj[c].transform.position = pos;
                        mapDataObj[c].SetActive(true);
                        townsfolkHouseObj[28] = mapDataObj[c];
                    }
                    else {
                        // Any other name is loaded from the Resources "Object/" folder. The
                        // instance is renamed to the plain name so later name checks and rescans
                        // match it. If the load or spawn throws, the cell is not assigned and only
                        // a log line is written.
                        try {
                            mapDataObj[c] = Instantiate<GameObject>(Resources.Load<GameObject>("Object/" + mapObjectString[c]), pos, Quaternion.identity);
                            mapDataObj[c].name = mapObjectString[c];
                        }
                        catch (Exception) {
                            Debug.Log("Cannot spawn object: " + mapObjectString[c]);
                        }
                    }
                    if (mapDataObj[c] != null) {
                        // Sorts the object into its category list by tag. Each counter starts at 0
                        // for this load, so the lists are packed in scan order from slot 0.
                        switch (mapDataObj[c].tag) {
                            case "weed":
                                skipGobbyAdd = true;
                                spawnedWeedObj[curWeedObj] = mapDataObj[c];
                                curWeedObj++;
                                break;
                            case "crop":
                                skipGobbyAdd = true;
                                spawnedCropObj[curCropObj] = mapDataObj[c];
                                curCropObj++;
                                break;
                            case "tree":
                                skipGobbyAdd = true;
                                // A bloom level of 99 for this cell triggers the Bloom message,
                                // passing the cell index.
                                if (bloomLevel[c] == 99) {
                                    mapDataObj[c].SendMessage("Bloom", c);
                                }
                                print("c: " + c);
                                print("curFruitTree: " + curFruitTree);
                                print("mapDataObj[c].name: " + mapDataObj[c].name);
                                spawnedFruitTreeObj[curFruitTree] = mapDataObj[c];
                                curFruitTree++;
                                break;
                            case "house":
                                skipGobbyAdd = true;
                                // Houses take their townsfolkHouseObj slot from GetHouseNum. Each
                                // gets its own indoor prefab placed at x = 10 + houseNum * 5
                                // (house 3 goes at x 25), which starts hidden.
                                int houseNum = GetHouseNum(mapDataObj[c].name);
                                townsfolkHouseObj[houseNum] = mapDataObj[c].gameObject;
                                mapDataObj[c].SendMessage("SetHouseNum", houseNum);
                                IndoorParentObj[houseNum] = Instantiate<GameObject>(Resources.Load<GameObject>("Indoor/" + GetIndoorName(houseNum)), new Vector3((10 + houseNum * 5), 0, 0), Quaternion.identity);
                                IndoorParentObj[houseNum].SetActive(false);
                                break;
                            // Structures follow the house path with exceptions: number 21 uses the
                            // existing museumIndoorObj instead of a new instance, and number 26
                            // gets no indoor object at all, so it is also skipped when hiding.
                            case "structure":
                                skipGobbyAdd = true;
                                houseNum = GetHouseNum(mapDataObj[c].name);
                                townsfolkHouseObj[houseNum] = mapDataObj[c].gameObject;
                                mapDataObj[c].SendMessage("SetHouseNum", houseNum);
                                string indoorName = GetIndoorName(houseNum);
                                if (houseNum == 21) {
                                    IndoorParentObj[houseNum] = museumIndoorObj;
                                }
                                else if (houseNum != 26) {
                                    IndoorParentObj[houseNum] = Instantiate<GameObject>(Resources.Load<GameObject>("Indoor/" + indoorName), new Vector3((10 + houseNum * 5), 0, 0), Quaternion.identity);
                                }
                                // Keeps direct references to two indoor objects by their indoor
                                // name.
                                if (indoorName == "Lumber Mill Indoor") {
                                    lumberMillIndoorObj = IndoorParentObj[houseNum];
                                }
                                else if (indoorName == "Smelter Indoor") {
                                    smelterIndoorObj = IndoorParentObj[houseNum];
                                }
                                if (houseNum != 26) {
                                    IndoorParentObj[houseNum].SetActive(false);
                                }
                                break;
                            case "wood":
                                skipGobbyAdd = true;
                                // Wood objects are told their own cell index, which matches the
                                // bloomLevel index used for trees.
                                mapDataObj[c].SendMessage("SetBloomNumber", c);
                                spawnedTreeObj[curTreeObj] = mapDataObj[c];
                                curTreeObj++;
                                break;
                            case "ore":
                                skipGobbyAdd = true;
                                spawnedOreObj[curOreObj] = mapDataObj[c];
                                curOreObj++;
                                break;                            
                        }
                        //Special cases:
                        switch (mapDataObj[c].name) {
                            // The four pasture objects fill townsfolkHouseObj slots 32 to 35 but
                            // still count as town decor, because skipGobbyAdd is not set.
                            case "Chicken Pasture":
                                townsfolkHouseObj[32] = mapDataObj[c];
                                break;
                            case "Cow Pasture":
                                townsfolkHouseObj[33] = mapDataObj[c];
                                break;
                            case "Pig Pasture":
                                townsfolkHouseObj[34] = mapDataObj[c];
                                break;
                            case "Sheep Pasture":
                                townsfolkHouseObj[35] = mapDataObj[c];
                                break;
                            case "Quarry":
                                skipGobbyAdd = true;
                                quarryObj = mapDataObj[c].gameObject;
                                break;
                            case "Fish":
                                skipGobbyAdd = true;
                                spawnedFishObj[curFish] = mapDataObj[c].gameObject;
                                curFish++;
                                break;
                            case "Bug":
                                skipGobbyAdd = true;
                                spawnedBugObj[curBug] = mapDataObj[c].gameObject;
                                curBug++;
                                break;
                            case "Mailbox":
                                mailboxObj = mapDataObj[c].gameObject;
                                break;
                            case "Quest Board":
                                questBoardObj = mapDataObj[c].gameObject;
                                // Calls EnableQuestExcla once for each of the three quest flags
                                // that equals 1, so it may run up to three times.
                                for (int questMarkToActivate = 0; questMarkToActivate < 3; questMarkToActivate++) {
                                    if (questNeedToActivate[questMarkToActivate] == 1) {
                                        EnableQuestExcla();
                                    }
                                }
                                break;
                            case "Laura's Notebook":
                                skipGobbyAdd = true;
                                lauraNotebookObj = mapDataObj[c].gameObject;
                                break;
                            case "Meteorite":
                                skipGobbyAdd = true;
                                spawnedMeteoriteObj[curMeteoriteObj] = mapDataObj[c];
                                curMeteoriteObj++;
                                break;
                        }
                        // Objects not claimed by any case above go to the town decor list, which
                        // GetTotalTownDecor scans up to 60 slots.
                        if (!skipGobbyAdd) {
                            spawnedTownDecorObj[curTownDecorObj] = mapDataObj[c];
                            curTownDecorObj++;
                        }
                        // Every spawned or reused object is parented under mainTownObj, including
                        // the three scene objects reused above.
                        mapDataObj[c].transform.SetParent(mainTownObj.transform);
                    }
                }
            }
        }
        // Crops are initialised in a separate pass after the whole grid is placed. Each gets its
        // bloom level and cell index in a CropPackage.
        for (int i = 0; i < 2500; i++) {
            if (mapDataObj[i] != null) {
                if (mapDataObj[i].tag == "crop") {
                    mapDataObj[i].SendMessage("InitCrop", new CropPackage(bloomLevel[i], i));
                }
            }
        }        
        x = 0;
        y = 0;
        // Indoor rooms start at x 9.6 and y 0.1. Each of the 20 rooms is 9 cells wide and 8 high
        // and is shifted 5 units right of the previous one.
        xx = 9.6f;
        yy = 0.10f;
        print("indoorMapObjectRotationString: " + indoorMapDataObjectRotationString);
        for (int i = 0; i < 20; i++) {
            for (y = 0; y < 8; y++) {
                for (x = 0; x < 9; x++) {
                    // Rooms are stored back to back, 72 entries each. For example, room 2, x 4, y
                    // 3 gives c = 4 + 144 + 27 = 175 at position (20.0, 0.4).
                    int c = x + (i * 72) + (y * 9);
                    Vector3 pos = new Vector3(xx + x * 0.1f, yy + y * 0.1f, (yy + y * 0.1f) * .001f);
                    if (indoorMapObjectString[c] == "0") {
                        indoorMapDataObj[c] = null;
                    }
                    else {
                        try {
                            indoorMapDataObj[c] = Instantiate<GameObject>(Resources.Load<GameObject>("Object/" + indoorMapObjectString[c]), pos, Quaternion.identity);
                            indoorMapDataObj[c].name = indoorMapObjectString[c];
                            // The saved value sets the x scale: -1 mirrors the object and 1 keeps
                            // it as is. A 0 is treated as 1, so an empty rotation entry never
                            // gives a zero scale.
                            int rotationValue = int.Parse(indoorMapObjectRotationString2[c]);
                            if (rotationValue == 0) {
                                rotationValue = 1;
                            }
                            float xScale = (float)rotationValue;
                            indoorMapDataObj[c].transform.localScale = new Vector3(xScale, 1, 1);
                        }
                        catch (Exception) {
                            Debug.Log("Cannot spawn object: " + indoorMapObjectString[c]);
                        }
                    }
                }
            }
            xx += 5;
        }
        // Shows or hides the mailbox marker depending on whether any mail is waiting. This only
        // works if a mailbox was found during the scan.
        if (mailboxObj != null) {
            if (mailList.Count > 0) {
                mailboxObj.SendMessage("EnableExcla");
            }
            else {
                mailboxObj.SendMessage("DisableExcla");
            }
        }
        // Townsfolk ids 1 to 19 are spawned only when their saved x is not the -999 sentinel and
        // no instance exists yet, so a second LoadMap does not duplicate them.
        for (int i = 1; i < 20; i++) {
            if (townsfolkPositions[i].x != -999) {
                if (spawnedTownsfolkObj[i] == null) {
                    spawnedTownsfolkObj[i] = Instantiate<GameObject>(Resources.Load<GameObject>("Object/" + GetTownsfolkName(i)), new Vector3(townsfolkPositions[i].x, townsfolkPositions[i].y, townsfolkPositions[i].y * .001f), Quaternion.identity);
                    spawnedTownsfolkObj[i].name = GetTownsfolkName(i);
                    spawnedTownsfolkObj[i].transform.SetParent(mainTownObj.transform);
                    // Ids 10 and 11 are moved under delucaObj while their townsfolkLevel stays in
                    // the given ranges. Otherwise they stay under mainTownObj.
                    if (i == 10) {
                        if (townsfolkLevel[10] != 4 && townsfolkLevel[10] < 8) {
                            spawnedTownsfolkObj[i].transform.SetParent(delucaObj.transform);
                        }
                    }
                    if (i == 11) {
                        if (townsfolkLevel[11] < 17) {
                            spawnedTownsfolkObj[i].transform.SetParent(delucaObj.transform);
                        }
                    }
                }
            }
        }
        EnableFarmAnimals();
        // Each gobby slot with a saved position gets one of three prefabs chosen by gobbyIds, and
        // is named by its slot index.
        for (int i = 0; i < 20; i++) {
            if (gobbyPositions[i].x != -999) {
                if (gobbyIds[i] == 0) {
                    spawnedGobbyObj[i] = Instantiate<GameObject>(Resources.Load<GameObject>("Object/Gobby"), new Vector3(gobbyPositions[i].x, gobbyPositions[i].y, gobbyPositions[i].y * .001f), Quaternion.identity);
                }                
                else if (gobbyIds[i] == 1) {
                    spawnedGobbyObj[i] = Instantiate<GameObject>(Resources.Load<GameObject>("Object/Gobby Traveler"), new Vector3(gobbyPositions[i].x, gobbyPositions[i].y, gobbyPositions[i].y * .001f), Quaternion.identity);
                }
                else if (gobbyIds[i] == 2) {
                    spawnedGobbyObj[i] = Instantiate<GameObject>(Resources.Load<GameObject>("Object/Gobby Merchant"), new Vector3(gobbyPositions[i].x, gobbyPositions[i].y, gobbyPositions[i].y * .001f), Quaternion.identity);
                }
                spawnedGobbyObj[i].name = "" + i;
                spawnedGobbyObj[i].transform.SetParent(mainTownObj.transform);
            }
        }
        // Restores up to nine fish under delucaObj. A saved x of 0 marks an empty slot, and the
        // instances are packed into consecutive slots from 0.
        if (spawnedDelucaFishPos != null) {
            curFish = 0;
            for (int i = 0; i < 9; i++) {
                if (spawnedDelucaFishPos[i].x != 0) {
                    spawnedDelucaFishObj[curFish] = Instantiate<GameObject>(fishObj, spawnedDelucaFishPos[i], Quaternion.identity);
                    spawnedDelucaFishObj[curFish].name = "Fish";
                    spawnedDelucaFishObj[curFish].transform.SetParent(delucaObj.transform);
                    curFish++;
                }
            }
        }
    }
    /// <summary>
    /// Counts occupied house slots 0 to 19 of townsfolkHouseObj. Slots 20 to 39 are counted by
    /// GetTotalStructures.
    /// </summary>
    private int GetTotalHouses() {
        int count = 0;
        for (int i = 0; i < 20; i++) {
            if (townsfolkHouseObj[i] != null) {
                count++;
            }
        }
        return count;
    }
    private int GetTotalStructures() {
        int count = 0;
        for (int i = 20; i < 40; i++) {
            if (townsfolkHouseObj[i] != null) {
                count++;
            }
        }
        return count;
    }
    /// <summary>
    /// Returns {count, first empty slot} over the 30 ore slots; the empty slot is -1 when all are
    /// filled. For example, [A, null, B, ...full] gives {29, 1}. The methods below work the same
    /// way for their own lists and sizes.
    /// </summary>
    private int[] GetTotalOres() {
        int count = 0;
        int emptyCell = -1;
        for (int i = 0; i < 30; i++) {
            if (spawnedOreObj[i] != null) {
                count++;
            }
            else {
                if (emptyCell == -1) {
                    emptyCell = i;
                }
            }
        }
        return new int[] { count, emptyCell };
    }
    private int[] GetTotalTrees() {
        int count = 0;
        int emptyCell = -1;
        for (int i = 0; i < 30; i++) {
            if (spawnedTreeObj[i] != null) {
                count++;
            }
            else {
                if (emptyCell == -1) {
                    emptyCell = i;
                }
            }
        }
        return new int[] { count, emptyCell };
    }
    private int[] GetTotalWeeds() {
        int count = 0;
        int emptyCell = -1;
        for (int i = 0; i < 30; i++) {
            if (spawnedWeedObj[i] != null) {
                count++;
            }
            else {
                if (emptyCell == -1) {
                    emptyCell = i;
                }
            }
        }
        return new int[] { count, emptyCell };
    }
    private int[] GetTotalMeteorites() {
        int count = 0;
        int emptyCell = -1;
        for (int i = 0; i < 20; i++) {
            if (spawnedMeteoriteObj[i] != null) {
                count++;
            }
            else {
                if (emptyCell == -1) {
                    emptyCell = i;
                }
            }
        }
        return new int[] { count, emptyCell };
    }
    /// <summary>
    /// Scans only 24 slots, though LoadMap may have grown the array to 50.
    /// </summary>
    private int[] GetTotalFruitTrees() {
        int count = 0;
        int emptyCell = -1;
        for (int i = 0; i < 24; i++) {
            if (spawnedFruitTreeObj[i] != null) {
                count++;
            }
            else {
                if (emptyCell == -1) {
                    emptyCell = i;
                }
            }
        }
        return new int[] { count, emptyCell };
    }
    /// <summary>
    /// Scans only 24 slots, like the fruit tree count.
    /// </summary>
    private int[] GetTotalCrops() {
        int count = 0;
        int emptyCell = -1;
        for (int i = 0; i < 24; i++) {
            if (spawnedCropObj[i] != null) {
                count++;
            }
            else {
                if (emptyCell == -1) {
                    emptyCell = i;
                }
            }
        }
        return new int[] { count, emptyCell };
    }
    private int[] GetTotalTownDecor() {
        int count = 0;
        int emptyCell = -1;
        for (int i = 0; i < 60; i++) {
            if (spawnedTownDecorObj[i] != null) {
                count++;
            }
            else {
                if (emptyCell == -1) {
                    emptyCell = i;
                }
            }
        }
        return new int[] { count, emptyCell };
    }
    /// <summary>
    /// Clears all nine tilemaps over the same 50x50 cells that LoadMap writes. Spawned objects are
    /// left in place.
    /// </summary>
    private void WipeMap() {
        int x = 0;
        int y = 0;
        float xx = -2.4f;
        float yy = -2.5f;
        for (y = 0; y < 50; y++) {
            for (x = 0; x < 50; x++) {
                Vector3Int cellPos = tilemapElevationEdges1.WorldToCell(new Vector3(xx + x * 0.1f, yy + y * 0.1f, 0) - new Vector3(0, .05f, 0));
                tilemapFence.SetTile(cellPos, null);
                tilemapWater.SetTile(cellPos, null);
                tilemapFlooring.SetTile(cellPos, null);
                tilemapTilledSoil.SetTile(cellPos, null);
                tilemapElevationEdges1.SetTile(cellPos, null);
                tilemapElevationEdges2.SetTile(cellPos, null);
                tilemapElevationHeight1.SetTile(cellPos, null);
                tilemapElevationHeight2.SetTile(cellPos, null);
                tilemapStairs.SetTile(cellPos, null);
            }
        }
    }
    /// <summary>
    /// Writes the indoor rooms back in the layout LoadMap reads: one '/'-terminated name per cell,
    /// or "0" for none. The matching rotation string is stored in
    /// indoorMapDataObjectRotationString, and the name string is returned. The trailing '/' adds
    /// one empty entry when split.
    /// </summary>
    private string ScanIndoorMapForObjects() {
        int x = 0;
        int y = 0;
        float xx = 9.6f;
        float yy = 0.10f;
        string mapString = string.Empty;
        string rotationString = string.Empty;
        for (int i = 0; i < 20; i++) {
            for (y = 0; y < 8; y++) {
                for (x = 0; x < 9; x++) {
                    Vector2 pos = new Vector2(xx + x * 0.1f, yy + y * 0.1f - 0.05f);
                    // A zero-length cast with zero direction acts as a point query: it returns a
                    // collider covering the point, limited to layer mask 1024.
                    RaycastHit2D hit = Physics2D.Raycast(pos, Vector2.zero, 0, 1024);
                    int c = x + i * 72 + y * 9;
                    if (hit) {
                        mapString += hit.transform.gameObject.name + "/";
                        // Rotation is saved as -1 for a mirrored object, 1 otherwise, and 0 for an
                        // empty cell. LoadMap turns 0 back into 1.
                        if (hit.transform.localScale.x < 0) {
                            rotationString += "-1/";
                        }
                        else {
                            rotationString += "1/";
                        }
                        indoorMapDataObj[c] = hit.transform.gameObject;
                        // Deactivating each hit takes its collider out of the physics queries. An
                        // object covering several cells is therefore recorded only at the first
                        // cell the scan reaches, and the rest read as empty.
                        indoorMapDataObj[c].SetActive(false);
                    }
                    else {
                        mapString += "0/";
                        rotationString += "0/";
                        indoorMapDataObj[c] = null;
                    }
                }
            }
            xx += 5;
        }
        xx = 9.6f;
        // Reactivates everything the scan deactivated, once every cell has been read.
        for (int i = 0; i < 20; i++) {
            for (y = 0; y < 8; y++) {
                for (x = 0; x < 9; x++) {
                    int c = x + i * 72 + y * 9;
                    if (indoorMapDataObj[c] != null) {
                        indoorMapDataObj[c].SetActive(true);

                    }
                }
            }
            xx += 5;
        }
        indoorMapDataObjectRotationString = rotationString;
        return mapString;
    }
    /// <summary>
    /// Outdoor counterpart of ScanIndoorMapForObjects. It writes 2500 '/'-terminated entries in the
    /// order LoadMap splits and also refreshes mapDataObj. The mask 1024 + 8192 + 33554432 sets the
    /// bits for layers 10, 13 and 25.
    /// </summary>
    private string ScanMapForObjects() {
        int x = 0;
        int y = 0;
        float xx = -2.4f;
        float yy = -2.5f;
        string mapString = string.Empty;
        for (y = 0; y < 50; y++) {
            for (x = 0; x < 50; x++) {
                Vector2 pos = new Vector2(xx + x * 0.1f, yy + y * 0.1f - 0.05f);
                RaycastHit2D hit = Physics2D.Raycast(pos, Vector2.zero, 0, 1024 + 8192 + 33554432);
                int c = x + y * 50;
                if (hit) {
                    mapString += hit.transform.gameObject.name + "/";
                    mapDataObj[c] = hit.transform.gameObject;
                    mapDataObj[c].SetActive(false);
                    // Trees and wood with no recorded bloom level are given level 3 when saved.
                    if (mapDataObj[c].tag == "tree" || mapDataObj[c].tag == "wood") {
                        if (bloomLevel[c] == 0) {
                            bloomLevel[c] = 3;
                        }
                    }
                    else if (mapDataObj[c].name == "Chest") {
                        // While cutsceneLevel[0] is still 0, each chest found is given a starting
                        // reward from GetStartingChest, stored by cell index.
                        if (cutsceneLevel[0] == 0) {                            
                            ChestReward reward = GetStartingChest(startingChestCounter);
                            chestRewardID[c] = reward.id;
                            chestRewardQ[c] = reward.q;
                        }
                    }
                }
                else {
                    mapString += "0/";
                    mapDataObj[c] = null;
                }
            }
        }
        // Reactivates the scanned objects only after the whole grid is read, for the same reason
        // as the indoor scan.
        for (y = 0; y < 50; y++) {
            for (x = 0; x < 50; x++) {
                int c = x + y * 50;
                if (mapDataObj[c] != null) {
                    mapDataObj[c].SetActive(true);

                }
            }
        }
        return mapString;
    }
    /// <summary>
    /// Removes every spawned outdoor and indoor object so LoadMap can rebuild from the strings.
    /// Tiles are left to WipeMap.
    /// </summary>
    private void DestroyMapObjects() {
        int x = 0;
        int y = 0;
        float xx = -2.4f;
        float yy = -2.5f;
        string mapString = string.Empty;
        for (y = 0; y < 50; y++) {
            for (x = 0; x < 50; x++) {
                Vector2 pos = new Vector2(xx + x * 0.1f, yy + y * 0.1f - 0.05f);
                RaycastHit2D hit = Physics2D.Raycast(pos, Vector2.zero, 0, 1024, 33554432);
                int c = x + y * 50;
                if (hit) {
                    // Objects tagged "stand" are skipped. Layer 25 objects are only deactivated,
                    // since LoadMap reuses scene objects rather than respawning them.
                    if (hit.transform.gameObject.tag == "stand") {
                        continue;
                    }
                    else if (hit.transform.gameObject.layer == 25) {
                        hit.transform.gameObject.SetActive(false);
                    }
                    else {
                        Destroy(hit.transform.gameObject);
                    }
                }
            }
        }
        // Second pass over the stored references. The marketplace, town square and balloon
        // platform are matched by name and hidden, and their slots cleared. Any other entry is
        // destroyed, and Unity's null check treats it as empty afterwards.
        for (int i = 0; i < 2500; i++) {
            if (mapDataObj[i]) {
                if (mapDataObj[i].layer == 25) {
                    if (mapDataObj[i].name == "Marketplace") {
                        MarketplaceObj.SetActive(false);
                    }
                    else if (mapDataObj[i].name == "Town Square") {
                        townSquareObj.SetActive(false);
                    }
                    else if (mapDataObj[i].name == "Air Balloon Platform") {
                        airBalloonPlatformObj.SetActive(false);
                    }
                    mapDataObj[i] = null;
                }
                else {
                    Destroy(mapDataObj[i]);
                }
            }
        }
        x = 0;
        y = 0;
        xx = 9.2f;
        yy = -0.3f;
        mapString = string.Empty;
        // Indoor parents are switched on first, because colliders under inactive objects are not
        // hit by the point queries below.
        for (int y2 = 0; y2 < 40; y2++) {
            if (IndoorParentObj[y2] != null) {
                IndoorParentObj[y2].SetActive(true);
            }
        }
        // Sweeps 40 blocks of 15x15 points from x 9.2, 10 units apart. This covers wider areas
        // than the 9x8 rooms that LoadMap fills.
        for (int i = 0; i < 40; i++) {
            for (y = 0; y < 15; y++) {
                for (x = 0; x < 15; x++) {
                    Vector2 pos = new Vector2(xx + x * 0.1f, yy + y * 0.1f - 0.05f);
                    RaycastHit2D hit = Physics2D.Raycast(pos, Vector2.zero, 0, 512 + 1024 + 8192 + 33554432);
                    int c = x + i * 225 + y * 50;
                    if (hit) {
                        Destroy(hit.transform.gameObject);
                    }
                }
            }
            xx += 10;
        }
        xx = 9.2f;

        // Then destroys any indoor object still referenced in indoorMapDataObj.
        for (int i = 0; i < (150 * 90); i++) {
            if (indoorMapDataObj[i]) {
                Destroy(indoorMapDataObj[i]);
            }
        }
        // Indoor parent 21 is the museum object that LoadMap reuses rather than instantiates, so
        // it is only hidden. Every other parent is destroyed.
        for (int i = 0; i < 40; i++) {
            if (i == 21 && IndoorParentObj[i] != null) {
                IndoorParentObj[i].SetActive(false);
            }
            else {
                Destroy(IndoorParentObj[i]);
            }
        }
    }
    /// <summary>
    /// The destroyingChest flag makes repeated calls do nothing until DestroyChest2 resets it. A c
    /// of -1 skips clearing a reward slot.
    /// </summary>
    private void DestroyChest(GameObject g, int c) {
        if (!destroyingChest) {
            destroyingChest = true;
            g.SendMessage("DestroyChest");
            if (c != -1) {
                chestRewardID[c] = 0;
            }
            StartCoroutine(DestroyChest2());
        }
    }
    /// <summary>
    /// After a 0.2 second wait, clears the chest and interaction flags, turns the three character
    /// sprite animators back on, and reruns AdjacentElevationCheck.
    /// </summary>
    IEnumerator DestroyChest2() {
        yield return new WaitForSeconds(0.2f);
        openingChest = false;
        destroyingChest = false;
        skinSpriteObj.GetComponent<Animator>().enabled = true;
        hairSpriteObj.GetComponent<Animator>().enabled = true;
        outfitSpriteObj.GetComponent<Animator>().enabled = true;
        interacting = false;
        AdjacentElevationCheck();
    }
    /// <summary>
    /// Maps a townsfolk or gobby id to the prefab and object name used with the Resources "Object/"
    /// path. Ids 14, 15 and any id not listed give an empty string.
    /// </summary>
    private string GetTownsfolkName(int a) {
        string returnString = string.Empty;
        switch (a) {
            case 1:
                returnString = "Willow";
                break;
            case 2:
                returnString = "Dalton";
                break;
            case 3:
                returnString = "Dudley";
                break;
            case 4:
                returnString = "Laura";
                break;
            case 5:
                returnString = "Bubsy";
                break;
            case 6:
                returnString = "Ash";
                break;
            case 7:
                returnString = "Lilith";
                break;
            case 8:
                returnString = "Zana";
                break;
            case 9:
                returnString = "Terric";
                break;
            case 10:
                returnString = "Mel";
                break;
            case 11:
                returnString = "Maximilian";
                break;
            case 12:
                returnString = "Iris";
                break;
            case 13:
                returnString = "Stranger";
                break;
            case 14:
                returnString = string.Empty;
                break;
            case 15:
                returnString = string.Empty;
                break;
            case 24:
                returnString = "Gobby";
                break;
            case 25:
                returnString = "Gobby Traveler";
                break;
            case 26:
                returnString = "Gobby Merchant";
                break;
            case 27:
                returnString = "Mayor Wadsworth";
                break;
            case 28:
                returnString = "Hamilton";
                break;
            case 29:
                returnString = "Archmage Fiona";
                break;
            case 30:
                returnString = "Toad";
                break;
            case 31:
                returnString = "Olivia";
                break;
            case 32:
                returnString = "Freddy";
                break;
            case 33:
                returnString = "Harold Pockets";
                break;
            case 34:
                returnString = "Beeford";
                break;
            case 35:
                returnString = "Corvus";
                break;
        }
        return returnString;
    }
}
