/*
 * Runs the build menu and generates a random forest area. SelectAction picks one of five top-level
 * tools, with separate outdoor and indoor sets, and resets paging. For indoor tools it also
 * redraws the tab sprites and the 40-slot item panel. SelectBuildOption then either applies
 * wallpaper or flooring at once, or charges BuildCost and spawns a carried temp object through
 * GenerateTempObject, switching from edit mode into building mode. GenerateForest fills forestMap
 * and forestNodeList by a random walk, spawns chunk prefabs, then derives edge nodes, walls and
 * scattered extras from raycasts and neighbouring cells, in that fixed order.
 */
using System.Collections.Generic;
using UnityEngine;

public partial class GameScript : MonoBehaviour
{
		/// <summary>
		/// Handles a click on one of the five top-level action buttons. Input is ignored until
		/// doneFading is set. Values of a outside 0 to 4 still reset the page, action and audio
		/// state, but no tool handler runs.
		/// </summary>
		public void SelectAction(int a)
		{
				if (doneFading) {
						this.moveIcon.SetActive (false);
						this.curAudioCounter = 0;
						// Every action change starts again on page 0. RefreshBuildPanel and
						// RefreshBuildTopSprite read curBuildPage and curAction, so both must be
						// set before those refreshes run.
						curBuildPage = 0;
						curAction = a;
						this.audio.PlayOneShot (this.clickSelect, MenuScript.soundEffectsVolume);
						this.lastSelectedAction = a;
						this.buildOptionBar.SetActive (false);
						// Outdoors each tool hides the option menu itself. Indoors the tabs and
						// panel are rebuilt first, so the indoor handlers that reopen
						// menuBuildOptions show up-to-date contents.
						if (!isIndoor) {
								switch (a) {
								case 0:
										this.SelectElevateAndMove ();
										this.menuBuildOptions.SetActive (false);
										break;
								case 1:
										this.SelectLowerAndDestroy ();
										this.menuBuildOptions.SetActive (false);
										break;
								case 2:
										this.menuBuildOptions.SetActive (false);
										this.SelectFlooring ();
										break;
								case 3:
										this.menuBuildOptions.SetActive (false);
										this.SelectNature ();
										break;
								case 4:
										this.menuBuildOptions.SetActive (false);
										this.SelectStructures ();
										break;
								}
						} else {
								curBuildPage = 0;
								this.comingFromBottom = false;
								this.RefreshBuildTopSprite ();
								this.RefreshBuildPanel ();
								switch (a) {
								case 0:
										this.SelectIndoorMove ();
										break;
								case 1:
										this.SelectIndoorDestroy ();
										break;
								case 2:
										this.SelectIndoorWallpaperAndFlooring ();
										break;
								case 3:
										this.SelectIndoorEssentials ();
										break;
								case 4:
										this.SelectIndoorDecor ();
										break;
								}
						}
						// Runs after every selection, indoor or outdoor, once the new tool's state
						// is in place.
						this.ObjectAndEmptySpaceRaycasts ();
				}
		}

		/// <summary>
		/// Only acts while inEditMode. It turns the selector, white square and tile hover back on
		/// and sets building = true and inEditMode = false, which moves the player from picking in
		/// the menu to acting on tiles. The button pointer is placed using curAction as an index
		/// into bAction.
		/// </summary>
		private void SelectIndoorMove()
		{
				this.SetWhiteSquareColor (0);
				if (inEditMode) {
						this.DisableMoveArrows ();
						this.SetElevation ();
						this.editRoomSelector.SetActive (true);
						this.whiteSquareObj.SetActive (true);
						this.SetButton (null);
						this.SetPointerOnButton (this.bAction [curAction].GetComponent<RectTransform> ());
						this.canPlaceTile = false;
						building = true;
						inEditMode = false;
						this.tileHoverObj.gameObject.SetActive (true);
				}
		}

		/// <summary>
		/// Takes the same state transition as SelectIndoorMove: it only acts in edit mode and then
		/// enters building mode with the tile hover visible.
		/// </summary>
		private void SelectIndoorDestroy()
		{
				this.SetWhiteSquareColor (0);
				if (inEditMode) {
						this.DisableMoveArrows ();
						this.SetElevation ();
						this.editRoomSelector.SetActive (true);
						this.whiteSquareObj.SetActive (true);
						this.SetButton (null);
						this.SetPointerOnButton (this.bAction [curAction].GetComponent<RectTransform> ());
						this.canPlaceTile = false;
						building = true;
						inEditMode = false;
						this.tileHoverObj.gameObject.SetActive (true);
				}
		}

		/// <summary>
		/// Opens the item menu with the first tab selected. It also sends SetTarget to the main
		/// camera with the current house's indoor root, so the camera frames the room whose
		/// wallpaper or floor will change. SendMessage with default options reports an error if no
		/// component on the camera has that method.
		/// </summary>
		private void SelectIndoorWallpaperAndFlooring()
		{
				this.menuBuildOptions.SetActive (true);
				this.SetButton (this.buildTopObj [0]);
				Camera.main.SendMessage ("SetTarget", this.IndoorParentObj [curHouse].transform);
		}

		/// <summary>
		/// Only opens the option menu on the first tab; placement starts later in
		/// SelectBuildOption.
		/// </summary>
		private void SelectIndoorEssentials()
		{
				this.menuBuildOptions.SetActive (true);
				this.SetButton (this.buildTopObj [0]);
		}

		private void SelectIndoorDecor()
		{
				this.menuBuildOptions.SetActive (true);
				this.SetButton (this.buildTopObj [0]);
		}

