/*
 * Handles picking up a placed object and maintains the selection square and move arrows drawn over
 * the tile being edited. It also clears fish and terrain around the player and records doors and
 * objects in the four neighbouring cells. PickupObject2 runs as a coroutine. It reads the per-tile
 * data of the hit object, moves that data into the pickedUp* fields, zeroes the tile slots and
 * parents the object to the player. The white-square helpers all reset the same shared set: seven
 * sprite objects, seven move arrows, the long square and the long arrow. They then enable only the
 * pieces that fit the current target, so any of them can be called in any order. DoorCheck and
 * AdjacentObjectCheck fill four-slot arrays indexed 0 below, 1 left, 2 above, 3 right. Other code
 * reads those arrays.
 */
using System.Collections;
using System.Collections.Generic;
using Rewired;
using UnityEngine;
using UnityEngine.Tilemaps;

public partial class GameScript : MonoBehaviour
{
    /// <summary>
    /// Expects objCheckRayHit to hold a hit on the object being lifted. Stays suspended for 0.1 s
    /// before clearing pickingUpObject, so that flag remains true for that whole window after the
    /// object is attached.
    /// </summary>
    private IEnumerator PickupObject2()
    {
        audio.PlayOneShot(popSound2, MenuScript.soundEffectsVolume);


        // The starting position is kept in pickupLastPos before the object is reparented, since
        // its world position changes once it follows the player.
        pickupLastPos = objCheckRayHit.collider.gameObject.transform.position;
        pickedUpObj = objCheckRayHit.collider.gameObject;


        // The tile's bloom level and chest reward are copied into the pickedUp* fields and then
        // zeroed in the per-tile arrays. The data therefore travels with the held object instead
        // of staying on the vacated tile. The copies must happen before the zeroing.
        int trueIndex = GetTrueTileIndex(pickedUpObj.transform.position);

        pickedUpBloomLevel = bloomLevel[trueIndex];


        pickedUpChestRewardID = chestRewardID[trueIndex];
        pickedUpChestRewardQ = chestRewardQ[trueIndex];

        if(pickedUpObj.name == "Marketplace")
        {
            // While the Marketplace is held, slot 24 of townsfolkHouseObj is emptied.
            townsfolkHouseObj[24] = null;
        }

        if (pickedUpObj.layer == 25)
        {
            // Objects on layer 25 get a DisableContents message when they are lifted.
            pickedUpObj.SendMessage("DisableContents");
        }

        bloomLevel[trueIndex] = 0;
        chestRewardID[trueIndex] = 0;
        chestRewardQ[trueIndex] = 0;

        // Turning off the collider stops the held object from being found by the point raycasts in
        // this class while it sits on the player.
        pickedUpObj.GetComponent<BoxCollider2D>().enabled = false;


        Animation anim = pickedUpObj.GetComponent<Animation>();



        if (anim != null)
        {
            // Chairs pick their pop clip by horizontal scale: exactly 1 plays smallObjectPop, and
            // any other x scale plays smallObjectPop2. Every other animated object plays its
            // default clip.
            if (pickedUpObj.tag == "chair") {
                if (pickedUpObj.transform.localScale.x == 1f)
                {
                    pickedUpObj.GetComponent<Animation>().Play("smallObjectPop");
                }
                else
                {
                    pickedUpObj.GetComponent<Animation>().Play("smallObjectPop2");
                }
            }
            else {
                pickedUpObj.GetComponent<Animation>().Play();
            }

        }

        pickedUpObj.transform.SetParent(playerTransform);
        // The object is centred on the player in x and y, but its own local z is kept, so its
        // depth is preserved.
        pickedUpObj.transform.localPosition = new Vector3(0f, 0f, pickedUpObj.transform.localPosition.z);

        editRoomSelectorSpriteAnimator.Play("HandClosed");
        DisableMoveArrows();

        // Lifting while standing in the indoor wall band switches to painting placement, which
        // makes SetWhiteSquare use the long square.
        if(PlayerIsOnWallIndoor())
        {
            placingPainting = true;
        }

        yield return new WaitForSeconds(.1f);

        pickingUpObject = false;
    }

    /// <summary>
    /// Hides every short move arrow and the long arrow. It does not touch the white squares.
    /// </summary>
    private void DisableMoveArrows()
    {
        for(int a = 0; a < moveArrowObj.Length; a++)
        {
            moveArrowObj[a].SetActive(false);
        }
        longMoveArrowObj.SetActive(false);
    }


