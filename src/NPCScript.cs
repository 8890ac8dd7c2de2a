/*
 * Drives a townsfolk, NPC or farm animal character that faces directions, plays emotes and tool
 * animations, and walks toward a target point held in pos in 0.1-unit steps. Update moves the
 * transform toward pos with MoveTowards and keeps z tied to y (z = y × 0.001). Random_Look decides
 * which Update branch runs and whether the RandomLooking coroutine may turn the character.
 * RandomLooking is started from OnEnable: it waits a random time, picks a facing, and sometimes
 * tries a one-step move, a fishing attempt or a dance. LastPosition sets the destination and
 * passes this object's old position to its follower, so a chain of followers trails one step
 * behind.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using System;

public class NPCScript : MonoBehaviour
{
    /// <summary>
    /// isGobby and isNPC both keep a character out of random walking, fishing and dancing, and out
    /// of Update's idle-walk branch. isFarmAnimal makes OnDisable choose a sprite sheet from the
    /// object's name.
    /// </summary>
    public bool isGobby, isNPC, isFarmAnimal;

    public GameObject fishingPoleObj, axeObj, pickAxeObj, bugNetObj, exclaObj, wantObj, headChicken;

    enum skills { Combat, Woodcutting = 0, Mining, Fishing, Cooking };

    /// <summary>
    /// Set by BeginHangout. While it is set, Update copies PlayerController.speed and replays the
    /// facing clip whenever movingDir changes.
    /// </summary>
    bool hangingOut;
    public bool emptyNPC, isPlayer;

    Sprite[] subSprites;

    /// <summary>
    /// Name of the current tool emote. For the object named Dudley, OnEnable and OnDisable clear it
    /// when it holds one of the four tool emote names.
    /// </summary>
    string emoteType = string.Empty;
    bool emoting;

    /// <summary>
    /// Next character in a follow chain. LastPosition hands it this object's current position
    /// before this object starts its own step.
    /// </summary>
    public GameObject follower;
    public Transform target;
    /// <summary>
    /// When true, RandomLooking may turn the character, and Update walks only characters that are
    /// neither isGobby nor isNPC. The face, emote and hangout methods clear it so scripted movement
    /// takes over.
    /// </summary>
    public bool isAnimated, Random_Look;

    public Animator animator;

    /// <summary>
    /// Target in the XY plane that Update walks the transform toward. Writing it is how every move,
    /// face and stop method steers the character.
    /// </summary>
    Vector2 pos;
    /// <summary>
    /// Facing code shared by all methods: 0 down, 1 left, 2 up, 3 right. The -1 set by BeginHangout
    /// matches no case.
    /// </summary>
    int movingDir;
    /// <summary>
    /// Set by LastPosition when a step starts and cleared on arrival at pos. RandomLooking skips
    /// its turn while this is true.
    /// </summary>
    bool moving;

    NPCScript followerNPCScript;
    public bool cutsceneMoving, fastRandomLook;

    /// <summary>
    /// Base walking speed. Update multiplies it by 0.9 and resets it to 0.55 whenever the character
    /// is not hanging out.
    /// </summary>
    float speed = 0.55f;

    /// <summary>
    /// Facing whose look clip was last played. Update and UpdateNPC replay a clip only when
    /// movingDir differs from it.
    /// </summary>
    int lastDir;

    bool needToChange;

    SpriteRenderer r;
    string spriteName;

    public ReSkinAnimation reSkinAnimation;

    private void OnEnable()
    {
        // For Dudley, a tool emote left from before the object was disabled is dropped and every
        // tool prop is hidden, so he comes back idle with random looking on.
        if(this.gameObject.name == "Dudley")
        {
            if(emoteType == "Fishing" || emoteType == "Mining" || emoteType == "Woodcutting" || emoteType == "捕虫")
            {
                emoteType = string.Empty;
                emoting = false;
                Random_Look = true;
            }
            fishingPoleObj.SetActive(false);
            axeObj.SetActive(false);
            pickAxeObj.SetActive(false);
            bugNetObj.SetActive(false);
        }

        // Snaps the follower onto this character and caches its NPCScript, which LastPosition
        // calls when it passes positions down the chain.
        if (follower)
        {
            follower.transform.position = this.transform.position;
            followerNPCScript = follower.GetComponent<NPCScript>();
        }

        // Resets the destination to the current spot so Update does not walk back to a stale
        // target.
        pos = transform.position;

        // RandomLooking is started only here. A character enabled with Random_Look false gets no
        // loop, even if Random_Look is set true later, until it is enabled again.
        if (Random_Look)
        {
            StartCoroutine(RandomLooking());
        }

        // A single UpdateNPC pass sets z from y, plays the facing clip if movingDir differs from
        // lastDir, and takes one step toward pos.
        UpdateNPC();
    }

    void OnDisable()
    {
        if (isFarmAnimal)
        {
            // The object's name must parse as an integer slot, or int.Parse throws. Slots 0–2 map
            // to chicken, 3–5 to cow, 6–8 to pig and 9–11 to sheep; any other slot leaves
            // spriteSheetName unchanged.
            int slot = int.Parse(this.gameObject.name);

            // The level picks the tier: 25 or more uses the " 2" sheet, 10–24 the " 1" sheet, and
            // below 10 the base sheet. Example: slot 4 at level 12 fails >= 25, passes >= 10, and
            // gets "Cow 1". ReSkinAnimation loads its sheet from this name in its OnEnable.
            if (GameScript.farmAnimalLevel[slot] >= 25)
            {
                if (slot == 0 || slot == 1 || slot == 2)
                {
                    reSkinAnimation.spriteSheetName = "Chicken 2";
                }
                else if (slot == 3 || slot == 4 || slot == 5)
                {
                    reSkinAnimation.spriteSheetName = "Cow 2";
                }
                else if (slot == 6 || slot == 7 || slot == 8)
                {
                    reSkinAnimation.spriteSheetName = "Pig 2";
                }
                else if (slot == 9 || slot == 10 || slot == 11)
                {
                    reSkinAnimation.spriteSheetName = "Sheep 2";
                }
            }
            else if (GameScript.farmAnimalLevel[slot] >= 10)
            {
                if (slot == 0 || slot == 1 || slot == 2)
                {
                    reSkinAnimation.spriteSheetName = "Chicken 1";
                }
                else if (slot == 3 || slot == 4 || slot == 5)
                {
                    reSkinAnimation.spriteSheetName = "Cow 1";
                }
                else if (slot == 6 || slot == 7 || slot == 8)
                {
                    reSkinAnimation.spriteSheetName = "Pig 1";
                }
                else if (slot == 9 || slot == 10 || slot == 11)
                {
                    reSkinAnimation.spriteSheetName = "Sheep 1";
                }
            }
            else
            {
                if (slot == 0 || slot == 1 || slot == 2)
                {
                    reSkinAnimation.spriteSheetName = "Chicken";
                }
                else if (slot == 3 || slot == 4 || slot == 5)
                {
                    reSkinAnimation.spriteSheetName = "Cow";
                }
                else if (slot == 6 || slot == 7 || slot == 8)
                {
                    reSkinAnimation.spriteSheetName = "Pig";
                }
                else if (slot == 9 || slot == 10 || slot == 11)
                {
                    reSkinAnimation.spriteSheetName = "Sheep";
                }
            }
        }

        // Same Dudley reset as in OnEnable, so the tool props are hidden on both sides of a
        // disable.
        if (this.gameObject.name == "Dudley")
        {
            if (emoteType == "Fishing" || emoteType == "Mining" || emoteType == "Woodcutting" || emoteType == "捕虫")
            {
                emoteType = string.Empty;
                emoting = false;
                Random_Look = true;
            }
            fishingPoleObj.SetActive(false);
            axeObj.SetActive(false);
            pickAxeObj.SetActive(false);
            bugNetObj.SetActive(false);
        }
    }

    /// <summary>
    /// InitWant, InitDrop and InitNormal choose which indicator shows: wantObj only, exclaObj only,
    /// or neither.
    /// </summary>
    void InitWant()
    {
        exclaObj.SetActive(false);
        wantObj.SetActive(true);
    }

    void InitDrop()
    {
        exclaObj.SetActive(true);
        wantObj.SetActive(false);
    }

    void InitNormal()
    {
        exclaObj.SetActive(false);
        wantObj.SetActive(false);
    }

    void EnableChicken()
    {
        headChicken.SetActive(true);
    }

    void DisableChicken()
    {
        headChicken.SetActive(false);
    }

    /// <summary>
    /// Sets both the destination and the transform, so the character jumps there and Update has
    /// nothing to walk.
    /// </summary>
    void SetPos(Vector3 p)
    {
        pos = p;
        this.transform.position = p;
    }

    /// <summary>
    /// Turns off the collider, random looking and parenting so the character can follow freely. A
    /// movingDir of -1 makes Update replay the facing clip once the first real direction arrives,
    /// because lastDir will then differ.
    /// </summary>
    void BeginHangout()
    {
        movingDir = -1;
        hangingOut = true;
        GetComponent<BoxCollider2D>().enabled = false;
        Random_Look = false;
        this.transform.parent = null;
    }

    /// <summary>
    /// Restores the collider and random looking. Hangout speed stays until the next Update resets
    /// it to 0.55.
    /// </summary>
    void StopHangout()
    {
        print("STOP HANGOUT");
        hangingOut = false;
        GetComponent<BoxCollider2D>().enabled = true;
        Random_Look = true;
        animator.SetBool("isRunning", false);
    }

    void AddEXP(string n, int exp)
    {
        skills skil = (skills)Enum.Parse(typeof(skills), n);
        skil += exp;
        print(skil);
    }

    void Touch()
    {
        isAnimated = false;
        Random_Look = false;
        animator.Play("Disappear");
    }

    /// <summary>
    /// Replays the look clip for the current movingDir without changing it. A value outside 0–3
    /// plays nothing.
    /// </summary>
    public void Pause()
    {
        if (movingDir == 0)
        {
            animator.Play("Look_Down");
        }
        else if (movingDir == 1)
        {
            animator.Play("Look_Left");
        }
        else if (movingDir == 2)
        {
            animator.Play("Look_Up");
        }
        else if (movingDir == 3)
        {
            animator.Play("Look_Right");
        }
    }

    /// <summary>
    /// Uses a 0.005 dead zone and checks left, then up, then right, then down, so for a diagonal
    /// offset the first matching test wins. Example: a player up and to the left gets left (1). If
    /// the player is within 0.005 on both axes, movingDir keeps its previous value. Characters with
    /// emptyNPC set ignore the call.
    /// </summary>
    void TurnToPlayer(Vector3 playerPos)
    {
        if(!emptyNPC)
        {
            // Pinning pos to the current spot cancels any walk in progress, because Update then
            // sees the target as reached.
            pos = transform.position;
            Random_Look = false;
            if (playerPos.x + 0.005f < transform.position.x)
            {
                movingDir = 1;
            }
            else if (playerPos.y - 0.005f > transform.position.y)
            {
                movingDir = 2;
            }
            else if (playerPos.x - 0.005f > transform.position.x)
            {
                movingDir = 3;
            }
            else if (playerPos.y + 0.005f < transform.position.y)
            {
                movingDir = 0;
            }

            if (movingDir == 0)
            {
                animator.Play("Look_Down");
            }
            else if (movingDir == 1)
            {
                animator.Play("Look_Left");
            }
            else if (movingDir == 2)
            {
                animator.Play("Look_Up");
            }
            else if (movingDir == 3)
            {
                animator.Play("Look_Right");
            }
        }
    }

    void ResumeRandomLooking()
    {
        Random_Look = true;
    }

    public void ZanaPunch()
    {
        print("Zana_Punch");
        // Clearing Random_Look keeps RandomLooking from replacing the clip with a look animation.
        // Kiss, Shake and AshShake do the same.
        emoting = true;
        Random_Look = false;
        animator.Play("Zana_Punch");
    }

    public void Kiss()
    {
        print("Kiss");
        emoting = true;
        Random_Look = false;
        animator.Play("Kiss");
    }

    void Dance()
    {
        animator.Play("Dance");
    }

    /// <summary>
    /// Uses a 0.05 dead zone and checks down, left and up, falling back to right, so a player
    /// within 0.05 on both axes also yields FaceRight. Example: a player 0.03 below and 0.2 left
    /// fails the down test (0.03 &lt; 0.05) and gets FaceLeft.
    /// </summary>
    public void FacePlayer(Vector3 pos)
    {
        if (pos.y + 0.05f < base.transform.position.y)
        {
            this.FaceDown();
        }
        else if (pos.x + 0.05f < base.transform.position.x)
        {
            this.FaceLeft();
        }
        else if (pos.y - 0.05f > base.transform.position.y)
        {
            this.FaceUp();
        }
        else
        {
            this.FaceRight();
        }
    }

    /// <summary>
    /// Each Face method stops a walk by pinning pos to the current position, clears Random_Look and
    /// isRunning, sets movingDir, then plays the look clip.
    /// </summary>
    public void FaceDown()
    {
        emoting = false;
        Random_Look = false;
        animator.SetBool("isRunning", false);

        movingDir = 0;
        pos = base.transform.position;

        animator.Play("Look_Down");
    }

    public void FaceLeft()
    {
        emoting = false;
        Random_Look = false;
        animator.SetBool("isRunning", false);

        movingDir = 1;
        pos = base.transform.position;

        animator.Play("Look_Left");
    }

    public void FaceUp()
    {
        emoting = false;
        Random_Look = false;
        animator.SetBool("isRunning", false);

        movingDir = 2;
        pos = base.transform.position;

        animator.Play("Look_Up");
    }

    public void FaceRight()
    {
        emoting = false;
        Random_Look = false;
        animator.SetBool("isRunning", false);

        movingDir = 3;
        pos = base.transform.position;

        animator.Play("Look_Right");
    }

    /// <summary>
    /// Each Move method shifts pos one 0.1 step from the previous target rather than from the
    /// transform, so repeated calls add up. Example: pos (1, 1) and two MoveLeft calls give (0.8,
    /// 1). Update walks there only while Random_Look is off or the character is neither isGobby nor
    /// isNPC.
    /// </summary>
    public void MoveDown()
    {
        animator.Play("Look_Down");
        emoting = false;

        movingDir = 0;
        pos = new Vector3(pos.x, pos.y - .1f);
    }

    public void MoveLeft()
    {
        animator.Play("Look_Left");
        emoting = false;

        movingDir = 1;
        pos = new Vector3(pos.x - .1f, pos.y);
    }

    public void MoveUp()
    {
        animator.Play("Look_Up");
        emoting = false;

        movingDir = 2;
        pos = new Vector3(pos.x, pos.y + .1f);
    }

    public void MoveRight()
    {
        animator.Play("Look_Right");
        emoting = false;

        movingDir = 3;
        pos = new Vector3(pos.x + .1f, pos.y);
    }

    /// <summary>
    /// Links a follower and detaches this object from its parent. Unlike OnEnable, it does not snap
    /// the follower's position.
    /// </summary>
    void SetFollower(GameObject g)
    {
        followerNPCScript = g.GetComponent<NPCScript>();
        follower = g;

        this.transform.parent = null;
    }

    void Surprised()
    {
        emoting = true;
        animator.Play("Surprised");
    }

    public void Shake()
    {
        emoting = true;
        Random_Look = false;
        animator.Play("Shake");
    }

    void AshShake()
    {
        print("AshShake");
        emoting = true;
        Random_Look = false;
        animator.Play("AshShake");
    }

    /// <summary>
    /// Checks down, left, up and right in that order with 0.05 slack; only the first match sets
    /// movingDir and moving. The follower is sent this object's current position, so it steps into
    /// the spot being left, and that call recurses down the chain. If the target is within 0.05 on
    /// both axes, pos still changes but moving is not set and the follower is not called.
    /// </summary>
    public void LastPosition(Vector3 target)
    {
        pos = new Vector2(target.x, target.y);
        if (pos.y < transform.position.y - 0.05f)
        {
            if (follower)
            {
                followerNPCScript.LastPosition(transform.position);
            }
            moving = true;
            movingDir = 0;
        }
        else if (pos.x < transform.position.x - 0.05f)
        {
            if (follower)
            {
                followerNPCScript.LastPosition(transform.position);
            }
            moving = true;
            movingDir = 1;
        }
        else if (pos.y > transform.position.y + 0.05f)
        {
            if (follower)
            {
                followerNPCScript.LastPosition(transform.position);
            }
            moving = true;
            movingDir = 2;
        }
        else if (pos.x > transform.position.x + 0.05f)
        {
            if (follower)
            {
                followerNPCScript.LastPosition(transform.position);
            }
            moving = true;
            movingDir = 3;
        }
    }

    IEnumerator RandomLooking()
    {
        // The loop runs until emptyNPC is set. In fast mode the wait is 0.6–1.2 s, because integer
        // Range(3, 7) yields 3–6 and each is multiplied by 0.2. Otherwise it is 1.0–3.5 s:
        // Range(2, 8) yields 2–7, multiplied by 0.5.
        while(!emptyNPC)
        {
            if (fastRandomLook)
            {
                yield return new WaitForSeconds(UnityEngine.Random.Range(3, 7) * 0.2f);
            }
            else
            {
                yield return new WaitForSeconds(UnityEngine.Random.Range(2, 8) * 0.5f);
            }

            if (Random_Look)
            {
                // Range(0, 4) yields 0–3, the same codes as movingDir. Only the clip changes here;
                // movingDir keeps its old value.
                int lookDir = UnityEngine.Random.Range(0, 4);
                needToChange = true;

                // While a cutscene move or a step is under way, the turn and the action roll are
                // skipped for this cycle.
                if (cutsceneMoving || moving || !Random_Look)
                {

                }
                else
                {
                    if (lookDir == 0)
                    {
                        animator.Play("Look_Down");
                    }
                    else if (lookDir == 1)
                    {
                        animator.Play("Look_Left");
                    }
                    else if (lookDir == 2)
                    {
                        animator.Play("Look_Up");
                    }
                    else
                    {
                        animator.Play("Look_Right");
                    }

                    // Range(0, 12) yields 0–11. A roll of 0 (1 in 12) tries a step in the chosen
                    // direction, or for Dudley tries fishing half the time. A roll of 1 dances.
                    // Both happen only in Town and only for characters that are neither isGobby
                    // nor isNPC.
                    int actionRoll = UnityEngine.Random.Range(0, 12);

                    if (actionRoll == 0)
                    {
                        if (!isGobby && !isNPC && GameScript.curLocation == "Town")
                        {
                            if (this.gameObject.name == "Dudley" && UnityEngine.Random.Range(0, 2) == 0)
                            {
                                // InitFish does nothing when no neighbouring cell tests as water,
                                // so this roll can pass with no visible effect.
                                InitFish();
                            }
                            else
                            {
                                TryToMove(lookDir);
                            }
                        }
                    }
                    else if(actionRoll == 1)
                    {
                        if (!isGobby && !isNPC && GameScript.curLocation == "Town")
                        {
                            Dance();
                        }
                    }
                }

                needToChange = true;
            }
        }
    }

    /// <summary>
    /// Probes the four neighbouring cells in the order down, left, up, right and chops toward the
    /// first that holds a collider tagged "wood". If none matches, no state changes.
    /// </summary>
    public void InitWoodcutting()
    {
        print("InitWoodcutting");

        int dir = -1;

        for(int i = 0; i < 4; i ++)
        {
            if(CheckForTree(i))
            {
                dir = i;
                break;
            }
        }

        print("dir: " + dir);

        if (dir != -1)
        {
            emoting = true;
            Random_Look = false;
            emoteType = "Woodcutting";

            if (dir == 0)
            {
                animator.Play("Chop_Down");
            }
            else if (dir == 1)
            {
                animator.Play("Chop_Left");
            }
            else if (dir == 2)
            {
                animator.Play("Chop_Up");
            }
            else
            {
                animator.Play("Chop_Right");
            }
        }
    }

    /// <summary>
    /// Same search order as InitWoodcutting, but any hit on CheckForWater's layer mask counts as
    /// water.
    /// </summary>
    public void InitFish()
    {
        int dir = -1;

        for (int i = 0; i < 4; i++)
        {
            if (CheckForWater(i))
            {
                dir = i;
                break;
            }
        }

        if(dir != -1)
        {
            emoting = true;
            Random_Look = false;
            emoteType = "Fishing";

            if (dir == 0)
            {
                animator.Play("Fish_Down");
            }
            else if (dir == 1)
            {
                animator.Play("Fish_Left");
            }
            else if (dir == 2)
            {
                animator.Play("Fish_Up");
            }
            else
            {
                animator.Play("Fish_Right");
            }
        }
    }

    /// <summary>
    /// The probe point lies 0.1 away in direction i and is lowered by 0.05. A raycast with zero
    /// direction and zero distance reports only a collider overlapping that point.
    /// </summary>
    bool CheckForTree(int i)
    {
        Vector3 closestPosition;

        if (i == 0)
        {
            closestPosition = new Vector3(transform.position.x, transform.position.y - .1f, transform.position.z);
        }
        else if (i == 1)
        {
            closestPosition = new Vector3(transform.position.x - .1f, transform.position.y, transform.position.z);
        }
        else if (i == 2)
        {
            closestPosition = new Vector3(transform.position.x, transform.position.y + .1f, transform.position.z);
        }
        else
        {
            closestPosition = new Vector3(transform.position.x + .1f, transform.position.y, transform.position.z);
        }

        Vector2 chopPosition = new Vector2(closestPosition.x, closestPosition.y - 0.05f);
        RaycastHit2D hit = Physics2D.Raycast(chopPosition, Vector2.zero, 0f, 1024);
        // The hit must carry the "wood" tag as well as match the layer mask.
        if (hit && hit.transform != null && hit.transform.gameObject.tag == "wood")
        {
            return true;
        }
        return false;
    }

    bool CheckForWater(int i)
    {
        Vector3 closestPosition;

        if (i == 0)
        {
            closestPosition = new Vector3(transform.position.x, transform.position.y - .1f, transform.position.z);
        }
        else if(i == 1)
        {
            closestPosition = new Vector3(transform.position.x - .1f, transform.position.y, transform.position.z);
        }
        else if(i == 2)
        {
            closestPosition = new Vector3(transform.position.x, transform.position.y + .1f, transform.position.z);
        }
        else
        {
            closestPosition = new Vector3(transform.position.x + .1f, transform.position.y, transform.position.z);
        }
        
        Vector2 chopPosition = new Vector2(closestPosition.x, closestPosition.y - 0.05f);
        RaycastHit2D hit = Physics2D.Raycast(chopPosition, Vector2.zero, 0f, 16384);
        if (hit)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// Returns true when a collider on its layer mask covers the point 0.05 below pos. TryToMove
    /// treats true as blocked.
    /// </summary>
    bool CheckForEmptySpace(Vector3 pos)
    {
        Vector2 chopPosition = new Vector2(pos.x, pos.y - 0.05f);
        RaycastHit2D hit = Physics2D.Raycast(chopPosition, Vector2.zero, 0f, 73551360);
        if (hit)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// Same point test as CheckForEmptySpace with a different layer mask. TryToMove refuses a step
    /// when any of its three probes returns true.
    /// </summary>
    bool CheckForOtherTownsfolk(Vector3 pos)
    {
        Vector2 chopPosition = new Vector2(pos.x, pos.y - 0.05f);
        RaycastHit2D hit = Physics2D.Raycast(chopPosition, Vector2.zero, 0f, 512);
        if (hit)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// A step is allowed only from the second played day on, while the player is farther than 0.4
    /// away, and only when this character's x is below 3. The target cell must first test clear.
    /// Then the three cells next to the target, other than the one being left, must show no other
    /// character. Example: dir 1 from (1, 1) targets (0.9, 1) and probes (0.9, 1.1), (0.9, 0.9) and
    /// (0.8, 1).
    /// </summary>
    void TryToMove(int dir)
    {
        float dist = Vector3.Distance(PlayerController.pos, this.transform.position);

        if(GameScript.daysPlayed < 2)
        {
            return;
        }

        if (dist > 0.4f)
        {
            if (transform.position.x < 3f)
            {
                if (dir == 0)
                {
                    bool canMove = true;

                    if (CheckForEmptySpace(new Vector3(transform.position.x, transform.position.y - .1f, transform.position.z)))
                    {
                        canMove = false;
                    }

                    if(canMove)
                    {
                        if (CheckForOtherTownsfolk(new Vector3(transform.position.x - .1f, transform.position.y - .1f, transform.position.z)))
                        {
                            canMove = false;
                        }

                        if (CheckForOtherTownsfolk(new Vector3(transform.position.x + .1f, transform.position.y - .1f, transform.position.z)))
                        {
                            canMove = false;
                        }

                        if (CheckForOtherTownsfolk(new Vector3(transform.position.x, transform.position.y - .2f, transform.position.z)))
                        {
                            canMove = false;
                        }

                        if (canMove)
                        {
                            // LastPosition reads only x and y from this vector.
                            LastPosition(new Vector3(transform.position.x, transform.position.y - .1f, transform.position.y));
                        }
                    }
                }
                else if (dir == 1)
                {
                    bool canMove = true;

                    if (CheckForEmptySpace(new Vector3(transform.position.x - .1f, transform.position.y, transform.position.z)))
                    {
                        canMove = false;
                    }

                    if (canMove)
                    {
                        if (CheckForOtherTownsfolk(new Vector3(transform.position.x - .1f, transform.position.y + .1f, transform.position.z)))
                        {
                            canMove = false;
                        }

                        if (CheckForOtherTownsfolk(new Vector3(transform.position.x - .1f, transform.position.y - .1f, transform.position.z)))
                        {
                            canMove = false;
                        }

                        if (CheckForOtherTownsfolk(new Vector3(transform.position.x - .2f, transform.position.y, transform.position.z)))
                        {
                            canMove = false;
                        }

                        if (canMove)
                        {
                            LastPosition(new Vector3(transform.position.x - .1f, transform.position.y, transform.position.y));
                        }
                    }
                }
                else if (dir == 2)
                {
                    bool canMove = true;

                    if (CheckForEmptySpace(new Vector3(transform.position.x, transform.position.y + .1f, transform.position.z)))
                    {
                        canMove = false;
                    }

                    if (canMove)
                    {
                        if (CheckForOtherTownsfolk(new Vector3(transform.position.x - .1f, transform.position.y + .1f, transform.position.z)))
                        {
                            canMove = false;
                        }

                        if (CheckForOtherTownsfolk(new Vector3(transform.position.x + .1f, transform.position.y + .1f, transform.position.z)))
                        {
                            canMove = false;
                        }

                        if (CheckForOtherTownsfolk(new Vector3(transform.position.x, transform.position.y + .2f, transform.position.z)))
                        {
                            canMove = false;
                        }

                        if (canMove)
                        {
                            LastPosition(new Vector3(transform.position.x, transform.position.y + .1f, transform.position.y));
                        }
                    }
                }
                else
                {
                    bool canMove = true;

                    if (CheckForEmptySpace(new Vector3(transform.position.x + .1f, transform.position.y, transform.position.z)))
                    {
                        canMove = false;
                    }

                    if (canMove)
                    {
                        if (CheckForOtherTownsfolk(new Vector3(transform.position.x + .1f, transform.position.y + .1f, transform.position.z)))
                        {
                            canMove = false;
                        }

                        if (CheckForOtherTownsfolk(new Vector3(transform.position.x + .1f, transform.position.y - .1f, transform.position.z)))
                        {
                            canMove = false;
                        }

                        if (CheckForOtherTownsfolk(new Vector3(transform.position.x + .2f, transform.position.y, transform.position.z)))
                        {
                            canMove = false;
                        }

                        if (canMove)
                        {
                            LastPosition(new Vector3(transform.position.x + .1f, transform.position.y, transform.position.y));
                        }
                    }
                }
            }
        }
    }

    void Update()
    {
        if (hangingOut)
        {
            // During a hangout the character matches the player's speed and turns its look clip
            // whenever the direction it is given changes.
            speed = PlayerController.speed;
            if (lastDir != movingDir)
            {
                lastDir = movingDir;
                switch (lastDir)
                {
                    case 0:
                        animator.Play("Look_Down");
                        break;
                    case 1:
                        animator.Play("Look_Left");
                        break;
                    case 2:
                        animator.Play("Look_Up");
                        break;
                    case 3:
                        animator.Play("Look_Right");
                        break;
                }
            }
        }
        else
        {
            speed = 0.55f;
        }

        if(!Random_Look)
        {
            // Arrival compares only x and y, because the comparison takes z from the transform.
            // The step target uses z = y × 0.001, so depth follows y during the walk. Each frame
            // moves deltaTime × speed × 0.9; at 0.55 that is about 0.5 units per second, so a 0.1
            // step takes about 0.2 s.
            if (transform.position != new Vector3(pos.x, pos.y, transform.position.z))
            {
                Random_Look = false;
                animator.SetBool("isRunning", true);
                transform.position = Vector3.MoveTowards(transform.position, new Vector3(pos.x, pos.y, (pos.y * 0.001f)), Time.deltaTime * speed * 0.9f);
            }
            else
            {
                // During a hangout, isRunning is cleared only when the player gives no input, so
                // the run clip keeps playing between steps while the player moves.
                if (hangingOut && !PlayerController.hasInput)
                {
                    animator.SetBool("isRunning", false);
                }

                // Arrival clears moving, which lets RandomLooking roll again on its next cycle.
                if (moving)
                {
                    moving = false;
                }
            }
        }
        else if(!isGobby && !isNPC)
        {
            // Characters that are random-looking and neither isGobby nor isNPC also walk to pos
            // here. This is where a step from TryToMove plays out, since that path never clears
            // Random_Look.
            if (transform.position != new Vector3(pos.x, pos.y, transform.position.z))
            {
                animator.SetBool("isRunning", true);
                transform.position = Vector3.MoveTowards(transform.position, new Vector3(pos.x, pos.y, (pos.y * 0.001f)), Time.deltaTime * speed * 0.9f);
            }
            else
            {
                animator.SetBool("isRunning", false);

                moving = false;
            }
        }
    }

    void LateUpdate()
    {
    }

    /// <summary>
    /// One-off variant of Update's walking, called from OnEnable. It steps at full speed without
    /// the 0.9 factor, keeps the transform's z during the step, and does nothing when emptyNPC is
    /// set.
    /// </summary>
    void UpdateNPC()
    {
        if (!emptyNPC)
        {
            // Sets z from y first, so the character gets its depth even when it does not move.
            transform.position = new Vector3(transform.position.x, transform.position.y, (transform.position.y * 0.001f));
            if (lastDir != movingDir)
            {
                lastDir = movingDir;
                switch (lastDir)
                {
                    case 0:
                        animator.Play("Look_Down");
                        break;
                    case 1:
                        animator.Play("Look_Left");
                        break;
                    case 2:
                        animator.Play("Look_Up");
                        break;
                    case 3:
                        animator.Play("Look_Right");
                        break;
                }
            }

            if (!Random_Look)
            {
                if (transform.position != new Vector3(pos.x, pos.y, transform.position.z))
                {
                    Random_Look = false;

                    if (!animator.GetBool("isRunning"))
                    {
                        animator.SetBool("isRunning", true);
                    }
                    transform.position = Vector3.MoveTowards(transform.position, new Vector3(pos.x, pos.y, transform.position.z), Time.deltaTime * speed);
                }
                else
                {
                    if (moving)
                    {
                        moving = false;
                    }
                }
            }
        }
    }
}