		/// <summary>
		/// Forwards the offset to a SetOffsetX handler on the main camera through SendMessage.
		/// </summary>
		private void OffsetCameraX(float f)
		{
				Camera.main.SendMessage ("SetOffsetX", f);
		}

		/// <summary>
		/// Handles a click on an item slot. The slot index is always stored in curBuildOption, but
		/// nothing else happens unless inEditMode is true. Each placing branch sets building = true
		/// and inEditMode = false, so a second click is ignored until edit mode is entered again.
		/// </summary>
		public void SelectBuildOption(int a)
		{
				if (doneFading) {
						this.audio.PlayOneShot (this.clickSelect, MenuScript.soundEffectsVolume);
						this.curAudioCounter = 0;
						this.curBuildOption = a;
						if (inEditMode) {
								// Looked up once and reused below for discoverLevel checks and
								// cost lookups.
								int buildItemID = this.GetBuildItemID (a);
								if (isIndoor) {
										// Wall/Floor is applied at once, with no cost and no temp
										// object. The slot index a, not buildItemID, is stored per
										// house in wallpaper or flooring and pushed to that
										// house's IndoorScript. Page 0 is wallpaper and any other
										// page is flooring.
										if (curAction == 2) {
												if (curBuildPage == 0) {
														this.wallpaper [curHouse] = this.curBuildOption;
														this.IndoorParentObj [curHouse].GetComponent<IndoorScript> ().ChangeWallpaper (this.wallpaper [curHouse]);
												} else {
														this.flooring [curHouse] = this.curBuildOption;
														this.IndoorParentObj [curHouse].GetComponent<IndoorScript> ().ChangeFlooring (this.flooring [curHouse]);
												}
										} else if (curAction == 3) {
												this.SetWhiteSquareEmpty ();
												this.editRoomSelector.SetActive (true);
												this.canPlaceTile = false;
												building = true;
												this.audio.PlayOneShot (this.popSound, MenuScript.soundEffectsVolume);
												inEditMode = false;
												this.tileHoverObj.gameObject.SetActive (true);
												// Probes 0.05 below the tile hover position, with a
												// zero-length ray and layer mask 1024. If something
												// is there, the player is moved to an adjacent empty
												// space. PlayerController.pos, debugSquare and
												// playerTransform are all updated so they stay in
												// sync. This matters because GenerateTempObject
												// parents the new object to playerTransform.
												this.objCheckRay = new Vector2 (this.tileHoverObj.position.x, this.tileHoverObj.position.y - 0.05f);
												this.objCheckRayHit = Physics2D.Raycast (this.objCheckRay, Vector2.zero, 0f, 1024);
												Vector3 adjacentSpace = new Vector3 (0f, 0f, 0f);
												if (this.objCheckRayHit) {
														adjacentSpace = this.GetAdjacentEmptySpace (this.playerTransform.position);
														PlayerController.pos = adjacentSpace;
														this.debugSquare.position = PlayerController.pos;
														this.playerTransform.position = adjacentSpace;
												}
												this.DisableMoveArrows ();
												// The cost is charged before the object is spawned,
												// so cancelling placement relies on code elsewhere
												// to give it back.
												this.BuildCost (this.GetBuildItemCost (buildItemID));
												this.GenerateTempObject (a, curBuildPage);
										} else if (curAction == 4) {
												this.editRoomSelector.SetActive (true);
												this.canPlaceTile = false;
												building = true;
												this.audio.PlayOneShot (this.popSound, MenuScript.soundEffectsVolume);
												inEditMode = false;
												this.tileHoverObj.gameObject.SetActive (true);
												this.objCheckRay = new Vector2 (this.tileHoverObj.position.x, this.tileHoverObj.position.y - 0.05f);
												this.objCheckRayHit = Physics2D.Raycast (this.objCheckRay, Vector2.zero, 0f, 1024);
												Vector3 adjacentSpace = new Vector3 (0f, 0f, 0f);
												if (this.objCheckRayHit) {
														adjacentSpace = this.GetAdjacentEmptySpace (this.playerTransform.position);
														PlayerController.pos = adjacentSpace;
														this.debugSquare.position = PlayerController.pos;
														this.playerTransform.position = adjacentSpace;
												}
												// Page 3 of the decor tool holds paintings, matching
												// the "Paintings" label in RefreshBuildPanel. The
												// player's position is saved in
												// lastPosBeforePainting before SetPlayerPosToWall
												// moves them, so it can be restored later.
												if (curBuildPage == 3) {
														placingPainting = true;
														this.lastPosBeforePainting = this.playerTransform.position;
														this.SetPlayerPosToWall ();
												}
												this.BuildCost (this.GetBuildItemCost (buildItemID));
												this.GenerateTempObject (a, curBuildPage);
										}
								} else {
										this.SetWhiteSquareColor (0);
										this.audio.PlayOneShot (this.popSound, MenuScript.soundEffectsVolume);
										// Outdoor flooring charges the cost and enters building
										// mode but spawns no temp object. Only Nature and Objects
										// carry an object.
										if (curAction == 2) {
												this.SetWhiteSquareEmpty ();
												this.editRoomSelector.SetActive (true);
												this.canPlaceTile = false;
												building = true;
												inEditMode = false;
												this.tileHoverObj.gameObject.SetActive (true);
												this.SetElevation ();
												this.menuBuildOptions.SetActive (false);
												this.BuildCost (this.GetBuildItemCost (buildItemID));
										} else if (curAction == 3) {
												this.SetWhiteSquareEmpty ();
												this.editRoomSelector.SetActive (true);
												this.canPlaceTile = false;
												building = true;
												inEditMode = false;
												this.tileHoverObj.gameObject.SetActive (true);
												this.SetWhiteSquareEmpty ();
												this.SetElevation ();
												this.BuildCost (this.GetBuildItemCost (buildItemID));
												this.GenerateTempObject (a, curBuildPage);
										} else if (curAction == 4) {
												// On Objects pages 0 and 1 an item can be placed
												// only while discoverLevel is exactly 1.
												// RefreshBuildPanel shows level 2 with a check mark,
												// and here it produces the "already built" message
												// instead.
												if (curBuildPage == 0) {
														if (discoverLevel [buildItemID] == 1) {
																this.SetWhiteSquareEmpty ();
																this.editRoomSelector.SetActive (true);
																this.canPlaceTile = false;
																building = true;
																inEditMode = false;
																this.tileHoverObj.gameObject.SetActive (true);
																this.SetElevation ();
																this.BuildCost (this.GetBuildItemCost (buildItemID));
																this.GenerateTempObject (a, curBuildPage);
																this.menuBuildOptions.SetActive (false);
														} else {
																this.ErrorMessage ("I already built this!");
														}
												} else if (curBuildPage == 1) {
														if (discoverLevel [buildItemID] == 1) {
																this.SetWhiteSquareEmpty ();
																this.editRoomSelector.SetActive (true);
																this.canPlaceTile = false;
																building = true;
																inEditMode = false;
																this.tileHoverObj.gameObject.SetActive (true);
																this.SetElevation ();
																this.BuildCost (this.GetBuildItemCost (buildItemID));
																this.GenerateTempObject (a, curBuildPage);
																this.menuBuildOptions.SetActive (false);
														} else {
																this.ErrorMessage ("I already built this!");
														}
												} else if (curBuildPage == 2) {
														// On page 2 the first five slots skip the
														// discoverLevel check and call no
														// GenerateTempObject. Slots 5 and up follow the same
														// "build once" rule as pages 0 and 1.
														if (a < 5) {
																this.SetWhiteSquareEmpty ();
																this.editRoomSelector.SetActive (true);
																this.canPlaceTile = false;
																building = true;
																inEditMode = false;
																this.tileHoverObj.gameObject.SetActive (true);
																this.BuildCost (this.GetBuildItemCost (buildItemID));
																this.menuBuildOptions.SetActive (false);
														} else if (discoverLevel [buildItemID] == 1) {
																this.SetWhiteSquareEmpty ();
																this.editRoomSelector.SetActive (true);
																this.canPlaceTile = false;
																building = true;
																inEditMode = false;
																this.tileHoverObj.gameObject.SetActive (true);
																this.BuildCost (this.GetBuildItemCost (buildItemID));
																this.GenerateTempObject (a, curBuildPage);
																this.menuBuildOptions.SetActive (false);
														} else {
																this.ErrorMessage ("I already built this!");
														}
												} else if (curBuildPage == 3) {
														this.SetWhiteSquareEmpty ();
														this.editRoomSelector.SetActive (true);
														this.canPlaceTile = false;
														building = true;
														inEditMode = false;
														this.tileHoverObj.gameObject.SetActive (true);
														this.BuildCost (this.GetBuildItemCost (buildItemID));
														this.GenerateTempObject (a, curBuildPage);
														this.menuBuildOptions.SetActive (false);
												} else if (curBuildPage == 4) {
														this.SetWhiteSquareEmpty ();
														this.editRoomSelector.SetActive (true);
														this.canPlaceTile = false;
														building = true;
														inEditMode = false;
														this.tileHoverObj.gameObject.SetActive (true);
														this.BuildCost (this.GetBuildItemCost (buildItemID));
														this.GenerateTempObject (a, curBuildPage);
														this.menuBuildOptions.SetActive (false);
												}
										}
								}
						}
				}
		}

