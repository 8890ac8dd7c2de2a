/*
 * Build-mode terrain editing on a stack of tilemaps: water below ground, bare ground, and two
 * raised levels, with flooring, tilled soil, stairs and fences laid on top. ElevateTile and
 * LowerTile move the hovered cell one level per call and read or update the shared elevation
 * field. elevatingType and loweringType fix which kind of edit may repeat, and the value 99 lets
 * any kind through. Placement methods check canAffordToBuild first and call ChargeBuildCost only
 * when a tile is actually placed. Removals hand items back through AddItem. Collider probes use
 * zero-length Physics2D raycasts filtered by layer masks. The file ends with index-to-name lookups
 * and a tutorial popup.
 */
using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityEngine.Tilemaps;
using Color = UnityEngine.Color;
using Random = UnityEngine.Random;
using Rect = UnityEngine.Rect;

public partial class GameScript : MonoBehaviour
{
    #region Build Methods

    /// <summary>
    /// Raises the hovered cell by one step from the level stored in elevation. Water (-1) becomes
    /// ground, ground (0) becomes level 1, and level 1 becomes level 2. Each step is allowed only
    /// while SameElevatingType matches that step's type, so the first successful step fixes the
    /// type for the calls after it.
    /// </summary>
    void ElevateTile()
    {
        // Affordability is checked once for all three branches, and ChargeBuildCost is called only
        // inside the branches that actually place or remove a terrain tile.
        if (canAffordToBuild)
        {
            // Filling water only removes the water tile. elevation stays -1, so the next call on
            // this cell still takes this branch.
            if (elevation == -1 && SameElevatingType(0))
            {
                // The cell is found from a point 0.05 below the hover object, the same offset the
                // raycast helpers use, so tile lookups and collider probes test the same spot.
                Vector3Int changePosition =
                    tilemapElevationEdges1.WorldToCell(tileHoverObj.transform.position -
                                                       new Vector3(0, 0.05f, 0));
                if (tilemapWater.HasTile(changePosition))
                {
                    // elevatingType is set only after a water tile is confirmed here. In the
                    // level-0 and level-1 branches it is set before any tile check.
                    elevatingType = 0;
                    CleanUpFish();
                    audio.PlayOneShot(poofSound0, MenuScript.soundEffectsVolume);
                    tilemapWater.SetTile(changePosition, null);
                    // Once set, this flag blocks the ground-to-level-1 raise in the next branch.
                    // Nothing in this file clears it.
                    placedWaterTile = true;
                    ChargeBuildCost();
                }
            }
            else if (elevation == 0 && SameElevatingType(1))
            {
                // The type is fixed before any tile is checked, so a call that only strips
                // flooring or soil still locks later calls to the level-1 raise.
                elevatingType = 1;
                Vector3Int changePosition =
                    tilemapElevationEdges1.WorldToCell(tileHoverObj.transform.position -
                                                       new Vector3(0, 0.05f, 0));
                // Flooring is removed and refunded as one unit of item 1, but removing it does not
                // stop the raise below in the same call.
                if (tilemapFlooring.HasTile(changePosition))
                {
                    tilemapFlooring.SetTile(changePosition, null);
                    AddItem(1, 1);
                }

                // Tilled soil takes priority over the raise because of the else-if. For example, a
                // cell with both flooring and soil loses both and returns items 1 and 2 on this
                // call, but it stays at ground level until a later call.
                if (tilemapTilledSoil.HasTile(changePosition))
                {
                    tilemapTilledSoil.SetTile(changePosition, null);
                    AddItem(2, 1);
                }
                else if (!placedWaterTile)
                {
                    // The raise happens only when the hover probe found no occupying collider, so
                    // a blocked cell keeps its flooring and soil removals but is not charged.
                    if (!nonEmptySpaceHit)
                    {
                        elevation = 1;
                        audio.PlayOneShot(poofSound0, MenuScript.soundEffectsVolume);
                        // Season 3 uses the winter edge and height tiles and season 2 the autumn
                        // ones. Any other season uses the default pair, and the edge and height
                        // maps always receive a matching pair.
                        if (season == 3)
                        {
                            tilemapElevationEdges1.SetTile(changePosition, elevatedEdge1Winter);
                            tilemapElevationHeight1.SetTile(changePosition, elevatedHeight1Winter);
                        }
                        else if (season == 2)
                        {
                            tilemapElevationEdges1.SetTile(changePosition, elevatedEdge1Autumn);
                            tilemapElevationHeight1.SetTile(changePosition, elevatedHeight1Autumn);
                        }
                        else
                        {
                            tilemapElevationEdges1.SetTile(changePosition, elevatedEdge1);
                            tilemapElevationHeight1.SetTile(changePosition, elevatedTile1);
                        }

                        ChargeBuildCost();
                    }
                }
            }
            else if (elevation == 1 && !nonEmptySpaceHit && SameElevatingType(2))
            {
                // Level 1 to level 2 uses the level-2 maps, and the nonEmptySpaceHit test sits in
                // this branch's condition, so a blocked cell changes nothing at all.
                elevatingType = 2;
                Vector3Int changePosition =
                    tilemapElevationEdges2.WorldToCell(tileHoverObj.transform.position -
                                                       new Vector3(0, 0.05f, 0));
                
                if (tilemapFlooring.HasTile(changePosition))
                {
                    tilemapFlooring.SetTile(changePosition, null);
                    AddItem(1, 1);
                }

                if (tilemapTilledSoil.HasTile(changePosition))
                {
                    tilemapTilledSoil.SetTile(changePosition, null);
                    AddItem(2, 1);
                }

                // This branch does not check whether flooring or soil existed, so the raise and
                // the charge happen on every call that reaches it.
                elevation = 2;
                audio.PlayOneShot(poofSound0, MenuScript.soundEffectsVolume);
                if (season == 3)
                {
                    tilemapElevationEdges2.SetTile(changePosition, elevatedEdge2Winter);
                    tilemapElevationHeight2.SetTile(changePosition, elevatedHeight2Winter);
                }
                else if (season == 2)
                {
                    tilemapElevationEdges2.SetTile(changePosition, elevatedEdge2Autumn);
                    tilemapElevationHeight2.SetTile(changePosition, elevatedHeight2Autumn);
                }
                else
                {
                    tilemapElevationEdges2.SetTile(changePosition, elevatedEdge2);
                    tilemapElevationHeight2.SetTile(changePosition, elevatedTile2);
                }

                ChargeBuildCost();
            }
        }
    }

