/*
 * Builds and clears the procedural Dust Cavern and handles several unrelated GameScript duties:
 * forest cleanup, knockout and exhaustion, searches for free spots, meteorite and weed spawning,
 * leaving edit mode, and closing the inventory. GenerateCavern runs in a fixed order. A random
 * walk marks cells in CavernMap and spawns chunk prefabs. Point raycasts then probe cell corners
 * to place edge sprites, neighbour checks send wall flags to each chunk, and random extras are
 * scattered inside the chunks. The edge and extra steps rely on raycasts hitting colliders of
 * chunks spawned before them, and every step shares CavernNodeList indices with
 * spawnedCavernChunkObj.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System;
using System.Collections.Generic;
using TMPro;

public partial class GameScript : MonoBehaviour
{
    //Forest------------------------------
    private void DeleteForest()
    {
        // Only the first forestNodeList.Count slots of spawnedForestChunkObj are destroyed, so the
        // list must still describe the previous layout here; it is cleared last for that reason.
        if (forestNodeList != null)
        {
            for (int t = 0; t < forestNodeList.Count; t++)
            {
                Destroy(spawnedForestChunkObj[t]);
            }
        }
        forestMap = null;
        // Also removes any other objects parented under the forest root that are not in the chunk
        // array.
        foreach (Transform child in forestParentObj.transform)
        {
            Destroy(child.gameObject);
        }
        if (forestNodeList != null)
        {
            forestNodeList.Clear();
        }
    }

    /// <summary>
    /// Starts at a random direction (0 down, 1 left, 2 up, 3 right), tries each direction once in
    /// cyclic order, and returns the first in-bounds neighbour whose map cell is 0. It returns
    /// (-1,-1) when all four are off-grid or taken. Example: rand 3 on the right edge skips right
    /// and wraps to 0, then tries down, then left.
    /// </summary>
    private Vector2 GetOpenNodeAroundForestNode(Vector2 n)
    {
        int count = 0;
        int rand = UnityEngine.Random.Range(0, 4);
        Vector2 node = new Vector2(-1,-1);
        for (int t = 0; t < 4; t++)
        {
            if (rand == 0)
            {
                if (n.y != 0)
                {
                    if (forestMap[(int)n.x,(int)(n.y - 1)] == 0)
                    {
                        node = new Vector2(n.x, n.y - 1);
                        break;
                    }
                }
            }
            else if (rand == 1)
            {
                if (n.x != 0)
                {
                    if (forestMap[(int)(n.x - 1), (int)n.y] == 0)
                    {
                        node = new Vector2(n.x - 1, n.y);
                        break;
                    }
                }
            }
            else if (rand == 2)
            {
                if (n.y != forestHeight - 1)
                {
                    if (forestMap[(int)n.x, (int)(n.y + 1)] == 0)
                    {
                        node = new Vector2(n.x, n.y + 1);
                        break;
                    }
                }
            }
            else
            {
                if (n.x != forestWidth - 1)
                {
                    if (forestMap[(int)(n.x + 1), (int)n.y] == 0)
                    {
                        node = new Vector2(n.x + 1, n.y);
                        break;
                    }
                }
            }
            // Wraps 3 back to 0 so all four directions are tried exactly once per call.
            rand++;
            if (rand == 4)
            {
                rand = 0;
            }
        }
        return node;
    }

    //Cavern---------------------------------------
    private void GenerateCavern()
    {
        // Must run before the map is replaced, because it uses the old CavernNodeList to find the
        // chunks it destroys.
        DeleteCavern();
        CavernMap = new int[CavernWidth, CavernHeight];

        // The order matters: edge nodes and extras probe colliders from these chunks, and walls
        // use the finished CavernMap.
        SpawnCavernChunks();
        SpawnCavernEdgeNodes();
        SpawnCavernWalls();
        SpawnCavernExtras();
    }

    /// <summary>
    /// Grows the cavern by random walk from (0,0). Each of the maxCavernChunks-1 attempts picks a
    /// parent node, which is a random existing node one time in three and otherwise the newest
    /// node, and then adds an open neighbour. A failed attempt adds nothing, so the cavern can end
    /// up with fewer than maxCavernChunks nodes, but never more.
    /// </summary>
    private void SpawnCavernChunks()
    {
        // Reset on every generation; only an event chunk with id 100 sets it again.
        noWompers = false;

        if (CavernNodeIdList != null)
        {
            CavernNodeIdList.Clear();
        }
        else
        {
            CavernNodeIdList = new List<int>();
        }

        Vector2 startNode = new Vector2(0, 0);
        CavernMap[(int)startNode.x, (int)startNode.y] = 1;
        // Sized to the attempt cap, which is an upper bound on CavernNodeList.Count, so every node
        // index has a slot.
        spawnedCavernChunkObj = new GameObject[maxCavernChunks];
        CavernNodeList = new List<Vector2>();
        CavernNodeList.Add(startNode);
        // -1 means no event chunk has been chosen yet; SpawnCavernExtras reads this to skip the
        // event chunk.
        CavernEventChunk = -1;

        for (int t = 1; t < maxCavernChunks; t++)
        {        
            int n;
            // Range(0,3) yields 0, 1 or 2, so a random parent is picked one time in three.
            // Otherwise the walk extends from the last node added, which gives long corridors.
            if (UnityEngine.Random.Range(0, 3) == 0)
            {
                n = UnityEngine.Random.Range(0, CavernNodeList.Count);
            }
            else
            {
                n = CavernNodeList.Count - 1;
            }
            Vector2 node = GetOpenNodeAroundCavernNode(CavernNodeList[n]);

            // The neighbour search returns (-1,-1) on failure, so testing x alone is enough.
            if (node.x != -1)
            {
                CavernNodeList.Add(node);
                CavernMap[(int)node.x, (int)node.y] = 1;
            }
        }

        //Check to spawn event chunk------------
        for (int t = 0; t < CavernNodeList.Count; t++)
        {
            // Grid cells are 0.9 world units apart; z is world y times 0.001, the same y-to-z rule
            // used for every object placed in this file.
            spawnedCavernChunkObj[t] = Instantiate(Resources.Load<GameObject>("Cavern Chunk Base"), new Vector3(CavernNodeList[t].x * 0.9f, CavernNodeList[t].y * 0.9f, (CavernNodeList[t].y * 0.9f) * 0.001f), Quaternion.identity) as GameObject;
            spawnedCavernChunkObj[t].transform.SetParent(CavernParentObj.transform);
            spawnedCavernChunkObj[t].name = "Chunk " + t;

            int tempNum = 0;
            int chance = 1;
            // Element 0 is the upgrade level. At level 6 or above the event roll below succeeds on
            // 3 of the 20 values of Range(0,20) instead of 1.
            int[] fortuneData = GetUpgradeLevelAndRemainder(structureUpgradeEXP[51]);
            if (fortuneData[0] >= 6)
            {
                chance = 3;
            }
            // Only the first chunk in list order that wins the roll becomes the event chunk,
            // because CavernEventChunk stops being -1 after that.
            if (UnityEngine.Random.Range(0, 20) < chance && CavernEventChunk == -1)
            {
                CavernEventChunk = t;
                // The upper bound of Range is exclusive, so this yields 100; the cutscene flag
                // below switches it to 101.
                tempNum = UnityEngine.Random.Range(100, 101);
                if (cutsceneLevel[10] == 1 && tempNum == 100)
                {
                    tempNum = 101;
                }
            }
            else
            {
                // Ordinary chunks use one of the layouts "Cavern Chunk 0" to "Cavern Chunk 4".
                tempNum = UnityEngine.Random.Range(0, 5);
            }

            // Disables Womper extras for the whole cavern through GetCavernExtraObjName, not just
            // for this chunk.
            if (tempNum == 100)
            {
                noWompers = true;
            }

            // Kept parallel to CavernNodeList: entry t is the layout id of node t.
            CavernNodeIdList.Add(tempNum);
            GameObject tempObj = Instantiate(Resources.Load<GameObject>("Cavern Chunks/Cavern Chunk " + tempNum), spawnedCavernChunkObj[t].transform.position, Quaternion.identity) as GameObject;      
            tempObj.transform.SetParent(spawnedCavernChunkObj[t].transform);
        }
    }

    /// <summary>
    /// Expects at least five objects: the first is stored as the Ash object and the next four fill
    /// sceneWomperObj in order.
    /// </summary>
    private void SetAshCutsceneObj(GameObject[] g)
    {
        sceneAshObj = g[0];
        sceneWomperObj[0] = g[1];
        sceneWomperObj[1] = g[2];
        sceneWomperObj[2] = g[3];
        sceneWomperObj[3] = g[4];
    }

    /// <summary>
    /// Walks the lattice points x = 0..CavernWidth+1 and y = 0..CavernHeight+1. At each point it
    /// makes four zero-length raycasts, which act as point tests against the layer mask, at ±0.4
    /// offsets in this order: bottom-left, top-left, top-right, bottom-right. Each result adds '1'
    /// or '0' to a four-character pattern. Points with no hits get nothing, fully covered points
    /// get a node half the time, and every mixed pattern gets an edge node whose sprite depends on
    /// the pattern.
    /// </summary>
    private void SpawnCavernEdgeNodes()
    {        
        for (int y = 0; y < CavernHeight + 2; y++)
        {
            for (int x = 0; x < CavernWidth + 2; x++)
            {
                string info = string.Empty;
                Vector2 pos = new Vector2((x * 0.9f) - 0.4f, (y * 0.9f) - 0.4f);
                RaycastHit2D hit = Physics2D.Raycast(pos, Vector2.zero, 0f, 524288);
                if (hit)
                {
                    info += "1";
                }
                else
                {
                    info += "0";
                }

                pos = new Vector2((x * 0.9f) - 0.4f, (y * 0.9f) + 0.4f);
                hit = Physics2D.Raycast(pos, Vector2.zero, 0f, 524288);
                if (hit)
                {
                    info += "1";
                }
                else
                {
                    info += "0";
                }

                pos = new Vector2((x * 0.9f) + 0.4f, (y * 0.9f) + 0.4f);
                hit = Physics2D.Raycast(pos, Vector2.zero, 0f, 524288);
                if (hit)
                {
                    info += "1";
                }
                else
                {
                    info += "0";
                }

                pos = new Vector2((x * 0.9f) + 0.4f, (y * 0.9f) - 0.4f);
                hit = Physics2D.Raycast(pos, Vector2.zero, 0f, 524288);
                if (hit)
                {
                    info += "1";
                }
                else
                {
                    info += "0";
                }

                // Example: "1100" means only the two left probes hit, which maps to sprite index
                // 3.
                if (info == "0000")
                {
                    continue;
                }
                else if (info == "1111")
                {
                    // Range(0,2) gives a 50% chance, so only about half of the fully surrounded
                    // points get a filler node.
                    if (UnityEngine.Random.Range(0, 2) == 0)
                    {
                        GameObject node = Instantiate(Resources.Load<GameObject>("CavernEdgeNode"), new Vector3(x * 0.9f, y * 0.9f, (y * 0.9f) * 0.001f), Quaternion.identity) as GameObject;
                        int spriteIndex = GetCavernSpriteIndex(info);
                        node.SendMessage("SetSprite", CavernEdgeNodeSprites[spriteIndex]);
                        node.transform.SetParent(CavernParentObj.transform);
                    }
                }
                else
                {
                    GameObject node = Instantiate(Resources.Load<GameObject>("CavernEdgeNode"), new Vector3(x * 0.9f, y * 0.9f, (y * 0.9f) * 0.001f), Quaternion.identity) as GameObject;
                    int spriteIndex = GetCavernSpriteIndex(info);
                    node.SendMessage("SetSprite", CavernEdgeNodeSprites[spriteIndex]);
                    node.transform.SetParent(CavernParentObj.transform);
                }
            }
        }
    }

    /// <summary>
    /// Covers all 15 non-empty four-character patterns. Full, three-corner and diagonal patterns
    /// share index 0. The eight patterns with one corner or two adjacent corners get indices 1 to
    /// 8. Any other string returns -99, which SpawnCavernEdgeNodes never passes because it skips
    /// "0000" before calling.
    /// </summary>
    private int GetCavernSpriteIndex(string info)
    {
        if (info == "1111")
        {
            return 0;
        }
        else if (info == "1001")
        {
            return 1;
        }
        else if (info == "1110")
        {
            return 0;
        }
        else if (info == "0110")
        {
            return 2;
        }
        else if (info == "1100")
        {
            return 3;
        }
        else if (info == "1101")
        {
            return 0;
        }
        else if (info == "0011")
        {
            return 4;
        }
        else if (info == "1000")
        {
            return 5;
        }
        else if (info == "0100")
        {
            return 6;
        }
        else if (info == "1011")
        {
            return 0;
        }
        else if (info == "0010")
        {
            return 7;
        }
        else if (info == "0001")
        {
            return 8;
        }
        else if (info == "0111")
        {
            return 0;
        }
        else if (info == "0101")
        {
            return 0;
        }
        else if (info == "1010")
        {
            return 0;
        }
        return -99;
    }

    /// <summary>
    /// For each node, builds flags in the order down, left, up, right, matching the direction order
    /// of the neighbour search, and sends them to the chunk with the same index. Example: node
    /// (0,0) whose only neighbour is (1,0) gets {0,0,0,1}. The bounds checks stop edge cells from
    /// indexing outside CavernMap.
    /// </summary>
    private void SpawnCavernWalls()
    {
        for (int t = 0; t < CavernNodeList.Count; t++)
        {
            int[] n = new int[4];

            int x = (int)(CavernNodeList[t].x);
            int y = (int)(CavernNodeList[t].y);

            if (y != 0)
            {
                if (CavernMap[x, y - 1] == 1)
                {
                    n[0] = 1;
                }
            }

            if (x != 0)
            {
                if (CavernMap[x - 1, y] == 1)
                {
                    n[1] = 1;
                }
            }

            if (y != CavernHeight - 1)
            {
                if (CavernMap[x, y + 1] == 1)
                {
                    n[2] = 1;
                }
            }

            if (x != CavernWidth - 1)
            {
                if (CavernMap[x + 1, y] == 1)
                {
                    n[3] = 1;
                }
            }
            // Relies on spawnedCavernChunkObj[t] being the chunk for CavernNodeList[t], as set up
            // in SpawnCavernChunks.
            spawnedCavernChunkObj[t].SendMessage("SetWalls", n);
        }
    }

    private void SpawnCavernExtras()
    {       
        // Counts Womper names picked this generation; GetCavernExtraObjName caps it at 5 and
        // increments it.
        womperCount = 0;
        for (int t = 0; t < CavernNodeList.Count; t++)
        {
            bool next = false;
            // Every chunk gets extras except the event chunk, if one was chosen.
            if (CavernEventChunk == -1)
            {
                next = true;
            } 
            else
            {
                if (t != CavernEventChunk)
                {
                    next = true;
                }
            }

            if (next)
            {
                // The int cast and the exclusive bound give 0 to maxNumOfCavernExtras-1 attempts
                // per chunk.
                int rand = UnityEngine.Random.Range(0, (int)maxNumOfCavernExtras);
                for (int d = 0; d < rand; d++)
                {
                    // The name is chosen before a spot is found, so a Womper name counts toward
                    // womperCount even when the spot search below fails and nothing is spawned.
                    string tempName = GetCavernExtraObjName();
                    Vector3 pos = GetEmptyCavernSpace(CavernNodeList[t]);
                    if (pos.x != -999)
                    {
                        GameObject tempExtra = Instantiate(Resources.Load<GameObject>("Object/" + tempName), pos, Quaternion.identity) as GameObject;
                        tempExtra.name = tempName;
                        tempExtra.transform.SetParent(CavernParentObj.transform);
                    }
                }
            }

        }

        // The sound loop starts only if at least one Womper name was picked.
        if(womperCount > 0)
        {
            StartCoroutine(WomperSounds());
        }
    }

    /// <summary>
    /// Scans an 8×8 grid inside the chunk, at x offsets 0.1–0.8 and y offsets 0.05–0.75 from the
    /// chunk position. It keeps points that the first mask does not hit but the second mask does
    /// hit, and returns one of them at random. The stored point sits 0.05 above its probe, and its
    /// z follows the usual y*0.001 rule. If no point qualifies it returns (-999,-999,-999), which
    /// callers detect by checking x.
    /// </summary>
    private Vector3 GetEmptyCavernSpace(Vector2 chunk)
    {
        Vector3 pos = new Vector3(chunk.x * 0.9f, chunk.y * 0.9f, (chunk.y * 0.9f) * 0.001f);

        List<Vector3> empty = new List<Vector3>();

        for (int y = 1; y < 9; y++)
        {
            for (int x = 1; x < 9; x++)
            {
                Vector2 check = new Vector2(pos.x + x * 0.1f, pos.y + y * 0.1f - 0.05f);
                RaycastHit2D hit = Physics2D.Raycast(check, Vector2.zero, 0f, 19968);
                if (hit)
                {
                    continue;
                }
                else
                {
                    Vector2 check2 = new Vector2(pos.x + x * 0.1f, pos.y + y * 0.1f - 0.05f);
                    RaycastHit2D hit2 = Physics2D.Raycast(check, Vector2.zero, 0f, 524288);
                    if (hit2)
                    {
                        empty.Add(new Vector3(pos.x + x * 0.1f, pos.y + y * 0.1f, ((pos.y + y * 0.1f) * 0.001f)));
                    }
                }
            }

        }

        if (empty.Count > 0)
        {
            int rand = UnityEngine.Random.Range(0, empty.Count);
            return empty[rand];
        }
        else
        {
            return new Vector3(-999, -999, -999);
        }
    }

    /// <summary>
    /// Rolls 0–99 against cumulative thresholds. Chest 0–9, spire 10–19, stone 20–24, magicite
    /// 25–34, spire 35–44, bug 45–54, Womper 55–69, bug 70–84, orichalcum 85–89, spire 90–99. At
    /// upgrade level 6 the magicite band grows to 25–39 and takes from the next spire band. At
    /// level 10 orichalcum grows to 85–94 and the last spire band shrinks to 95–99. Returned names
    /// are loaded from Resources under "Object/".
    /// </summary>
    private string GetCavernExtraObjName()
    {
        string name = string.Empty;

        int randChance = UnityEngine.Random.Range(0, 100);

        int[] fortuneData = GetUpgradeLevelAndRemainder(structureUpgradeEXP[51]);
        int bonus1 = 0;
        int bonus2 = 0;
        if (fortuneData[0] >= 6)
        {
            bonus1 = 5;
        }
        if (fortuneData[0] >= 10)
        {
            bonus2 = 5;
        }

        if (randChance < 10)
        {
            name = "Cavern Chest";
        }
        else if (randChance < 20)
        {
            name = "Dust Spire " + UnityEngine.Random.Range(0, 4);
        }
        else if (randChance < 25)
        {
            name = "Stone Deposit";
        }
        else if (randChance < 35 + bonus1)
        {
            name = "Magicite Deposit";
        }
        else if (randChance < 45)
        {
            name = "Dust Spire " + UnityEngine.Random.Range(0, 4);
        }
        else if (randChance < 55)
        {
            name = "Bug";
        }
        else if (randChance < 70)
        {
            // A Womper roll becomes "Dust Spire 2" once five Wompers have been picked or when the
            // event chunk disabled them.
            if (noWompers == false && womperCount < 5)
            {
                name = "Womper";
                womperCount++;
            }
            else
            {
                name = "Dust Spire 2";
            }
        }
        else if (randChance < 85)
        {
            name = "Bug";
        }
        else if (randChance < 90 + bonus2)
        {
            name = "Orichalcum Deposit";
        }
        else
        {
            name = "Dust Spire " + UnityEngine.Random.Range(0, 4);
        }

        return name;
    }

    /// <summary>
    /// Loops while the cavern root is active. Each cycle waits Range(5,10)*0.2, which is 1.0 to 1.8
    /// seconds, plays one of two womp sounds at random, then waits again. The check after the first
    /// wait stops a sound from playing after the cavern was hidden during that wait.
    /// </summary>
    private IEnumerator WomperSounds()
    {
        while (CavernParentObj.activeSelf)
        {
            yield return new WaitForSeconds(UnityEngine.Random.Range(5, 10) * 0.2f);
            if (CavernParentObj.activeSelf == false)
            {
                break;
            }

            if (UnityEngine.Random.Range(0, 2) == 0)
            {
                audio.PlayOneShot(wompSound, MenuScript.soundEffectsVolume);
            }
            else
            {
                audio.PlayOneShot(wompSound2, MenuScript.soundEffectsVolume);
            }
            yield return new WaitForSeconds(UnityEngine.Random.Range(5, 10) * 0.2f);
        }
        yield return null;
    }

    /// <summary>
    /// Destroys chunks by index up to the old node count, then all remaining children of the cavern
    /// root, and clears the list last. Every list access is guarded against null, so it also works
    /// on the first generation, before any list exists.
    /// </summary>
    private void DeleteCavern()
    {
        if (CavernNodeList != null)
        {
            for (int t = 0; t < CavernNodeList.Count; t++)
            {
                Destroy(spawnedCavernChunkObj[t]);
            }
        }
        CavernMap = null;

        foreach (Transform child in CavernParentObj.transform)
        {
            Destroy(child.gameObject);
        }

        if (CavernNodeList != null)
        {
            CavernNodeList.Clear();
        }
    }

    /// <summary>
    /// Same cyclic four-direction search as the forest version, bounded by
    /// CavernWidth/CavernHeight. Example: rand 2 on the top row skips up and tries right, down,
    /// then left. It returns (-1,-1) when the node is boxed in.
    /// </summary>
    private Vector2 GetOpenNodeAroundCavernNode(Vector2 n)
    {
        int count = 0;
        int rand = UnityEngine.Random.Range(0, 4);
        Vector2 node = new Vector2(-1, -1);
        for (int t = 0; t < 4; t++)
        {
            if (rand == 0)
            {
                if (n.y != 0)
                {
                    if (CavernMap[(int)n.x, (int)(n.y - 1)] == 0)
                    {
                        node = new Vector2(n.x, n.y - 1);
                        break;
                    }
                }
            }
            else if (rand == 1)
            {
                if (n.x != 0)
                {
                    if (CavernMap[(int)(n.x - 1), (int)n.y] == 0)
                    {
                        node = new Vector2(n.x - 1, n.y);
                        break;
                    }
                }
            }
            else if (rand == 2)
            {
                if (n.y != CavernHeight - 1)
                {
                    if (CavernMap[(int)n.x, (int)(n.y + 1)] == 0)
                    {
                        node = new Vector2(n.x, n.y + 1);
                        break;
                    }
                }
            }
            else
            {
                if (n.x != CavernWidth - 1)
                {
                    if (CavernMap[(int)(n.x + 1), (int)n.y] == 0)
                    {
                        node = new Vector2(n.x + 1, n.y);
                        break;
                    }
                }
            }
            rand++;
            if (rand == 4)
            {
                rand = 0;
            }
        }
        return node;
    }

    /// <summary>
    /// Toggles edit mode. When editing it hides the main menu and starts StopEditMode. Otherwise
    /// edit mode can only be entered indoors when curHouse is below 20, or outdoors when
    /// curLocation is "Town". Anywhere else nothing happens beyond resetting curAudioCounter.
    /// </summary>
    public void EditMode()
    {
        if (inEditMode)
        {
            curAudioCounter = 0;
            menuMain.SetActive(false);
            StartCoroutine(StopEditMode());
        }
        else
        {
            curAudioCounter = 0;
            bool canEdit = false;
            if (isIndoor)
            {
                if (curHouse < 20)
                {
                    canEdit = true;
                }
                else
                {
                    canEdit = false;
                }
            }
            else
            {
                if(curLocation == "Town")
                {
                    canEdit = true;
                }
                else
                {
                    canEdit = false;
                }
            }

            if (canEdit)
            {
                menuMain.SetActive(false);
                menuInventory.SetActive(false);
                menuJournal.SetActive(false);

                StartCoroutine(InitEditMode());
            }
        }
    }

    /// <summary>
    /// Marks the day as knocked out, freezes the player, closes every menu and tells the player
    /// object to play its exhaust state. PlayerExhaust2 unfreezes the player after one second and
    /// starts GoToSleep.
    /// </summary>
    private void PlayerExhaust()
    {
        knockedOutToday = true;
        currentlyImmobilized = true;
        menuMain.SetActive(false);
        menuInventory.SetActive(false);
        menuJournal.SetActive(false);
        menuOptions.SetActive(false);
        menuOpen = false;
        playerTransform.gameObject.SendMessage("Exhaust");
        StartCoroutine(PlayerExhaust2());
    }

    private IEnumerator PlayerExhaust2()
    {
        audio.PlayOneShot(knockoutSound, MenuScript.soundEffectsVolume);
        yield return new WaitForSeconds(1);
        currentlyImmobilized = false;
        StartCoroutine(GoToSleep());
    }

    /// <summary>
    /// Same freeze and menu shutdown as PlayerExhaust, but with no sleep. PlayerKnockout2 applies
    /// an EXP penalty and sends the player back to the area's entrance.
    /// </summary>
    private void PlayerKnockout()
    {
        knockedOutToday = true;
        currentlyImmobilized = true;
        menuMain.SetActive(false);
        menuInventory.SetActive(false);
        menuJournal.SetActive(false);
        menuOptions.SetActive(false);
        menuOpen = false;
        StartCoroutine(PlayerKnockout2());
    }

    private IEnumerator PlayerKnockout2()
    {     
        audio.PlayOneShot(knockoutSound, MenuScript.soundEffectsVolume);

        // Passes the remaining day EXP minus 35 to AddDayEXP. Example: maxDayEXP 100 and dayEXP 40
        // give 25. If 35 or less remained, the result is zero or negative and nothing is added.
        int minusEXP = (maxDayEXP - dayEXP) - 35;
        if(minusEXP > 0)
        {
            AddDayEXP(minusEXP); //Penalty
        }
        yield return new WaitForSeconds(1);
        // Only the forest and the cavern trigger a move to their entrance; elsewhere the player is
        // just unfrozen after the one-second pause.
        if (curLocation == "Endless Forest")
        {
            interacting = true;
            TravelToLocation("Forest Entrance");
        }
        else if(curLocation == "Dust Cavern")
        {
            interacting = true;
            TravelToLocation("Cavern Entrance");
        }
        currentlyImmobilized = false;
    }

    /// <summary>
    /// Clears currentlyImmobilized after 1.5 seconds; callers are expected to have set it.
    /// </summary>
    private IEnumerator Immobilized()
    {
        yield return new WaitForSeconds(1.5f);
        currentlyImmobilized = false;
    }

    /// <summary>
    /// First tests the player's own foot point, 0.05 below the position. It returns the player
    /// position if nothing on the mask is hit, or if the hit is the elevation-edge layer 11 and the
    /// tile under it is one of the four walkable sprites for the current elevation. Otherwise it
    /// searches square rings that start 0.1 out and grow by 0.1 each pass, testing against
    /// spawnMask. The search has no cap, so it loops until some point is free.
    /// </summary>
    private Vector3 FindEmptySpaceAroundPlayer()
    {
        float check2 = 0.1f;
        float dist = 0.05f;
        // Runs exactly once; the only effect of the loop is to scope the first check.
        for (int t = 0; t < 1; t++)
        {
            Vector2 check = new Vector2(playerTransform.position.x, playerTransform.position.y - 0.05f);
            RaycastHit2D hit = Physics2D.Raycast(check, Vector2.zero, 0f, 4410880);
            if (hit)
            {
                if(hit.collider.gameObject.layer == 11)
                {
                    if (elevation == 1)
                    {
                        Vector3Int cell = tilemapElevationEdges1.WorldToCell(new Vector3(check.x, check.y, 0));
                        Sprite s = tilemapElevationEdges1.GetSprite(cell);
                        if (s == walkableElevation1[0] || s == walkableElevation1[1] || s == walkableElevation1[2] || s == walkableElevation1[3])
                        {
                            // Adding dist back undoes the 0.05 probe offset. Example: a player at
                            // (1.2, 0.3) probes (1.2, 0.25) and gets (1.2, 0.3, 0.0003) back.
                            return new Vector3(check.x, check.y + dist, (check.y + dist) * 0.001f);
                        }
                    }
                    else if(elevation == 2)
                    {
                        Vector3Int cell = tilemapElevationEdges2.WorldToCell(new Vector3(check.x, check.y, 0));
                        Sprite s = tilemapElevationEdges2.GetSprite(cell);
                        if (s == walkableElevation2[0] || s == walkableElevation2[1] || s == walkableElevation2[2] || s == walkableElevation2[3])
                        {
                            return new Vector3(check.x, check.y + dist, (check.y + dist) * 0.001f);
                        }
                    }
                }
            }
            else
            {
                return new Vector3(check.x, check.y + dist, (check.y + dist) * 0.001f);
            }
        }

        while (true)
        {
            for (float t = -check2; t <= check2; t += 0.1f)
            {
                for (float k = -check2; k <= check2; k += 0.1f)
                {
                    Vector2 check = new Vector2(playerTransform.position.x + t, playerTransform.position.y + k - 0.05f);
                    RaycastHit2D hit = Physics2D.Raycast(check, Vector2.zero, 0f, (int)spawnMask);
                    // Inside a house with index below 20, a free point is also required to sit
                    // below y 0.65 and right of the house root's x minus 0.5.
                    if (isIndoor && curHouse < 20)
                    {
                        if (!hit)
                        {
                            if (check.y + 0.05f < 0.65f)
                            {
                                if (check.x > IndoorParentObj[curHouse].transform.position.x - 0.5f)
                                {
                                    print("rayx " + check.x + " rayy " + (check.y + 0.05f));
                                    return new Vector3(check.x, check.y + dist, (check.y + dist) * 0.001f);
                                }
                            }
                        }
                    }
                    else
                    {
                        if (!hit)
                        {
                            return new Vector3(check.x, check.y + dist, (check.y + dist) * 0.001f);
                        }
                    }
                }
            }
            check2 += 0.1f;
        }
    }

    //Meteorites----------------------------
    private void SpawnMeteorite()
    {
        // Makes 1 + townWishLevel[54] independent 1-in-20 rolls; for example, a level of 2 gives
        // three rolls. Each success adds a meteorite only while the count in
        // GetTotalMeteorites()[0] is below 20.
        int maxTry = 1 + townWishLevel[54];
        for (int t = 0; t < maxTry; t++)
        {
            if (UnityEngine.Random.Range(0, 20) == 0)
            {
                int[] meteoriteData = GetTotalMeteorites();
                if (meteoriteData[0] < 20)
                {
                    // The starting point is random from -1.5 to 1.5 on each axis in 0.1 steps,
                    // since the upper bound of Range is exclusive.
                    Vector3 pos = FindGrassSpaceAroundPosition(new Vector3(UnityEngine.Random.Range(-15, 16) * 0.1f, UnityEngine.Random.Range(-15, 16) * 0.1f, 0));
                    if (pos.x != -999)
                    {
                        // Element 1 of the meteorite data is used as the slot index into
                        // spawnedMeteoriteObj.
                        spawnedMeteoriteObj[meteoriteData[1]] = Instantiate(Resources.Load<GameObject>("Object/Meteorite"), pos, Quaternion.identity) as GameObject;
                        spawnedMeteoriteObj[meteoriteData[1]].transform.SetParent(mainTownObj.transform);
                        spawnedMeteoriteObj[meteoriteData[1]].name = "Meteorite";
                    }
                }
            }
        }
    }

    private void SpawnWeeds()
    {
        int maxSpread = 3;
        // With maxSpread 3 and an exclusive upper bound, Range returns 2, so a spawning pass adds
        // up to two weeds.
        int toSpawn = UnityEngine.Random.Range(2, maxSpread);
        // One time in three, no weeds spawn at all.
        if (UnityEngine.Random.Range(0, 3) == 0)
        {
            return;
        }

        for (int t = 0; t < toSpawn; t++)
        {
            int[] weedData = GetTotalWeeds();
            int totalWeeds = weedData[0];
            int firstOpen = weedData[1];
            // Weeds and Heart Clovers share spawnedWeedObj, and no new one is added once the count
            // reaches 30.
            if (totalWeeds < 30)
            {
                Vector3 pos = FindGrassSpaceAroundPosition(new Vector3(UnityEngine.Random.Range(-14, 15) * 0.1f, UnityEngine.Random.Range(-14, 15) * 0.1f, 0));
                if (pos.x != -999)
                {
                    // Once discoverLevel[220] is 2, each weed has a 1-in-15 chance to be a Heart
                    // Clover instead.
                    if(discoverLevel[220] == 2 && UnityEngine.Random.Range(0, 15) == 0)
                    {                       
                        spawnedWeedObj[firstOpen] = Instantiate(Resources.Load<GameObject>("Object/Heart Clover"), pos, Quaternion.identity) as GameObject;
                        spawnedWeedObj[firstOpen].transform.SetParent(mainTownObj.transform);
                        spawnedWeedObj[firstOpen].name = "Heart Clover";
                    }
                    else
                    {
                        spawnedWeedObj[firstOpen] = Instantiate(Resources.Load<GameObject>("Object/Weeds"), pos, Quaternion.identity) as GameObject;
                        spawnedWeedObj[firstOpen].transform.SetParent(mainTownObj.transform);
                        spawnedWeedObj[firstOpen].name = "Weeds";
                    }
                }
            }
        }
    }

    /// <summary>
    /// Searches square rings around startPos that grow by 0.1 per pass. A point qualifies when the
    /// first mask has no collider at the probe and layer mask 1024 has none 0.1 below it. The count
    /// runs across all rings, so after 75 failed probes it returns the (-999,-999,-999) sentinel
    /// instead of looping forever.
    /// </summary>
    private Vector3 FindGrassSpaceAroundPosition(Vector3 startPos)
    {
        float check = 0.1f;
        float dist = 0.05f;
        int count = 0;

        while (true)
        {
            for (float t = -check; t <= check; t += 0.1f)
            {
                for (float i = -check; i <= check; i += 0.1f)
                {
                    Vector2 newPos = new Vector2(startPos.x + t, startPos.y + i - 0.05f);
                    RaycastHit2D hit = Physics2D.Raycast(newPos, Vector2.zero, 0f, 46386688);
                    if (!hit)
                    {
                        Vector2 newPos2 = new Vector2(startPos.x + t, startPos.y + i - 0.05f - 0.1f);
                        RaycastHit2D hit2 = Physics2D.Raycast(newPos2, Vector2.zero, 0f, 1024);
                        if (!hit2)
                        {
                            return new Vector3(newPos.x, newPos.y + dist, (newPos.y + dist) * 0.001f);
                        }
                    }
                    count++;
                    if (count >= 75)
                    {
                        return new Vector3(-999, -999, -999);
                    }
                }
            }
           check += 0.1f;            
        }
    }

    /// <summary>
    /// Same first check and ring search as FindEmptySpaceAroundPlayer, but centred on startPos. The
    /// ring search keeps the same mask as the first probe and has no indoor limits. It has no probe
    /// cap, so it loops until a free point exists.
    /// </summary>
    private Vector3 FindEmptySpaceAroundPosition(Vector3 startPos)
    {
        float check = 0.1f;
        float dist = 0.05f;
        Vector2 newPos = new Vector2(startPos.x, startPos.y - 0.05f);
        RaycastHit2D hit = Physics2D.Raycast(newPos, Vector2.zero, 0f, 4410880);
        if (hit)
        {
            if (hit.collider.gameObject.layer == 11)
            {
                if (elevation == 1)
                {
                    Vector3Int cell = tilemapElevationEdges1.WorldToCell(new Vector3(newPos.x, newPos.y, 0));
                    Sprite s = tilemapElevationEdges1.GetSprite(cell);
                    if (s == walkableElevation1[0] || s == walkableElevation1[1] || s == walkableElevation1[2] || s == walkableElevation1[3])
                    {
                        return new Vector3(newPos.x, newPos.y + dist, (newPos.y + dist) * 0.001f);
                    }
                }
                else if (elevation == 2)
                {
                    Vector3Int cell = tilemapElevationEdges2.WorldToCell(new Vector3(newPos.x, newPos.y, 0));
                    Sprite s = tilemapElevationEdges2.GetSprite(cell);
                    if (s == walkableElevation2[0] || s == walkableElevation2[1] || s == walkableElevation2[2] || s == walkableElevation2[3])
                    {
                        return new Vector3(newPos.x, newPos.y + dist, (newPos.y + dist) * 0.001f);
                    }
                }
            }
        }
        else
        {
            return new Vector3(newPos.x, newPos.y + dist, (newPos.y + dist) * 0.001f);
        }

        while (true)
        {
            for (float t = -check; t <= check; t += 0.1f)
            {
                for (float i = -check; i <= check; i += 0.1f)
                {
                    newPos = new Vector2(startPos.x + t, startPos.y + i - 0.05f);
                    hit = Physics2D.Raycast(newPos, Vector2.zero, 0f, 4410880);
                    if (!hit)
                    {
                        return new Vector3(newPos.x, newPos.y + dist, (newPos.y + dist) * 0.001f);
                    }
                }
            }            
            check += 0.1f;
        }
    }

    //Edit Mode
    private IEnumerator StopEditMode()
    {
        inEditMode = false;
        FadeOutFast();
        // The stairs collider stays disabled until the player has been moved to the new spot.
        stairsCollider.enabled = false;
        yield return new WaitForSeconds(0.21f);

        EnableTownsfolk();

        tileHoverObj.gameObject.SetActive(false);
        whiteSquareObj.SetActive(false);
        Vector3 newPos = FindEmptySpaceAroundPlayer();
        //Round
        newPos = new Vector3((float)Math.Round(newPos.x, 1), (float)Math.Round(newPos.y, 1), newPos.y * 0.001f);
        // PlayerController.pos, the debug square and the player transform are all set, so none of
        // them is left at the old position.
        PlayerController.pos = newPos;
        debugSquare.position = PlayerController.pos;
        playerTransform.position = PlayerController.pos;
        if (hangingOut)
        {
            // Any companion the player is hanging out with is moved to the player and told this is
            // its last position.
            if (hangOutObj)
            {
                hangOutObj.transform.position = playerTransform.position;
                hangOutObj.SendMessage("LastPosition", playerTransform.position);
            }
        }
        playerTransform.gameObject.SendMessage("StopEditMode");
        stairsCollider.enabled = true;
        FadeInFast();
        menuEditMode.SetActive(false);

        yield return new WaitForSeconds(0.15f);
        mask = 73551360;
        menuOpen = false;
        AdjacentElevationCheck();
    }

    /// <summary>
    /// Handles cancel inside the inventory. With a top-row button selected, it closes the
    /// inventory. If an item-targeting mode (item stand, animal food, ingredient) was active,
    /// closing cancels that mode and points the camera back at the player. Otherwise it reopens the
    /// main menu. With any other button selected, the inventory stays open and the cursor returns
    /// to the last selected top-row button.
    /// </summary>
    private void CloseInventory()
    {
        audio.PlayOneShot(clickCancel, MenuScript.soundEffectsVolume);
        curAudioCounter = 0;
        if (TopButtonSelected())
        {
            audio.PlayOneShot(inventorySound, MenuScript.soundEffectsVolume);
            menuInventory.SetActive(false);
            if (placingItemStand)
            {
                placingItemStand = false;
                interacting = false;
                verticalArrow.SetActive(false);
                Camera.main.SendMessage("SetTarget", playerTransform);
            }
            else if (givingAnimalFood)
            {
                givingAnimalFood = false;
                interacting = false;
                verticalArrow.SetActive(false);
                Camera.main.SendMessage("SetTarget", playerTransform);
                errorMessageObj.SetActive(false);
            }
            else if (addingIngredient)
            {
                addingIngredient = false;
                interacting = false;
                verticalArrow.SetActive(false);
                Camera.main.SendMessage("SetTarget", playerTransform);
            }
            else
            {
                menuMain.SetActive(true);
                // The first main and edit-mode buttons are used as markers for a disabled state.
                // The loop then re-enables 10 inventory top buttons and 10 edit-mode buttons, plus
                // 5 main and build buttons, so those arrays need at least that many entries.
                if (mainButton[0].interactable == false || editModeButton[0].interactable == false)
                {
                    for (int t = 0; t < 10; t++)
                    {
                        inventoryTopButton[t].GetComponent<Button>().interactable = true;
                        if (t < 5)
                        {
                            mainButton[t].interactable = true;
                            buildTopObj[t].GetComponent<Button>().interactable = true;
                        }
                        editModeButton[t].interactable = true;
                    }
                }
                SetButton(bInventory);
            }
        }
        else
        {
            // Re-enables the top row and the main buttons before moving selection back, so the
            // remembered top button can take focus.
            for (int t = 0; t < 10; t++)
            {
                inventoryTopButton[t].GetComponent<Button>().interactable = true;
                if (t < 5)
                {
                    mainButton[t].interactable = true;
                }
            }
            SetButton(inventoryTopButton[lastTopInventoryButtonSelected]);
        }
    }
}