    /// <summary>
    /// Colour code used by both colour setters: 0 gives white, 1 gives green, and any other value,
    /// including negatives, gives red.
    /// </summary>
    private void SetLongWhiteSquareColor(int a)
    {
        if(a == 0)
        {
            longWhiteSquareObj.GetComponent<SpriteRenderer>().color = colorWhite;
        }
        else if(a == 1)
        {
            longWhiteSquareObj.GetComponent<SpriteRenderer>().color = colorGreen;
        }
        else
        {
            longWhiteSquareObj.GetComponent<SpriteRenderer>().color = colorRed;
        }
    }

    /// <summary>
    /// Recolours all seven square sprites, whether or not they are active. It also hides the long
    /// arrow and resets the parent scale to 1.
    /// </summary>
    private void SetWhiteSquareColor(int a)
    {

        if (a == 0) {
            for(int b = 0; b < whiteSquareSpriteObj.Length; b++)
            {
                whiteSquareSpriteObj[b].GetComponent<SpriteRenderer>().color = colorWhite;
            }
        }
        else if (a == 1)
        {
            for (int b = 0; b < whiteSquareSpriteObj.Length; b++)
            {
                whiteSquareSpriteObj[b].GetComponent<SpriteRenderer>().color = colorGreen;
            }
        }
        else
        {
            for (int b = 0; b < whiteSquareSpriteObj.Length; b++)
            {
                whiteSquareSpriteObj[b].GetComponent<SpriteRenderer>().color = colorRed;
            }
        }

        longMoveArrowObj.SetActive(false);
        whiteSquareParent.transform.localScale = new Vector3(1f, 1f, 1f);
    }

    /// <summary>
    /// Painting variant of SetWhiteSquare. It hides all seven short squares and arrows and shows
    /// the long square instead. The long arrow appears only while hoveringOverObj is set. The
    /// square is then parented to t and centred on it.
    /// </summary>
    private void SetLongWhiteSquare(Transform t)
    {
        float width = t.GetComponent<BoxCollider2D>().size.x * 10;
        float height = t.GetComponent<BoxCollider2D>().size.y * 10;

        for (int a = 0; a < 7; a++)
        {
            whiteSquareSpriteObj[a].SetActive(false);
            moveArrowObj[a].SetActive(false);
        }
        longMoveArrowObj.SetActive(false);
        longWhiteSquareObj.SetActive(true);

        if (hoveringOverObj)
        {
            longMoveArrowObj.transform.position = t.position;
            longMoveArrowObj.SetActive(true);
        }

        whiteSquareObj.transform.SetParent(t);
        whiteSquareObj.transform.localPosition = new Vector3(0f, 0f, 0f);
    }