		/// <summary>
		/// mat holds up to three (itemId, count) pairs laid out as [id0, count0, id1, count1, id2,
		/// count2], with -1 marking an unused id. mat[4] is always read, so mat needs at least five
		/// entries, and six when all three ids are set.
		/// </summary>
		private void RefundMaterials(int[] mat)
		{
				int usedPairs = 0;
				if (mat [0] != -1) {
						usedPairs++;
				}
				if (mat [2] != -1) {
						usedPairs++;
				}
				if (mat [4] != -1) {
						usedPairs++;
				}
				// One pair goes through AddItemRefund, while two or three go through AddItem with
				// parallel id and count arrays. For example, {5, 3, 7, 2, -1, -1} counts two pairs
				// and calls AddItem([5, 7], [3, 2]). If no pair is set, nothing is added.
				if (usedPairs == 1) {
						this.AddItemRefund (mat [0], mat [1]);
				} else if (usedPairs == 2) {
						this.AddItem (new int[] {
								mat [0],
								mat [2]
						}, new int[] {
								mat [1],
								mat [3]
						});
				}
				if (usedPairs == 3) {
						this.AddItem (new int[] {
								mat [0],
								mat [2],
								mat [4]
						}, new int[] {
								mat [1],
								mat [3],
								mat [5]
						});
				}
		}

