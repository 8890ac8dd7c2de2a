/*
 * Types out txtIntro one character every 0.1 s, with an extra 0.6 s pause at each newline. It then
 * holds for a second, fades the screen and the music, and loads scene index 2.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using TMPro;

public class Cutscene : MonoBehaviour {

	private AudioSource audio;

	public Animation fadeAnim;

	public TMP_Text txtIntro;

	 private void Start(){
		audio = this.gameObject.GetComponent<AudioSource>();
		StartCoroutine(Intro());
	 }

	 private IEnumerator Intro(){{
		
		int totalVisibleCharacters = txtIntro.textInfo.characterCount;
		int counter = 0;

		while(true){
			// counter stops at the total, so the modulo leaves it unchanged and one more character
			// shows each step.
			int visibleCount = counter % (totalVisibleCharacters +1);

			txtIntro.maxVisibleCharacters = visibleCount;

			if(visibleCount >= totalVisibleCharacters){
				
				yield return new WaitForSeconds(1);
				break;
			}

			if(txtIntro.text[counter] == '\n'){
				yield return new WaitForSeconds((float) 0.6);
			}

			counter = counter + 1;
			yield return new WaitForSeconds((float) 0.1);
		}

		fadeAnim.Play("fadeOutSlow");
		StartCoroutine(FadeOutSong());
		yield return new WaitForSeconds((float) 1.5);
		SceneManager.LoadScene(2);
	 } }

	  private IEnumerator FadeOutSong(){
		// Lowers the volume by 0.05 every 0.1 s; starting from 1, that takes 20 steps.
		while (this.audio.volume > 0){
			this.audio.volume -= 0.05f;
			yield return new WaitForSeconds((float)0.1);
		}
	}

	private void Update(){

	}

}