    /// <summary>
    /// Chooses which of the seven square sprites to show from the target's BoxCollider2D size
    /// scaled by 10. For example, a collider of 0.4 by 0.3 gives 4 by 3 and shows sprite 2. The
    /// comparisons use exact float equality, so any size not matched exactly falls through to
    /// sprite 0.
    /// </summary>
    private void SetWhiteSquare(Transform t)
    {
        if(placingPainting)
        {
            SetLongWhiteSquare(t);
            return;
        }


        float width = t.GetComponent<BoxCollider2D>().size.x * 10;
        float height = t.GetComponent<BoxCollider2D>().size.y * 10;

        // Everything is hidden first, so that at most one sprite and one arrow stay active after
        // the size branch.
        for (int a = 0; a < 7; a++)
        {
            whiteSquareSpriteObj[a].SetActive(false);
            moveArrowObj[a].SetActive(false);
        }
        longMoveArrowObj.SetActive(false);


        if (width == 4 && height == 3)
        {
            whiteSquareSpriteObj[2].SetActive(true);
            
            // The arrow rule is shared by the 4x3, 2x2 and 5x3 branches and the default branch.
            // Outdoors the arrow shows only when curAction is 0. Indoors it shows for any
            // curAction except 4.
            if (!isIndoor && curAction == 0)
            {
                moveArrowObj[2].transform.position = t.position;
                moveArrowObj[2].SetActive(true);
            }
            else if(isIndoor && curAction != 4)
            {
                moveArrowObj[2].transform.position = t.position;
                moveArrowObj[2].SetActive(true);
            }            
        }
        else if (width == 2 && height == 2)
        {
            whiteSquareSpriteObj[1].SetActive(true);

            if (!isIndoor && curAction == 0)
            {
                moveArrowObj[1].transform.position = t.position;
                moveArrowObj[1].SetActive(true);
            }
            else if (isIndoor && curAction != 4)
            {
                moveArrowObj[1].transform.position = t.position;
                moveArrowObj[1].SetActive(true);
            }
        }
        else if (width == 10 && height == 7)
        {
            // The 10x7, 8x6 and 8x7 branches have no indoor case, so their arrows can only appear
            // outdoors.
            whiteSquareSpriteObj[3].SetActive(true);

            if (!isIndoor && curAction == 0)
            {
                moveArrowObj[3].transform.position = t.position;
                moveArrowObj[3].SetActive(true);
            }
        }
        else if (width == 8 && height == 6)
        {
            whiteSquareSpriteObj[4].SetActive(true);

            if (!isIndoor && curAction == 0)
            {
                moveArrowObj[4].transform.position = t.position;
                moveArrowObj[4].SetActive(true);
            }
        }
        else if (width == 8 && height == 7)
        {
            whiteSquareSpriteObj[5].SetActive(true);

            if (!isIndoor && curAction == 0)
            {
                moveArrowObj[5].transform.position = t.position;
                moveArrowObj[5].SetActive(true);
            }
        }
        else if (width == 5 && height == 3)
        {
            whiteSquareSpriteObj[6].SetActive(true);

            if (!isIndoor && curAction == 0)
            {
                moveArrowObj[6].transform.position = t.position;
                moveArrowObj[6].SetActive(true);
            }
            else if (isIndoor && curAction != 4)
            {
                moveArrowObj[6].transform.position = t.position;
                moveArrowObj[6].SetActive(true);
            }
        }
        else
        {
            // Unmatched sizes use sprite 0. Unlike the other branches, this one also requires
            // hoveringOverObj before showing arrow 0.
            whiteSquareSpriteObj[0].SetActive(true);

            if (!isIndoor && curAction == 0)
            {
                if (hoveringOverObj)
                {
                    moveArrowObj[0].transform.position = t.position;
                    moveArrowObj[0].SetActive(true);
                }
            }
            else if (isIndoor && curAction != 4)
            {
                if (hoveringOverObj)
                {
                    moveArrowObj[0].transform.position = t.position;
                    moveArrowObj[0].SetActive(true);
                }
            }
        }


        // Parenting to t makes the square follow the target. The zero local position centres the
        // square on the target's pivot.
        whiteSquareObj.transform.SetParent(t);
        whiteSquareObj.transform.localPosition = new Vector3(0f, 0f, 0f);
        whiteSquareParent.transform.localScale = new Vector3(1f, 1f, 1f);
    }

    /// <summary>
    /// True only indoors with the player's y strictly between 0.65 and 0.75. For example, y = 0.70
    /// returns true, while y = 0.65 or y = 0.75 returns false.
    /// </summary>
    private bool PlayerIsOnWallIndoor()
    {
        bool result = false;

        if (isIndoor)
        {
            if (playerTransform.position.y < 0.75f)
            {
                if(playerTransform.position.y > 0.65f)
                {
                    result = true;
                }
            }
        }
        return result;
    }

    /// <summary>
    /// Shows the long square, in white, on the player's own position when no object is targeted.
    /// Every short square and arrow is hidden.
    /// </summary>
    private void SetLongWhiteSquareEmpty()
    {
        for (int a = 0; a < 7; a++)
        {
            whiteSquareSpriteObj[a].SetActive(false);
            moveArrowObj[a].SetActive(false);
        }
        longMoveArrowObj.SetActive(false);

        longWhiteSquareObj.SetActive(true);


        whiteSquareObj.SetActive(true);
        whiteSquareObj.transform.SetParent(playerTransform);
        whiteSquareObj.transform.localPosition = new Vector3(0f, 0f, 0f);

        longWhiteSquareObj.GetComponent<SpriteRenderer>().color = colorWhite;

        whiteSquareParent.transform.localScale = new Vector3(1f, 1f, 1f);
    }

