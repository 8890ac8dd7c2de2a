/*
 * Handles the settings menu buttons (sound-effect volume, resolution, fullscreen), a short-lived
 * question or exclamation marker, startup loading, and the coffee shop and mailbox menus. Each
 * setting change plays a click, updates its label and writes the new value to PlayerPrefs. The
 * coffee shop fills the first empty slot of the three-slot passive bonus array, and the first
 * coffee of the day costs nothing. Mail is handled as a queue: SelectUnreadMail shows mailList[0],
 * and AcceptMailReward grants that letter's reward and removes it.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public partial class GameScript : MonoBehaviour
{
    /// <summary>
    /// a == 1 raises the volume by 0.1 and any other value lowers it, using float steps.
    /// </summary>
    public void ChangeSoundEffectsVolume(int a) {
        audio.PlayOneShot(clickSelect, MenuScript.soundEffectsVolume);

        if (a == 1) {
            if (MenuScript.soundEffectsVolume < 1.0f) { MenuScript.soundEffectsVolume += 0.1f; }
        } else {
            if (MenuScript.soundEffectsVolume > 0 ) { MenuScript.soundEffectsVolume -= 0.1f; }
        }

        // Repeated float subtraction can leave a tiny positive remainder instead of exactly zero,
        // so one more decrease could go negative; this clamps it back to 0.
        if (MenuScript.soundEffectsVolume < 0f) {MenuScript.soundEffectsVolume = 0;}
        
        // Rounds to a whole percent, so 0.7000001 shows as 70%.
        txtSoundEffectsVolume.text = "音效：" + Mathf.Round(MenuScript.soundEffectsVolume *100).ToString() + "%";
        PlayerPrefs.SetFloat("soundEffectsVolume", MenuScript.soundEffectsVolume);
    }

    /// <summary>
    /// a == 0 steps to the previous entry in resolutions and any other value steps to the next,
    /// wrapping at both ends; with four entries, going back from 0 gives 3 and going forward from 3
    /// gives 0.
    /// </summary>
    public void ChangeResolution(int a) {
        audio.PlayOneShot(clickSelect, MenuScript.soundEffectsVolume);

        if (a == 0) {
            curResolution = curResolution - 1;
            if (curResolution < 0){
                curResolution = resolutions.Length -1;
            }

        } else {
            curResolution = curResolution + 1;
            if (curResolution == resolutions.Length){
                curResolution = 0;
            }
        }

        resolutionX = resolutions[curResolution].width;
        resolutionY = resolutions[curResolution].height;
        PlayerPrefs.SetInt("resolutionX", resolutionX);
        PlayerPrefs.SetInt("resolutionY", resolutionY);

        txtResolution.text = resolutionX + "x" + resolutionY;
        // Passes the current fullscreen state so only the size changes.
        Screen.SetResolution(resolutionX, resolutionY, Screen.fullScreen);
    }

    public void ChangeFullScreen(int a) {
        audio.PlayOneShot(clickSelect, MenuScript.soundEffectsVolume);
        // The toggle follows the stored "FullScreen" pref, not Screen.fullScreen; a missing key
        // reads as 0, so the first press turns fullscreen on.
        if (PlayerPrefs.GetInt("FullScreen") == 1) {
            Screen.fullScreen = false;
            txtFullscreen.text = "全屏：关";
            Screen.SetResolution(resolutionX, resolutionY, false);
            PlayerPrefs.SetInt("FullScreen", 0);
        } else {
            Screen.fullScreen = true;
            txtFullscreen.text = "全 屏 ： 开 ";
            Screen.SetResolution(resolutionX, resolutionY, true);
            PlayerPrefs.SetInt("FullScreen", 1);

        }
    }

    /// <summary>
    /// With a null target the box is neither moved nor shown, but the ping still plays and a hide
    /// is still scheduled.
    /// </summary>
    private void QuestionMark(GameObject g) {
        if (g != null) {
            exclamationBox.transform.position = g.transform.position;
            exclamationBoxChildImage.sprite = questionMarkSprite; 
            exclamationBox.SetActive(true);
        }

        audio.PlayOneShot(pingSound, MenuScript.soundEffectsVolume);
        StartCoroutine(DisableExclamation());
        
    }

    private void Exclamation(GameObject g) {
        if (g != null) {
            exclamationBox.transform.position = g.transform.position;
            exclamationBoxChildImage.sprite = exclamationSprite; 
            exclamationBox.SetActive(true);
        }

        audio.PlayOneShot(pingSound, MenuScript.soundEffectsVolume);
        StartCoroutine(DisableExclamation());
    }

   /// <summary>
   /// Every marker call starts its own timer, so a second call within one second is hidden by the
   /// first call's timer.
   /// </summary>
   private IEnumerator DisableExclamation() {
        yield return new WaitForSeconds(1f);
        exclamationBox.SetActive(false);
    }

    /// <summary>
    /// Starts the frame-limiting coroutine and loads the save slot chosen in MenuScript.curSave.
    /// </summary>
    void Start() {
        StartCoroutine(LimitFPS());
        SetData(MenuScript.gameData[MenuScript.curSave]);
    }

    private void RestoreMapDataFromMenuScript() {
        mapDataObjectString = MenuScript.mapDataObjectString;
        indoorMapDataObjectString = MenuScript.indoorMapDataObjectString;
        indoorMapDataObjectRotationString = MenuScript.indoorMapDataObjectRotationString;
    }

    /// <summary>
    /// An id of -1 marks an empty passive bonus slot; when all three are filled the shop refuses to
    /// open.
    /// </summary>
    private void CoffeeShop() {
        int a = 0;
        for (int i = 0; i < 3; i++) {
            if (passiveBonusArray[i].id != -1) { a++; }
        }

        if (a == 3) {TalkToSelf("My stomach kind of hurts... I probably shouldn't have any more donuts or coffee."); } else {

            audio.PlayOneShot(coffeeShopSound, MenuScript.soundEffectsVolume);
            menuCoffeeShop.SetActive(true);
            // Price shown here matches SelectCoffee: free for the first coffee today, 200 dewdrops
            // afterward.
            if (coffeesHadToday == 0) {
                coffeeDewdropAnim.Play("coffeeFree");
                txtCoffeeCost.text = "Free";
            
            } else {
                coffeeDewdropAnim.Play("coffeeNormal");
                txtCoffeeCost.text = "200";
            }
            SetButton(bFirstCoffee);
        }
    }

    public void HoverCoffee(int a) {
        HoverAudio();
        SetPointerOnButton(bCoffee[a].GetComponent<RectTransform>());
        txtCoffeeDesc.text = GetCoffeeShopMenuOptionDesc(a);
    }

    public void SelectCoffee(int a) {

        int cost = 0;
        if (coffeesHadToday > 0) { cost = 200; }

        // Picks the lowest-index empty slot, so bonuses fill slots 0, 1, 2 in order.
        int slot = -1;
        for (int i = 0; i < 3; i++) {
            if (passiveBonusArray[i].id == -1 ) { 
                slot = i;
                break;
            }
        }

        // Buying needs both enough dewdrops and a free slot; the counter goes up before charging
        // so the next purchase costs 200.
        if (actualDew >= cost && slot != -1) {

            coffeesHadToday ++;
            RemoveDewdrops(cost);
            RefreshDew();


            // Maps the menu option to a bonus id, for example option 2 to id 0 and option 5 to id
            // 2; options 0–2 play the eating sound and 3–5 the drinking sound.
            switch (a) {
                case 0:
                    passiveBonusArray[slot] = new PassiveBonus(1,0);
                    audio.PlayOneShot(eatSound, MenuScript.soundEffectsVolume);
                    break;
                case 1:
                    passiveBonusArray[slot] = new PassiveBonus(5,0);
                    audio.PlayOneShot(eatSound, MenuScript.soundEffectsVolume);
                    break;
                case 2:
                    passiveBonusArray[slot] = new PassiveBonus(0,0);  
                    audio.PlayOneShot(eatSound, MenuScript.soundEffectsVolume);
                    break;
                case 3:
                    passiveBonusArray[slot] = new PassiveBonus(3,0);
                    audio.PlayOneShot(drinkSound, MenuScript.soundEffectsVolume);
                    break;
                case 4:
                    passiveBonusArray[slot] = new PassiveBonus(4,0);
                    audio.PlayOneShot(drinkSound, MenuScript.soundEffectsVolume);
                    break;
                case 5:
                    passiveBonusArray[slot] = new PassiveBonus(2,0);
                    audio.PlayOneShot(drinkSound, MenuScript.soundEffectsVolume);
                    break;
            }

            RefreshPassiveBonuses();
            menuCoffeeShop.SetActive(false);
            // Closes the menu and restores interaction through the delayed coroutine.
            StartCoroutine(DelayedSetInteracting());

        } else { ErrorMessage("我没有足够的露珠！"); }
    }

    private void Mailbox() {
        audio.PlayOneShot(mailboxSound, MenuScript.soundEffectsVolume);
        mailNotif.SetActive(true);
        // The badge shows how many letters are waiting.
        txtMailNotif.text = mailList.Count.ToString();
        panelReadMail.SetActive(false);
        menuMail.SetActive(true);
        SetButton(bUnreadMail);
    }

    /// <summary>
    /// Shows the front letter; the badge drops to the count left after it, so with 3 letters it
    /// shows 2, and it is hidden when this is the last one.
    /// </summary>
    public void SelectUnreadMail() {
        if (mailList.Count > 0) {
            audio.PlayOneShot(mailSound, MenuScript.soundEffectsVolume);
            if (mailList.Count -1 > 0 ) {
                txtMailNotif.text = (mailList.Count -1).ToString();
            }else {
                mailNotif.SetActive(false);
            }

            txtMailDesc.text = "亲爱的" + Name() + ",\n\n" + GetMailDesc(mailList[0].senderId, mailList[0].type, mailList[0].indexI, mailList[0].indexA) +  "\n\n-" +GetTownsfolkName(mailList[0].senderId);

            // A rewardId of 9999 means a dewdrop reward rather than an index into itemSprite.
            if (mailList[0].rewardId == 9999) {
                mailRewardImage.sprite = dewdrop12;
                txtMailRewardName.text = "Dewdrops";
            } else {
                mailRewardImage.sprite = itemSprite[mailList[0].rewardId];
                txtMailRewardName.text = GetItemName(mailList[0].rewardId);
            }
                

            txtMailRewardQ.text = mailList[0].rewardQ.ToString();

            panelReadMail.SetActive(true);

            SetButton(bAcceptMail);

        }

    }

    /// <summary>
    /// Assumes mailList is non-empty, as it is once SelectUnreadMail has shown a letter; the reward
    /// is granted before the letter is removed.
    /// </summary>
    public void AcceptMailReward() {
        audio.PlayOneShot(acceptMailSound, MenuScript.soundEffectsVolume);
        
        if (mailList[0].rewardId == 9999) {AddDewdrops(mailList[0].rewardQ);} else {AddItem(mailList[0].rewardId, mailList[0].rewardQ); }
        
        mailList.RemoveAt(0);   

        AddToPersonalGoals("Read_Mail");

        // With no mail left, the menu closes and the mailbox object is told to hide its marker;
        // otherwise focus returns to the unread-mail button for the next letter.
        if (mailList.Count == 0) {
            menuMail.SetActive(false);
            StartCoroutine(DelayedSetInteracting());
            mailboxObj.SendMessage("DisableExcla", SendMessageOptions.DontRequireReceiver);
        }
        else { 
            panelReadMail.SetActive(false);
            SetButton(bUnreadMail);
        }
    }

}
