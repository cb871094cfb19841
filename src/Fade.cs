/*
 * Fades a CanvasGroup in or out by changing its alpha a little each frame. Input is turned off for
 * the fade out and back on only after a fade in ends, and the screen object is hidden once it is
 * fully transparent.
 */
using UnityEngine;
using System.Collections;

public class Fade : MonoBehaviour {

	public float speedFadeIn;
	public float speedFadeOut;
	public GameObject screen;
	public CanvasGroup canvasGroup;
	public float waitTimeIn;
	private GameObject tagButton;

	public void FadeOut(){
		canvasGroup.interactable = false;
		StartCoroutine(OutFade());
	}

	IEnumerator OutFade(){
		while(canvasGroup.alpha > 0.0f ){
			// Alpha drops by Time.deltaTime / speedFadeOut each frame, so speedFadeOut is the fade
			// length in seconds; 0.5 takes alpha from 1 to 0 in about half a second.
			canvasGroup.alpha -= Time.deltaTime / speedFadeOut;
			yield return null;
		}
		screen.SetActive (false);
		yield return null;
	}

	public void FadeIn(){
		screen.SetActive(true);
		StartCoroutine (InFade (waitTimeIn));
	}

	IEnumerator InFade(float waitTime){
		yield return new WaitForSeconds (waitTime);
		while(canvasGroup.alpha < 1.0f ){
			canvasGroup.alpha += Time.deltaTime / speedFadeIn;
			yield return null;
		}
		yield return null;
		canvasGroup.interactable = true;
	}
}