    /// <summary>
    /// Empty-cell counterpart for normal placement. It hides the long square and shows short sprite
    /// 0 on the player.
    /// </summary>
    private void SetWhiteSquareEmpty()
    {
        for (int a = 0; a < 7; a++)
        {
            whiteSquareSpriteObj[a].SetActive(false);
            moveArrowObj[a].SetActive(false);
        }
        longMoveArrowObj.SetActive(false);
        longWhiteSquareObj.SetActive(false);

        whiteSquareObj.SetActive(true);

        whiteSquareObj.transform.SetParent(playerTransform);
        whiteSquareObj.transform.localPosition = new Vector3(0f, 0f, 0f);

        whiteSquareSpriteObj[0].SetActive(true);

        whiteSquareParent.transform.localScale = new Vector3(1f, 1f, 1f);
    }

    /// <summary>
    /// Hides the whole selection, including the root square object. It still reparents the square
    /// to the player and recentres it, so a later Set call starts from the player's position.
    /// </summary>
    private void DisableWhiteSquare()
    {
        for (int a = 0; a < 7; a++)
        {
            whiteSquareSpriteObj[a].SetActive(false);
            moveArrowObj[a].SetActive(false);
        }
        longMoveArrowObj.SetActive(false);
        longWhiteSquareObj.SetActive(false);

        whiteSquareObj.SetActive(false);

        whiteSquareObj.transform.SetParent(playerTransform);
        whiteSquareObj.transform.localPosition = new Vector3(0f, 0f, 0f);

        whiteSquareSpriteObj[0].SetActive(false);

        whiteSquareParent.transform.localScale = new Vector3(1f, 1f, 1f);
    }

    /// <summary>
    /// Samples a 3x3 grid of points spaced 0.1 apart around the player, shifted down by 0.05. For a
    /// player at (1.0, 2.0), x is 0.9, 1.0 or 1.1 and y is 1.85, 1.95 or 2.05.
    /// </summary>
    private void CleanUpFish()
    {
        float xPos = playerTransform.position.x;
        float yPos = playerTransform.position.y;


        for (int a = -1; a <= 1; a++)
        {
            for (int b = -1; b <= 1; b++)
            {

                Vector2 origin = new Vector2(xPos + (a * .1f), yPos + (b * .1f) - .05f);
                // A zero direction with zero distance makes each raycast a point test against
                // layer 13 only.
                RaycastHit2D hit = Physics2D.Raycast(origin, Vector2.zero, 0f, 1 << 13);

                if (hit)
                {
                    // Only layer-13 objects named exactly Fish get a particle effect and are
                    // destroyed. Other hits on that layer are left alone.
                    if(hit.transform.name == "Fish")
                    {
                        ParticleEffect(hit.transform.position);
                        Destroy(hit.transform.gameObject);
                    }
                }
                
            }
        }
    }

    /// <summary>
    /// Walks the 3x3 block of cells centred on tilePos. Only cells holding an elevation edge tile
    /// on either edge tilemap are cleared.
    /// </summary>
    private void CleanUpDirt(Vector3Int tilePos)
    {
        for (int a = -1; a <= 1; a++)
        {
            for (int b = -1; b <= 1; b++)
            {
                if(tilemapElevationEdges2.HasTile(new Vector3Int(tilePos.x + a, tilePos.y + b, 0)) || tilemapElevationEdges1.HasTile(new Vector3Int(tilePos.x + a, tilePos.y + b, 0)))
                {
                    if (tilemapFlooring.HasTile(new Vector3Int(tilePos.x + a, tilePos.y + b, 0)))
                    {
                        // Each removed flooring, tilled soil or fence tile calls AddItem with its
                        // own id (1, 2 and 20) and a quantity of 1. Stairs are removed without any
                        // AddItem call.
                        AddItem(1, 1);
                        tilemapFlooring.SetTile(new Vector3Int(tilePos.x + a, tilePos.y + b, 0), null);
                    }
                    if (tilemapTilledSoil.HasTile(new Vector3Int(tilePos.x + a, tilePos.y + b, 0)))
                    {
                        AddItem(2, 1);
                        tilemapTilledSoil.SetTile(new Vector3Int(tilePos.x + a, tilePos.y + b, 0), null);
                    }

                    if (tilemapFence.HasTile(new Vector3Int(tilePos.x + a, tilePos.y + b, 0)))
                    {
                        AddItem(20, 1);
                        tilemapFence.SetTile(new Vector3Int(tilePos.x + a, tilePos.y + b, 0), null);
                    }
                    if (tilemapStairs.HasTile(new Vector3Int(tilePos.x + a, tilePos.y + b, 0)))
                    {
                        tilemapStairs.SetTile(new Vector3Int(tilePos.x + a, tilePos.y + b, 0), null);
                    }
                }
                

            }
        }
    }