		/// <summary>
		/// Creates the object the player carries while placing and closes the option menu. Indoor
		/// items and ordinary outdoor items are instantiated from Resources under "Object/" plus
		/// the item name. If that prefab is missing, Resources.Load returns null and Instantiate
		/// throws.
		/// </summary>
		private void GenerateTempObject(int a, int buildPage)
		{
				this.menuBuildOptions.SetActive (false);
				string itemName = string.Empty;
				int buildItemID = this.GetBuildItemID (a);
				itemName = this.GetBuildItemName (buildItemID);
				if (isIndoor) {
						this.tempObjectToPlace = (UnityEngine.Object.Instantiate (Resources.Load<GameObject> ("Object/" + itemName)) as GameObject);
						// justPlacedRotatedObject is read once for chairs and then cleared for
						// every indoor item. A flipped x scale therefore carries over only to the
						// very next indoor object.
						if (this.tempObjectToPlace.gameObject.tag == "chair") {
								if (this.justPlacedRotatedObject) {
										this.tempObjectToPlace.transform.localScale = new Vector3 (-1f, 1f, 1f);
								} else {
										this.tempObjectToPlace.transform.localScale = new Vector3 (1f, 1f, 1f);
								}
						}
						this.justPlacedRotatedObject = false;
				} else if (itemName == "Marketplace") {
						this.tempObjectToPlace = this.MarketplaceObj;
						this.DisableStandColliders ();
						this.tempObjectToPlace.SetActive (true);
						this.tempObjectToPlace.SendMessage ("DisableContents");
				} else if (itemName == "Town Square") {
						this.tempObjectToPlace = this.townSquareObj;
						this.tempObjectToPlace.SetActive (true);
						this.tempObjectToPlace.SendMessage ("DisableContents");
				} else if (itemName == "Air Balloon Platform") {
						this.tempObjectToPlace = this.airBalloonPlatformObj;
						this.tempObjectToPlace.SetActive (true);
						this.tempObjectToPlace.SendMessage ("DisableContents");
				} else if (itemName == "Animal Pasture 1") {
						this.tempObjectToPlace = this.animalPastureObj [0];
						this.tempObjectToPlace.SetActive (true);
				} else if (itemName == "Animal Pasture 2") {
						this.tempObjectToPlace = this.animalPastureObj [1];
						this.tempObjectToPlace.SetActive (true);
				} else if (itemName == "Animal Pasture 3") {
						this.tempObjectToPlace = this.animalPastureObj [2];
						this.tempObjectToPlace.SetActive (true);
				} else if (itemName == "Animal Pasture 4") {
						this.tempObjectToPlace = this.animalPastureObj [3];
						this.tempObjectToPlace.SetActive (true);
				} else {
						this.tempObjectToPlace = (UnityEngine.Object.Instantiate (Resources.Load<GameObject> ("Object/" + itemName)) as GameObject);
				}
				// Renaming to the plain item name replaces the "(Clone)" suffix Unity adds on
				// Instantiate. Reused scene objects get the same name as well.
				this.tempObjectToPlace.name = itemName;
				// Parenting to the player makes the object follow movement. The small negative
				// local z keeps it offset from the player's depth. Its BoxCollider2D is switched
				// off while carried; a prefab without one would make GetComponent return null and
				// throw here.
				this.tempObjectToPlace.transform.SetParent (this.playerTransform);
				this.tempObjectToPlace.transform.localPosition = new Vector3 (0f, 0f, -0.00001f);
				this.tempObjectToPlace.GetComponent<BoxCollider2D> ().enabled = false;
				this.tempObjectToPlace.SetActive (true);
				this.editRoomSelector.SetActive (false);
				this.SetWhiteSquare (this.tempObjectToPlace.transform);
		}

		/// <summary>
		/// Runs when the pointer hovers over an action button. It shows the floating name bar next
		/// to that button, placed 38.5 units to the right in the button's local space, and restarts
		/// the bar's animation. Indoors the bar attaches to bActionIndoor; outdoors it attaches to
		/// bAction, and the move icon appears only for action 0.
		/// </summary>
		public void HoverAction(int a)
		{
				this.HoverAudio ();
				this.buildOptionBar.SetActive (true);
				this.txtBuildOptionName.text = this.GetBuildOptionName (a);
				if (isIndoor) {
						this.moveIcon.SetActive (false);
						this.buildOptionBar.transform.SetParent (this.bActionIndoor [a].transform);
						this.SetPointerOnButton (this.bActionIndoor [a].GetComponent<RectTransform> ());
				} else {
						if (a == 0) {
								this.moveIcon.SetActive (true);
						} else {
								this.moveIcon.SetActive (false);
						}
						this.buildOptionBar.transform.SetParent (this.bAction [a].transform);
						this.SetPointerOnButton (this.bAction [a].GetComponent<RectTransform> ());
				}
				this.buildOptionBar.transform.localPosition = new Vector2 (38.5f, 0f);
				this.buildOptionBar.GetComponent<Animation> ().Play ();
		}

		/// <summary>
		/// Maps action indices 0 to 4 to their labels, using a separate set indoors. Any other
		/// index returns an empty string.
		/// </summary>
		private string GetBuildOptionName(int a)
		{
				string result = string.Empty;
				if (isIndoor) {
						switch (a) {
						case 0:
								result = "Move";
								break;
						case 1:
								result = "Destroy";
								break;
						case 2:
								result = "Wall/Floor";
								break;
						case 3:
								result = "Essentials";
								break;
						case 4:
								result = "Decorative";
								break;
						default:
								result = string.Empty;
								break;
						}
				} else {
						switch (a) {
						case 0:
								result = "Elevate/Move";
								break;
						case 1:
								result = "Lower/Destroy";
								break;
						case 2:
								result = "Flooring";
								break;
						case 3:
								result = "Nature";
								break;
						case 4:
								result = "Objects";
								break;
						default:
								result = string.Empty;
								break;
						}
				}
				return result;
		}

