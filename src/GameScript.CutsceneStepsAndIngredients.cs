/*
 * Drives scripted scenes and a few world and menu updates for the game. Portrait helpers swap the
 * talk panel's portrait and mouth sprites and play a shake animation. Move runs the player or an
 * NPC through a list of step strings with fixed waits. The season coroutines swap grass layers and
 * retile every present tile in a fixed world area, then message houses and trees. The camera
 * coroutines take the camera off player following, move it, and later hand it back. The ingredient
 * and dewdrop helpers keep the nine-slot activeIngredients array and the actualDew counter, then
 * call the matching refresh methods.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.Tilemaps;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using Random = UnityEngine.Random;
using UnityEngine.SceneManagement;
using UnityEngine.EventSystems;
using Rewired;

public partial class GameScript : MonoBehaviour 
{
    
/// <summary>
/// Changes only the portrait and leaves the mouth sprite as it was; ResetPortrait puts both back
/// from the per-NPC arrays.
/// </summary>
private void TerricScared()
    {
        panelTalkAnimator.Play("barTalkShake");
        portrait.sprite = terricScared;
    }

    /// <summary>
    /// Like TerricScared: shakes the panel and swaps only the portrait, so the current mouth stays
    /// until ResetPortrait runs.
    /// </summary>
    private void HamiltonPunched()
    {
        panelTalkAnimator.Play("barTalkShake");
        portrait.sprite = hamiltonPunched;
    }

    /// <summary>
    /// Reads both sprites from arrays indexed by curTalkingNPC, so curTalkingNPC must be a valid
    /// index into portraitSprite and mouthSprite when this runs.
    /// </summary>
    private void ResetPortrait()
    {
        portrait.sprite = portraitSprite[curTalkingNPC];
        mouth.sprite = mouthSprite[curTalkingNPC];
    }

    private void ResetPortrait2(int a)
    {
    }

    /// <summary>
    /// The portrait changes, but the mouth is set back to the current NPC's normal mouth, so a
    /// mouth left over from an earlier pose is cleared.
    /// </summary>
    private void LilithUpset()
    {
        panelTalkAnimator.Play("barTalkShake");
        portrait.sprite = lilithUpset;
        mouth.sprite = mouthSprite[curTalkingNPC];
    }

    /// <summary>
    /// Replaces both portrait and mouth, so ResetPortrait is needed to return to the NPC's normal
    /// look.
    /// </summary>
    private void LilithEvil()
    {
        panelTalkAnimator.Play("barTalkShake");
        portrait.sprite = lilithEvil;
        mouth.sprite = lilithEvilMouth;
    }

    /// <summary>
    /// Plays the sound at the menu's effects volume and sets a matching portrait and mouth pair,
    /// which stays until a later reset.
    /// </summary>
    private void DaltonEatApple()
    {
        panelTalkAnimator.Play("barTalkShake");
        audio.PlayOneShot(appleSound, MenuScript.soundEffectsVolume);
        portrait.sprite = daltonApple;
        mouth.sprite = daltonAppleMouth;
    }

    /// <summary>
    /// Ends the pose from DaltonEatApple: after the shake and sound, ResetPortrait restores the
    /// default portrait and mouth for curTalkingNPC.
    /// </summary>
    private void DaltonGulp()
    {
        panelTalkAnimator.Play("barTalkShake");
        audio.PlayOneShot(gulpSound, MenuScript.soundEffectsVolume);
        ResetPortrait();
    }

    /// <summary>
    /// Only the portrait is swapped; the mouth stays as it was.
    /// </summary>
    private void DaltonStung()
    {
        panelTalkAnimator.Play("barTalkShake");
        portrait.sprite = daltonStung;
    }

    /// <summary>
    /// Steps run in array order with one wait each, and a string that matches no case is skipped
    /// with no wait. The object must be the player or carry NPCScript, because the branch is chosen
    /// only by comparing with the player's GameObject.
    /// </summary>
    private IEnumerator Move(GameObject g, params string[] s)
    {

        if (g == playerTransform.gameObject)
        {
            PlayerController pc = g.GetComponent<PlayerController>();
            // inCutscene is cleared only after the whole list has run, so it stays set for the
            // coroutine's full run and stays set if the coroutine stops early.
            pc.inCutscene = true;
            int counter = 0;
            while (counter < s.Length)
            {
                // A move step waits 0.2 s and then faces the same way unless the next step repeats
                // it. Example {"Down","Down","Left"}: the first Down skips FaceDown, the second
                // faces down because Left follows, and the last step always faces.
                if (s[counter] == "Down")
                {
                    pc.MoveDown();
                    yield return new WaitForSeconds(0.2f);
                    if (counter + 1 < s.Length)
                    {
                        if (s[counter+1] != s[counter])
                        {
                            pc.FaceDown();
                        }
                    }
                    else
                    {
                        pc.FaceDown();
                    }
                }
                else if (s[counter] == "Left")
                {
                    pc.MoveLeft();
                    yield return new WaitForSeconds(0.2f);
                    if (counter + 1 < s.Length)
                    {
                        if (s[counter+1] != s[counter])
                        {
                            pc.FaceLeft();
                        }
                    }
                    else
                    {
                        pc.FaceLeft();
                    }
                }
                else if (s[counter] == "Up")
                {
                    pc.MoveUp();
                    yield return new WaitForSeconds(0.2f);
                    if (counter + 1 < s.Length)
                    {
                        if (s[counter+1] != s[counter])
                        {
                            pc.FaceUp();
                        }
                    }
                    else
                    {
                        pc.FaceUp();
                    }
                }
                else if (s[counter] == "Right")
                {
                    pc.MoveRight();
                    yield return new WaitForSeconds(0.2f);
                    if (counter + 1 < s.Length)
                    {
                        if (s[counter+1] != s[counter])
                        {
                            pc.FaceRight();
                        }
                    }
                    else
                    {
                        pc.FaceRight();
                    }
                }

                // This chain is a separate if from the move chain, but no string matches both
                // chains, so each step does one action. Face steps turn in place and hold 0.4 s,
                // the Fast variants hold 0.1 s.
                if (s[counter] == "FaceDown")
                {
                    pc.FaceDown();
                    yield return new WaitForSeconds(0.4f);
                }
                else if (s[counter] == "FaceLeft")
                {
                    pc.FaceLeft();
                    yield return new WaitForSeconds(0.4f);
                }
                else if (s[counter] == "FaceUp")
                {
                    pc.FaceUp();
                    yield return new WaitForSeconds(0.4f);
                }
                else if (s[counter] == "FaceRight")
                {
                    pc.FaceRight();
                    yield return new WaitForSeconds(0.4f);
                }
                else if (s[counter] == "FaceDownFast")
                {
                    pc.FaceDown();
                    yield return new WaitForSeconds(0.1f);
                }
                else if (s[counter] == "FaceLeftFast")
                {
                    pc.FaceLeft();
                    yield return new WaitForSeconds(0.1f);
                }
                else if (s[counter] == "FaceUpFast")
                {
                    pc.FaceUp();
                    yield return new WaitForSeconds(0.1f);
                }
                else if (s[counter] == "FaceRightFast")
                {
                    pc.FaceRight();
                    yield return new WaitForSeconds(0.1f);
                }
                else if (s[counter] == "Pause")
                {
                    // Calls the controller's own Pause and then holds for 0.2 s before the next
                    // step.
                    pc.Pause();
                    yield return new WaitForSeconds(0.2f);
                }

                counter++;
            }
            pc.inCutscene = false;
        }
        else
        {
            // NPC path: cutsceneMoving is set for the run and cleared at the end, but Random_Look
            // is turned off here and never turned back on by this method.
            NPCScript npc = g.GetComponent<NPCScript>();
            npc.cutsceneMoving = true;
            npc.Random_Look = false;
            int counter = 0;
            while (counter < s.Length)
            {
                // Same step rules as the player branch: move, wait 0.2 s, then face that way
                // unless the next step repeats the direction.
                if (s[counter] == "Down")
                {
                    npc.MoveDown();
                    yield return new WaitForSeconds(0.2f);
                    if (counter + 1 < s.Length)
                    {
                        if (s[counter+1] != s[counter])
                        {
                            npc.FaceDown();
                        }
                    }
                    else
                    {
                        npc.FaceDown();
                    }
                }
                else if (s[counter] == "Left")
                {
                    npc.MoveLeft();
                    yield return new WaitForSeconds(0.2f);
                    if (counter + 1 < s.Length)
                    {
                        if (s[counter+1] != s[counter])
                        {
                            npc.FaceLeft();
                        }
                    }
                    else
                    {
                        npc.FaceLeft();
                    }
                }
                else if (s[counter] == "Up")
                {
                    npc.MoveUp();
                    yield return new WaitForSeconds(0.2f);
                    if (counter + 1 < s.Length)
                    {
                        if (s[counter+1] != s[counter])
                        {
                            npc.FaceUp();
                        }
                    }
                    else
                    {
                        npc.FaceUp();
                    }
                }
                else if (s[counter] == "Right")
                {
                    npc.MoveRight();
                    yield return new WaitForSeconds(0.2f);
                    if (counter + 1 < s.Length)
                    {
                        if (s[counter+1] != s[counter])
                        {
                            npc.FaceRight();
                        }
                    }
                    else
                    {
                        npc.FaceRight();
                    }
                }

                // The face and Pause steps work as in the player branch. The two steps after them
                // exist only for NPCs.
                if (s[counter] == "FaceDown")
                {
                    npc.FaceDown();
                    yield return new WaitForSeconds(0.4f);
                }
                else if (s[counter] == "FaceLeft")
                {
                    npc.FaceLeft();
                    yield return new WaitForSeconds(0.4f);
                }
                else if (s[counter] == "FaceUp")
                {
                    npc.FaceUp();
                    yield return new WaitForSeconds(0.4f);
                }
                else if (s[counter] == "FaceRight")
                {
                    npc.FaceRight();
                    yield return new WaitForSeconds(0.4f);
                }
                else if (s[counter] == "FaceDownFast")
                {
                    npc.FaceDown();
                    yield return new WaitForSeconds(0.1f);
                }
                else if (s[counter] == "FaceLeftFast")
                {
                    npc.FaceLeft();
                    yield return new WaitForSeconds(0.1f);
                }
                else if (s[counter] == "FaceUpFast")
                {
                    npc.FaceUp();
                    yield return new WaitForSeconds(0.1f);
                }
                else if (s[counter] == "FaceRightFast")
                {
                    npc.FaceRight();
                    yield return new WaitForSeconds(0.1f);
                }
                else if (s[counter] == "Pause")
                {
                    npc.Pause();
                    yield return new WaitForSeconds(0.2f);
                }

                else if (s[counter] == "ZanaPunch")
                {
                    // The struck NPC is always spawnedTownsfolkObj[28], so that slot must hold a
                    // spawned object with NPCScript. The mover punches, and 0.3 s later the camera
                    // shakes, the punch sound plays and the target shakes.
                    NPCScript npc2 = spawnedTownsfolkObj[28].GetComponent<NPCScript>();
                    npc.ZanaPunch();
                    yield return new WaitForSeconds(0.3f);
                    Camera.main.SendMessage("ScreenShake");
                    audio.PlayOneShot(punchSound, MenuScript.soundEffectsVolume);
                    npc2.Shake();
                }

                else if (s[counter] == "Kiss")
                {
                    // The mover faces right before the kiss animation, with 0.1 s waits around it.
                    npc.FaceRight();
                    yield return new WaitForSeconds(0.1f);
                    npc.Kiss();
                    yield return new WaitForSeconds(0.1f);
                }

                counter++;
            }
            npc.cutsceneMoving = false;
        }
    }


    
    /// <summary>
    /// StartCoroutine runs the coroutine until its first yield, and SetWinter2 yields only at its
    /// end, so all retiling finishes before this call returns.
    /// </summary>
    private void SetWinter()
    {
        StartCoroutine(SetWinter2());
    }

    private IEnumerator SetWinter2()
    {
        print("SetWinter");
        borderTrees.SetWinter();
        // The particle object shown follows the season field, not the method called, so season
        // must be set first. A value outside 0–3 hides all four.
        for (int q = 0; q < 4; q++)
        {
            if (q == season)
            {
                seasonParticleObj[q].SetActive(true);
            }
            else
            {
                seasonParticleObj[q].SetActive(false);
            }
        }

        // The house array is scanned through 40 slots and the tree array through 30 below; empty
        // slots are skipped and each live object gets the same message.
        for (int q = 0; q < 40; q++)
        {
            if (townsfolkHouseObj[q] != null)
            {
                townsfolkHouseObj[q].SendMessage("SetWinter");
            }
        }

        for (int q = 0; q < 30; q++)
        {
            if (spawnedTreeObj[q] != null)
            {
                spawnedTreeObj[q].SendMessage("SetWinter");
            }
        }


        // The grid samples 50×50 points 0.1 apart: x runs from -2.4 to 2.5, and y from -2.5 to 2.4
        // minus 0.05. With x=0 and y=0 the point is (-2.4, -2.55).
        float worldX = -2.4f;
        float worldY = -2.5f;
        int y = 0;
        int x = 0;
        
        // Exactly one of the three grass layer objects is left active.
        tilemapGrassObj.SetActive(false);
        tilemapGrassWinterObj.SetActive(true);
        tilemapGrassAutumnObj.SetActive(false);


        y = 0;
        while (y < 50)
        {
            x = 0;
            while (x < 50)
            {

                // Cells are found through tilemapElevationEdges1 and used as-is on every other
                // tilemap, so all these tilemaps must share the same cell layout.
                Vector3Int tilePos = tilemapElevationEdges1.WorldToCell(new Vector3(worldX + (x * 0.1f), worldY + (y * 0.1f), 0) - new Vector3(0f, 0.05f, 0f));


                if (tilemapFlooring.HasTile(tilePos))
                {
                    // Flooring tiles 0 and 4 become tile 3; other floor tiles are not changed.
                    if (tilemapFlooring.GetTile(tilePos) == flooringTile[0] || tilemapFlooring.GetTile(tilePos) == flooringTile[4])
                    {
                        tilemapFlooring.SetTile(tilePos, flooringTile[3]);
                    }
                }


                // HasTile keeps empty cells empty. Every present tile on the layer is replaced by
                // the one winter tile, whatever tile it held before.
                if (tilemapElevationEdges1.HasTile(tilePos))
                {
                    tilemapElevationEdges1.SetTile(tilePos, elevatedEdge1Winter);
                }

                if (tilemapElevationEdges2.HasTile(tilePos))
                {
                    tilemapElevationEdges2.SetTile(tilePos, elevatedEdge2Winter);
                }

                if (tilemapElevationHeight1.HasTile(tilePos))
                {
                    tilemapElevationHeight1.SetTile(tilePos, elevatedHeight1Winter);
                }

                if (tilemapElevationHeight2.HasTile(tilePos))
                {
                    tilemapElevationHeight2.SetTile(tilePos, elevatedHeight2Winter);
                }

                if (tilemapStairs.HasTile(tilePos))
                {
                    tilemapStairs.SetTile(tilePos, stairDirtTileWinter);
                }

                if (tilemapWater.HasTile(tilePos))
                {
                    tilemapWater.SetTile(tilePos, waterTileWinter);
                }

                if (tilemapFence.HasTile(tilePos))
                {
                    tilemapFence.SetTile(tilePos, tileFenceWinter);
                }

                x += 1;
            }
            y += 1;
        }
        // This is the only yield; it exists so the method can be a coroutine and does not spread
        // the work over frames.
        yield return null;
    }



    /// <summary>
    /// Like SetWinter, this finishes all its work during StartCoroutine because the coroutine only
    /// yields at its end.
    /// </summary>
    private void SetSpring()
    {
        StartCoroutine(SetSpring2());
    }

    private IEnumerator SetSpring2()
    {
        print("SetSpring");
        // Trees, houses and the border use their SetNormal path to leave winter or autumn.
        borderTrees.SetNormal();
        for (int q = 0; q < 4; q++)
        {
            if (q == season)
            {
                seasonParticleObj[q].SetActive(true);
            }
            else
            {
                seasonParticleObj[q].SetActive(false);
            }
        }

        for (int q = 0; q < 40; q++)
        {
            if (townsfolkHouseObj[q] != null)
            {
                townsfolkHouseObj[q].SendMessage("SetNormal");
            }
        }

        for (int q = 0; q < 30; q++)
        {
            if (spawnedTreeObj[q] != null)
            {
                spawnedTreeObj[q].SendMessage("SetNormal");
            }
        }


        float worldX = -2.4f;
        float worldY = -2.5f;
        int y = 0;
        int x = 0;
        

        // The plain grass layer is shown and both seasonal grass layers are hidden.
        tilemapGrassObj.SetActive(true);
        tilemapGrassWinterObj.SetActive(false);
        tilemapGrassAutumnObj.SetActive(false);
        
        y = 0;
        while (y < 50)
        {
            x = 0;
            while (x < 50)
            {

                Vector3Int tilePos = tilemapElevationEdges1.WorldToCell(new Vector3(worldX + (x * 0.1f), worldY + (y * 0.1f), 0) - new Vector3(0f, 0.05f, 0f));


                if (tilemapFlooring.HasTile(tilePos))
                {
                    // Only flooring tile 3 is changed back to tile 0; tile 4 is left in place.
                    if (tilemapFlooring.GetTile(tilePos) == flooringTile[3])
                    {
                        tilemapFlooring.SetTile(tilePos, flooringTile[0]);
                    }
                }


                if (tilemapElevationEdges1.HasTile(tilePos))
                {
                    tilemapElevationEdges1.SetTile(tilePos, elevatedEdge1);
                }

                if (tilemapElevationEdges2.HasTile(tilePos))
                {
                    tilemapElevationEdges2.SetTile(tilePos, elevatedEdge2);
                }

                if (tilemapElevationHeight1.HasTile(tilePos))
                {
                    tilemapElevationHeight1.SetTile(tilePos, elevatedTile1);
                }

                if (tilemapElevationHeight2.HasTile(tilePos))
                {
                    tilemapElevationHeight2.SetTile(tilePos, elevatedTile2);
                }

                if (tilemapStairs.HasTile(tilePos))
                {
                    tilemapStairs.SetTile(tilePos, stairDirtTile);
                }

                if (tilemapWater.HasTile(tilePos))
                {
                    tilemapWater.SetTile(tilePos, waterTile);
                }

                if (tilemapFence.HasTile(tilePos))
                {
                    tilemapFence.SetTile(tilePos, tileFence);
                }

                x += 1;
            }
            y += 1;
        }
        yield return null;
    }

    private void SetAutumn()
    {
        // As with the other seasons, the work completes during StartCoroutine.
        StartCoroutine(SetAutumn2());
    }

    private IEnumerator SetAutumn2()
    {
        print("SetAutumn");
        borderTrees.SetAutumn();
        // As in the other seasons, the particle shown depends on the season field.
        for (int q = 0; q < 4; q++)
        {
            if (q == season)
            {
                seasonParticleObj[q].SetActive(true);
            }
            else
            {
                seasonParticleObj[q].SetActive(false);
            }
        }

        for (int q = 0; q < 40; q++)
        {
            if (townsfolkHouseObj[q] != null)
            {
                townsfolkHouseObj[q].SendMessage("SetAutumn");
            }
        }

        for (int q = 0; q < 30; q++)
        {
            if (spawnedTreeObj[q] != null)
            {
                spawnedTreeObj[q].SendMessage("SetAutumn");
            }
        }

        float worldX = -2.4f;
        float worldY = -2.5f;
        int y = 0;
        int x = 0;
        
        tilemapGrassObj.SetActive(false);
        tilemapGrassWinterObj.SetActive(false);
        tilemapGrassAutumnObj.SetActive(true);
        
        
        y = 0;
        while (y < 50)
        {
            x = 0;
            while (x < 50)
            {

                Vector3Int tilePos = tilemapElevationEdges1.WorldToCell(new Vector3(worldX + (x * 0.1f), worldY + (y * 0.1f), 0) - new Vector3(0f, 0.05f, 0f));


                if (tilemapFlooring.HasTile(tilePos))
                {
                    // Flooring tiles 0 and 3 become tile 4, so this works whether the floor is in
                    // its normal or winter state.
                    if (tilemapFlooring.GetTile(tilePos) == flooringTile[0] || tilemapFlooring.GetTile(tilePos) == flooringTile[3])
                    {
                        tilemapFlooring.SetTile(tilePos, flooringTile[4]);
                    }
                }


                if (tilemapElevationEdges1.HasTile(tilePos))
                {
                    tilemapElevationEdges1.SetTile(tilePos, elevatedEdge1Autumn);
                }

                if (tilemapElevationEdges2.HasTile(tilePos))
                {
                    tilemapElevationEdges2.SetTile(tilePos, elevatedEdge2Autumn);
                }

                if (tilemapElevationHeight1.HasTile(tilePos))
                {
                    tilemapElevationHeight1.SetTile(tilePos, elevatedHeight1Autumn);
                }

                if (tilemapElevationHeight2.HasTile(tilePos))
                {
                    tilemapElevationHeight2.SetTile(tilePos, elevatedHeight2Autumn);
                }

                if (tilemapStairs.HasTile(tilePos))
                {
                    tilemapStairs.SetTile(tilePos, stairDirtTileAutumn);
                }

                if (tilemapWater.HasTile(tilePos))
                {
                    tilemapWater.SetTile(tilePos, waterTileAutumn);
                }

                if (tilemapFence.HasTile(tilePos))
                {
                    // Autumn sets fences to the same tileFence used by SetSpring, not a separate
                    // autumn tile.
                    tilemapFence.SetTile(tilePos, tileFence);
                }

                x += 1;
            }
            y += 1;
        }
        yield return null;
    }

    
    /// <summary>
    /// A null object is ignored. Unlike Move, this works on any object with a FaceDown receiver and
    /// does not wait.
    /// </summary>
    private void FaceDown(GameObject g)
    {
        if (g != null)
        {
            g.SendMessage("FaceDown");
        }
    }

    private void FaceLeft(GameObject g)
    {
        if (g != null)
        {
            g.SendMessage("FaceLeft");
        }
    }

    private void FaceUp(GameObject g)
    {
        if (g != null)
        {
            g.SendMessage("FaceUp");
        }
    }

    private void FaceRight(GameObject g)
    {
        if (g != null)
        {
            g.SendMessage("FaceRight");
        }
    }

    /// <summary>
    /// Pasture i owns four consecutive pastureAnimal slots starting at i*4; for example, i=2 covers
    /// slots 8 to 11. Each non-zero slot is cleared with a 1-in-10 chance, since the int
    /// Random.Range excludes its upper bound and gives 0 to 9.
    /// </summary>
    private void AnimalsMightRunAway(int i)
    {
        for (int q = 0; q < 4; q++)
        {
            if (pastureAnimal[(i * 4) + q] != 0)
            {
                if (Random.Range(0, 10) == 0)
                {
                    pastureAnimal[(i * 4) + q] = 0;
                }
            }
        }
    }

    /// <summary>
    /// Checks points on a ring around a 6×4 block anchored at spawnedAnimalObj[i]. The top and
    /// bottom rows give 8 points each and the two side columns give 4 each, 24 in all. A result of
    /// 22 or more hits returns true, so up to two gaps are allowed.
    /// </summary>
    private bool PastureSurroundedByFence(int i)
    {
        float worldX = spawnedAnimalObj[i].transform.position.x;
        float worldY = spawnedAnimalObj[i].transform.position.y;
        int b = 0;

        for (int q = -1; q < 4 + 1; q++)
        {
            for (int w = -1; w < 6 + 1; w++)
            {
                if (w == -1 || w == 6 || q == -1 || q == 4)
                {
                    // Only border points of the loop are tested. Each point is shifted down by
                    // 0.05, the same offset the season code uses when sampling tiles.
                    Vector2 blockPos = new Vector2(worldX + (w * 0.1f), worldY + (q * 0.1f) - 0.05f);

                    // A zero direction and zero distance make the raycast test only the given
                    // point against the literal layer mask.
                    RaycastHit2D hit3 = Physics2D.Raycast(blockPos, Vector2.zero, 0f, 4194304);
                    if (hit3)
                    {
                        b++;
                    }
                }
            }
        }

        if (b >= 22)
        {
            return true;
        }

        return false;
    }

    /// <summary>
    /// The index range picks the species: 0–2, 3–5, 6–8, and 9 and above. The level then adds 50 at
    /// 10 or more, or 100 at 25 or more. Example: index 7 at level 12 gives 2+50=52, which is
    /// "Oinky Pig".
    /// </summary>
    string GetFarmAnimalName(int index)
    {
        int whichAnimal = 0;

        if (index < 3)
        {
            whichAnimal = 0;
        }
        else if (index < 6)
        {
            whichAnimal = 1;
        }
        else if (index < 9)
        {
            whichAnimal = 2;
        }
        else
        {
            whichAnimal = 3;
        }

        if (farmAnimalLevel[index] >= 25)
        {
            whichAnimal += 100;
        }
        else if (farmAnimalLevel[index] >= 10)
        {
            whichAnimal += 50;
        }


        string s = string.Empty;
        // Species 0–3 plus an offset of 0, 50 or 100 always lands on one of these twelve cases, so
        // the empty default is not reached for a valid index.
        switch (whichAnimal)
        {
            case 0:
                s = "Chicken";
                break;
            case 1:
                s = "Cow";
                break;
            case 2:
                s = "Pig";
                break;
            case 3:
                s = "Sheep";
                break;
            case 50:
                s = "Squire Chicken";
                break;
            case 51:
                s = "Lady Cow";
                break;
            case 52:
                s = "Oinky Pig";
                break;
            case 53:
                s = "Candy Sheep";
                break;
            case 100:
                s = "King Chicken";
                break;
            case 101:
                s = "Queen Cow";
                break;
            case 102:
                s = "Abyssal Pig";
                break;
            case 103:
                s = "Black Sheep";
                break;
        }
        return s;
    }

    
    /// <summary>
    /// Starts 0.2 above pos and lowers the camera by 0.005 per step until its y is no longer above
    /// pos.y, which takes about 40 steps. Following stays off when this ends, so the caller must
    /// turn it back on.
    /// </summary>
    private IEnumerator FocusCameraOnPos(Vector3 pos)
    {
        CameraScript.followingPlayer = false;
        Camera.main.transform.position = new Vector3(pos.x, pos.y + 0.2f, -5f);
        yield return new WaitForSeconds(0.2f);
        while (Camera.main.transform.position.y > pos.y)
        {
            Camera.main.transform.position = new Vector3(Camera.main.transform.position.x, Camera.main.transform.position.y - 0.005f, -5f);
            yield return new WaitForSeconds(0.0075f);
        }
    }

    /// <summary>
    /// MoveTowards snaps exactly onto endPos once it is within 0.002, so the exact comparison ends
    /// the loop. Example: a 0.5-unit pan takes 250 steps. Camera following is left off.
    /// </summary>
    private IEnumerator PanCamera(Vector3 startPos, Vector3 endPos)
    {
        CameraScript.followingPlayer = false;
        Camera.main.transform.position = startPos;
        while (Camera.main.transform.position != endPos)
        {
            Camera.main.transform.position = Vector3.MoveTowards(Camera.main.transform.position, endPos, 0.002f);
            yield return new WaitForSeconds(0.01f);
        }
    }

    /// <summary>
    /// Sets interacting but never clears it, so the caller must reset it. The object must have a
    /// BoxCollider2D, because its size gives the centre point that the camera rises to over 0.3
    /// units.
    /// </summary>
    private IEnumerator PanCameraAroundObj(GameObject g)
    {
        interacting = true;
        print("PanCameraAroundObj   interacting: " + interacting);
        bool lightwasEnabled = false;
        // The daylight state is saved so it can be restored afterwards. Indoors the light is never
        // switched on, and the later SetActive(false) changes nothing.
        if (dayLightObj.activeSelf)
        {
            lightwasEnabled = true;
        }
        else
        {
            if (!isIndoor)
            {
                dayLightObj.SetActive(true);
            }
            lightwasEnabled = false;
        }

        BoxCollider2D bc = g.GetComponent<BoxCollider2D>();

        // The centre is the transform position plus half the collider size on each axis, with z
        // fixed at -5 like all the camera positions here.
        Vector3 targetPos = new Vector3(g.transform.position.x + (bc.size.x / 2f), g.transform.position.y + (bc.size.y / 2f), -5f);

        CameraScript.followingPlayer = false;
        Vector3 startPos = new Vector3(targetPos.x, targetPos.y - 0.3f, -5f);
        Vector3 endPos = new Vector3(targetPos.x, targetPos.y, -5f);

        Camera.main.transform.position = startPos;
        yield return new WaitForSeconds(0.1f);
        FadeInFast();
        // At 0.002 per step the 0.3-unit rise takes about 150 steps. MoveTowards ends exactly on
        // endPos, so the y comparison stops the loop.
        while (Camera.main.transform.position.y < endPos.y)
        {

            Camera.main.transform.position = Vector3.MoveTowards(Camera.main.transform.position, endPos, 0.002f);
            yield return new WaitForSeconds(0.01f);
        }
        yield return new WaitForSeconds(1f);
        FadeOutFast();
        yield return new WaitForSeconds(0.3f);
        // While the screen is faded out, the camera is placed 0.4 above the player and following
        // is turned back on, so the jump is hidden.
        Camera.main.transform.position = new Vector3(playerTransform.position.x, playerTransform.position.y + 0.4f, -5f);
        CameraScript.followingPlayer = true;
        

        if (!lightwasEnabled)
        {
            dayLightObj.SetActive(false);
        }
        yield return new WaitForSeconds(0.35f);
        FadeInFast();

        yield return new WaitForSeconds(0.15f);

        // The location panel is shown only when a town name is set.
        if (MenuScript.townName != string.Empty)
        {
            ShowLocationPanel(MenuScript.townName);
        }

        CloseDoorBehindPlayer();

        // The Unity object check skips a missing or destroyed companion. The companion is moved
        // onto the player and its last position is updated.
        if (hangingOut && hangOutObj)
        {
            hangOutObj.transform.position = playerTransform.position;
            hangOutObj.SendMessage("LastPosition", playerTransform.position);
        }

        print("PanCameraAroundObj2   interacting: " + interacting);
    }
    

    /// <summary>
    /// Same sequence as PanCameraAroundObj, except that daylight is turned on even indoors, the
    /// step is 5*Time.deltaTime so speed follows the frame rate, and the waits are shorter. At 60
    /// fps each step is about 0.083, so the 0.3 rise takes about four steps.
    /// </summary>
    private IEnumerator PanCameraAroundObjFast(GameObject g)
    {
        interacting = true;
        print("PanCameraAroundObj   interacting: " + interacting);
        bool lightwasEnabled = false;
        if (dayLightObj.activeSelf)
        {
            lightwasEnabled = true;
        }
        else
        {
            dayLightObj.SetActive(true);
            lightwasEnabled = false;
        }

        BoxCollider2D bc = g.GetComponent<BoxCollider2D>();

        Vector3 targetPos = new Vector3(g.transform.position.x + (bc.size.x / 2f), g.transform.position.y + (bc.size.y / 2f), -5f);

        CameraScript.followingPlayer = false;
        Vector3 startPos = new Vector3(targetPos.x, targetPos.y - 0.3f, -5f);
        Vector3 endPos = new Vector3(targetPos.x, targetPos.y, -5f);

        Camera.main.transform.position = startPos;
        yield return new WaitForSeconds(0.1f);
        FadeInFast();
        while (Camera.main.transform.position.y < endPos.y)
        {

            Camera.main.transform.position = Vector3.MoveTowards(Camera.main.transform.position, endPos, 5 * Time.deltaTime);
            yield return new WaitForSeconds(0.01f);
        }
        yield return new WaitForSeconds(0.5f);
        FadeOutFast();
        yield return new WaitForSeconds(0.3f);
        Camera.main.transform.position = new Vector3(playerTransform.position.x, playerTransform.position.y + 0.4f, -5f);

        CameraScript.followingPlayer = true;

        if (!lightwasEnabled)
        {
            dayLightObj.SetActive(false);
        }
        yield return new WaitForSeconds(0.15f);
        FadeInFast();

        yield return new WaitForSeconds(0.15f);

        if (MenuScript.townName != string.Empty)
        {
            ShowLocationPanel(MenuScript.townName);
        }

        CloseDoorBehindPlayer();

        if (hangingOut && hangOutObj)
        {
            hangOutObj.transform.position = playerTransform.position;
            hangOutObj.SendMessage("LastPosition", playerTransform.position);
        }

        print("PanCameraAroundObj2   interacting: " + interacting);
    }

    
    private void AddIngredient(int id)
    {
        // The sound plays even when all nine slots are full and the id is not stored.
        audio.PlayOneShot(addIngredientSound, MenuScript.soundEffectsVolume);
        for (int q = 0; q < 9; q++)
        {
            // A value of 0 marks an empty slot, so the id goes into the first gap. An id of 0
            // would leave the array unchanged.
            if (activeIngredients[q] == 0)
            {
                activeIngredients[q] = id;
                break;
            }
        }

        RefreshActiveIngredients();
    }

    /// <summary>
    /// Clears only the first slot holding id, so duplicates stay. Gaps are not closed up, and
    /// RefreshActiveIngredients is not called here, so the caller must refresh the display.
    /// </summary>
    private void RemoveSpecificIngredient(int id)
    {
        for (int q = 0; q < 9; q++)
        {
            if (activeIngredients[q] == id)
            {
                activeIngredients[q] = 0;
                break;
            }
        }
    }
    
    /// <summary>
    /// With a=0, buttons 3, 4 and 6 get Horizontal automatic navigation. Any other value links them
    /// explicitly as 3↔4↔6 with no wrap at the ends. The struct is copied from the button first, so
    /// its up and down targets are kept.
    /// </summary>
    private void SetNavigationForTopInventoryButtons(int a)
    {
        UnityEngine.UI.Navigation navigation;
        Button b;
        if (a == 0)
        {
            for (int q = 0; q < 10; q++)
            {
                b = inventoryTopButton[q].GetComponent<Button>();

                if (q == 3 || q == 4 || q == 6)
                {
                    navigation = b.navigation;
                    navigation.mode = UnityEngine.UI.Navigation.Mode.Horizontal;
                    b.navigation = navigation;
                }
            }
        }
        else
        {
            for (int q = 0; q < 10; q++)
            {
                b = inventoryTopButton[q].GetComponent<Button>();

                if (q == 3)
                {
                    navigation = b.navigation;
                    navigation.mode = UnityEngine.UI.Navigation.Mode.Explicit;
                    navigation.selectOnLeft = null;
                    navigation.selectOnRight = inventoryTopButton[4].GetComponent<Button>();
                    b.navigation = navigation;
                }
                else if (q == 4)
                {
                    navigation = b.navigation;
                    navigation.mode = UnityEngine.UI.Navigation.Mode.Explicit;
                    navigation.selectOnLeft = inventoryTopButton[3].GetComponent<Button>();
                    navigation.selectOnRight = inventoryTopButton[6].GetComponent<Button>();
                    b.navigation = navigation;
                }
                else if (q == 6)
                {
                    navigation = b.navigation;
                    navigation.mode = UnityEngine.UI.Navigation.Mode.Explicit;
                    navigation.selectOnLeft = inventoryTopButton[4].GetComponent<Button>();
                    navigation.selectOnRight = null;
                    b.navigation = navigation;
                }
            }
        }
    }

    private void AddIngredientMenu(GameObject g)
    {
        audio.PlayOneShot(clickSound, MenuScript.soundEffectsVolume);

        menuInventory.SetActive(true);

        // The arrow sits 0.01 right of and 0.1 above g, with z set from that y times 0.001. For
        // example, y=1.0 gives arrow y 1.1 and z 0.0011.
        verticalArrow.transform.position = new Vector3(g.transform.position.x + 0.01f, g.transform.position.y + 0.1f, ((g.transform.position.y + 0.1f) * 0.001f));

        verticalArrow.SetActive(true);

        // Only top buttons 3, 4 and 6 stay visible, and main buttons 0 to 4 are made
        // non-interactive while an ingredient is being picked.
        for (int a = 0; a < 10; a++)
        {
            if (a == 3 || a == 4 || a == 6)
            {
            }
            else
            {
                inventoryTopButton[a].SetActive(false);
            }

            if (a < 5)
            {
                mainButton[a].interactable = false;
            }
        }

        // Explicit navigation keeps the controller moving only among the three visible buttons,
        // and button 3 is selected first.
        SetNavigationForTopInventoryButtons(1);

        SetButton(inventoryTopButton[3].gameObject);
        
        addingIngredient = true;

        Camera.main.SendMessage("SetTarget", g.transform);
    }

    private void RefreshTopMenu()
    {
        // AddDayEXP is called with 0 so its display updates without adding experience.
        AddDayEXP(0);
        // Days are counted as week*7+day; for example, week 2 and day 3 gives "Day 17".
        txtDaysPlayed.text = "Day " + ((week * 7) + day) + " of " + GetSeasonName(season);
        txtDayOfWeek.text = GetDayName(day);
    }

    private void RemoveDewdrops(int a)
    {
        // The balance is not checked here, so the caller must make sure the player has enough. The
        // spend is also counted toward personal goals.
        actualDew -= a;
        AddToPersonalGoals("Spend_Dewdrops", a);
        RefreshDew();
    }

    private void AddDewdrops(int a)
    {
        // Besides the current balance, dewdropsEarned keeps a running total that spending does not
        // lower. The same amount is also passed to AddItem under id 999.
        audio.PlayOneShot(dewdropSound, MenuScript.soundEffectsVolume);
        actualDew += a;
        dewdropsEarned += a;
        AddToPersonalGoals("Dewdrops", a);
        RefreshDew();
        AddItem(999, a);
    }
    
}