    /// <summary>
    /// Records the door-layer object, if any, in each of the four cells around the player into
    /// doorObj. A slot is set to null when nothing is found, so every slot is rewritten on each
    /// call.
    /// </summary>
    private void DoorCheck()
    {
        float xPos = playerTransform.position.x;
        float yPos = playerTransform.position.y - .05f;

        Vector2 origin = new Vector2(xPos, yPos);

        
        Vector2 origin2 = new Vector2(origin.x, origin.y - .1f);
        // 65536 is 1 << 16, so only layer 16 is tested. Each probe is a point test 0.1 away from a
        // centre lowered by 0.05.
        RaycastHit2D hit = Physics2D.Raycast(origin2, Vector2.zero, 0f, 65536);

        if (hit)
        {
            doorObj[0] = hit.transform.gameObject;
        }
        else
        {
            doorObj[0] = null;
        }

        origin2 = new Vector2(origin.x - .1f, origin.y);
        hit = Physics2D.Raycast(origin2, Vector2.zero, 0f, 65536);

        if (hit)
        {
            doorObj[1] = hit.transform.gameObject;
        }
        else
        {
            doorObj[1] = null;
        }

        origin2 = new Vector2(origin.x, origin.y + .1f);
        hit = Physics2D.Raycast(origin2, Vector2.zero, 0f, 65536);

        if (hit)
        {
            doorObj[2] = hit.transform.gameObject;
        }
        else
        {
            doorObj[2] = null;
        }

        origin2 = new Vector2(origin.x + .1f, origin.y);
        hit = Physics2D.Raycast(origin2, Vector2.zero, 0f, 65536);

        if (hit)
        {
            doorObj[3] = hit.transform.gameObject;
        }
        else
        {
            doorObj[3] = null;
        }
    }

