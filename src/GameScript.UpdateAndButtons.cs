/*
 * Runs the per-frame input and placement logic of the game script, plus small helpers for UI
 * button selection, timed events and scenic mode. Each frame, Update reads input, eases the room
 * selector toward the player and plays step sounds. When the player's position changes while tiles
 * can be placed, it also calls ObjectAndEmptySpaceRaycasts. Those probe hits and the
 * hoveringOverObj flag then decide what Submit does in build mode later in the same frame. Fields
 * such as canPlaceTile, pickedUpObj, tempObjectToPlace, curAction and hoveringOverObj are shared
 * state written here and read elsewhere in the class. Releasing Submit resets canPlaceTile and the
 * per-press build flags, then re-runs the probes.
 */
using UnityEngine;
using System.Collections;
/// <summary>
/// 游戏脚本.
/// </summary>
public partial class GameScript : MonoBehaviour {
	/// <summary>
	/// Samples the physics scene at the cursor square (debugSquare) with zero-length raycasts,
	/// which act as point queries against three layer masks. The hits are stored in fields that
	/// Update's Submit handling reads. Outdoors with curAction 2 nothing is sampled, so the
	/// previous hits stay as they were.
	/// </summary>
	private void ObjectAndEmptySpaceRaycasts(){
		Vector3 tempPos = debugSquare.position;
		bool okToProceed = true;
		if (!isIndoor) {
			if (curAction == 2) {
				okToProceed = false;
			}
		}
		if (okToProceed) {
			// Each probe point sits 0.05 units below the cursor position, the same offset the
			// footprint loop below uses.
			objCheckRay = new Vector2 (tempPos.x, tempPos.y - 0.05f);
			objCheckRayHit = Physics2D.Raycast (objCheckRay, Vector2.zero, 0f, 1024);
			nonEmptySpace = new Vector2 (tempPos.x, tempPos.y - 0.05f);
			nonEmptySpaceHit = Physics2D.Raycast (nonEmptySpace, Vector2.zero, 0f, 73551360);
			shoppingDistrictRay = new Vector2 (tempPos.x, tempPos.y - 0.05f);
			shoppingDistrictRayHit = Physics2D.Raycast (shoppingDistrictRay, Vector2.zero, 0f, 33554432);
			// While an object is carried or waiting to be placed, its whole footprint is scanned.
			// The collider size times 10 gives the number of 0.1-unit cells, so a 0.2 by 0.4
			// collider yields a 2 by 4 grid of probes starting at the cursor and extending right
			// and up.
			if (pickedUpObj != null || tempObjectToPlace != null) {
				float tempWidth;
				float tempHeight; 
				if (tempObjectToPlace != null) {
					tempWidth = 10 * tempObjectToPlace.GetComponent<BoxCollider2D> ().size.x;
					tempHeight = 10 * tempObjectToPlace.GetComponent<BoxCollider2D> ().size.y;
				} else {
					tempWidth = 10 * pickedUpObj.GetComponent<BoxCollider2D> ().size.x;
					tempHeight = 10 * pickedUpObj.GetComponent<BoxCollider2D> ().size.y;
				}
				// Cleared before the scan, so it ends true only if some cell in the footprint hit
				// something.
				hoveringOverObj = false;
				for (int i = 0; i < tempWidth; i++) {
					for (int j = 0; j < tempHeight; j++) {
						// Cell (i, j) is probed i*0.1 to the right and j*0.1 up from the cursor;
						// the non-empty-space probe here uses a different mask than the
						// single-point probe above.
						objCheckRay = new Vector2 (tempPos.x + (i * .1f), tempPos.y + (j * .1f) - 0.05f);
						objCheckRayHit = Physics2D.Raycast (objCheckRay, Vector2.zero, 0f, 1024);
						nonEmptySpace = new Vector2 (tempPos.x + (i * .1f), tempPos.y + (j * .1f) - 0.05f);
						nonEmptySpaceHit = Physics2D.Raycast (nonEmptySpace, Vector2.zero, 0f, 6442496);
						shoppingDistrictRay = new Vector2 (tempPos.x + (i * .1f), tempPos.y + (j * .1f) - 0.05f);
						shoppingDistrictRayHit = Physics2D.Raycast (shoppingDistrictRay, Vector2.zero, 0f, 33554432);
						// While placing a painting only the object mask counts, and a hit whose
						// transform parent is pickedUpObj is not counted.
						if (placingPainting) {
							if (objCheckRayHit) {
								if (objCheckRayHit.transform.parent != pickedUpObj) {
									hoveringOverObj = true;
									// break leaves only the inner j loop; the outer loop keeps
									// probing, but hoveringOverObj stays true because nothing
									// inside the loops clears it.
									break;
								}
							}
						} else {
							if (objCheckRayHit) {
								hoveringOverObj = true;
								break;
							}
							if (nonEmptySpaceHit) {
								hoveringOverObj = true;
								break;
							}
							if (shoppingDistrictRayHit) {
								hoveringOverObj = true;
								break;
							}
						}

					}
				}
				// The result tints the placement marker, colour 2 when blocked and 1 when free;
				// paintings use the long marker, other objects the regular one.
				if (placingPainting) {
					if (hoveringOverObj) {
						SetLongWhiteSquareColor (2);
					} else {
						SetLongWhiteSquareColor (1);
					}
				} else {
					if (hoveringOverObj) {
						SetWhiteSquareColor (2);
					} else {
						SetWhiteSquareColor (1);
					}
				}
			} else if (building) {
				if (shoppingDistrictRayHit) {
					// The district hit is copied into objCheckRayHit, so Submit's pickup and
					// demolish handling treats the district like any other hovered object.
					lastObjTransform = shoppingDistrictRayHit.transform;
					objCheckRayHit = shoppingDistrictRayHit;
					if (tempObjectToPlace != null) {
						tempObjectToPlace.SetActive (false);
					}
					editRoomSelector.SetActive (true);
					if (curAction == 0) {
						editRoomSelectorSpriteAnimator.Play ("HandOpen");
						SetWhiteSquare (shoppingDistrictRayHit.transform);
					} else if (curAction == 1) {
						editRoomSelectorSpriteAnimator.Play ("Hammer");
					}
					// Used as a gate so the click sound plays once when the cursor first reaches
					// the district, not on every call while it stays there.
					if (!hoveringOverObj) {
						audio.PlayOneShot (clickSound, MenuScript.soundEffectsVolume);
						hoveringOverObj = true;
					}
				} else if (objCheckRayHit) {
					if (tempObjectToPlace != null) {
						tempObjectToPlace.SetActive (false);
					}
					float checkXSize = objCheckRayHit.transform.gameObject.GetComponent<BoxCollider2D> ().size.x;
					editRoomSelector.SetActive (true);
					// Feedback only runs when the cursor moves onto a different object.
					// lastObjTransform remembers the one last announced and is cleared when the
					// cursor reaches empty space.
					if (objCheckRayHit.transform != lastObjTransform) {
						lastObjTransform = objCheckRayHit.transform;
						audio.PlayOneShot (clickSound, MenuScript.soundEffectsVolume);
						hoveringOverObj = true;
						if (!isIndoor) {
							if (pickedUpObj != null) {
								editRoomSelectorSpriteAnimator.Play ("HandClosed");
							} else {
								if (curAction == 0) {
									SetWhiteSquare (objCheckRayHit.transform);
									editRoomSelectorSpriteAnimator.Play ("HandOpen");
								} else if (curAction == 1) {
									editRoomSelectorSpriteAnimator.Play ("Hammer");
								}
							}
						} else {
							if (pickedUpObj != null) {
								editRoomSelectorSpriteAnimator.Play ("HandClosed");
							} else {
								if (curAction == 0) {
									// Indoors on a wall, the long marker is used and the selector
									// snaps to the player rather than easing toward it in Update.
									if (PlayerIsOnWallIndoor ()) {
										SetLongWhiteSquare (objCheckRayHit.transform);
										editRoomSelector.transform.position = playerTransform.position;
									} else {
										SetWhiteSquare (objCheckRayHit.transform);
									}
									editRoomSelectorSpriteAnimator.Play ("HandOpen");
								} else if (curAction == 1) {
									editRoomSelectorSpriteAnimator.Play ("Hammer");
								}
							}
						}
					}
				} else {
					// Empty space resets both hover trackers so the next object reached plays its
					// click again.
					hoveringOverObj = false;
					lastObjTransform = null;
					if (building) {
						editRoomSelector.SetActive (true);
						// With nothing in hand the pointer is shown, except on an indoor wall,
						// where the selector is hidden and the long marker cleared. A pending
						// object is shown again here, having been hidden while the cursor was over
						// an object.
						if (tempObjectToPlace == null && pickedUpObj == null) {
							editRoomSelectorSpriteAnimator.Play ("Pointer");
							editRoomSelector.SetActive (true);
							if (PlayerIsOnWallIndoor ()) {
								editRoomSelector.SetActive (false);
								SetLongWhiteSquareEmpty ();
							} else {
								SetWhiteSquareEmpty ();
							}
						} else if (tempObjectToPlace != null) {
							tempObjectToPlace.SetActive (true);
						}
					}
				}
			}

			// The fountain sound follows a district hit named Town Square. It starts when the
			// cursor enters while Current_Event is 0 and stops when the cursor leaves.
			// playingFountain keeps each message from being resent on every call.
			if (shoppingDistrictRayHit) {
                if (shoppingDistrictRayHit.transform.gameObject.name == "Town Square") {
                    if (!playingFountain && Current_Event == 0) {
                        playingFountain = true;
                        if (fountainBox != null) {
                            if (fountainBox.activeSelf) {
                                fountainBox.SendMessage ("PlaySoundEffect", SendMessageOptions.DontRequireReceiver);
                            }
                        }
                    }
                } else {
                    if (playingFountain) {
                        playingFountain = false;
                        if (fountainBox != null) {
                            if (fountainBox.activeSelf) {
                                fountainBox.SendMessage ("StopSoundEffect", SendMessageOptions.DontRequireReceiver);
                            }
                        }
                    }
                }
            } else {
                if (playingFountain) {
                    playingFountain = false;
                    if (fountainBox != null) {
                        if (fountainBox.activeSelf) {
                            fountainBox.SendMessage ("StopSoundEffect", SendMessageOptions.DontRequireReceiver);
                        }
                    }
                }
            }
		}
	}
	/// <summary>
	/// Each draw is a row of 0 to 7 times 20 plus a column of 0 to 8, so ids fall between 0 and 148
	/// and never use columns 9 to 19 of a row; row 3 column 5 gives 65. Nine ids are drawn, and the
	/// ninth is added after the loop that adds 10 of every id from 0 to 399.
	/// </summary>
	private void AddRandomItemToInventory(){
		int r = Random.Range (0, 8) * 20 + Random.Range (0, 9);
		AddItem (r, 50);
		r = Random.Range (0, 8) * 20 + Random.Range (0, 9);
		AddItem (r, 50);
		r = Random.Range (0, 8) * 20 + Random.Range (0, 9);
		AddItem (r, 50);
		r = Random.Range (0, 8) * 20 + Random.Range (0, 9);
		AddItem (r, 50);
		r = Random.Range (0, 8) * 20 + Random.Range (0, 9);
		AddItem (r, 50);
		r = Random.Range (0, 8) * 20 + Random.Range (0, 9);
		AddItem (r, 50);
		r = Random.Range (0, 8) * 20 + Random.Range (0, 9);
		AddItem (r, 50);
		r = Random.Range (0, 8) * 20 + Random.Range (0, 9);
		AddItem (r, 50);
		r = Random.Range (0, 8) * 20 + Random.Range (0, 9);
		for (int i = 0; i < 400; i++) {
			AddItem (i, 10);
		}
		AddItem (r, 50);
		AddItem (280, 5);
		AddItem (287, 1);
		AddItem (294, 25);
	}
	/// <summary>
	/// curPortrait must be a valid index into portraitSprite when this is called; the animation
	/// replays with the new sprite and the index then advances without wrapping.
	/// </summary>
	private void ShufflePortraits(){
		portrait.sprite = portraitSprite [curPortrait];
		portrait.GetComponent<Animation> ().Play ();
		curPortrait += 1;
	}
	/// <summary>
	/// Reports whether the EventSystem's current selection is one of the first 3 recipe tabs. The
	/// sibling checks below do the same for 5 build tabs, 10 inventory tabs and 3 journal tabs.
	/// </summary>
	private bool TopRecipeButtonSelected(){
		bool v = false;
		for (int i = 0; i < 3; i++) {
			if (eventSystem.currentSelectedGameObject == topRecipeButton [i]) {
				v = true;
				break;
			}
		}
		return v;
	}
	private bool TopBuildButtonSelected(){
		bool v = false;
		for (int i = 0; i < 5; i++) {
			if (eventSystem.currentSelectedGameObject == buildTopObj [i]) {
				v = true;
				break;
			}
		}
		return v;
	}
	private bool TopButtonSelected(){
		bool v = false;
		for (int i = 0; i < 10; i++) {
			if (eventSystem.currentSelectedGameObject == inventoryTopButton [i]) {
				v = true;
				break;
			}
		}
		return v;
	}
	private bool TopJournalButtonSelected(){
		bool v = false;
		for (int i = 0; i < 3; i++) {
			if (eventSystem.currentSelectedGameObject == bJournalTop [i]) {
				v = true;
				break;
			}
		}
		return v;
	}
	/// <summary>
	/// Opens the yes/no panel with prompt n and stores type in miniQuestionType for the answer
	/// handler. In build mode it opens only while canPlaceTile is true. It then clears
	/// canPlaceTile, so the same held Submit cannot act again until it is released. A call while a
	/// question is already open is ignored.
	/// </summary>
	private void AskMiniQuestion(string n, int type){
		bool okToProceed = true;
		if (building) {
			if (canPlaceTile) {
				okToProceed = true;
			} else {
				okToProceed = false;
			}
		} else {
			okToProceed = true;
		}
		if (okToProceed) {
			if (!answeringMiniQuestion) {
				canPlaceTile = false;
				miniQuestionType = type;
				answeringMiniQuestion = true;
				txtQuestionDestroy.text = n;
				panelMiniQuestion.SetActive (true);
				buttonYes.SetActive (true);
				buttonNo.SetActive (true);
				// Yes is preselected so controller navigation starts on it.
				SetButton (buttonYes);
			}
		}
	}
	/// <summary>
	/// Raises each of the first five tool levels by one, with no upper bound applied here.
	/// </summary>
	private void AddToolLevels(){
		for (int i = 0; i < 5; i++) {
			toolLevel [i] += 1;
		}
	}
	/// <summary>
	/// Waits 0.1 seconds of scaled time before selecting g.
	/// </summary>
	private IEnumerator DelayedSetButton(GameObject g){
		yield return new WaitForSeconds (0.1f);
		SetButton (g);
	}
	/// <summary>
	/// Passing null only clears the selection. Clearing before setting g makes the select event
	/// fire again even when g was already selected; the pointer graphic is then moved onto g's
	/// RectTransform.
	/// </summary>
	private void SetButton(GameObject g){
		if (g == null) {
			eventSystem.SetSelectedGameObject (null);
		} else {
			eventSystem.SetSelectedGameObject (null);
			eventSystem.SetSelectedGameObject (g);
			lastSelectedObj = g;
			SetPointerOnButton (g.GetComponent<RectTransform> ());
		}

	}
	private void DynamicMouseToControllerSystem(){
	}
	/// <summary>
	/// Countdown for a timed event: it blocks the cavern, clears interacting and counts down once
	/// per second. A start of 3 shows 3, 2, 1, 0 over about four seconds. At zero, interacting is
	/// set, FINISH is shown, and after half a second day music resumes. Night music plays instead
	/// once dayEXP is within 20 of maxDayEXP, and then EndScoreEvent runs.
	/// </summary>
	private IEnumerator BeginTimer(int startValue){
		cavernBlocker.SetActive (true);
		interacting = false;
		menuTimer.SetActive (true);
		timerGoing = true;
		timerCount = startValue;
		txtTimer.text = timerCount.ToString () + " Seconds left!";
		yield return new WaitForSeconds (1f);
		while (timerCount > 0) {
			timerCount--;
			txtTimer.text = timerCount.ToString () + " Seconds left!";
			yield return new WaitForSeconds (1f);
		}
		interacting = true;
		txtTimer.text = "FINISH!";
		audio.PlayOneShot(finishSound, MenuScript.soundEffectsVolume);
		yield return new WaitForSeconds (0.5f);
		if (dayEXP < maxDayEXP - 20) {
			musicBox.SendMessage ("PlayDay");
		} else {
			musicBox.SendMessage ("PlayNight");
		}
		menuTimer.SetActive (false);
		EndScoreEvent ();
	}
	/// <summary>
	/// Counts only while the head chicken is shown. It drops a chicken sprite at the player, hides
	/// the head chicken and scores, so each pickup scores once.
	/// </summary>
	private void TouchedTownSquare(){
		if (headChicken.activeSelf) {
			SpawnSprite (chickenSprite, playerTransform.position);
			headChicken.SetActive (false);
			AddScoreEvent ();
		}
	}
	/// <summary>
	/// Adds one to the event score, replays the counter animation and refreshes its text.
	/// </summary>
	private void AddScoreEvent(){
		audio.PlayOneShot(goSound, MenuScript.soundEffectsVolume);
		newEventScore += 1;
		menuCountAnim.Play ();
		txtCount.text = newEventScore.ToString ();
	}
	/// <summary>
	/// A step sound plays only when steps is even. Indoors and in Deluca it uses stepSound2 with
	/// pitch 0.75 to 1.10. Elsewhere the tile under tileHoverObj is probed and the pitch ranges
	/// from 0.7 to 1.3.
	/// </summary>
	private void WalkSound(){
		if (steps % 2 == 0) {
			if (isIndoor || curLocation == "Deluca") {
				audioWalk.pitch = (Random.Range (-5, 3) * 0.05f) + 1f;
				audioWalk.PlayOneShot (stepSound2, MenuScript.soundEffectsVolume);
			} else {
				//check the floor... is there no floor? flooring... dirt... grass
				Vector2 tempLoc = new Vector2 (tileHoverObj.transform.position.x, tileHoverObj.transform.position.y - 0.05f);
				RaycastHit2D rayCheck = Physics2D.Raycast (tempLoc, Vector2.zero, 0f, 8388608);
				RaycastHit2D rayCheck2 = Physics2D.Raycast (tempLoc, Vector2.zero, 0f, 33554432);
				audioWalk.pitch = (Random.Range (-3, 4) * 0.10f) + 1f;
				// The district mask is checked first, so a district tile always uses stepSound;
				// otherwise a hit on the other mask plays dirt and a miss plays grass.
				if (rayCheck2) {
					audioWalk.PlayOneShot (stepSound, MenuScript.soundEffectsVolume);
				} else {
					if (rayCheck) {
						audioWalk.PlayOneShot (dirtSound, MenuScript.soundEffectsVolume);
					} else {
						audioWalk.PlayOneShot (grassSound, MenuScript.soundEffectsVolume);
					}
				}
			}
		}
	}
	/// <summary>
	/// Order matters within the frame: the probe refresh on movement runs before Submit reads
	/// objCheckRayHit and hoveringOverObj, and the release handling runs last.
	/// </summary>
	void Update () {
        if (debugMode) {
            float fps = 0f;
            // Uses unscaled frame time, so the V time-scale key does not change the reading; a
            // frame time of 0.016 s shows 62.
            fps = (int)(1f / Time.unscaledDeltaTime);
            int fpsInt = (int)fps;
            txtFPSCounter.text = fpsInt.ToString ();
        }
		// While menuEventAdded is open, interacting is forced on every frame, which blocks the
		// Submit interaction branch below.
		if (menuEventAdded.activeSelf) {
			interacting = true;
		}


		DynamicMouseToControllerSystem ();

		//set the room selector position
		if (editRoomSelector.activeSelf) {
			// The selector eases toward the player at rate 8 per second, with z set from y times
			// 0.001 for depth.
			editRoomSelector.transform.position = Vector3.Lerp (editRoomSelector.transform.position, new Vector3 (PlayerController.pos.x, PlayerController.pos.y, PlayerController.pos.y * 0.001f), Time.deltaTime * 8f);
		}
		// R or the Rotate button mirrors a carried or pending chair indoors by negating its x
		// scale; the y and z scales are reset to 1.
		if ((Input.GetKeyDown (KeyCode.R) || Input.GetButtonDown("Rotate")) && isIndoor) {
			print ("Rotating;");
			if (pickedUpObj != null) {
				if (pickedUpObj.transform.gameObject.tag == "chair") {
					pickedUpObj.transform.localScale = new Vector3 (-1f * pickedUpObj.transform.localScale.x, 1f, 1f);
				}
			}
			if (tempObjectToPlace != null) {
				if (tempObjectToPlace.transform.gameObject.tag == "chair") {
					tempObjectToPlace.transform.localScale = new Vector3 (-1f * tempObjectToPlace.transform.localScale.x, 1f, 1f);
				}
			}
		}
        // Keys in this block only work with debugMode on and change game state directly.
        if (debugMode) {
            if (Input.GetKeyDown (KeyCode.P)) {
                /******************
             * ANIMAL HAPPINESS BOOST
             ******************/
                for (int j = 0; j < 12; j++) {
                    farmAnimalLevel [j] = farmAnimalLevel [j] + Random.Range (0, 5);
                }

            }
            if (Input.GetKeyDown (KeyCode.L)) {
                for (int j = 0; j < 12; j++) {
                    farmAnimalLevel [j] = 1;
                }
                SpawnWeeds ();

            }
            if (Input.GetKeyDown (KeyCode.O)) {
                for (int i = 0; i < discoverLevel.Length; i++) {
                    discoverLevel [i] = 0;
                }
            }
            if (Input.GetKeyDown (KeyCode.I)) {
                AddRandomItemToInventory ();
                canHangOutToday = true;
            }
            if (Input.GetKeyDown (KeyCode.B)) {
                IncreaseDate ();
            }
            if (Input.GetKeyDown (KeyCode.U)) {
                mapDataObjectString = ScanMapForObjects ();
            }
            if (Input.GetKeyDown (KeyCode.J)) {
                CameraScript.followingPlayer = false;
            }
            if (Input.GetKeyDown (KeyCode.J)) {
                CameraScript.followingPlayer = true;
            }
            if (Input.GetKeyDown (KeyCode.N)) {
                StartCoroutine (GoToSleep ());
            }
            if (Input.GetKeyDown (KeyCode.Alpha1)) {
                InitTownWishes ();
            }
            if (Input.GetKeyDown (KeyCode.Alpha2)) {
                InitSlotMachine ();
            }
            if (Input.GetKeyDown (KeyCode.Alpha3)) {
                TravelToLocation ("Forest Entrance");
            }
            if (Input.GetKeyDown (KeyCode.Alpha4)) {
                TravelToLocation ("Endless Forest");
            }
            if (Input.GetKeyDown (KeyCode.Alpha5)) {
                TravelToLocation ("Cavern Entrance");

            }
            if (Input.GetKeyDown (KeyCode.Alpha6)) {
                structureUpgradeEXP [21] += 4;

            }
            if (Input.GetKeyDown (KeyCode.Alpha7)) {
                structureUpgradeEXP [52] += 4;
            }
            if (Input.GetKeyDown (KeyCode.Alpha8)) {
                structureUpgradeEXP [28] += 4;
            }
            if (Input.GetKeyDown (KeyCode.Alpha9)) {
                AddDewdrops(2500);
            }
            if (Input.GetKeyDown (KeyCode.Alpha0)) {
                // Season cycles through 0 to 3 and wraps back to 0.
                season += 1;
                if (season > 3) {
                    season = 0;
                }
                if (season == 0) {
                    SetSpring ();
                } else if (season == 1) {
                    SetSpring ();
                } else if (season == 2) {
                    SetAutumn ();
                } else if (season == 3) {
                    SetWinter ();
                }

            }
            if (Input.GetKeyDown (KeyCode.T)) {
                AddToolLevels ();
            }
            if (Input.GetKeyDown (KeyCode.F)) {
                museumDonatedItem [0] = true;
                museumDonatedItem [3] = true;
                museumDonatedItem [6] = true;
                museumDonatedItem [90] = true;
                museumDonatedItem [91] = true;
                museumDonatedItem [92] = true;
            }
            if (Input.GetKeyDown (KeyCode.V)) {
                // V steps the time scale through 1, 2, 3 and 0.5 and back to 1; any other value
                // resets it to 1.
                if (Time.timeScale == 1f) {
                    Time.timeScale = 2f;
                } else if (Time.timeScale == 2f) {
                    Time.timeScale = 3f;
                } else if (Time.timeScale == 3f) {
                    Time.timeScale = 0.5f;
                } else {
                    Time.timeScale = 1f;
                }
            }
            if (Input.GetKeyDown (KeyCode.C)) {
                UnlockAllDiscoverLevel ();
            }
            if (Input.GetKeyDown (KeyCode.Alpha7)) {
                RemoveAllDiscoverLevel ();
            }
            if (Input.GetKeyDown (KeyCode.M)) {
                NewYear ();
            }
            if (Input.GetKeyDown (KeyCode.Q)) {
                for (int i = 1; i < 14; i++) {
                    townsfolkLevel [i] = 1;
                }
            }
            if (Input.GetKeyDown (KeyCode.G)) {
                for (int i = 0; i < 10; i++) {
                    hobbyEXPTemp [i] += 4;
                }
            }
            if (Input.GetKeyDown (KeyCode.H)) {
                for (int i = 1; i < 14; i++) {
                    townsfolkHeartEXPTemp [i] += 50;
                }
            }
        }
		AlwaysSelectedButton ();
		// Position-dependent work runs only on frames where the player moved. That means step
		// sounds outside build mode and, while tiles can be placed, a fresh set of placement
		// probes.
		if (PlayerController.pos != lastPlayerControllerPos) {
			if (!building) {
				WalkSound ();
			}
			lastPlayerControllerPos = PlayerController.pos;
			if (canPlaceTile) {
				ObjectAndEmptySpaceRaycasts ();
			}
		}
		// Once the player stops on a new cursor square, elevation is recomputed and the hover
		// marker jumps there; lastCheckedPos makes this run once per square.
		if ((!PlayerController.moving) && (lastCheckedPos != debugSquare.position)) {
			SetElevation ();
			if (tileHoverObj.gameObject.activeSelf) {
				audio.PlayOneShot (clickSound2, MenuScript.soundEffectsVolume);
			}
			tileHoverObj.position = debugSquare.position;
			lastCheckedPos = debugSquare.position;
			if (building) {
                // The move click is skipped when Submit is pressed in this same frame.
                if(!Input.GetButtonDown("Submit")){
				    audio.PlayOneShot (clickMove, MenuScript.soundEffectsVolume);
                }
                // While loweringTile is still set from the current press, every new square reached
                // is lowered too.
                if (loweringTile) {
					ResetWaterCollider ();
					LowerTile ();
				}
			} else {
				// Outside build mode, neighbouring tiles and doors are checked for the new square.
				AdjacentElevationCheck ();
				DoorCheck ();

			}
		}
		// In build mode, Submit acts only when the hover marker has caught up with the cursor
		// square. A pending object is spawned if affordable. With empty hands, the hovered object
		// is either offered for demolition (curAction 1) or picked up (curAction 0). Otherwise the
		// carried object is placed if nothing blocks it.
		if (Input.GetButtonDown ("Submit") && doneFading) {
			if (building && tileHoverObj.transform.position == debugSquare.position) {
				if (canPlaceTile) {
					if (tempObjectToPlace != null && tempObjectToPlace.activeSelf && canPlaceTile) {
						if (canAffordToBuild) {
							SpawnObject ();
						} else {
							ErrorMessage ("没有足够的材料！");
						}
					} else if (pickedUpObj == null && canPlaceTile) {
						if (objCheckRayHit) {
							if (pickedUpObj == null) {
								if (curAction == 1 && objCheckRayHit) {
									GameObject checkObj = objCheckRayHit.collider.transform.gameObject;
									// Wood, ore, layer 13 objects, bugs and weeds cannot be
									// removed in build mode, and chests cannot be opened here.
									if (checkObj.tag == "wood" || checkObj.tag == "ore" || checkObj.layer == 13 || checkObj.tag == "bug" || checkObj.tag == "weed") {
										ErrorMessage ("此对象必须使用建造模式之外的工具获取！");
									} else if (checkObj.name == "Chest") {
										ErrorMessage ("你必须在建造模式之外打开它！");
									} else if (!panelMiniQuestion.activeSelf && !answeringMiniQuestion) {
										objectToDestroy = objCheckRayHit.collider.transform.gameObject;
										// Farm animals are refused; anything else is held in
										// objectToDestroy while the type 1 question is open.
										if (objectToDestroy.tag != "chicken" && objectToDestroy.tag != "cow" && objectToDestroy.tag != "pig" && objectToDestroy.tag != "sheep") {
											AskMiniQuestion ("拆除" + objCheckRayHit.collider.transform.gameObject.name + "?", 1);
										} else {
											ErrorMessage ("我可不想毁了我的农场动物！");
										}
									}
								} else if (curAction == 0) {
									// Pickup is refused indoors when curHouse is 20 or more.
									if (!(isIndoor && curHouse >= 20)) {
										PickupObject ();
									}
								}
							}
						}
					} else if (placingPainting) {
						// A painting only needs its footprint free of objects; other items also
						// need overEdge false and no non-empty-space hit.
						if (!hoveringOverObj && canPlaceTile) {
							PlaceObject ();
						}
					} else if (!overEdge && !hoveringOverObj && !nonEmptySpaceHit && canPlaceTile) {
						PlaceObject ();
					} else {
						ErrorMessage ("有东西挡路了！");
					}
				}
			} else {
				// The donate menu closes on its own check. After that, unlock, chest, interaction,
				// dialogue skip, end of day, pantry and talk continuation are tried in order, and
				// only the first match acts.
				if (menuDonate.activeSelf && eventSystem.currentSelectedGameObject == null && doneDonating) {
					menuDonate.SetActive (false);
					StartCoroutine (DelayedSetInteracting ());
				}
				if (menuUnlock.activeSelf) {
					if (canAcceptUnlock) {
						AcceptUnlock ();
					}
				} else if (openingChest) {
					DestroyChest (curChestObj, curChestIndex);
				} else if (!inEditMode && !building) {
					// Interaction needs a neighbour in the facing direction at the player's
					// elevation, unless on stairs or fishing, with every listed menu closed and no
					// interaction in progress.
					if (adjacentObj [facingDir] != null && (adjacentElevation [facingDir] == elevation || OnStairs () || fishing) && !menuInteract.activeSelf && !menuTalk.activeSelf && !menuBuildOptions.activeSelf && !menuMain.activeSelf && !menuInventory.activeSelf && !interacting && !menuKeyboard.activeSelf && !talkPhasing && !menuUnlock.activeSelf && !menuOptions.activeSelf && !menuJournal.activeSelf) {
						if (!inScenicMode) {
							Interact ();
						}
					} else if (showingDialogue) {
						SkipDialogue ();
					} else if (menuEndOfDay.activeSelf && !bEndOfDayConfirm.activeSelf) {
						SkipEndOfDay ();
					} else if (menuPantryStock.activeSelf) {
						CollectDewdropsFromPantry ();
					} else if (Dialogue_Arrow.activeSelf && !menuUnlock.activeSelf && !menuEventAdded.activeSelf && canContinueWithConversation && !menuKeyboard.activeSelf) {
						ContinueTalk ();
					}
				}
			}
		}
		// Holding X or Submit repeats outdoor terrain tools every frame. curAction 0 raises tiles,
		// 1 lowers them, 2 places soil or flooring, and 4 places a fence on build page 2 with
		// option 0. Indoors nothing happens.
		if (Input.GetKey (KeyCode.X) || Input.GetButton("Submit")) {
			if (building) {
				if (canPlaceTile) {
					if (pickedUpObj == null && doneFading && !overStairsOrFlooring) {
						// justPlacedPickedUpObject stays set until Submit is released, so putting
						// an object down does not also start terrain edits.
						if (justPlacedPickedUpObject) {
							//do nothing.
						} else {
							if (tileHoverObj.transform.position == debugSquare.position) {
								if (canPlaceTile) {
									if (isIndoor) {

									} else {
										if (curAction == 0 && !overEdge && !objCheckRayHit) {
											ElevateTile ();
										} else if (curAction == 1 && !panelMiniQuestion.activeSelf && !answeringMiniQuestion && !sayingYesToMiniQuestion && canPlaceTile && !objCheckRayHit) {
											LowerTile ();							
										} else if (curAction == 2) {
											if (curBuildOption == 1) {
												//place soil...
												PlaceTilledSoil ();
											} else {
												PlaceFlooring ();
											}
										} else if (curAction == 4 && !overEdge) {
											if (curBuildOption == 0 && curBuildPage == 2) {
												PlaceFence ();
											}
										}
									}
								}
							}
						}
					}
				}
			}
		}
		// Cancel, Jump or keypad 0 leave scenic mode when nothing is in progress and otherwise
		// call Cancel; presses during fades are ignored.
		if (Input.GetButtonDown("Cancel") || Input.GetButtonDown("Jump") || Input.GetKeyDown(KeyCode.Keypad0)) {
			if (doneFading) {
				if (inScenicMode && !interacting) {
					ExitScenicMode ();
				} else {
					Cancel ();
				}
			}
		}

		// Releasing Submit or N ends a build press. canPlaceTile and the per-press flags reset,
		// the lowering and elevating types go back to 99, and the probes refresh for the next
		// press.
		if (Input.GetKeyUp (KeyCode.N) || Input.GetButtonUp("Submit")) {
			if (building && doneFading) {
				releasedButtonCounter++;
				canPlaceTile = true;
				loweringTile = false;
				removingFence = false;
				removingFloor = false;
				placedWaterTile = false;
				sayingYesToMiniQuestion = false;
				justPlacedPickedUpObject = false;
				loweringType = 99;
				elevatingType = 99;
				ObjectAndEmptySpaceRaycasts ();
			}
		}
		// lastSelectedObj tracks the latest non-null selection.
		if (eventSystem.currentSelectedGameObject != null) {
			lastSelectedObj = eventSystem.currentSelectedGameObject;
		}
		if (menuAirBalloon.activeSelf) {
			// The air balloon map eases toward solemnMapTarget at rate 5 per second.
			solemnMap.anchoredPosition = Vector3.Lerp (solemnMap.anchoredPosition, solemnMapTarget, Time.deltaTime * 5f);
		}
	}
	/// <summary>
	/// Scenic mode requires the town location and being outdoors. interacting is set before the
	/// coroutine starts so input stays blocked during the zoom.
	/// </summary>
	public void ScenicMode(){
		if (curLocation != "Town") {
			ErrorMessage ("I need to be in " + TownName () + " to enter Scenic Mode!");
		} else if (isIndoor) {
			ErrorMessage ("Am I CRAZY!?");
		} else {
			interacting = true;
			StartCoroutine (EnterScenicMode ());
		}
	}
	/// <summary>
	/// Hides the UI canvas and clears the selection, then zooms out in 0.01 steps every 0.01 s
	/// until the orthographic size reaches 1.5. From 1.0 that is 50 steps, taking at least half a
	/// second.
	/// </summary>
	private IEnumerator EnterScenicMode(){
		canvasObj.SetActive (false);
		SetButton (null);
		audio.PlayOneShot (cameraSound, MenuScript.soundEffectsVolume);
		yield return new WaitForSeconds (0.1f);
		inScenicMode = true;
		while (Camera.main.orthographicSize < 1.5f) {
			Camera.main.orthographicSize += 0.01f;
			yield return new WaitForSeconds (0.01f);
		}
		yield return new WaitForSeconds (0.1f);
		interacting = false;
		menuOpen = false;
		menuOptions.SetActive (false);
	}
	/// <summary>
	/// exitingScenicMode keeps repeated presses from starting ExitScenicMode2 more than once.
	/// </summary>
	private void ExitScenicMode(){
		if (!exitingScenicMode) {
			audio.PlayOneShot (cameraSound, MenuScript.soundEffectsVolume);
			exitingScenicMode = true;
			StartCoroutine (ExitScenicMode2 ());
		}
	}
}
