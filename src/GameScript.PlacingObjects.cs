/*
 * Handles build-mode placement: committing a held preview object to a tile, dropping an object
 * that was picked up, and backing out of whatever screen is open when the cancel input arrives.
 * SpawnObject checks the hovered tile and per-category caps, charges the cost, snaps the object to
 * tileHoverObj and records it in shared tile arrays indexed by GetTrueTileIndex. Picked-up objects
 * go down through PlaceObject and PlaceObject2, or back to their start through PlaceObjectCancel;
 * both restore bloomLevel and chest data from the pickedUp fields. The flags building,
 * resumingToBuild, placingObject, pickingUpObject and interacting decide which of these paths can
 * run at a given moment.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using Rewired;
using TMPro;

public partial class GameScript : MonoBehaviour {
	/// <summary>
	/// Commits tempObjectToPlace to the hovered tile. First it decides placeable: the hover flags
	/// must allow it, and each indoor, outdoor and action branch may refuse with an error message
	/// when a category cap is reached. A refusal leaves the preview in hand and charges nothing. On
	/// success it charges, snaps, animates and registers the object. It then either returns to the
	/// build menu after a short delay (structures) or makes a fresh preview of the same option so
	/// placing can continue.
	/// </summary>
	void SpawnObject (){
		// houseBuildID stays 0 unless a branch sets it. Further down it selects the structure
		// path, which takes IDs 205 through 239.
		bool placeable = true;
		int houseBuildID = 0;
		// Paintings only need to avoid hovering an existing object. Everything else must also be
		// off the edge and over a space the empty-space raycast found clear. If this gate fails
		// nothing happens, not even an error message.
		if ((placingPainting && !hoveringOverObj) || (!placingPainting && !overEdge && !hoveringOverObj && !nonEmptySpaceHit)){
			if (isIndoor == true) {
				if (curAction == 3) { //Place Decor
					int curItemID = GetBuildItemID (curBuildOption);
					string curBuildItemName = GetBuildItemName (curItemID);
					houseBuildID = curItemID;
				}
				if (curAction == 4) { //Relocate
					int curItemID = GetBuildItemID (curBuildOption);
					string curBuildItemName = GetBuildItemName (curItemID);
					houseBuildID = curItemID;
					// Relocating item 483 indoors marks the current house in townsfolkHasDesk.
					if (curItemID == 483) {
						townsfolkHasDesk [curHouse] = 1;
					}
				}
			} else {
				if (curAction == 3) { //Place Decor
					if (tempObjectToPlace.tag == "crop") { //Actually crop pots
						// Samples 0.05 below the tile centre and casts a zero-length point ray on
						// physics layer 24 only (mask 1 << 24). A crop pot needs a collider on
						// that layer under the tile, otherwise it is refused.
						Vector2 worldPoint = new Vector2(tileHoverObj.transform.position.x, tileHoverObj.transform.position.y - 0.05f);
					RaycastHit2D hit = Physics2D.Raycast(worldPoint, Vector2.zero, 0f, 1 << 24);
						if (hit) {
							// The helper's first element is the current count and the second is
							// used as the slot index to fill. The fruit tree, tree, ore and town
							// decor helpers below are used with the same pair layout.
							int[] totalCrops = GetTotalCrops();
							int totalCrop = totalCrops[0];
							int curCropIndex = totalCrops[1];
							// The cap grows with townWishLevel[1]: level 0 allows 6 and level 2
							// allows 10. With 10 already placed, the 11th is refused.
							int forestWish = 6 + (townWishLevel[1] * 2);
							if (totalCrop >= forestWish) {
								placeable = false;
								ErrorMessage ("我只能放一共" + forestWish + "农作物！");
							} else {
								// The preview itself becomes the stored crop object in the free
								// slot and is parented under mainTownObj.
								spawnedCropObj [curCropIndex] = tempObjectToPlace;
					            spawnedCropObj[curCropIndex].transform.SetParent(mainTownObj.transform);
							}
						} else {
							placeable = false;
							ErrorMessage ("只在有耕过的地上才能种植作物！");
						}
					}else if (tempObjectToPlace.tag == "tree") {
						int[] totalFruitTrees = GetTotalFruitTrees ();
						int totalFruitTree = totalFruitTrees [0];
						int curFruitTree = totalFruitTrees [1];
						// Same scheme keyed on townWishLevel[0]. The tree and ore branches below
						// use a fixed cap of 30 instead.
						int woodsWish = 6 + (townWishLevel[0] * 2);
						if (totalFruitTree >= woodsWish) {
							placeable = false;
							ErrorMessage ("我只能放一共" + woodsWish + "果树！");
						} else {
							spawnedFruitTreeObj [curFruitTree] = tempObjectToPlace;
						}
					} else if (tempObjectToPlace.tag == "wood") {
						int[] totalTrees = GetTotalTrees ();
						int totalTree = totalTrees [0];
						int curTree = totalTrees [1];
						int maxTreeCount = 30;
						if (totalTree >= maxTreeCount) {
							placeable = false;
							ErrorMessage ("我只能放一共" + maxTreeCount + " Trees!");
						} else {
							spawnedTreeObj [curTree] = tempObjectToPlace;
						}
					} else if (tempObjectToPlace.tag == "ore") {
						int[] totalOres = GetTotalOres ();
						int totalOre = totalOres [0];
						int curOre = totalOres [1];
						int maxOreCount = 30;
						if (totalOre >= maxOreCount) {
							placeable = false;
							ErrorMessage ("我只能放一共" + maxOreCount + " Ores!");
						} else {
							spawnedOreObj [curOre] = tempObjectToPlace;
						}
					}
		        }
		        if (curAction == 4) { //Relocate
					// Shop page option 4 sets discoverLevel[164] to 2 and refreshes the item
					// stands instead of running the shop branch below.
					if (curBuildOption == 4 && curBuildPage == 1) {
						discoverLevel [164] = 2;
						EnableStandColliders ();
						RefreshItemStands ();
					}else if (curBuildPage == 0) { //Home
						// Homes use the build option directly as the house index. The interior
						// prefab is loaded from Resources under "Indoor/" and instantiated
						// inactive at x = 10 + 5 * index, so home 3 sits at x = 25.
						int curHome = curBuildOption;
			            tempObjectToPlace.SendMessage("SetHouseNum", curHome);
			            townsfolkHouseObj [curHome] = tempObjectToPlace;
			            IndoorParentObj [curHome] = (GameObject)Instantiate(Resources.Load ("Indoor/" + GetIndoorName (curHome)), new Vector3 (10 + (curHome * 5), 0f, 0f), Quaternion.identity);
			            IndoorParentObj [curHome].SetActive (false);
			            discoverLevel [120 + curHome] = 2;
						if (timeOfDay == 2){
							tempObjectToPlace.SendMessage("NightTime");
						}
					} else if (curBuildPage == 1) { //Shops
						// Shops are stored 20 above the build option. Option 2 therefore becomes
						// index 22 in townsfolkHouseObj, sets discoverLevel[162], and if it has an
						// interior, that interior is created at x = 120.
						int curShop = curBuildOption + 20;
						// Objects on layer 25 are not sent SetHouseNum.
						if (tempObjectToPlace.layer != 25){
			                tempObjectToPlace.SendMessage("SetHouseNum", curShop);
						}
			            townsfolkHouseObj [curShop] = tempObjectToPlace;
						// Index 21 reuses museumIndoorObj rather than loading a prefab. The
						// indices listed next get no interior instance at all.
						if (curShop == 21) {
							IndoorParentObj [curShop] = museumIndoorObj;
							IndoorParentObj [curShop].SetActive (false);
						} else if (curShop != 24 && curShop != 26 && curShop != 28 && curShop != 33 && curShop != 30 && curShop != 32 && curShop != 34 && curShop != 35) {
							print (string.Empty);
				            IndoorParentObj [curShop] = (GameObject)Instantiate(Resources.Load ("Indoor/" + GetIndoorName (curShop)), new Vector3 (10 + (curShop * 5), 0f, 0f), Quaternion.identity);
				            IndoorParentObj [curShop].SetActive (false);
						}
			            discoverLevel [140 + curShop] = 2;
						// The sum is 165 only for shop index 25. The general shop is initialised
						// when it is placed while generalShopLevel is still 0.
						if (140 + curShop == 165 && generalShopLevel == 0) {
							InitializeGeneralShop ();
						}
						if (timeOfDay == 2){
							// Uses DontRequireReceiver here, unlike the home branch, so a shop
							// object without a NightTime handler does not make Unity log a
							// missing-receiver error.
							tempObjectToPlace.SendMessage("NightTime", SendMessageOptions.DontRequireReceiver);
						}
		            } else if (curBuildPage == 2) { //Town Decor
						// For options below 5 nothing is counted or recorded, but placeable stays
						// true. The object is therefore still charged and placed below.
						if (curBuildOption < 5){ //This is to stop mail, more mail, quest board, and town agent from being spawned
						} else {
							int[] totalTownDecor = GetTotalTownDecor ();
							int totalTownDecors = totalTownDecor[0];
							int curTownDecor = totalTownDecor[1];
							// Pages 2, 3 and 4 share one town decor cap: 15 plus 5 per
							// townWishLevel[5]. Level 1 allows 20 decorations in total across all
							// three pages.
							int townBeautyWish = 15 + (townWishLevel[5] * 5);
							if (totalTownDecors >= townBeautyWish) {
								placeable = false;
								ErrorMessage ("我只能放一共" + townBeautyWish + " Town Decorations!");
							} else {
					            // Only page 2 records a build ID and marks it discovered. That ID
					            // can also pick the structure path further down, for example 205
					            // or 208.
					            houseBuildID = GetBuildItemID(curBuildOption);
					            discoverLevel[houseBuildID] = 2;
								spawnedTownDecorObj [curTownDecor] = tempObjectToPlace;
							}
						}
				      } else if (curBuildPage == 3) { //Town Beauty
							int[] totalTownDecor = GetTotalTownDecor ();
							int totalTownDecors = totalTownDecor[0];
							int curTownDecor = totalTownDecor[1];
							int townBeautyWish = 15 + (townWishLevel[5] * 5);
							if (totalTownDecors >= townBeautyWish) {
								placeable = false;
								ErrorMessage ("我只能放一共" + townBeautyWish + " Town Decorations!");
							} else {
								spawnedTownDecorObj [curTownDecor] = tempObjectToPlace;
							}
		            } else if (curBuildPage == 4) { //Town Wishes
							int[] totalTownDecor = GetTotalTownDecor ();
							int totalTownDecors = totalTownDecor[0];
							int curTownDecor = totalTownDecor[1];
							int townBeautyWish = 15 + (townWishLevel[5] * 5);
							if (totalTownDecors >= townBeautyWish) {
								placeable = false;
								ErrorMessage ("我只能放一共" + townBeautyWish + " Town Decorations!");
							} else {
								spawnedTownDecorObj [curTownDecor] = tempObjectToPlace;
							}
		            }
        		}
			}
	        if (placeable == true) {
	        	// Cost is charged only once every cap check above has passed.
	        	ChargeBuildCost ();

	            audio.PlayOneShot (popSound, MenuScript.soundEffectsVolume);
	            // A negative x scale means the preview is mirrored. The flag records that
	            // orientation for the object just placed.
	            if (tempObjectToPlace.transform.localScale.x < 0) {
	                justPlacedRotatedObject = true;
	            } else {
	                justPlacedRotatedObject = false;
	            }
	            tempObjectToPlace.transform.SetParent (null);
	            // Snaps to the hover tile with z = y * 0.001, so y = 2 gives z = 0.002 and objects
	            // lower on screen get a smaller z.
	            tempObjectToPlace.transform.position = new Vector3 (tileHoverObj.transform.position.x, tileHoverObj.transform.position.y, tileHoverObj.transform.position.y * 0.001f);
	            // editRoomSelector is placed 0.2 above the object, at the same depth.
	            editRoomSelector.transform.position = new Vector3 (tempObjectToPlace.transform.position.x, tempObjectToPlace.transform.position.y + 0.2f, tempObjectToPlace.transform.position.y * 0.001f);
	            Animation anim = tempObjectToPlace.GetComponent<Animation> ();
	            if (anim != null) {
	                if (tempObjectToPlace.tag == "chair") {
	                    // Chairs play smallObjectPop at an x scale of exactly 1 and
	                    // smallObjectPop2 at any other scale, such as a mirrored -1. Other
	                    // animated objects play their default clip.
	                    if (tempObjectToPlace.transform.localScale.x == 1) {
	                        tempObjectToPlace.GetComponent<Animation> ().Play ("smallObjectPop");
	                    } else {
	                        tempObjectToPlace.GetComponent<Animation> ().Play ("smallObjectPop2");
	                    }
	                } else {
	                    tempObjectToPlace.GetComponent<Animation> ().Play ();
	                }
	            }
	            ParticleEffect (tempObjectToPlace.transform.position);

	            // The collider is enabled once the object sits at its final tile position.
	            tempObjectToPlace.GetComponent<BoxCollider2D> ().enabled = true;
	            if (tempObjectToPlace.tag == "tree") {
	                // Objects tagged tree or crop are also written into the tile arrays at their
	                // grid index. Trees start at bloomLevel 3 and crops at 0, and a crop is told
	                // its tile index through InitCrop with a CropPackage.
	                int trueIndex = GetTrueTileIndex (tempObjectToPlace.transform.position);
	                bloomLevel [trueIndex] = 3;
	                mapDataObj [trueIndex] = tempObjectToPlace;
	            } else if (tempObjectToPlace.tag == "crop") {
	                int trueIndex = GetTrueTileIndex (tempObjectToPlace.transform.position);
	                bloomLevel [trueIndex] = 0;
	                mapDataObj [trueIndex] = tempObjectToPlace;
					mapDataObj [trueIndex].SendMessage ("InitCrop", new CropPackage (0, trueIndex));
				} else {
					if (tempObjectToPlace.name == "Quarry") {
	                	quarryObj = tempObjectToPlace;
					}
	            }
	            tempObjectToPlace.transform.SetParent (mainTownObj.transform);
	            // Layer 25 objects, houses, structures, shop option 5 and build IDs 205 to 239 end
	            // the placement session. Anything else keeps the player placing, with a new
	            // preview.
	            if (tempObjectToPlace.layer == 25 || tempObjectToPlace.tag == "house" || tempObjectToPlace.tag == "structure" || (curBuildOption == 5 && curBuildPage == 1) || (houseBuildID >= 205 && houseBuildID < 240)) {
					// These three named buildings are also stored at fixed townsfolkHouseObj slots
					// and sent EnableContents. The Town Square additionally receives today's
					// event.
					if (tempObjectToPlace.name == "Marketplace") {
						townsfolkHouseObj [24] = tempObjectToPlace;
						tempObjectToPlace.SendMessage ("EnableContents");
					} else if (tempObjectToPlace.name == "Air Balloon Platform") {
						townsfolkHouseObj [28] = tempObjectToPlace;
						tempObjectToPlace.SendMessage ("EnableContents");
					} else if (tempObjectToPlace.name == "Town Square") {
						townsfolkHouseObj [30] = tempObjectToPlace;
						tempObjectToPlace.SendMessage ("EnableContents");
						townsfolkHouseObj [30].SendMessage ("InitEvent", GetTodaysEvent ());
					}
					if (houseBuildID == 205) {
				     	mailboxObj = tempObjectToPlace;
				        // The mailbox shows its exclamation only when mailList has entries.
				        if (mailList.Count > 0 && mailboxObj != null) {
					        mailboxObj.SendMessage("EnableExcla", SendMessageOptions.DontRequireReceiver);
				        }
					}else if (houseBuildID == 208) {
						questBoardObj = tempObjectToPlace;
				        // EnableQuestExcla runs once for each of the three quest slots flagged 1,
				        // so it can run up to three times.
				        for (int i = 0; i < 3; i++) {
				            if (questNeedToActivate [i] == 1) {
				                EnableQuestExcla ();
				            }
				        }
				    }
	                // resumingToBuild keeps Cancel out of its build branch, and interacting stays
	                // true, until DelayedResumeBuildMenu clears both after its delay.
	                resumingToBuild = true;
	                interacting = true;
					StartCoroutine (DelayedResumeBuildMenu ());
	            } else {
	            	// The reference is cleared before GenerateTempObject. The placed object
	            	// therefore stays in the scene while a new preview of the same option is
	            	// created.
	            	tempObjectToPlace = null;
	            	GenerateTempObject (curBuildOption, curBuildPage);
	            }
	            // Re-runs the hover raycasts so the flags tested at the top of this method reflect
	            // the object just placed.
	            ObjectAndEmptySpaceRaycasts ();
	        }
    	}
    }

    /// <summary>
    /// Returns from a finished structure placement to the build options menu. DisableWhiteSquare
    /// runs both before and after the 0.2 second wait. tempObjectToPlace still refers to the placed
    /// object here, because SpawnObject left it set on this path; it is parented to mainTownObj and
    /// then released. Focus goes to GetNextActiveButton after RefreshBuildPanel rebuilds the panel.
    /// </summary>
    IEnumerator DelayedResumeBuildMenu (){
		DisableWhiteSquare ();
		yield return new WaitForSeconds (0.2f);
		DisableWhiteSquare ();
    	interacting = false;
		tileHoverObj.gameObject.SetActive (false);
        editRoomSelector.SetActive (false);
        curActionObj.SetActive (false);
        building = false;
        menuBuildCost.SetActive (false);
        menuBuildOptions.SetActive (true);
        audio.PlayOneShot (popSound, MenuScript.soundEffectsVolume);
        inEditMode = true;
        tempObjectToPlace.transform.SetParent (mainTownObj.transform);
        tempObjectToPlace = null;
        menuBuildOptions.SetActive (true);
        RefreshBuildPanel ();
        SetButton (GetNextActiveButton ());
    	resumingToBuild = false;
    }

	/// <summary>
	/// Each of the three particle helpers moves its emitter 0.05 below the given point at z = -3,
	/// then plays it.
	/// </summary>
	void ParticleWood (Vector3 v){
		particleChopWoodObj.transform.position = new Vector3 (v.x, v.y - 0.05f, -3f);
		particleChopWood.Play ();
	}
	void ParticleWater (Vector3 v){
		particleWaterObj.transform.position = new Vector3 (v.x, v.y - 0.05f, -3f);
		particleWater.Play ();
	}
	void ParticleEffect (Vector3 v){
		particlePlaceTransform.position = new Vector3 (v.x, v.y - 0.05f, -3f);
		particlePlace.Play ();
	}
    /// <summary>
    /// Maps a world position to a flat index on a 50-wide grid of 0.1-unit tiles: index = 24 + 10x
    /// + 50 * (25 + 10y). For (0.5, -1.5) that is 24 + 5 + 50 * 10 = 529; for (0, 0) it is 1274.
    /// The cast truncates the float toward zero.
    /// </summary>
    int GetTrueTileIndex (Vector3 p) {
        float px = p.x * 10f;
        float py = p.y * 10f;
        float index = 24f + px + ((25f + py) * 50f);
        return (int)index;
    }

	/// <summary>
	/// Handles the cancel input as a priority chain. Nothing runs while menuUnlock is shown. Build
	/// mode is handled first; otherwise only the first open menu or active state in the chain is
	/// closed or stepped back. The order of the branches therefore decides which screen a single
	/// press affects.
	/// </summary>
	void Cancel (){
        if (menuUnlock.activeSelf == false) {
	        // While resumingToBuild is set, this branch is skipped and the press falls through to
	        // the menu checks below.
	        if (building == true && resumingToBuild == false) {
	            // An open error message is dismissed and its coroutine stopped first. The same
	            // press then continues through the rest of the build branch.
	            if (errorMessageObj.activeSelf == true) {
	                audio.PlayOneShot (clickCancel, MenuScript.soundEffectsVolume);
	                curAudioCounter = 0;
	                if (ErrorMessageCoroutine != null) {
	                    StopCoroutine (ErrorMessageCoroutine);
	                }
	                errorMessageObj.SetActive (false);
	            }
	            // An open mini question takes priority and is answered no. The held preview is
	            // left alone for that press.
	            if (panelMiniQuestion.activeSelf == true) {
	            	audio.PlayOneShot (clickCancel, MenuScript.soundEffectsVolume);
	            	curAudioCounter = 0;
	            	NoToMiniQuestion ();
	            } else {
	                if (tempObjectToPlace != null) {
	                    audio.PlayOneShot (clickCancel, MenuScript.soundEffectsVolume);
	                    curAudioCounter = 0;
	                    // Layer 25 previews are hidden and released rather than destroyed. Other
	                    // previews are destroyed, and cancelling a painting also returns the
	                    // player to lastPosBeforePainting.
	                    if (tempObjectToPlace.layer == 25) {
	                        tempObjectToPlace.SetActive (false);
	                        tempObjectToPlace = null;
	                    } else {
			                DisableWhiteSquare ();
	                        Destroy (tempObjectToPlace);
	                        if (placingPainting) {
	                            placingPainting = false;
	                            PlayerController.pos = lastPosBeforePainting;
	                            debugSquare.position = PlayerController.pos;
	                            playerTransform.position = PlayerController.pos;
	                        }
	                    }
	                }
	                // With nothing picked up, the press leaves placement: the hover tile, selector
	                // and cost panel are hidden and building ends. With an object picked up,
	                // PlaceObjectCancel puts it back instead.
	                if (pickedUpObj == null) {
		                DisableWhiteSquare ();
	                    audio.PlayOneShot (clickCancel, MenuScript.soundEffectsVolume);
	                    curAudioCounter = 0;
	                    tileHoverObj.gameObject.SetActive (false);
	                    editRoomSelector.SetActive (false);
	                    curActionObj.SetActive (false);
	                    building = false;
	                    menuBuildCost.SetActive (false);
	                    if (isIndoor == true) {
	                        // The indoor and outdoor branches behave the same: the build options
	                        // reopen unless curAction is 0 or 1.
	                        if (curAction == 0 || curAction == 1) {
	                        } else {
	                            menuBuildOptions.SetActive (true);
	                        }
	                    } else {
	                        if (curAction == 0 || curAction == 1) {
	                        } else {
	                            menuBuildOptions.SetActive (true);
	                        }
	                    }
	                    // Focus returns to the current build option if the options menu reopened.
	                    // Otherwise it goes to the last selected action button of the indoor or
	                    // outdoor set.
	                    if (menuBuildOptions.activeSelf == true) {
	                        DisableMoveArrows ();
	                        SetButton (bBuildOption [curBuildOption]);
	                        hoveringOverObj = false;
	                    } else {
	                        DisableMoveArrows ();
	                        if (isIndoor == true) {
	                            SetButton (bActionIndoor [lastSelectedAction]);
	                        } else {
	                            SetButton (bAction [lastSelectedAction]);
	                        }
	                        hoveringOverObj = false;
	                    }
	                    lastObjTransform = null;
	                    inEditMode = true;
	                    // lastObjTransform is cleared and lastEditedPosition is reset to (-999,
	                    // -999, -999), so no earlier edit position carries over.
	                    lastEditedPosition = new Vector3 (-999f, -999f, -999f);
	                } else { //Cancel picking up object
	                    PlaceObjectCancel ();
	                }
	            }
	        } else if (menuRecipes.activeSelf == true) {
				// From the top recipe row, cancel closes recipes and restores the nine inventory
				// top buttons. From deeper in the list it only moves focus back to the top row,
				// re-enabling the three top buttons when MenuScript.gameType is 1.
				if (TopRecipeButtonSelected ()) {
		            audio.PlayOneShot (popSound, MenuScript.soundEffectsVolume);
		            menuBuildOptions.SetActive (false);
		            menuRecipes.SetActive (false);
					interacting = false;
					for (int i = 0; i < 9; i++){
						inventoryTopButton [i].SetActive (true);
					}
		            menuActiveIngredients.SetActive (true);
		        } else {
					if (MenuScript.gameType == 1) {
						for (int i = 0; i < 3; i++){
							topRecipeButton [i].GetComponent<Button> ().interactable = true;
						}
					}
					SetButton (topRecipeButton [lastRecipeButton]);
				}
	        } else if (menuPantryStock.activeSelf == true) {
				// On close, the exclamation on IndoorParentObj[20] is set to match
				// DewdropsInPantry.
				if (DewdropsInPantry() == true && IndoorParentObj [20] != null){
	            	IndoorParentObj [20].SendMessage ("EnableExcla");
				} else {
	            	IndoorParentObj [20].SendMessage ("DisableExcla");
				}
	            menuPantryStock.SetActive (false);
	            interacting = false;
	        } else if (menuPersonalGoals.activeSelf) {
	            // Menus guarded by animatingPersonalGoals, gambling, doneDonating or appraising
	            // stay open on cancel while that flag blocks closing.
	            if (animatingPersonalGoals == false) {
	                menuPersonalGoals.SetActive (false);
	                interacting = false;
	            }
	        } else if (menuEventAdded.activeSelf) {
	            menuEventAdded.SetActive (false);
	            interacting = false;
	        } else if (menuScoreEventInfo.activeSelf) {
	            menuScoreEventInfo.SetActive (false);
	            interacting = false;
	        } else if (menuScoreEventRewards.activeSelf == true) {
	            if (animatingPersonalGoals == false) {
	                menuScoreEventRewards.SetActive (false);
	                interacting = false;
	            }
	        } else if (menuTutorial.activeSelf == true) {
	            menuTutorial.SetActive (false);
	            interacting = false;
	            AdjacentObjectCheck ();
	        } else if (menuBuy.activeSelf == true) {
	            verticalArrow.SetActive (false);
	            menuBuy.SetActive (false);
	            interacting = false;
	        } else if (menuCasino.activeSelf == true) {
	            if (gambling == false) {
	                menuCasino.SetActive (false);
	                interacting = false;
	                menuOpen = false;
	            }
	        } else if (menuDonate.activeSelf == true) {
	            if (doneDonating == true) {
	                menuDonate.SetActive (false);
	                interacting = false;
	            }
	        } else if (menuCardBinder.activeSelf == true) {
	            menuCardBinder.SetActive (false);
	            interacting = false;
	        } else if (menuRequests.activeSelf == true) {
	            if (animatingPersonalGoals == false) {
	                menuRequests.SetActive (false);
	                interacting = false;
	            }
	        } else if (menuTownBeauty2.activeSelf == true) {
	            menuTownBeauty2.SetActive (false);
	            interacting = false;
	        } else if (menuMuseum.activeSelf == true) {
	            menuMuseum.SetActive (false);
	            interacting = false;
	        } else if (menuTownBeauty.activeSelf == true) {
	            if (appraising == false) {
	                menuTownBeauty.SetActive (false);
	                interacting = false;
	            }
	        } else if (menuAirBalloon.activeSelf == true) {
	            menuAirBalloon.SetActive (false);
	            interacting = false;
        	} else if (fishing == true) {
            	if (canReelIn) {
	                interacting = true;
					canReelIn = false;
					StartCoroutine (ReelIn ());
            	}
	        } else if (menuJournal.activeSelf == true) {
	            // From the journal's top row, cancel goes back to the main menu. From inside a
	            // panel, it moves focus to that panel's tab.
	            if (TopJournalButtonSelected() == true) {
	                menuJournal.SetActive (false);
	                menuMain.SetActive (true);
	                SetButton(bJournal);
	            } else {
	            	if (panelJournalTownsfolk.activeSelf == true){
	            		SetButton (bJournalTop[0]);
	            	} else if (panelJournalHobbies.activeSelf == true){
	            		SetButton (bJournalTop[1]);
	            	}
				}
	        } else if (menuCoffeeShop.activeSelf == true) {
	            audio.PlayOneShot (clickCancel, MenuScript.soundEffectsVolume);
	            menuCoffeeShop.SetActive (false);
	            interacting = false;
	        } else if (menuOptions.activeSelf == true) {
	            audio.PlayOneShot (clickCancel, MenuScript.soundEffectsVolume);
	            menuOptions.SetActive (false);
	            menuMain.SetActive (true);
	            SetButton (bOptions);
	        } else if (menuKeyboard.activeSelf == true) {
	            audio.PlayOneShot (clickCancel, MenuScript.soundEffectsVolume);
	            curAudioCounter = 0;
	            KeyboardBackspace ();
	        } else if (panelMiniQuestion.activeSelf == true) {
	            audio.PlayOneShot (clickCancel, MenuScript.soundEffectsVolume);
	            curAudioCounter = 0;
	            NoToMiniQuestion ();
	        } else if (menuTownWishes.activeSelf == true) {
	            audio.PlayOneShot (clickCancel, MenuScript.soundEffectsVolume);
	            curAudioCounter = 0;
	            menuTownWishes.SetActive (false);
	            StopSitting ();
	        } else if (menuMail.activeSelf == true) {
	            audio.PlayOneShot (clickCancel, MenuScript.soundEffectsVolume);
	            curAudioCounter = 0;
	            menuMail.SetActive (false);
	            interacting = false;
	        } else if (menuCalendar.activeSelf == true) {
	            audio.PlayOneShot (clickCancel, MenuScript.soundEffectsVolume);
	            curAudioCounter = 0;
	            menuCalendar.SetActive (false);
	            interacting = false;
	        } else if (menuQuestBoard.activeSelf == true) {
	            audio.PlayOneShot (clickCancel, MenuScript.soundEffectsVolume);
	            curAudioCounter = 0;
	            menuQuestBoard.SetActive (false);
	            interacting = false;
	        } else if (sitting == true) {
	            StopSitting ();
	        } else if (menuBuildOptions.activeSelf == true) {
	            audio.PlayOneShot (clickCancel, MenuScript.soundEffectsVolume);
	            curAudioCounter = 0;
	            // From the top build row, cancel leaves the build options and points the camera
	            // back at the player. From lower down, it re-enables the five top tabs and ten
	            // edit mode buttons and focuses the current page tab.
	            if (TopBuildButtonSelected ()) {
	                audio.PlayOneShot (popSound, MenuScript.soundEffectsVolume);
	                menuBuildOptions.SetActive (false);
	                Camera.main.SendMessage ("SetTarget", playerTransform);
	                if (isIndoor == true) {
	                    SetButton (bActionIndoor [lastSelectedAction]);
	                } else {
	                    SetButton (bAction [lastSelectedAction]);
	                }
				} else {
					for (int i = 0; i < 10; i++){
						if (i < 5){
							buildTopObj [i].GetComponent<Button> ().interactable = true;
						}
						editModeButton [i].interactable = true;
					}
					SetButton(buildTopObj[curBuildPage]);
	            }
	        } else if (inEditMode == true) {
	            audio.PlayOneShot (clickCancel, MenuScript.soundEffectsVolume);
	            curAudioCounter = 0;
	            doneFading = false;
	            menuMain.SetActive (false);
	            StartCoroutine (StopEditMode ());
	        } else if (menuInventory.activeSelf == true) {
	            CloseInventory ();
	        } else if (menuJournal.activeSelf) {
				audio.PlayOneShot (clickCancel, MenuScript.soundEffectsVolume);
				curAudioCounter = 0;
	            menuJournal.SetActive (false);
	            SetButton (bJournal);
	        } else if (menuInteract.activeSelf) {
				audio.PlayOneShot (clickCancel, MenuScript.soundEffectsVolume);
				curAudioCounter = 0;
				menuInteract.SetActive (false);
				menuOpen = false;
				// Closing this menu, or the main menu below, at Master Forge shows menuForge
				// again.
				if (curLocation == "Master Forge") {
					menuForge.SetActive (true);
				}
			} else if (menuMain.activeSelf) {
				audio.PlayOneShot (clickCancel, MenuScript.soundEffectsVolume);
				curAudioCounter = 0;
				menuMain.SetActive (false);
				menuOpen = false;
				if (curLocation == "Master Forge") {
					menuForge.SetActive (true);
				}
	        } else if (!menuTalk.activeSelf && interacting == false && timerGoing == false) {
				audio.PlayOneShot (clickCancel, MenuScript.soundEffectsVolume);
				curAudioCounter = 0;
				menuMain.SetActive (true);
				menuForge.SetActive (false);
				for (int i = 0; i < 5; i++){
					mainButton [i].interactable = true;
				}
				// The save-and-quit label depends on curLocation. hangingOut only changes the
				// label used for locations not listed.
				if (hangingOut){
					if (curLocation == "Endless Forest") {
						txtSaveQuit.text = "Leave Forest";
					} else if (curLocation == "Dust Cavern") {
						txtSaveQuit.text = "Leave Caverns";
					} else if (curLocation == "Deluca") {
						txtSaveQuit.text = "Return to Town";
					} else if (curLocation == "Forest Entrance") {
						txtSaveQuit.text = "Return to Town";
					} else if (curLocation == "Cavern Entrance") {
						txtSaveQuit.text = "Return to Town";
					} else if (curLocation == "Grand Library") {
						txtSaveQuit.text = "Return to Town";
					} else if (curLocation == "Master Forge") {
						txtSaveQuit.text = "Return to Town";
					} else {
						txtSaveQuit.text = "停止闲逛";
					}
				} else {
					if (curLocation == "Endless Forest") {
						txtSaveQuit.text = "Leave Forest";
					} else if (curLocation == "Dust Cavern") {
						txtSaveQuit.text = "Leave Caverns";
					} else if (curLocation == "Deluca") {
						txtSaveQuit.text = "Return to Town";
					} else if (curLocation == "Forest Entrance") {
						txtSaveQuit.text = "Return to Town";
					} else if (curLocation == "Cavern Entrance") {
						txtSaveQuit.text = "Return to Town";
					} else if (curLocation == "Grand Library") {
						txtSaveQuit.text = "Return to Town";
					} else if (curLocation == "Master Forge") {
						txtSaveQuit.text = "Return to Town";
					} else {
						txtSaveQuit.text = "保 存 并 退 出 ";
					}
				}
	            menuOpen = true;
	            SetButton (bInventory);
	        }
	    }
    }

    /// <summary>
    /// Puts a picked-up object back where the pickup started. The player and tileHoverObj return to
    /// pickupLastPos, and the object is re-parented, its collider enabled and snapped to that tile.
    /// Its bloomLevel and chest reward entries are restored there from the pickedUp values. A crop
    /// with no layer 24 collider under that tile makes the method return early, leaving the object
    /// held.
    /// </summary>
    void PlaceObjectCancel () {
        PlayerController.pos = pickupLastPos;
        debugSquare.position = PlayerController.pos;
        playerTransform.position = pickupLastPos;
        tileHoverObj.transform.position = debugSquare.position;
        if (pickedUpObj.tag == "crop"){
            Vector2 worldPoint = new Vector2(tileHoverObj.transform.position.x, tileHoverObj.transform.position.y - 0.05f);
			RaycastHit2D hit = Physics2D.Raycast(worldPoint, Vector2.zero, 0f, 1 << 24);
            if (!hit) {
            	return;
            }
        }
        // The Marketplace is re-registered at slot 24, and layer 25 objects are sent
        // EnableContents again.
        if (pickedUpObj.name == "Marketplace") {
            townsfolkHouseObj [24] = pickedUpObj;
        }
        if (pickedUpObj.layer == 25) {
            pickedUpObj.SendMessage ("EnableContents");
        }
        pickedUpObj.transform.SetParent (mainTownObj.transform);
        pickedUpObj.GetComponent<BoxCollider2D> ().enabled = true;
        hoveringOverObj = true;
        SetWhiteSquare (pickedUpObj.transform);
        pickedUpObj.transform.position = new Vector3 (tileHoverObj.transform.position.x, tileHoverObj.transform.position.y, tileHoverObj.transform.position.y * 0.001f);
        int trueIndex = GetTrueTileIndex (pickedUpObj.transform.position);
        bloomLevel [trueIndex] = pickedUpBloomLevel;
        chestRewardID [trueIndex] = pickedUpChestRewardID;
        chestRewardQ [trueIndex] = pickedUpChestRewardQ;
        ParticleEffect (pickedUpObj.transform.position);
        pickedUpObj = null;
        audio.PlayOneShot (popSound, MenuScript.soundEffectsVolume);
        // After the drop, the hover highlight colour is reset, using the long highlight when a
        // painting was being placed.
        justPlacedPickedUpObject = true;
        editRoomSelectorSpriteAnimator.Play ("HandOpen");
        if (placingPainting) {
            SetLongWhiteSquareColor (0);
        } else {
            SetWhiteSquareColor (0);
        }
        placingPainting = false;
    }
    /// <summary>
    /// Starts PlaceObject2 unless a place or pickup coroutine is already running. placingObject
    /// stays set until PlaceObject2 finishes.
    /// </summary>
    void PlaceObject () {
        if (placingObject == false && pickingUpObject == false) {
            placingObject = true;
            StartCoroutine (PlaceObject2 ());
        }
    }
    /// <summary>
    /// Drops the held object on the hovered tile. A crop needs a layer 24 collider under the tile;
    /// otherwise nothing changes and the object stays held. A valid drop plays the pop effects and
    /// waits 0.02 seconds. It then enables the collider, snaps to the tile with z = y * 0.001 and
    /// writes the pickedUp bloom and chest values into the new tile index, so that data follows the
    /// object.
    /// </summary>
    IEnumerator PlaceObject2 () {
        bool can = true;
        if (pickedUpObj.tag == "crop"){
			Vector2 worldPoint = new Vector2(tileHoverObj.transform.position.x, tileHoverObj.transform.position.y - 0.05f);
			RaycastHit2D hit = Physics2D.Raycast(worldPoint, Vector2.zero, 0f, 1 << 24);
            if (!hit) {
            	can = false;
			}
        } else if (pickedUpObj.name == "Quarry"){
			// The Quarry reference is updated before the can check runs.
			quarryObj = pickedUpObj;
		}
        if (pickedUpObj == null) {
            can = false;
        }
		if (can){
	        if (pickedUpObj.name == "Marketplace") {
	            townsfolkHouseObj [24] = pickedUpObj;
	        }
	        if (pickedUpObj.layer == 25) {
	            pickedUpObj.SendMessage ("EnableContents");
	        }
	        pickedUpObj.transform.SetParent (null);
	        ParticleEffect (pickedUpObj.transform.position);
	        audio.PlayOneShot (popSound, MenuScript.soundEffectsVolume);
	        Animation anim = pickedUpObj.GetComponent<Animation> ();
	        if (anim != null) {
	            if (pickedUpObj.tag == "chair") {
	                if (pickedUpObj.transform.localScale.x == 1) {
	                    pickedUpObj.GetComponent<Animation> ().Play ("smallObjectPop");
	                } else {
	                    pickedUpObj.GetComponent<Animation> ().Play ("smallObjectPop2");
	                }
	            } else {
	                pickedUpObj.GetComponent<Animation> ().Play ();
	            }
	        }
	        SetWhiteSquare (pickedUpObj.transform);
	        editRoomSelectorSpriteAnimator.Play ("HandOpen");
	        yield return new WaitForSeconds (0.02f);
	        pickedUpObj.GetComponent<BoxCollider2D> ().enabled = true;
	        hoveringOverObj = true;
	        pickedUpObj.transform.position = new Vector3 (tileHoverObj.transform.position.x, tileHoverObj.transform.position.y, tileHoverObj.transform.position.y * 0.001f);
	        int trueIndex = GetTrueTileIndex (pickedUpObj.transform.position);
	        bloomLevel [trueIndex] = pickedUpBloomLevel;
	        chestRewardID [trueIndex] = pickedUpChestRewardID;
	        chestRewardQ [trueIndex] = pickedUpChestRewardQ;
	        // Re-parenting and clearing pickedUpObj finish the drop. The closing raycasts then
	        // refresh the hover flags for the new layout.
	        pickedUpObj.transform.SetParent (mainTownObj.transform);
	        pickedUpObj = null;
	        justPlacedPickedUpObject = true;
	        if (placingPainting) {
	            SetLongWhiteSquareColor (0);
	        } else {
	            SetWhiteSquareColor (0);
	        }
	        placingPainting = false;
	        ObjectAndEmptySpaceRaycasts ();
	    }
        // Cleared on both outcomes, so a refused crop drop does not block later placements.
        placingObject = false;
    }
    /// <summary>
    /// Shares the placingObject and pickingUpObject guard with PlaceObject, so a pickup cannot
    /// start while either coroutine is running.
    /// </summary>
    void PickupObject () {
        if (placingObject == false && pickingUpObject == false) {
            pickingUpObject = true;
            StartCoroutine (PickupObject2 ());
        }
    }
}