    /// <summary>
    /// Probes the four cells around debugSquare with the shared mask and sets adjacentObj,
    /// hasAdjacent and adjacentStairs per direction. Layer 21 counts as stairs rather than as an
    /// adjacent object.
    /// </summary>
    private void AdjacentObjectCheck()
    {
        int adjacentIndex = 0;

        float xPos = debugSquare.position.x;
        float yPos = debugSquare.position.y - .05f;

        Vector2 origin = new Vector2(xPos, yPos);

        Vector2 origin2 = new Vector2(origin.x, origin.y - .1f);
        // Direction 0 (below) treats layers 9 and 26 as objects and layer 21 as stairs. Any other
        // masked layer is also stored as an object.
        RaycastHit2D hit = Physics2D.Raycast(origin2, Vector2.zero, 0f, mask);
        
        if (hit)
        {
            if(hit.collider.gameObject.layer == 9 || hit.collider.gameObject.layer == 26)
            {
                adjacentObj[0] = hit.transform.gameObject;
                hasAdjacent[0] = true;
                adjacentStairs[0] = false;
            }
            else if (hit.collider.gameObject.layer == 21)
            {
                adjacentObj[0] = null;
                adjacentStairs[0] = true;
                hasAdjacent[0] = false;
            }
            else
            {
                adjacentObj[0] = hit.transform.gameObject;
                hasAdjacent[0] = true;
                adjacentStairs[0] = false;
            }
        }
        else if (adjacentElevation[0] == elevation)
        {
            adjacentStairs[0] = false;
            adjacentObj[0] = null;
            hasAdjacent[0] = false;
        }
        else if (OnStairs())
        {
            adjacentStairs[0] = false;
            adjacentObj[0] = null;
            hasAdjacent[0] = false;
        }



        // Direction 1 (left) treats only layer 9 specially before the general case. A miss clears
        // the slot only on equal elevation, with no stairs fallback.
        origin2 = new Vector2(origin.x - .1f, origin.y);
        hit = Physics2D.Raycast(origin2, Vector2.zero, 0f, mask);

        if (hit)
        {
            if (hit.collider.gameObject.layer == 9)
            {
                adjacentObj[1] = hit.transform.gameObject;
                hasAdjacent[1] = true;
                adjacentStairs[1] = false;
            }
            else if (hit.collider.gameObject.layer == 21)
            {
                adjacentObj[1] = null;
                adjacentStairs[1] = true;
                hasAdjacent[1] = false;
            }
            else
            {
                adjacentObj[1] = hit.transform.gameObject;
                hasAdjacent[1] = true;
                adjacentStairs[1] = false;
            }
        }
        else if (adjacentElevation[1] == elevation)
        {
            adjacentObj[1] = null;
            hasAdjacent[1] = false;
            adjacentStairs[1] = false;
        }



        origin2 = new Vector2(origin.x, origin.y + .1f);
        hit = Physics2D.Raycast(origin2, Vector2.zero, 0f, mask);            //this ray is checking outside of building for any prefabs on that side, if there is an object --> check to see if player is on wall indoor --> if player is not within .1f of the wall, set object to adjacent obj
                                                                                //then it checks if there is a adjacent obj --> then checks if it is the floor layer
                                                                                //if none of these things are true, the adjacent objects are set to null
        Vector2 origin3 = new Vector2(origin.x, origin.y + .1f);
        // Above the origin, a second point test on layer 10 takes priority over the masked hit.
        RaycastHit2D hit2 = Physics2D.Raycast(origin3, Vector2.zero, 0f, 1 << 10);


        if (hit2)
        {
            bool onWall = false;

            // In building mode indoors, a player y strictly between 0.55 and 0.65 blanks slot 2 in
            // place of storing the hit.
            if(isIndoor && building)
            {
                if (playerTransform.position.y < 0.65f)
                {
                    if (playerTransform.position.y > 0.65f - 0.1f)
                    {
                        adjacentObj[2] = null;
                        hasAdjacent[2] = false;
                        adjacentStairs[2] = false;
                        onWall = true;
                    }
                }
            }

            if (!onWall)
            {
                adjacentObj[2] = hit2.transform.gameObject;
                hasAdjacent[2] = true;
                adjacentStairs[2] = false;
            }
        }
        else if (hit)
        {
            bool onWall = false;

            if (isIndoor && building)
            {
                if (playerTransform.position.y < 0.65f)
                {
                    if (playerTransform.position.y > 0.65f - 0.1f)
                    {
                        adjacentObj[2] = null;
                        hasAdjacent[2] = false;
                        adjacentStairs[2] = false;
                        onWall = true;
                    }
                }
            }

            if (!onWall)
            {
                if (hit.collider.gameObject.layer == 9)
                {
                    adjacentObj[2] = hit.transform.gameObject;
                    hasAdjacent[2] = true;
                    adjacentStairs[2] = false;
                }
                else if (hit.collider.gameObject.layer == 21)
                {
                    // In this direction a layer-21 hit stores the object in adjacentObj[2] as well
                    // as setting the stairs flag. Directions 0, 1 and 3 store null for stairs.
                    adjacentObj[2] = hit.transform.gameObject;
                    hasAdjacent[2] = false;
                    adjacentStairs[2] = true;
                }
                else
                {
                    adjacentObj[2] = hit.transform.gameObject;
                    hasAdjacent[2] = true;
                    adjacentStairs[2] = false;
                }
            }
        }
        else if (adjacentElevation[2] == elevation)
        {
            adjacentObj[2] = null;
            hasAdjacent[2] = false;
            adjacentStairs[2] = false;
        }
        else if (OnStairs())
        {
            adjacentStairs[2] = false;
            adjacentObj[2] = null;
            hasAdjacent[2] = false;
        }





        // Direction 3 (right) mirrors direction 1. Layer 21 gives stairs with a null object, and a
        // miss clears the slot only on equal elevation.
        origin2 = new Vector2(origin.x + .1f, origin.y);
        hit = Physics2D.Raycast(origin2, Vector2.zero, 0f, mask);

        if (hit)
        {
            if (hit.collider.gameObject.layer == 9)
            {
                adjacentObj[3]= hit.transform.gameObject;
                hasAdjacent[3] = true;
                adjacentStairs[3] = false;
            }
            else if (hit.collider.gameObject.layer == 21)
            {
                adjacentObj[3] = null;
                hasAdjacent[3] = false;
                adjacentStairs[3] = true;
            }
            else
            {
                adjacentObj[3] = hit.transform.gameObject;
                hasAdjacent[3] = true;
                adjacentStairs[3] = false;
            }
        }
        else if (adjacentElevation[3] == elevation)
        {
            adjacentObj[3] = null;
            hasAdjacent[3] = false;
            adjacentStairs[3] = false;
        }
    }
}