    /// <summary>
    /// Point test: a raycast of length zero in direction zero reports whether any collider on this
    /// mask covers the sampled spot 0.05 below pos.
    /// </summary>
    bool HasWaterAtPos(Vector3 pos)
    {
        var position = new Vector2(pos.x, pos.y - 0.05f);
        RaycastHit2D hit = Physics2D.Raycast(position, Vector2.zero, 0f, 16384);

        if (hit)
        {
            return true;
        }

        return false;
    }

    /// <summary>
    /// Returns 0, 1 or 2 by probing three masks in order, and the first hit wins. A hit on the
    /// first mask is resolved by the collider's GameObject name, and any other name there counts as
    /// 0.
    /// </summary>
    int GetElevationAtPos(Vector3 pos)
    {
        var position = new Vector2(pos.x, pos.y - 0.05f);
        RaycastHit2D hit = Physics2D.Raycast(position, Vector2.zero, 0f, 2048);
        if (hit)
        {
            // The comparison is exact and case-sensitive against the GameObject name, so renaming
            // either elevation-edge object in the scene changes the result to 0.
            if (hit.transform.gameObject.name == "ElevationEdges1")
            {
                return 1;
            }
            if (hit.transform.gameObject.name == "ElevationEdges2")
            {
                return 2;
            }

            return 0;
        }

        // The fallback masks are checked only when the first mask hit nothing. Level 2 is tried
        // before level 1, so a spot covered by both reports 2.
        position = new Vector2(pos.x, pos.y - 0.05f);
        hit = Physics2D.Raycast(position, Vector2.zero, 0f, 1048576);
        if (hit)
        {
            return 2;
        }


        // This probe samples 0.1 below pos rather than 0.05. For example, with pos.y = 3.0 the
        // level-1 test reads y = 2.9 while the others read 2.95.
        position = new Vector2(pos.x, pos.y - 0.1f);
        hit = Physics2D.Raycast(position, Vector2.zero, 0f, 524288);
        if (hit)
        {
            return 1;
        }

        return 0;
    }