		/// <summary>
		/// Sets the tab sprites and how many tabs are visible for the current action. The counts
		/// match the pages RefreshBuildPanel defines: indoor Wall/Floor shows 2, Essentials and
		/// Decor show 4, outdoor Flooring shows 1, Nature shows 2 and Objects shows 5. Actions 0
		/// and 1, and any other value, leave the tabs as they were.
		/// </summary>
		private void RefreshBuildTopSprite()
		{
				int action = curAction;
				if (isIndoor) {
						if (action == 2) {
								this.buildTopImage [0].sprite = this.buildTopSprite [5];
								this.buildTopImage [1].sprite = this.buildTopSprite [7];
								this.buildTopObj [0].SetActive (true);
								this.buildTopObj [1].SetActive (true);
								this.buildTopObj [2].SetActive (false);
								this.buildTopObj [3].SetActive (false);
								this.buildTopObj [4].SetActive (false);
						} else if (action == 3) {
								this.buildTopImage [0].sprite = this.buildTopSprite [9];
								this.buildTopImage [1].sprite = this.buildTopSprite [10];
								this.buildTopImage [2].sprite = this.buildTopSprite [11];
								this.buildTopImage [3].sprite = this.buildTopSprite [12];
								this.buildTopObj [0].SetActive (true);
								this.buildTopObj [1].SetActive (true);
								this.buildTopObj [2].SetActive (true);
								this.buildTopObj [3].SetActive (true);
								this.buildTopObj [4].SetActive (false);
						} else if (action == 4) {
								this.buildTopImage [0].sprite = this.buildTopSprite [13];
								this.buildTopImage [1].sprite = this.buildTopSprite [14];
								this.buildTopImage [2].sprite = this.buildTopSprite [15];
								this.buildTopImage [3].sprite = this.buildTopSprite [16];
								this.buildTopObj [0].SetActive (true);
								this.buildTopObj [1].SetActive (true);
								this.buildTopObj [2].SetActive (true);
								this.buildTopObj [3].SetActive (true);
								this.buildTopObj [4].SetActive (false);
						}
				} else if (action == 2) {
						this.buildTopImage [0].sprite = this.buildTopSprite [0];
						this.buildTopObj [0].SetActive (true);
						this.buildTopObj [1].SetActive (false);
						this.buildTopObj [2].SetActive (false);
						this.buildTopObj [3].SetActive (false);
						this.buildTopObj [4].SetActive (false);
				} else if (action == 3) {
						this.buildTopImage [0].sprite = this.buildTopSprite [1];
						this.buildTopImage [1].sprite = this.buildTopSprite [2];
						this.buildTopObj [0].SetActive (true);
						this.buildTopObj [1].SetActive (true);
						this.buildTopObj [2].SetActive (false);
						this.buildTopObj [3].SetActive (false);
						this.buildTopObj [4].SetActive (false);
				} else if (action == 4) {
						this.buildTopImage [0].sprite = this.buildTopSprite [3];
						this.buildTopImage [1].sprite = this.buildTopSprite [17];
						this.buildTopImage [2].sprite = this.buildTopSprite [4];
						this.buildTopImage [3].sprite = this.buildTopSprite [18];
						this.buildTopImage [4].sprite = this.buildTopSprite [19];
						this.buildTopObj [0].SetActive (true);
						this.buildTopObj [1].SetActive (true);
						this.buildTopObj [2].SetActive (true);
						this.buildTopObj [3].SetActive (true);
						this.buildTopObj [4].SetActive (true);
				}
		}

		private void RefreshBuildPanel()
		{
				// pageStart stays 0 for actions 0 and 1 and for any page not matched below, in
				// which case the label text is left unchanged. Outdoors, Nature treats any page
				// other than 0 as Crops, and Objects treats pages 4 and above as the block at 680.
				int pageStart = 0;
				if (isIndoor) {
						if (curAction == 2) {
								if (curBuildPage == 0) {
										this.txtBuildPage.text = "Wallpaper";
										pageStart = 240;
								} else if (curBuildPage == 1) {
										this.txtBuildPage.text = "Flooring";
										pageStart = 280;
								}
						} else if (curAction == 3) {
								if (curBuildPage == 0) {
										this.txtBuildPage.text = "Beds";
										pageStart = 320;
								} else if (curBuildPage == 1) {
										this.txtBuildPage.text = "Tables";
										pageStart = 360;
								} else if (curBuildPage == 2) {
										this.txtBuildPage.text = "Chairs";
										pageStart = 400;
								} else if (curBuildPage == 3) {
										this.txtBuildPage.text = "Lamps";
										pageStart = 440;
								}
						} else if (curAction == 4) {
								if (curBuildPage == 0) {
										this.txtBuildPage.text = "装饰 1";
										pageStart = 480;
								} else if (curBuildPage == 1) {
										this.txtBuildPage.text = "装饰 2";
										pageStart = 520;
								} else if (curBuildPage == 2) {
										this.txtBuildPage.text = "装饰 3";
										pageStart = 560;
								} else if (curBuildPage == 3) {
										this.txtBuildPage.text = "Paintings";
										pageStart = 600;
								}
						}
				} else if (curAction == 2) {
						this.txtBuildPage.text = "Ground";
						pageStart = 0;
				} else if (curAction == 3) {
						if (curBuildPage == 0) {
								this.txtBuildPage.text = "树和矿石";
								pageStart = 40;
						} else {
								this.txtBuildPage.text = "Crops";
								pageStart = 80;
						}
				} else if (curAction == 4) {
						if (curBuildPage == 0) {
								this.txtBuildPage.text = "Houses";
								pageStart = 120;
						} else if (curBuildPage == 1) {
								this.txtBuildPage.text = "Structures";
								pageStart = 160;
						} else if (curBuildPage == 2) {
								this.txtBuildPage.text = "栅栏 + 独特小镇装饰";
								pageStart = 200;
						} else if (curBuildPage == 3) {
								this.txtBuildPage.text = "小镇装饰 1";
								pageStart = 640;
						} else {
								this.txtBuildPage.text = "小镇装饰 2";
								pageStart = 680;
						}
				}
				// Every page is a 40-slot block starting at pageStart, so indoor "Chairs" shows entries
				// 400 to 439. discoverLevel 1 shows the item, 2 shows it with a check mark, and
				// anything else hides the slot. The highest pageStart is 680, so discoverLevel and
				// buildIconSprite need at least 720 entries.
				for (int i = 0; i < 40; i++) {
						if (discoverLevel [i + pageStart] == 1) {
								this.buildOptionIcon [i].sprite = this.buildIconSprite [i + pageStart];
								this.bBuildOption [i].SetActive (true);
								this.buildCheck [i].SetActive (false);
						} else if (discoverLevel [i + pageStart] == 2) {
								this.buildOptionIcon [i].sprite = this.buildIconSprite [i + pageStart];
								this.bBuildOption [i].SetActive (true);
								this.buildCheck [i].SetActive (true);
						} else {
								this.bBuildOption [i].SetActive (false);
						}
				}
		}

