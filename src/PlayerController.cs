/*
 * Moves the player on a grid of 0.1-unit steps and drives the character's animation, follower,
 * sprint dust, sitting, knockout and trigger reactions. Update reads keyboard and axis input each
 * frame; a normal step changes the static target pos, a marker transform (debugSquare) glides
 * toward pos at speed, and the visible player lerps toward the marker. Outside build mode a new
 * step is allowed only once the marker has reached pos, so each step finishes before the next
 * begins. In build mode the marker is moved directly by MoveInBuildMode on a timer instead. Much
 * of the state is shared through static flags on GameScript and on this class.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Rewired;

public class PlayerController : MonoBehaviour
{

    /// <summary>
    /// Units per second the marker moves toward pos; Update overwrites it every frame it is not
    /// interacting, from walkSpeed, runSpeed, editSpeed or boostSpeed, so the initial 0.55 only
    /// lasts until then.
    /// </summary>
    public static float speed = 0.55f;
    /// <summary>
    /// Higher values make the visible player catch up with the marker faster; used on the last line
    /// of Update.
    /// </summary>
    public float LERPSPEED = 25f;
    /// <summary>
    /// Marker carrying the player's on-screen target: it moves toward pos, and the player transform
    /// follows it.
    /// </summary>
    public Transform debugSquare;
    public Transform cursorObjTransform;
    public GameObject shadow;
    public GameObject parent;
    /// <summary>
    /// Position before the most recent normal step; SprintDust drops a puff here.
    /// </summary>
    public static Vector2 lastPlayerPos;
    Vector2 lastDustPos;
    int curSprintDust;
    /// <summary>
    /// Pool of dust objects reused in turn; curSprintDust is the next index and lastDustPos stops
    /// two puffs landing on the same spot.
    /// </summary>
    public GameObject[] sprintDust = new GameObject[3];

    Vector3 finalTargetPos;

    /// <summary>
    /// At walkSpeed 1.55 a 0.1 step takes the marker about 0.065 s; at runSpeed 1.85 about 0.054 s.
    /// </summary>
    public float walkSpeed = 1.55f;
    public float runSpeed = 1.85f;
    public float editSpeed = 1.6f;
    public float boostSpeed = 2.2f;
    public AudioClip pickupSound;

    public GameObject follower;
    public Animator animatorOutfit;
    public Animator animatorHair;
    public Animator animatorSkin;
    public bool inCutscene;
    /// <summary>
    /// Facing code used throughout: 0 down, 1 left, 2 up, 3 right, matching the indexes of
    /// GameScript.hasAdjacent and adjacentObj.
    /// </summary>
    int movingDir = 0;

    /// <summary>
    /// Set by a step and cleared when the marker reaches pos outside an interaction.
    /// </summary>
    public static bool moving;
    /// <summary>
    /// Set when a held direction is not blocked; see the first block of Update.
    /// </summary>
    public static bool hasInput;

    Transform playerTransform;

    /// <summary>
    /// Logical grid target. It is a Vector2, so any z given when a Vector3 is assigned to it is
    /// dropped; z is rebuilt from y for the marker.
    /// </summary>
    public static Vector2 pos;
    /// <summary>
    /// Gates normal stepping; cleared while the marker is travelling and set again when it arrives.
    /// </summary>
    bool canMove;
    NPCScript followerNPCScript;
    AudioSource audio;
    GameObject pickingUpObj;
    bool hiding;

    // EDIT MODE VARIABLES
    bool canMoveInBuildMode = false;
    /// <summary>
    /// Seconds between build-mode steps, switched between buildWaitNormal and buildWaitFast by the
    /// sprint buttons in Update.
    /// </summary>
    float buildWait = 0f;
    float buildWaitNormal = 0.15f;
    float buildWaitFast = 0.08f;

    /// <summary>
    /// True for benches, chairs and the mayor's chair alike; sittingName picks the stand-up
    /// animation and sittingDir the facing held while seated.
    /// </summary>
    bool sittingBench = false;
    int sittingDir = 0;
    string sittingName = "";

    /// <summary>
    /// Starts at -1 so the first Update plays a Look animation for whatever movingDir is.
    /// </summary>
    int lastDir = -1;



    // Start is called before the first frame update
    void Start()
    {
        moving = false;
        audio = GetComponent<AudioSource>();
        if (follower) {
            // Snap the follower onto the player so it starts from the spot it will trail.
            follower.transform.position = transform.position;
            followerNPCScript = follower.GetComponent<NPCScript>();
        }
        playerTransform = transform;
        // One enumerator is kept, so stopping and restarting the sprint coroutine resumes the same
        // loop rather than creating new ones.
        sprintDustCoroutine = SprintDust();
        canMove = true;
    }

    /// <summary>
    /// Makes g the follower; its NPCScript then receives each step's previous position through
    /// LastPosition.
    /// </summary>
    public void BeginHangout(GameObject g) {
        followerNPCScript = g.GetComponent<NPCScript>();
        follower = g;
    }

    /// <summary>
    /// Only clears follower; followerNPCScript keeps the old reference, but every use checks
    /// follower first.
    /// </summary>
    public void StopHangout() {
        follower = null;
    }



    /// <summary>
    /// Hides the body and shadow for build mode, slows the camera follow, and arms MoveInBuildMode,
    /// which does nothing until canMoveInBuildMode is true.
    /// </summary>
    void HideForEditMode() {
        parent.SetActive(false);
        shadow.SetActive(false);
        hiding = true;
        CameraScript.FollowSpeed = 2f;
        canMoveInBuildMode = true;
    }
    /// <summary>
    /// Undoes HideForEditMode, turns the player to face down and disarms build-mode stepping.
    /// </summary>
    void StopEditMode() {
        parent.SetActive(true);
        shadow.SetActive(true);
        hiding = false;
        movingDir = 0;
        GameScript.facingDir = 0;
        CameraScript.FollowSpeed = 8f;
        canMoveInBuildMode = false;
    }

    IEnumerator sprintDustCoroutine;
    /// <summary>
    /// Last of S, A, W, D pressed down (0-3); Update tries that direction first when several are
    /// held.
    /// </summary>
    int lastButtonPressed;

    /// <summary>
    /// Every 0.1 s, if the player has stepped since the last puff, shows the next pooled dust
    /// object at the pre-step position and schedules it to hide after 0.32 s.
    /// </summary>
    IEnumerator SprintDust() {
        while (true) {
            if (lastDustPos != lastPlayerPos) {
                sprintDust[curSprintDust].transform.position = lastPlayerPos;
                sprintDust[curSprintDust].SetActive(true);
                lastDustPos = lastPlayerPos;
                StartCoroutine(DisableGameObject(sprintDust[curSprintDust]));
                curSprintDust++;
                // Wrap the ring index; with three objects the order runs 0, 1, 2, 0.
                if (curSprintDust >= sprintDust.Length) {
                    curSprintDust = 0;
                }
            }
            yield return new WaitForSeconds(0.1f);
        }
    }

    IEnumerator DisableGameObject(GameObject g) {
        yield return new WaitForSeconds(0.32f);
        g.SetActive(false);
    }

    /// <summary>
    /// Takes one build-mode step in direction dir, then locks further steps for buildWait seconds
    /// through EnableMoveInBuildMode. Each direction probes a point beside pos for colliders on
    /// layer 11 (and 12 for down); indoors a hit limits or blocks the step, outdoors the probe
    /// never blocks. If a mini question is open or an object is being placed, nothing happens and
    /// the lock is left as it was.
    /// </summary>
    void MoveInBuildMode(int dir) {

        if (canMoveInBuildMode) {

            if (!GameScript.answeringMiniQuestion) {
                if (!GameScript.placingObject) {

                    // Locked before the step so holding a direction repeats only once per
                    // buildWait.
                    canMoveInBuildMode = false;

                    // While a painting is being placed, down matches no branch, so no step is
                    // taken though the timer still re-arms.
                    if (dir == 0 && !GameScript.placingPainting) {
                        Vector2 tempPos = new Vector2(pos.x, pos.y - 0.05f);
                        Vector2 tempPos2 = new Vector2(tempPos.x, tempPos.y - 0.1f);
                        // A zero direction with zero distance turns the raycast into a point test
                        // at tempPos2, here 0.15 below pos.
                        RaycastHit2D hit = Physics2D.Raycast(tempPos2, Vector2.zero, 0f, (1 << 11) + (1 << 12));
                        if (hit && GameScript.isIndoor) {

                        }
                        
                        else if (!hit && GameScript.isIndoor && GameScript.building) {
                            // Indoors with no hit, the step is still refused below y 0.15, checked
                            // on the player's transform rather than on pos.
                            if (transform.position.y >= .15f) {
                                pos = new Vector3(pos.x, pos.y - 0.1f, (pos.y - 0.1f) * 0.001f);
                                debugSquare.position = new Vector3(pos.x, pos.y, pos.y * 0.001f);
                            }
                        }
                        else {
                            pos = new Vector3(pos.x, pos.y - 0.1f, (pos.y - 0.1f) * 0.001f);
                            debugSquare.position = new Vector3(pos.x, pos.y, pos.y * 0.001f);
                        }
                        
                    }
                    else if (dir == 1) {
                        Vector2 tempPos = new Vector2(pos.x, pos.y - 0.05f);
                        Vector2 tempPos2 = new Vector2(tempPos.x - 0.1f, tempPos.y);
                        RaycastHit2D hit = Physics2D.Raycast(tempPos2, Vector2.zero, 0f, (1 << 11));
                        if (hit && GameScript.isIndoor) {
                            // Against a layer-11 hit, sideways steps are allowed only on the row
                            // near y 0.7 and within 0.35 of curHouse*5+10; for example curHouse 2
                            // gives a left limit of 19.65.
                            if (pos.y < 0.75f && pos.y > 0.65f) {
                                if (pos.x > (GameScript.curHouse * 5) + 10 - 0.35f) {
                                    pos = new Vector3(pos.x - 0.1f, pos.y, pos.y * 0.001f);
                                    debugSquare.position = new Vector3(pos.x, pos.y, pos.y * 0.001f);
                                }
                                else {

                                }
                            }
                            else {

                            }
                        }
                        else {
                            pos = new Vector3(pos.x - 0.1f, pos.y, pos.y * 0.001f);
                            debugSquare.position = new Vector3(pos.x, pos.y, pos.y * 0.001f);
                        }
                    }
                    else if (dir == 2) {
                        Vector2 tempPos = new Vector2(pos.x, pos.y - 0.05f);
                        Vector2 tempPos2 = new Vector2(tempPos.x, tempPos.y + 0.1f);
                        // Up probes 0.05 above pos's y with the same layer-11 point test.
                        RaycastHit2D hit = Physics2D.Raycast(tempPos2, Vector2.zero, 0f, (1 << 11));
                        if (hit && GameScript.isIndoor) {
                            print("ok");
                            // Against a hit, stepping up is allowed only for these action and page
                            // combinations, only from the row near y 0.6 and only with nothing
                            // picked up.
                            if ((GameScript.curAction == 4 && GameScript.curBuildPage == 3) || (GameScript.curAction == 0 || GameScript.curAction == 1)) {
                                if (pos.y < 0.65f && pos.y > 0.55f && GameScript.pickedUpObj == null) {
                                    print("okwow");
                                    pos = new Vector3(pos.x, pos.y + 0.1f, (pos.y + 0.1f) * 0.001f);
                                    debugSquare.position = new Vector3(pos.x, pos.y, pos.y * 0.001f);
                                }
                            }
                            
                        }
                        else if (GameScript.isIndoor) {
                            // Indoors with no hit, steps up stop once y reaches 0.65, so y 0.6 can
                            // still rise to 0.7.
                            if (pos.y < 0.65f) {
                                pos = new Vector3(pos.x, pos.y + 0.1f, (pos.y + 0.1f) * 0.001f);
                                debugSquare.position = new Vector3(pos.x, pos.y, pos.y * 0.001f);
                            }
                        }
                        else {
                            pos = new Vector3(pos.x, pos.y + 0.1f, (pos.y + 0.1f) * 0.001f);
                            debugSquare.position = new Vector3(pos.x, pos.y, pos.y * 0.001f);
                        }
                    }
                    else if (dir == 3) {
                        Vector2 tempPos = new Vector2(pos.x, pos.y - 0.05f);
                        Vector2 tempPos2 = new Vector2(tempPos.x + 0.1f, tempPos.y);
                        RaycastHit2D hit = Physics2D.Raycast(tempPos2, Vector2.zero, 0f, (1 << 11));
                        if (hit && GameScript.isIndoor) {
                            if (pos.y < 0.75f && pos.y > 0.65f) {
                                // Mirror of the left limit: with curHouse 2, rightward steps stop
                                // at x 20.35.
                                if (pos.x < (GameScript.curHouse * 5) + 10 + 0.35f) {
                                    pos = new Vector3(pos.x + 0.1f, pos.y, pos.y * 0.001f);
                                    debugSquare.position = new Vector3(pos.x, pos.y, pos.y * 0.001f);
                                }
                                else {

                                }
                            }
                            else {

                            }
                        }
                        else {
                            pos = new Vector3(pos.x + 0.1f, pos.y, pos.y * 0.001f);
                            debugSquare.position = new Vector3(pos.x, pos.y, pos.y * 0.001f);
                        }
                    }

                    // Re-arms stepping after buildWait; runs for every call that got past the
                    // checks, including ones that did not move.
                    StartCoroutine(EnableMoveInBuildMode());

                }
            }

        }


    }

    /// <summary>
    /// Turns the player without stepping; facing keeps the run animation off while
    /// GameScript.interacting is set, and Update plays the matching Look animation.
    /// </summary>
    public void FaceDown() {
        facing = true;
        movingDir = 0;
    }
    public void FaceLeft() {
        facing = true;
        movingDir = 1;
    }
    public void FaceUp() {
        facing = true;
        movingDir = 2;
    }
    public void FaceRight() {
        facing = true;
        movingDir = 3;
    }

    /// <summary>
    /// True only when GameScript.curLocation is exactly "Town"; elsewhere the outdoor edge limits
    /// are lifted.
    /// </summary>
    bool IsPlayerInTown() {
        bool toReturn = true;
        if (GameScript.curLocation == "Town") {
            toReturn = true;
        }
        else {
            toReturn = false;
        }
        return toReturn;
    }

    /// <summary>
    /// One normal step right: if an adjacent object blocks it, or outdoors in Town past x 2.45, it
    /// only turns the player to face right. A step records the old position for the dust and the
    /// follower, moves pos by 0.1 and counts a step.
    /// </summary>
    void MoveRightNormal() {
        hasInput = true;

        if (!GameScript.hasAdjacent[3]) {

            // This local hides the canMove field, so the field that gates Update is not changed
            // here.
            bool canMove = false;
            if (GameScript.isIndoor) {
                canMove = true;
            }
            else {
                // The limit is checked before the step, so from x 2.45 one more step lands near
                // 2.55.
                if (pos.x <= 2.45f) {
                    canMove = true;
                }
                else if (!IsPlayerInTown()) {

                    canMove = true;
                }
            }

            if (canMove) {
                movingDir = 3;
                GameScript.facingDir = 3;
                moving = true;
                lastPlayerPos = new Vector2(pos.x, pos.y);
                if (follower) {
                    // The follower receives the position before the step, so it trails one cell
                    // behind.
                    followerNPCScript.LastPosition(pos);
                }
                pos += Vector2.right * 0.1f;
                GameScript.steps++;
                CheckSteps();
            }
            else {
                movingDir = 3;
                GameScript.facingDir = 3;
            }

        }
        else {
            movingDir = 3;
            GameScript.facingDir = 3;
        }
        
    }
    /// <summary>
    /// Same as MoveRightNormal upward, with the Town limit at y 2.35.
    /// </summary>
    void MoveUpNormal() {
        hasInput = true;

        if (!GameScript.hasAdjacent[2]) {

            bool canMove = false;
            if (GameScript.isIndoor) {
                canMove = true;
            }
            else {
                if (pos.y <= 2.35f) {
                    canMove = true;
                }
                else if (!IsPlayerInTown()) {

                    canMove = true;
                }
            }


            if (canMove) {
                movingDir = 2;
                GameScript.facingDir = 2;
                moving = true;
                lastPlayerPos = new Vector2(pos.x, pos.y);
                if (follower) {
                    followerNPCScript.LastPosition(pos);
                }
                pos += Vector2.up * 0.1f;
                GameScript.steps++;
                CheckSteps();
            }
            else {
                movingDir = 2;
                GameScript.facingDir = 2;
            }

        }
        else {
            movingDir = 2;
            GameScript.facingDir = 2;
        }
        

    }
    /// <summary>
    /// Same as MoveRightNormal leftward, with the Town limit at x -2.35.
    /// </summary>
    void MoveLeftNormal() {
        hasInput = true;

        if (!GameScript.hasAdjacent[1]) {
            bool canMove = false;
            if (GameScript.isIndoor) {
                canMove = true;
            }
            else {
                if (pos.x >= -2.35f) {
                    canMove = true;
                }
                else if (!IsPlayerInTown()) {
                    canMove = true;
                }
            }

            if (canMove) {
                movingDir = 1;
                GameScript.facingDir = 1;
                moving = true;
                lastPlayerPos = new Vector2(pos.x, pos.y);
                if (follower) {
                    followerNPCScript.LastPosition(pos);
                }
                pos += Vector2.left * 0.1f;
                GameScript.steps++;
                CheckSteps();
            }
            else {
                movingDir = 1;
                GameScript.facingDir = 1;
            }
        }
        else {
            movingDir = 1;
            GameScript.facingDir = 1;
        }

    }
    /// <summary>
    /// Same pattern downward with the Town limit at y -2.45; unlike the other directions it also
    /// fetches the follower's NPCScript on first use.
    /// </summary>
    void MoveDownNormal() {
        hasInput = true;

        if (!GameScript.hasAdjacent[0]) {

            bool canMove = false;
            if (GameScript.isIndoor) {
                canMove = true;
            }
            else {
                if (pos.y >= -2.45f) {
                    canMove = true;
                }
                else if (!IsPlayerInTown()) {
                    canMove = true;
                }
            }

            if (canMove) {
                movingDir = 0;
                GameScript.facingDir = 0;
                moving = true;
                lastPlayerPos = new Vector2(pos.x, pos.y);
                if (follower) {
                    if (followerNPCScript == null) {
                        // When no script is known yet, the follower is placed on the player and
                        // the script fetched instead of sending a position this step.
                        follower.transform.position = pos;
                        followerNPCScript = follower.GetComponent<NPCScript>();
                    }
                    else {
                        followerNPCScript.LastPosition(pos);
                    }
                    
                }
                pos += Vector2.down * 0.1f;
                GameScript.steps++;
                CheckSteps();
            }
            else {
                movingDir = 0;
                GameScript.facingDir = 0;
            }
        }
        else {
            movingDir = 0;
            GameScript.facingDir = 0;
        }
        
    }

    /// <summary>
    /// Set by the Face and Sit methods and cleared by the Move methods and StopSitting; read in the
    /// interacting branch near the end of Update.
    /// </summary>
    bool facing = false;
    /// <summary>
    /// Scripted step down: plays the walking animations directly and moves pos with no edge,
    /// adjacency or step counting, unlike MoveDownNormal. MoveLeft, MoveUp and MoveRight do the
    /// same for their directions.
    /// </summary>
    public void MoveDown() {
        facing = false;
        speed = walkSpeed;
        animatorHair.speed = 1;
        animatorSkin.speed = 1;
        animatorOutfit.speed = 1;
        animatorSkin.Play("Player_Down");
        animatorHair.Play("Hair_Down");
        animatorOutfit.Play("Player_Down");
        GameScript.facingDir = 0;
        moving = true;
        if (follower != null) {
            followerNPCScript.LastPosition(pos);
        }
        // Building a Vector3 with z 0 and storing it in the Vector2 pos keeps only x and y.
        pos = new Vector3(pos.x, pos.y - 0.1f);
        movingDir = 0;
    }
    public void MoveLeft() {
        facing = false;
        speed = walkSpeed;
        animatorHair.speed = 1;
        animatorSkin.speed = 1;
        animatorOutfit.speed = 1;
        animatorSkin.Play("Player_Left");
        animatorHair.Play("Hair_Left");
        animatorOutfit.Play("Player_Left");
        GameScript.facingDir = 1;
        moving = true;
        if (follower != null) {
            followerNPCScript.LastPosition(pos);
        }
        pos = new Vector3(pos.x - 0.1f, pos.y);
        movingDir = 1;
    }
    public void MoveUp() {
        facing = false;
        speed = walkSpeed;
        animatorHair.speed = 1;
        animatorSkin.speed = 1;
        animatorOutfit.speed = 1;
        animatorSkin.Play("Player_Up");
        animatorHair.Play("Hair_Up");
        animatorOutfit.Play("Player_Up");
        GameScript.facingDir = 2;
        moving = true;
        if (follower != null) {
            followerNPCScript.LastPosition(pos);
        }
        pos = new Vector3(pos.x, pos.y + 0.1f);
        movingDir = 2;
    }
    public void MoveRight() {
        facing = false;
        speed = walkSpeed;
        animatorHair.speed = 1;
        animatorSkin.speed = 1;
        animatorOutfit.speed = 1;
        animatorSkin.Play("Player_Right");
        animatorHair.Play("Hair_Right");
        animatorOutfit.Play("Player_Right");
        GameScript.facingDir = 3;
        moving = true;
        if (follower != null) {
            followerNPCScript.LastPosition(pos);
        }
        pos = new Vector3(pos.x + 0.1f, pos.y);
        movingDir = 3;
    }

    public void Pause() {
        
    }

    /// <summary>
    /// Sits facing down on a bench; the shadow stays hidden until StopSitting.
    /// </summary>
    void SitOnBench() {
        facing = true;
        sittingDir = 0;
        sittingName = "Bench";
        sittingBench = true;
        parent.GetComponent<Animation>().Play("playerSit");
        shadow.SetActive(false);
    }

    /// <summary>
    /// Like SitOnBench, but the held facing a comes from the caller.
    /// </summary>
    void SitOnChair(int a) {
        facing = true;
        sittingBench = true;
        sittingName = "Chair";
        sittingDir = a;
        parent.GetComponent<Animation>().Play("playerSit");
        shadow.SetActive(false);
    }

    void SitInMayorsChair() {
        facing = true;
        sittingDir = 0;
        sittingName = "Mayor";
        sittingBench = true;
        parent.GetComponent<Animation>().Play("playerSitMayor");
        shadow.SetActive(false);
    }

    /// <summary>
    /// Plays the stand-up animation matching how the player sat, chosen by sittingName.
    /// </summary>
    void StopSitting() {
        sittingBench = false;
        facing = false;
        if (sittingName == "Mayor") {
            parent.GetComponent<Animation>().Play("playerStopSitMayor");
        }
        else {
            parent.GetComponent<Animation>().Play("playerStopSit");
        }
        
        shadow.SetActive(true);
    }


    /// <summary>
    /// Waits buildWait, read when the coroutine starts, before build-mode stepping is allowed
    /// again.
    /// </summary>
    IEnumerator EnableMoveInBuildMode() {
        yield return new WaitForSeconds(buildWait);
        canMoveInBuildMode = true;
    }

    /// <summary>
    /// Runs the frame: reads input flags and speeds, then either build-mode stepping or normal
    /// stepping, then animation and marker movement, and last lerps the player toward the marker.
    /// The gotos skip the remaining directions of a block once one is handled.
    /// </summary>
    void Update()
    {
        
        if (!GameScript.interacting) {
            // Directions are tried in the order down, left, up, right; a held direction with an
            // object in adjacentObj is skipped and the next is tried.
            if (Input.GetKey(KeyCode.S) || Input.GetAxis("Vertical") < -0.4f) {
                if (GameScript.adjacentObj[0] == null) {
                    hasInput = true;
                    goto H;
                }
            }
            if (Input.GetKey(KeyCode.A) || Input.GetAxis("Horizontal") < -0.4f) {
                if (GameScript.adjacentObj[1] == null) {
                    hasInput = true;
                    goto H;
                }
            }
            if (Input.GetKey(KeyCode.W) || Input.GetAxis("Vertical") > 0.4f) {
                if (GameScript.adjacentObj[2] == null) {
                    hasInput = true;
                    goto H;
                }
            }
            if (Input.GetKey(KeyCode.D) || Input.GetAxis("Horizontal") > 0.4f) {
                if (GameScript.adjacentObj[3] == null) {
                    hasInput = true;
                    goto H;
                }
            }
            // Reached only when no held direction was free.
            hasInput = false;
            H:;

            if (!GameScript.building) {
                if (Input.GetButtonDown("Bumper0") || Input.GetButtonDown("Bumper1") || Input.GetKeyDown(KeyCode.LeftShift)) {
                    // Sprint dust starts only outside build mode, but releasing the button stops
                    // it in either mode.
                    StartCoroutine(sprintDustCoroutine);
                }
            }
            
            if (Input.GetButtonUp("Bumper0") || Input.GetButtonUp("Bumper1") || Input.GetKeyUp(KeyCode.LeftShift)) {
                StopCoroutine(sprintDustCoroutine);
            }



            // Holding sprint picks boostSpeed and the short build wait in build mode, or runSpeed
            // with animators at 1.5 otherwise; releasing picks editSpeed and the normal wait, or
            // walkSpeed with animators at 0.8.
            if (Input.GetButton("Bumper0") || Input.GetButton("Bumper1") || Input.GetKey(KeyCode.LeftShift)) {
                if (!GameScript.interacting) {
                    if (GameScript.building) {
                        speed = boostSpeed;
                        buildWait = buildWaitFast;
                    }
                    else {
                        speed = runSpeed;
                        animatorHair.speed = 1.5f;
                        animatorSkin.speed = 1.5f;
                        animatorOutfit.speed = 1.5f;
                    }
                }
            }
            else {
                
                if (GameScript.building) {
                    speed = editSpeed;
                    buildWait = buildWaitNormal;
                }
                else {
                    speed = walkSpeed;
                    animatorHair.speed = 0.8f;
                    animatorSkin.speed = 0.8f;
                    animatorOutfit.speed = 0.8f;
                }

            }

        }


        // Build mode reads only the axes, not the WASD keys, and uses canMove as last left by the
        // normal branch.
        if (GameScript.building) {

            if (GameScript.isIndoor) {
                // Indoors only the first matching axis is tried, in the order down, left, up,
                // right, with no edge limits at this level.
                if (Input.GetAxis("Vertical") < -0.4f && canMove) {
                    MoveInBuildMode(0);
                }
                else if (Input.GetAxis("Horizontal") < -.4f && canMove) {
                    MoveInBuildMode(1);
                }
                else if (Input.GetAxis("Vertical") > 0.4f && canMove) {
                    MoveInBuildMode(2);
                }
                else if (Input.GetAxis("Horizontal") > 0.4f && canMove) {
                    MoveInBuildMode(3);
                }
            }
            else {

                // Outdoors each direction is limited by the player's transform position to the
                // same edges as normal movement; a refused direction lets the next one be tried.
                if (Input.GetAxis("Vertical") < -0.4f && canMove) {
                    if (transform.position.y >= -2.45f) {
                        MoveInBuildMode(0);
                        goto f;
                    }
                }
                if (Input.GetAxis("Horizontal") < -.4f && canMove) {
                    if (transform.position.x >= -2.35f) {
                        MoveInBuildMode(1);
                        goto f;
                    }
                }
                if (Input.GetAxis("Vertical") > 0.4f && canMove) {
                    if (transform.position.y <= 2.35f) {
                        MoveInBuildMode(2);
                        goto f;
                    }
                }
                if (Input.GetAxis("Horizontal") > 0.4f && canMove) {
                    if (transform.position.x <= 2.45f) {
                        MoveInBuildMode(3);
                    }
                }
            }

            f:;
        }
        else {
            // Normal stepping is ignored while talking, in a menu, interacting, fishing, in edit
            // mode, mid-fade, answering a mini question or in a cutscene.
            if (!GameScript.talking && !GameScript.menuOpen && !GameScript.interacting && !GameScript.fishing && !GameScript.inEditMode && GameScript.doneFading && !GameScript.answeringMiniQuestion && !inCutscene) {
                // If several keys go down in one frame, the first in this order wins.
                if (Input.GetKeyDown(KeyCode.S)) {
                    lastButtonPressed = 0;
                }
                else if (Input.GetKeyDown(KeyCode.A)) {
                    lastButtonPressed = 1;
                }
                else if (Input.GetKeyDown(KeyCode.W)) {
                    lastButtonPressed = 2;
                }
                else if (Input.GetKeyDown(KeyCode.D)) {
                    lastButtonPressed = 3;
                }
                // First pass: step only in the last pressed key's direction if it is still held,
                // so a newly pressed key overrides an older one still held. Axis input alone
                // passes here only when it matches lastButtonPressed.
                if (Input.GetKey(KeyCode.S) || Input.GetAxis("Vertical") < -0.4f) {
                    if (canMove && lastButtonPressed == 0) {
                        MoveDownNormal();
                        goto e;
                    }
                }
                if (Input.GetKey(KeyCode.A) || Input.GetAxis("Horizontal") < -.4f) {
                    if (canMove && lastButtonPressed == 1) {
                        MoveLeftNormal();
                        goto e;
                    }
                }
                if (Input.GetKey(KeyCode.W) || Input.GetAxis("Vertical") > 0.4f) {
                    if (canMove && lastButtonPressed == 2) {
                        MoveUpNormal();
                        goto e;
                    }
                }
                if (Input.GetKey(KeyCode.D) || Input.GetAxis("Horizontal") > 0.4f) {
                    if (canMove && lastButtonPressed == 3) {
                        MoveRightNormal();
                        goto e;
                    }
                }

                // Fallback when the last pressed direction is not held: the first held direction
                // in the order down, left, up, right.
                if (Input.GetKey(KeyCode.S) || Input.GetAxis("Vertical") < -0.4f) {
                    if (canMove) {
                        MoveDownNormal();
                        goto e;
                    }
                }
                if (Input.GetKey(KeyCode.A) || Input.GetAxis("Horizontal") < -.4f) {
                    if (canMove) {
                        MoveLeftNormal();
                        goto e;
                    }
                }
                if (Input.GetKey(KeyCode.W) || Input.GetAxis("Vertical") > 0.4f) {
                    if (canMove) {
                        MoveUpNormal();
                        goto e;
                    }
                }
                if (Input.GetKey(KeyCode.D) || Input.GetAxis("Horizontal") > 0.4f) {
                    if (canMove) {
                        MoveRightNormal();
                    }
                }
            }

            e:;

            // While sitting, facing is forced to the seat's direction every frame.
            if (sittingBench) {
                movingDir = sittingDir;
            }

            // Look animations are restarted only on a change of facing, not every frame.
            if (lastDir != movingDir) {
                lastDir = movingDir;
                switch(lastDir) {
                    case 0:
                        animatorSkin.Play("Look_Down");
                        animatorHair.Play("Look_Down");
                        animatorOutfit.Play("Look_Down");
                        break;
                    case 1:
                        animatorSkin.Play("Look_Left");
                        animatorHair.Play("Look_Left");
                        animatorOutfit.Play("Look_Left");
                        break;
                    case 2:
                        animatorSkin.Play("Look_Up");
                        animatorHair.Play("Look_Up");
                        animatorOutfit.Play("Look_Up");
                        break;
                    case 3:
                        animatorSkin.Play("Look_Right");
                        animatorHair.Play("Look_Right");
                        animatorOutfit.Play("Look_Right");
                        break;
                }
            }

            // The marker has not reached pos yet: keep the run animation on and move it closer.
            if (debugSquare.position != new Vector3(pos.x, pos.y, pos.y * 0.001f)) {
                animatorSkin.SetBool("isRunning", true);
                animatorHair.SetBool("isRunning", true);
                animatorOutfit.SetBool("isRunning", true);
                // Moves at most speed times the frame time; at walkSpeed and 60 frames per second
                // that is about 0.026 per frame, so a 0.1 step takes four frames.
                debugSquare.position = Vector3.MoveTowards(debugSquare.position, new Vector3(pos.x, pos.y, pos.y * 0.001f), Time.deltaTime * speed);

                // Blocks another step until the marker arrives.
                canMove = false;
            }
            else {

                if (!GameScript.interacting) {
                    canMove = true;
                    moving = false;
                    // The run animation stops only when both axes are inside the ±0.2 dead zone,
                    // so a held direction keeps it running between steps.
                    if (Input.GetAxis("Horizontal") < 0.2f && Input.GetAxis("Horizontal") > -0.2f) {
                        if (Input.GetAxis("Vertical") < 0.2f && Input.GetAxis("Vertical") > -0.2f) {
                            animatorSkin.SetBool("isRunning", false);
                            animatorHair.SetBool("isRunning", false);
                            animatorOutfit.SetBool("isRunning", false);
                        }
                    }
                    // Facing a blocked cell also stops the run animation even with input held.
                    bool canTraverse = true;
                    if (movingDir == 0) {
                        if (GameScript.hasAdjacent[0]) {
                            canTraverse = false;
                        }
                    }
                    if (movingDir == 1) {
                        if (GameScript.hasAdjacent[1]) {
                            canTraverse = false;
                        }
                    }
                    if (movingDir == 2) {
                        if (GameScript.hasAdjacent[2]) {
                            canTraverse = false;
                        }
                    }
                    if (movingDir == 3) {
                        if (GameScript.hasAdjacent[3]) {
                            canTraverse = false;
                        }
                    }

                    if (!canTraverse) {
                        animatorSkin.SetBool("isRunning", false);
                        animatorHair.SetBool("isRunning", false);
                        animatorOutfit.SetBool("isRunning", false);
                    }
                    

                    
                }
                else {
                    // While interacting, a player turned by a Face or Sit method has the run
                    // animation stopped and stepping held off.
                    if (facing) {
                        animatorSkin.SetBool("isRunning", false);
                        animatorHair.SetBool("isRunning", false);
                        animatorOutfit.SetBool("isRunning", false);
                        debugSquare.position = Vector3.MoveTowards(debugSquare.position, new Vector3(pos.x, pos.y, pos.y * 0.001f), Time.deltaTime * speed);
                        canMove = false;

                    }
                }

                
            }
        }
        
        // Frame-rate-scaled smoothing: with LERPSPEED 25 at 60 frames per second, each frame
        // closes about 42% of the gap to the marker.
        playerTransform.position = Vector3.Lerp(playerTransform.position, debugSquare.position, Time.deltaTime * LERPSPEED);
    }

    /// <summary>
    /// Re-enables normal stepping after 0.12 s.
    /// </summary>
    IEnumerator EnableMove() {
        yield return new WaitForSeconds(0.12f);
        canMove = true;
    }

    /// <summary>
    /// Guards against starting a second knockout while one is playing.
    /// </summary>
    public static bool knockingOut = false;

    /// <summary>
    /// Clears the guard and plays the upright animation; GameScript.interacting is left as it is.
    /// </summary>
    void DoneKnockingOut() {
        knockingOut = false;
        parent.GetComponent<Animation>().Play("playerRightSideUp");
    }
    /// <summary>
    /// Flips the player over and sets GameScript.interacting, which stops the input block in
    /// Update, without the immunity and fishing checks or the camera message of Knockout.
    /// </summary>
    void Exhaust() {
        if (!knockingOut) {
            GameScript.interacting = true;
            knockingOut = true;
            parent.GetComponent<Animation>().Play("playerUpsideDown");
        }
    }

    /// <summary>
    /// Knocks the player out unless already knocked out, immune or fishing, and sends
    /// PlayerKnockout to the main camera's GameObject.
    /// </summary>
    void Knockout() {
        if (!knockingOut && !GameScript.knockOutImmunity && !GameScript.fishing) {
            GameScript.interacting = true;
            knockingOut = true;
            parent.GetComponent<Animation>().Play("playerUpsideDown");
            Camera.main.SendMessage("PlayerKnockout");
        }
        
    }

    void CheckSteps() {
    }

    /// <summary>
    /// Destroys the object recorded by the last pickup trigger.
    /// </summary>
    void PickupSuccess() {
        Destroy(pickingUpObj);
    }

    /// <summary>
    /// Layer 12 triggers are doors, Town Square, Womper or numbered pickups and react only when not
    /// interacting; layer 15 triggers send their numeric name as Path; layer 20 does nothing.
    /// </summary>
    void OnTriggerEnter2D(Collider2D c) {
        if (c.gameObject.layer == 12) {
            if (!GameScript.interacting) {
                print("OnTriggerEnter2D " + c.gameObject.name);
                // Entering a door sets interacting first, which stops input handling while the
                // camera handles the transition.
                if (c.gameObject.tag == "door") {
                    GameScript.interacting = true;

                    // Stairs pass 1 for the left flight and 2 for the right one.
                    if(c.gameObject.name == "stairsUpLeft" && !GameScript.goingThroughStairs) {
                        Camera.main.SendMessage("GoUpStairsMuseum", 1);
                    }
                    else if(c.gameObject.name == "stairsUpRight" && !GameScript.goingThroughStairs) {
                        Camera.main.SendMessage("GoUpStairsMuseum", 2);
                    }
                    else if(c.gameObject.name == "stairsDownLeft" && !GameScript.goingThroughStairs) {
                        Camera.main.SendMessage("GoDownStairsMuseum", 1);
                    }
                    else if (c.gameObject.name == "stairsDownRight" && !GameScript.goingThroughStairs) {
                        Camera.main.SendMessage("GoDownStairsMuseum", 2);
                    }
                    else if(c.gameObject.name == "museumRoom") {
                        Camera.main.SendMessage("LeaveMuseumRoom");
                    }
                    else if (c.gameObject.name == "doorCavern") {
                        Camera.main.SendMessage("TravelToLocation", "Dust Cavern");
                    }
                    else {
                        Camera.main.SendMessage("GoOutside");
                    }




                }                
                else if (c.gameObject.name == "Town Square") {
                    Camera.main.SendMessage("TouchedTownSquare");
                }
                else if (c.gameObject.name == "Womper") {
                    Knockout();
                }
                else {
                    // Any other name must parse as an integer item id; int.Parse throws a
                    // FormatException for anything else. The object is kept so PickupSuccess can
                    // destroy it.
                    Camera.main.SendMessage("PickupItem", new PackagePickup(int.Parse(c.gameObject.name), c.gameObject));
                    audio.PlayOneShot(pickupSound);
                    pickingUpObj = c.gameObject;
                }
            }
            
        }
        else if (c.gameObject.layer == 15) {
            print("Path");
            // Same rule: the trigger's name must be an integer.
            Camera.main.SendMessage("Path", int.Parse(c.gameObject.name));
        }
        else if (c.gameObject.layer == 20) {
            
        }
    }
}