    /// <summary>
    /// Returns true only when a collider on mask 1024 covers the sampled spot and
    /// GetElevationAtPos(pos) equals curElevation. A miss, or a hit at a different level, gives
    /// false.
    /// </summary>
    bool HasObjectOnSameElevation(Vector3 pos, int curElevation)
    {
        var position = new Vector2(pos.x, pos.y - 0.05f);
        RaycastHit2D hit = Physics2D.Raycast(position, Vector2.zero, 0f, 1024);

        if (hit)
        {
            if (curElevation == GetElevationAtPos(pos))
            {
                return true;
            }
            return false;
        }

        return false;
    }

    /// <summary>
    /// Removes or lowers whatever is on the hovered cell, in priority order: fence, then flooring,
    /// then tilled soil. If no occupying collider is found, it lowers the terrain one level
    /// instead. Each action also has to pass SameLoweringType, and successful removals refund
    /// items.
    /// </summary>
    void LowerTile()
    {
        // These flags and the stored position are set on every call, even when nothing below is
        // changed.
        loweringTile = true;
        canPlaceTile = false;
        lastEditedPosition = tileHoverObj.transform.position;

        var position = new Vector2(tileHoverObj.transform.position.x, tileHoverObj.transform.position.y - 0.05f);
        // nonSpaceHit probes one combined mask for placed objects. onElevationHit probes the same
        // mask that HasObjectOnSameElevation uses.
        RaycastHit2D nonSpaceHit = Physics2D.Raycast(position, Vector2.zero, 0f, 31457280);
        RaycastHit2D onElevationHit = Physics2D.Raycast(position, Vector2.zero, 0f, 1024);
        // With a collider on mask 1024 under the cursor and a lowering type other than 1 or 2,
        // this branch is taken and the call ends without changing any tile.
        if (onElevationHit && loweringType != 1 && loweringType != 2)
        {
        }
        else if (nonSpaceHit)
        {
            // The fence cell is taken from the hover position with no 0.05 offset, unlike the
            // terrain lookups below. The same cell is then used for the flooring, soil and stair
            // maps.
            Vector3Int changePosition =
                tilemapFence.WorldToCell(tileHoverObj.transform.position);
            // A fence is removed before anything else in the cell, and the fixed material array is
            // passed back to RefundMaterials.
            if (tilemapFence.HasTile(changePosition) && SameLoweringType(0))
            {
                loweringType = 0;
                audio.PlayOneShot(poofSound1, MenuScript.soundEffectsVolume);
                tilemapFence.SetTile(changePosition, null);
                removingFence = true;
                RefundMaterials(new int[] { 40, 1, -1, -1, -1, -1 });
            }

            else if (!removingFence && tilemapFlooring.HasTile(changePosition) && SameLoweringType(1))
            {
                loweringType = 1;
                audio.PlayOneShot(poofSound1, MenuScript.soundEffectsVolume);
                tilemapFlooring.SetTile(changePosition, null);
                removingFloor = true;
                AddItem(1, 1);

                // Stairs are stored on their own map, so clearing flooring or soil also clears any
                // stair tile in the same cell to avoid leaving it standing alone.
                if (tilemapStairs.HasTile(changePosition))
                {
                    tilemapStairs.SetTile(changePosition, null);
                }
            }
            else if (!removingFence && tilemapTilledSoil.HasTile(changePosition) && SameLoweringType(2))
            {
                loweringType = 2;
                audio.PlayOneShot(poofSound1, MenuScript.soundEffectsVolume);
                tilemapTilledSoil.SetTile(changePosition, null);
                removingFloor = true;
                AddItem(2, 1);

                if (tilemapStairs.HasTile(changePosition))
                {
                    tilemapStairs.SetTile(changePosition, null);
                }
            }
        }
        else
        {
            // Terrain is lowered only when no fence or floor removal has happened yet, which keeps
            // object removal and digging from mixing until the flags are reset.
            if (!removingFence && !removingFloor)
            {
                if (elevation == 0)
                {

                    Vector3Int changePosition =
                        tilemapElevationEdges1.WorldToCell(tileHoverObj.transform.position -
                                                           new Vector3(0, 0.05f, 0));
                    // Digging ground into water refunds one unit of item 0. elevation becomes -1,
                    // so the next call on the same cell does not dig again.
                    if (!tilemapWater.HasTile(changePosition) && SameLoweringType(3))
                    {
                        loweringType = 3;
                        elevation = -1;
                        audio.PlayOneShot(waterTileSound, MenuScript.soundEffectsVolume);
                        if (season == 3)
                        {
                            tilemapWater.SetTile(changePosition, waterTileWinter);
                        }
                        else if (season == 2)
                        {
                            tilemapWater.SetTile(changePosition, waterTileAutumn);
                        }
                        else
                        {
                            tilemapWater.SetTile(changePosition, waterTile);
                        }

                        // The water collider is reset after SetTile so that it is rebuilt with the
                        // new water tile already present.
                        ResetWaterCollider();
                        AddItem(0, 1);
                    }
                }
                else if (elevation == 1)
                {
                    Vector3Int changePosition =
                        tilemapElevationEdges1.WorldToCell(tileHoverObj.transform.position -
                                                           new Vector3(0, 0.05f, 0));
                    // Level 1 can be lowered only if none of nine sample points, on a 3×3 grid
                    // spaced 0.1 apart around the cursor, touches level 2 or an object at level 1.
                    // For example, with the cursor at (1.0, 1.0) the points run from (0.9, 0.9) to
                    // (1.1, 1.1).
                    bool canLower1 = true;
                    for (int ra = -1; ra <= 1; ra++)
                    {
                        for (int ry = -1; ry <= 1; ry++)
                        {
                            int curCheckElevation = GetElevationAtPos(new Vector3(tileHoverObj.transform.position.x + ra * 0.1f,
                                tileHoverObj.transform.position.y + ry * 0.1f, 0));

                            if (curCheckElevation == 2 || HasObjectOnSameElevation(
                                    new Vector3(tileHoverObj.transform.position.x + ra * 0.1f,
                                        tileHoverObj.transform.position.y + ry * 0.1f, 0), elevation))
                            {
                                // Once canLower1 is false it is never set back to true, so a
                                // single blocked sample is enough to stop the lowering.
                                canLower1 = false;
                                break;
                            }
                        }
                    }

                    // loweringType is locked to 4 when the checks pass, even if neither level-1
                    // map turns out to have a tile here.
                    if (canLower1 && SameLoweringType(4))
                    {
                        loweringType = 4;
                        int curTiles = 0;
                        if (tilemapElevationEdges1.HasTile(changePosition))
                        {
                            tilemapElevationEdges1.SetTile(changePosition, null);
                            curTiles++;
                        }

                        if (tilemapElevationHeight1.HasTile(changePosition))
                        {
                            tilemapElevationHeight1.SetTile(changePosition, null);
                            curTiles++;
                        }

                        // The level only drops, and an item is refunded, if at least one of the
                        // two level-1 tiles was actually removed. An empty cell leaves elevation
                        // unchanged.
                        if (curTiles > 0)
                        {
                            elevation = 0;
                            audio.PlayOneShot(poofSound1, MenuScript.soundEffectsVolume);
                            AddItem(0, 1);
                            if (!removingFence && !removingFloor)
                            {
                                CleanUpDirt(changePosition);
                            }
                        }
                    }
                }
                else if (elevation == 2)
                {
                    Vector3Int changePosition =
                        tilemapElevationEdges1.WorldToCell(tileHoverObj.transform.position -
                                                           new Vector3(0, 0.05f, 0));
                    int curTiles = 0;
                    // Level 2 uses only the object check on the 3×3 grid, because no higher level
                    // exists that could rest on it.
                    bool canLower2 = true;
                    for (int ra = -1; ra <= 1; ra++)
                    {
                        for (int ry = -1; ry <= 1; ry++)
                        {
                            if (HasObjectOnSameElevation(
                                new Vector3(tileHoverObj.transform.position.x + ra * 0.1f,
                                    tileHoverObj.transform.position.y + ry * 0.1f, 0), elevation))
                            {
                                canLower2 = false;
                                break;
                            }
                        }
                    }

                    // Success sets elevation to 1, so another call on the same cell lowers it
                    // again through the level-1 branch.
                    if (canLower2 && SameLoweringType(5))
                    {
                        loweringType = 5;
                        if (tilemapElevationEdges2)
                        {
                            tilemapElevationEdges2.SetTile(changePosition, null);
                            curTiles++;
                        }

                        if (tilemapElevationHeight2)
                        {
                            curTiles++;
                            tilemapElevationHeight2.SetTile(changePosition, null);
                        }

                        if (curTiles > 0)
                        {
                            elevation = 1;
                            audio.PlayOneShot(poofSound1, MenuScript.soundEffectsVolume);
                            AddItem(0, 1);
                            if (!removingFence && !removingFloor)
                            {
                                CleanUpDirt(changePosition);
                            }
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Returns true when a equals loweringType or when loweringType is 99, so 99 accepts any
    /// lowering action. For example, loweringType 3 accepts only digging water (3).
    /// </summary>
    bool SameLoweringType(int a)
    {
        if (a == loweringType || loweringType == 99)
        {
            return true;
        }

        return false;
    }

    /// <summary>
    /// Same matching rule as SameLoweringType but for elevatingType: a must match exactly, or the
    /// stored value must be 99.
    /// </summary>
    bool SameElevatingType(int a)
    {
        if (a == elevatingType || elevatingType == 99)
        {
            return true;
        }

        return false;
    }


    /// <summary>
    /// Tills the hovered cell and replaces any flooring, refunding it as one unit of item 1. The
    /// lastEditedPosition check makes repeated calls on the same hover position do nothing.
    /// </summary>
    private void PlaceTilledSoil()
    {
        if (canAffordToBuild && tileHoverObj.transform.position != lastEditedPosition)
        {
            lastEditedPosition = tileHoverObj.transform.position;
            // Cells over an elevation edge and occupied cells are only logged, so no cost is
            // charged for them.
            if (overEdge)
            {
                print("overedge");
            }
            else if (!nonEmptySpaceHit)
            {
                Vector3Int changePosition =
                    tilemapElevationEdges1.WorldToCell(tileHoverObj.transform.position -
                                                       new Vector3(0, 0.05f, 0));

                if (tilemapFlooring.HasTile(changePosition))
                {
                    tilemapFlooring.SetTile(changePosition, null);
                    AddItem(1, 1);
                }

                // A cell that already has soil is logged and not charged, so ChargeBuildCost runs
                // only when a new soil tile is actually set.
                if (tilemapTilledSoil.HasTile(changePosition))
                {
                    print("already");
                }
                else
                {
                    tilemapTilledSoil.SetTile(changePosition, tilledSoilTile);
                    ChargeBuildCost();
                }
            }
            else
            {
                print("nonEmptySpaceHit: " + nonEmptySpaceHit.transform.gameObject.name);
            }
        }
    }

    /// <summary>
    /// Lays flooring on the hovered cell. Over a cliff edge it builds a stair instead, but only
    /// where the edge sprite is a stair edge. The lastEditedPosition check keeps the same hover
    /// position from being charged twice.
    /// </summary>
    private void PlaceFlooring()
    {
        if (canAffordToBuild && tileHoverObj.transform.position != lastEditedPosition)
        {
            lastEditedPosition = tileHoverObj.transform.position;
            // The stair path applies only when elevation is 1 or 2. Over an edge at any other
            // level, nothing is placed.
            if (overEdge)
            {
                if (elevation == 1)
                {
                    Vector3Int changePosition =
                        tilemapElevationEdges1.WorldToCell(tileHoverObj.transform.position -
                                                           new Vector3(0, 0.05f, 0));
                    // The sprite is compared against the default, winter and autumn stair-edge
                    // sprites, so a stair can be built from an edge tile of any season.
                    if (tilemapElevationEdges1.GetSprite(changePosition) == edgeForStairs1 || tilemapElevationEdges1.GetSprite(changePosition) == edgeForStairs1Winter || tilemapElevationEdges1.GetSprite(changePosition) == edgeForStairs1Autumn)
                    {
                        if (season == 3)
                        {
                            // In winter the default option 0 is replaced with flooringTile[3], and
                            // in autumn (below) with flooringTile[4]. For example, curBuildOption
                            // 0 in season 3 lays flooringTile[3]. Any other option is used as
                            // given.
                            int flooringOption = curBuildOption;
                            tilemapStairs.SetTile(changePosition, stairDirtTileWinter);
                            if (flooringOption == 0)
                            {
                                flooringOption = 3;
                            }

                            tilemapFlooring.SetTile(changePosition, flooringTile[flooringOption]);
                        }
                        else if (season == 2)
                        {
                            int flooringOption = curBuildOption;
                            tilemapStairs.SetTile(changePosition, stairDirtTileAutumn);
                            if (flooringOption == 0)
                            {
                                flooringOption = 4;
                            }

                            tilemapFlooring.SetTile(changePosition, flooringTile[flooringOption]);
                        }
                        else
                        {
                            tilemapStairs.SetTile(changePosition, stairDirtTile);
                            tilemapFlooring.SetTile(changePosition, flooringTile[curBuildOption]);
                        }

                        ChargeBuildCost();
                    }
                }
                else if (elevation == 2)
                {
                    Vector3Int changePosition =
                        tilemapElevationEdges2.WorldToCell(tileHoverObj.transform.position -
                                                           new Vector3(0, 0.05f, 0));
                    if (tilemapElevationEdges2.GetSprite(changePosition) == edgeForStairs2 || tilemapElevationEdges2.GetSprite(changePosition) == edgeForStairs2Winter || tilemapElevationEdges2.GetSprite(changePosition) == edgeForStairs2Autumn)
                    {
                        if (season == 3)
                        {
                            int flooringOption = curBuildOption;
                            tilemapStairs.SetTile(changePosition, stairDirtTileWinter);
                            if (flooringOption == 0)
                            {
                                flooringOption = 3;
                            }

                            tilemapFlooring.SetTile(changePosition, flooringTile[flooringOption]);
                        }
                        else if (season == 2)
                        {
                            int flooringOption = curBuildOption;
                            tilemapStairs.SetTile(changePosition, stairDirtTileAutumn);
                            if (flooringOption == 0)
                            {
                                flooringOption = 4;
                            }

                            tilemapFlooring.SetTile(changePosition, flooringTile[flooringOption]);
                        }
                        else
                        {
                            tilemapStairs.SetTile(changePosition, stairDirtTile);
                            tilemapFlooring.SetTile(changePosition, flooringTile[curBuildOption]);
                        }

                        ChargeBuildCost();
                    }
                }
            }
            else if (!HasWaterAtPos(tileHoverObj.transform.position))
            {
                Vector3Int changePosition =
                    tilemapElevationEdges1.WorldToCell(tileHoverObj.transform.position -
                                                       new Vector3(0, 0.05f, 0));

                // Tilled soil is cleared first and refunded as one unit of item 1 here, while
                // LowerTile refunds soil as item 2.
                if (tilemapTilledSoil.HasTile(changePosition))
                {
                    tilemapTilledSoil.SetTile(changePosition, null);
                    AddItem(1, 1);
                }

                // An existing floor is left as is and not charged, but soil in the cell was still
                // removed and refunded above.
                if (!tilemapFlooring.HasTile(changePosition))
                {
                    if (season == 3)
                    {
                        int flooringOption = curBuildOption;
                        if (flooringOption == 0)
                        {
                            flooringOption = 3;
                        }

                        tilemapFlooring.SetTile(changePosition, flooringTile[flooringOption]);
                    }
                    else if (season == 2)
                    {
                        int flooringOption = curBuildOption;
                        if (flooringOption == 0)
                        {
                            flooringOption = 4;
                        }

                        tilemapFlooring.SetTile(changePosition, flooringTile[flooringOption]);
                    }
                    else
                    {
                        tilemapFlooring.SetTile(changePosition, flooringTile[curBuildOption]);
                    }

                    ChargeBuildCost();
                }
            }
        }
    }

    /// <summary>
    /// Maps an index from 0 to 32 to a fixed display string. Indices 14 to 19 and any value outside
    /// the switch return string.Empty.
    /// </summary>
    string GetIndoorName(int a)
    {
        string curName = string.Empty;
        switch (a)
        {
            case 0:
                curName = "My Indoor";
                break;
            case 1:
                curName = "Willow Indoor";
                break;
            case 2:
                curName = "Dalton Indoor";
                break;
            case 3:
                curName = "Dudley Indoor";
                break;
            case 4:
                curName = "Laura Indoor";
                break;
            case 5:
                curName = "Ash Indoor";
                break;
            case 6:
                curName = "Bubsy Indoor";
                break;
            case 7:
                curName = "Lilith Indoor";
                break;
            case 8:
                curName = "Zana Indoor";
                break;
            case 9:
                curName = "Terric Indoor";
                break;
            case 10:
                curName = "Mel Indoor";
                break;
            case 11:
                curName = "Maximilian Indoor";
                break;
            case 12:
                curName = "Iris Indoor";
                break;
            case 13:
                curName = "Stranger Indoor";
                break;
            case 14:
                curName = string.Empty;
                break;
            case 15:
                curName = string.Empty;
                break;
            case 16:
                curName = string.Empty;
                break;
            case 17:
                curName = string.Empty;
                break;
            case 18:
                curName = string.Empty;
                break;
            case 19:
                curName = string.Empty;
                break;
            case 20:
                curName = "Tavern Indoor";
                break;
            case 21:
                curName = "Museum Indoor";
                break;
            case 22:
                curName = "Lumber Mill Indoor";
                break;
            case 23:
                curName = "My Office Indoor";
                break;
            case 24:
                curName = "Marketplace";
                break;
            case 25:
                curName = "General Shop Indoor";
                break;
            case 26:
                curName = "Furniture Store Indoor";
                break;
            case 27:
                curName = "Smelter Indoor";
                break;
            case 28:
                curName = "Air Balloon Platform";
                break;
            case 29:
                curName = "Coffee Shop Indoor";
                break;
            case 30:
                curName = "Gym Indoor";
                break;
            case 31:
                curName = "Decor Shop Indoor";
                break;
            case 32:
                curName = "Exotic Wares Indoor";
                break;
        }

        return curName;
    }

    /// <summary>
    /// Returns the action number unchanged, so the house number and the action number are the same
    /// value.
    /// </summary>
    int GetHouseNumFromAction(int a)
    {
        return a;
    }

    /// <summary>
    /// Places a fence only on an affordable, unoccupied cell that is not over an edge and has no
    /// fence yet. Winter uses its own tile, and every other season uses the default.
    /// </summary>
    private void PlaceFence()
    {
        if (canAffordToBuild)
        {
            if (!nonEmptySpaceHit)
            {
                if (!overEdge)
                {
                    Vector3Int changePosition =
                        tilemapElevationEdges1.WorldToCell(tileHoverObj.transform.position -
                                                           new Vector3(0, 0.05f, 0));
                    if (!tilemapFence.HasTile(changePosition))
                    {
                        if (season == 3)
                        {
                            tilemapFence.SetTile(changePosition, tileFenceWinter);
                        }
                        else
                        {
                            tilemapFence.SetTile(changePosition, tileFence);
                        }

                        // The particle effect, charge and sound run only after a new fence tile
                        // was set, so clicking an existing fence costs nothing.
                        ParticleEffect(tileHoverObj.transform.position);
                        ChargeBuildCost();
                        audio.PlayOneShot(woodSound, MenuScript.soundEffectsVolume);
                    }
                }
            }
        }
    }

    /// <summary>
    /// Opens the tutorial menu and plays the bonus sound for any index. Only indices 0 and 1 also
    /// start a named animation, and any other index keeps whatever the animator was playing.
    /// </summary>
    void Tutorial(int a)
    {
        menuTutorial.SetActive(true);
        audio.PlayOneShot(bonusSound, MenuScript.soundEffectsVolume);
        if (a == 0)
        {
            tutorialImageAnim.Play("tutorial0");
        }
        else if (a == 1)
        {
            tutorialImageAnim.Play("tutorial1");
        }

        txtTutorial.text = GetTutorialText(a);
    }

    /// <summary>
    /// Returns the tip text for indices 0 and 1. Index 2 and any unlisted index give string.Empty,
    /// so the popup opens with no text.
    /// </summary>
    string GetTutorialText(int a)
    {
        string _curName = string.Empty;
        switch (a)
        {
            case 0:
                _curName = "You can grab and move any object on the map by selecting Elevate/Move in Build Mode!";
                break;
            case 1:
                _curName = "You can build stairs by going over the bottom-side of cliffs while placing dirt!";
                break;
            case 2:
                _curName = string.Empty;
                break;
        }

        return _curName;
    }

    #endregion
}