		/// <summary>
		/// Order matters here. DeleteForest and the fresh forestMap clear the previous layout.
		/// SpawnForestEdgeNodes raycasts against the chunks that SpawnForestChunks creates.
		/// SpawnForestWalls relies on forestNodeList and spawnedForestChunkObj sharing indices.
		/// SpawnForestExtras needs forestEventChunk, which is chosen during chunk spawning.
		/// </summary>
		private void GenerateForest()
		{
				this.DeleteForest ();
				this.forestMap = new int[this.forestWidth, this.forestHeight];
				this.SpawnForestChunks ();
				this.SpawnForestEdgeNodes ();
				this.SpawnForestWalls ();
				this.SpawnForestExtras ();
		}

		/// <summary>
		/// Grows the forest by a random walk starting at cell (0, 0). On each step there is a 1 in
		/// 3 chance to branch from a random existing node and otherwise the walk extends from the
		/// newest node. A step whose neighbour search returns x = -1 adds nothing, so
		/// forestNodeList can end up shorter than maxForestChunks, leaving the trailing slots of
		/// spawnedForestChunkObj null.
		/// </summary>
		private void SpawnForestChunks()
		{
				Vector2 startNode = new Vector2 (0f, 0f);
				this.forestMap [(int)startNode.x, (int)startNode.y] = 1;
				this.spawnedForestChunkObj = new GameObject[this.maxForestChunks];
				this.forestNodeList = new List<Vector2> ();
				this.forestNodeList.Add (startNode);
				this.forestEventChunk = -1;
				for (int j = 1; j < this.maxForestChunks; j++) {
						int index;
						if (UnityEngine.Random.Range (0, 3) == 0) {
								index = UnityEngine.Random.Range (0, this.forestNodeList.Count);
						} else {
								index = this.forestNodeList.Count - 1;
						}
						Vector2 openNodeAroundForestNode = this.GetOpenNodeAroundForestNode (this.forestNodeList [index]);
						if (openNodeAroundForestNode.x != -1f) {
								this.forestNodeList.Add (openNodeAroundForestNode);
								this.forestMap [(int)openNodeAroundForestNode.x, (int)openNodeAroundForestNode.y] = 1;
						}
				}
				for (int k = 0; k < this.forestNodeList.Count; k++) {
						// Grid cells are 0.9 world units apart. The z value is y × 0.9 × 0.001, so
						// higher rows sit slightly deeper. For example, node (2, 3) spawns at
						// (1.8, 2.7, 0.0027).
						this.spawnedForestChunkObj [k] = (UnityEngine.Object.Instantiate (Resources.Load<GameObject> ("Forest Chunk Base"), new Vector3 (this.forestNodeList [k].x * 0.9f, this.forestNodeList [k].y * 0.9f, this.forestNodeList [k].y * 0.9f * 0.001f), Quaternion.identity) as GameObject);
						this.spawnedForestChunkObj [k].transform.SetParent (this.forestParentObj.transform);
						this.spawnedForestChunkObj [k].name = "Chunk " + k;
						int layout;
						// Each chunk has a 1% chance to become the event chunk, but only the first
						// one that rolls it does. Random.Range(100, 101) always yields layout 100,
						// while ordinary chunks get layouts 0 to 5 because the integer upper bound
						// is exclusive.
						if (UnityEngine.Random.Range (0, 100) < 1 && this.forestEventChunk == -1) {
								this.forestEventChunk = k;
								layout = UnityEngine.Random.Range (100, 101);
						} else {
								layout = UnityEngine.Random.Range (0, 6);
						}
						GameObject chunkLayout = UnityEngine.Object.Instantiate (Resources.Load<GameObject> ("Forest Chunks/Forest Chunk " + layout), this.spawnedForestChunkObj [k].transform.position, Quaternion.identity) as GameObject;
						chunkLayout.transform.SetParent (this.spawnedForestChunkObj [k].transform);
				}
		}

		/// <summary>
		/// Scans a grid of forestWidth + 2 by forestHeight + 2 points, starting at 0. At each point
		/// it samples four spots 0.4 away with the layer mask 524288, in the order (-x, -y), (-x,
		/// +y), (+x, +y), (+x, -y), and builds a four-character string of 1 for a hit and 0 for a
		/// miss.
		/// </summary>
		private void SpawnForestEdgeNodes()
		{
				Vector2 origin = new Vector2 (0f, 0f);
				RaycastHit2D hit = new RaycastHit2D ();
				string cornerHits = string.Empty;
				for (int i = 0; i < this.forestHeight + 2; i++) {
						for (int j = 0; j < this.forestWidth + 2; j++) {
								cornerHits = string.Empty;
								origin = new Vector2 (j * 0.9f - 0.4f, i * 0.9f - 0.4f);
								hit = Physics2D.Raycast (origin, Vector2.zero, 0f, 524288);
								if (hit) {
										cornerHits += "1";
								} else {
										cornerHits += "0";
								}
								origin = new Vector2 (j * 0.9f - 0.4f, i * 0.9f + 0.4f);
								hit = Physics2D.Raycast (origin, Vector2.zero, 0f, 524288);
								if (hit) {
										cornerHits += "1";
								} else {
										cornerHits += "0";
								}
								origin = new Vector2 (j * 0.9f + 0.4f, i * 0.9f + 0.4f);
								hit = Physics2D.Raycast (origin, Vector2.zero, 0f, 524288);
								if (hit) {
										cornerHits += "1";
								} else {
										cornerHits += "0";
								}
								origin = new Vector2 (j * 0.9f + 0.4f, i * 0.9f - 0.4f);
								hit = Physics2D.Raycast (origin, Vector2.zero, 0f, 524288);
								if (hit) {
										cornerHits += "1";
								} else {
										cornerHits += "0";
								}
								// "0000" spawns nothing. "1111" spawns an edge node only half the
								// time. Every other pattern always spawns one, with its sprite
								// chosen by GetForestSpriteIndex and a depth z of i × 0.9 × 0.001,
								// like the chunks.
								if (!(cornerHits == "0000")) {
										if (cornerHits == "1111") {
												if (UnityEngine.Random.Range (0, 2) == 0) {
														GameObject edgeNode = UnityEngine.Object.Instantiate (Resources.Load<GameObject> ("forestEdgeNode"), new Vector3 (j * 0.9f, i * 0.9f, i * 0.9f * 0.001f), Quaternion.identity) as GameObject;
														int forestSpriteIndex = this.GetForestSpriteIndex (cornerHits);
														edgeNode.SendMessage ("SetSprite", this.forestEdgeNodeSprites [forestSpriteIndex]);
														edgeNode.transform.SetParent (this.forestParentObj.transform);
												}
										} else {
												GameObject edgeNode = UnityEngine.Object.Instantiate (Resources.Load<GameObject> ("forestEdgeNode"), new Vector3 (j * 0.9f, i * 0.9f, i * 0.9f * 0.001f), Quaternion.identity) as GameObject;
												int forestSpriteIndex = this.GetForestSpriteIndex (cornerHits);
												edgeNode.SendMessage ("SetSprite", this.forestEdgeNodeSprites [forestSpriteIndex]);
												edgeNode.transform.SetParent (this.forestParentObj.transform);
										}
								}
						}
				}
		}

		/// <summary>
		/// Maps a corner pattern to an index into forestEdgeNodeSprites. Full patterns,
		/// three-corner patterns and the two diagonal pairs share sprite 0, the four two-corner
		/// side pairs use 1 to 4, and the single corners use 5 to 8. All fifteen non-empty patterns
		/// SpawnForestEdgeNodes can pass are covered, so -99 is never returned from there.
		/// </summary>
		private int GetForestSpriteIndex(string info)
		{
				if (info == "1111" || info == "1110" || info == "1101" || info == "1011" || info == "0111" || info == "0101" || info == "1010") {
						return 0;
				}
				if (info == "1001") {
						return 1;
				}
				if (info == "0110") {
						return 2;
				}
				if (info == "1100") {
						return 3;
				}
				if (info == "0011") {
						return 4;
				}
				if (info == "1000") {
						return 5;
				}
				if (info == "0100") {
						return 6;
				}
				if (info == "0010") {
						return 7;
				}
				if (info == "0001") {
						return 8;
				}
				return -99;
		}

		/// <summary>
		/// For each node, walls[0] to walls[3] are set to 1 when the neighbour below, left, above
		/// or right is also a forest cell. The bounds checks keep the forestMap lookups inside [0,
		/// width) × [0, height). For example, node (2, 0) with neighbours at (2, 1) and (1, 0)
		/// sends {0, 1, 1, 0}. The same index i addresses both the node and its spawned chunk.
		/// </summary>
		private void SpawnForestWalls()
		{
				for (int i = 0; i < this.forestNodeList.Count; i++) {
						int[] walls = new int[4];
						int x = (int)this.forestNodeList [i].x;
						int y = (int)this.forestNodeList [i].y;
						if (y != 0) {
								if (this.forestMap [x, y - 1] == 1) {
										walls [0] = 1;
								}
						}
						if (x != 0) {
								if (this.forestMap [x - 1, y] == 1) {
										walls [1] = 1;
								}
						}
						if (y != this.forestHeight - 1) {
								if (this.forestMap [x, y + 1] == 1) {
										walls [2] = 1;
								}
						}
						if (x != this.forestWidth - 1) {
								if (this.forestMap [x + 1, y] == 1) {
										walls [3] = 1;
								}
						}
						this.spawnedForestChunkObj [i].SendMessage ("SetWalls", walls);
				}
		}

		/// <summary>
		/// Every chunk except the event chunk gets between 0 and maxNumOfForestExtras - 1 extras.
		/// The name is rolled before a spot is searched. If GetEmptyForestSpace finds no free spot,
		/// it returns the -999 sentinel and that extra is dropped.
		/// </summary>
		private void SpawnForestExtras()
		{
				for (int i = 0; i < this.forestNodeList.Count; i++) {
						bool getsExtras = false;
						if (this.forestEventChunk == -1) {
								getsExtras = true;
						}
						else if (i != this.forestEventChunk) {
								getsExtras = true;
						}
						if (getsExtras) {
								int extraCount = UnityEngine.Random.Range (0, this.maxNumOfForestExtras);
								for (int j = 0; j < extraCount; j++) {
										string forestExtraObjName = this.GetForestExtraObjName ();
										Vector3 emptyForestSpace = this.GetEmptyForestSpace (this.forestNodeList [i]);
										if (emptyForestSpace.x != -999f) {
												GameObject extra = UnityEngine.Object.Instantiate (Resources.Load<GameObject> ("Object/" + forestExtraObjName), emptyForestSpace, Quaternion.identity) as GameObject;
												extra.name = forestExtraObjName;
												extra.transform.SetParent (this.forestParentObj.transform);
										}
								}
						}
				}
		}

		/// <summary>
		/// Probes an 8 × 8 grid at 0.1 spacing, from offset 0.1 to 0.8 inside the chunk. A spot
		/// counts as free if a probe 0.05 below it hits nothing in mask 19968 but does hit mask
		/// 524288. For example, chunk (1, 2) gives chunkPos (0.9, 1.8). For i = j = 1 the probe is
		/// at (1.0, 1.85), and the spot returned is (1.0, 1.9, 0.0019).
		/// </summary>
		private Vector3 GetEmptyForestSpace(Vector2 chunk)
		{
				Vector3 chunkPos = new Vector3 (chunk.x * 0.9f, chunk.y * 0.9f, chunk.y * 0.9f * 0.001f);
				List<Vector3> emptySpaces = new List<Vector3> ();
				for (int i = 1; i < 9; i++) {
						for (int j = 1; j < 9; j++) {
								Vector2 origin = new Vector2 (chunkPos.x + j * 0.1f, chunkPos.y + i * 0.1f - 0.05f);
								RaycastHit2D objectHit = Physics2D.Raycast (origin, Vector2.zero, 0f, 19968);
								if (!objectHit) {
										RaycastHit2D chunkHit = Physics2D.Raycast (origin, Vector2.zero, 0f, 524288);
										if (chunkHit) {
												emptySpaces.Add (new Vector3 (chunkPos.x + j * 0.1f, chunkPos.y + i * 0.1f, (chunkPos.y + i * 0.1f) * 0.001f));
										}
								}
						}
				}
				if (emptySpaces.Count > 0) {
						int index = UnityEngine.Random.Range (0, emptySpaces.Count);
						return emptySpaces [index];
				}
				return new Vector3 (-999f, -999f, -999f);
		}

		/// <summary>
		/// roll is 0 to 99. The bonuses come from the first element GetUpgradeLevelAndRemainder
		/// returns for structureUpgradeEXP[50]: each bonus at levels 3, 6 and 10 widens a tree band
		/// by 5 and takes that space from the band after it. At level 10 or above the odds are:
		/// chest 10, bug 10, magic tree 20, bug 5, golden tree 10, stone 5, weeds 10, fruit tree 9
		/// and weeds 21.
		/// </summary>
		private string GetForestExtraObjName()
		{
				string result = string.Empty;
				int roll = UnityEngine.Random.Range (0, 100);
				int[] upgradeLevelAndRemainder = this.GetUpgradeLevelAndRemainder (structureUpgradeEXP [50]);
				int fruitBonus = 0;
				int magicBonus = 0;
				int goldenBonus = 0;
				if (upgradeLevelAndRemainder [0] >= 3) {
						fruitBonus = 5;
				}
				if (upgradeLevelAndRemainder [0] >= 6) {
						magicBonus = 5;
				}
				if (upgradeLevelAndRemainder [0] >= 10) {
						goldenBonus = 5;
				}
				if (roll < 10) {
						result = "Forest Chest";
				} else if (roll < 20) {
						result = "Bug";
				} else if (roll < 35 + magicBonus) {
						result = this.GetRandomMagicTree ();
				} else if (roll < 45) {
						result = "Bug";
				} else if (roll < 50 + goldenBonus) {
						result = this.GetRandomGoldenTree ();
				} else if (roll < 60) {
						result = "Stone Deposit";
				} else if (roll < 70) {
						result = "Weeds";
				} else if (roll < 74 + fruitBonus) {
						result = this.GetRandomFruitTree ();
				} else {
						result = "Weeds";
				}
				return result;
		}

		/// <summary>
		/// Picks a build item ID from 40 to 43 with equal chance, since the integer upper bound is
		/// exclusive, and returns its name.
		/// </summary>
		private string GetRandomFruitTree()
		{
				int buildItemID = UnityEngine.Random.Range (40, 44);
				return this.GetBuildItemName (buildItemID);
		}

		/// <summary>
		/// Each of the four magic tree sizes has a 25% chance. GetRandomGoldenTree uses the same
		/// split for the golden variants.
		/// </summary>
		private string GetRandomMagicTree()
		{
				int roll = UnityEngine.Random.Range (0, 4);
				if (roll == 0) {
						return "Magic Stump";
				}
				if (roll == 1) {
						return "Small Magic Tree";
				}
				if (roll == 2) {
						return "Medium Magic Tree";
				}
				return "Tall Magic Tree";
		}

		private string GetRandomGoldenTree()
		{
				int roll = UnityEngine.Random.Range (0, 4);
				if (roll == 0) {
						return "Golden Stump";
				}
				if (roll == 1) {
						return "Small Golden Tree";
				}
				if (roll == 2) {
						return "Medium Golden Tree";
				}
				return "Tall Golden Tree";
		}
}
