/*
 * Shows Appodeal rewarded videos and pays one of two rewards when a video finishes: 20 coins after
 * the player accepts a popup, or an extra life followed by the pause screen. The healtTrigger
 * flag, set by whichever show method ran last, picks the reward in onRewardedVideoFinished. AdFind
 * and GiveHealthForAds only toggle buttons by whether a video is loaded, and other objects are
 * reached by name through SendMessage.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using AppodealAds.Unity.Api;
using AppodealAds.Unity.Common;

public class AdScript : MonoBehaviour,IRewardedVideoAdListener {

	public GameObject buttonScore;	public GameObject buttonHealthWithAds;
	public GameObject buttonHealthWithoutAds;	public GameObject buttonHealthWithoutMoney;
	public GameObject lastChanceScreen;
	public Text moneyText;
	public float waitAdsec;
	/// <summary>
	/// True means the pending video pays a life rather than coins; it is cleared again once the
	/// life is given.
	/// </summary>
	private bool healtTrigger;
	private Animator moneyAnim;	private Animator dimondScreen;
	public GameObject screenConfirm; public CanvasGroup screenScore; public CanvasGroup screenConfirmCG;

	private int moneyCount; private int finalMoneyCount;


	void Start () {
		healtTrigger = false;
		const string appKey = "YOUR_APPODEAL_APP_KEY";
		Appodeal.disableLocationPermissionCheck ();
		Appodeal.initialize (appKey, Appodeal.REWARDED_VIDEO);
		// Makes this component receive the video events, which is how onRewardedVideoFinished
		// below gets called.
		Appodeal.setRewardedVideoCallbacks (this);
		moneyAnim = GameObject.Find ("GUI").GetComponent<Animator> ();
		dimondScreen = screenConfirm.GetComponent<Animator> ();
		screenConfirm.SetActive (false);
	}

	public void AdFind(){
		if (Appodeal.isLoaded (Appodeal.REWARDED_VIDEO) == true) {
			buttonScore.SetActive (true);
			// Mirrors the button state into PlayerPrefs as 1 or 0.
			PlayerPrefs.SetInt ("setActiveAds", 1);
		} else {
			buttonScore.SetActive (false);
			PlayerPrefs.SetInt ("setActiveAds", 0);
		}
	}

	public void ShowAdsButtonMoney(){
		healtTrigger = false;
		Appodeal.show (Appodeal.REWARDED_VIDEO);
	}
	public void ShowAdsButtonHealth(){		
		healtTrigger = true;
		GameObject.Find ("LastChance").SendMessage ("LastChangeNull");
		Appodeal.show (Appodeal.REWARDED_VIDEO);
	}
	public void GiveHealthForAds(){
		if (Appodeal.isLoaded (Appodeal.REWARDED_VIDEO) == true) {
			buttonHealthWithoutMoney.SetActive (true);
		} else {
			buttonHealthWithoutMoney.SetActive (false);
		}
	}

	public void onRewardedVideoLoaded(){}
	public void onRewardedVideoFailedToLoad(){}
	public void onRewardedVideoShown(){}
	public void onRewardedVideoClosed(){}
	/// <summary>
	/// amount and name are ignored; the reward depends only on healtTrigger.
	/// </summary>
	public void onRewardedVideoFinished(int amount, string name){
		if (!healtTrigger) {
			buttonScore.SetActive (false);
			screenConfirm.SetActive (true);
			screenConfirm.SendMessage ("FadeIn");
			screenScore.interactable = false;
		} else {
			StartCoroutine (WaitHealth (0.2f));
			healtTrigger = false;
		}
	}

	public void AcceptDiamond(){
		dimondScreen.SetBool ("HideDiamond", true);
		screenScore.interactable = true;
		moneyCount = PlayerPrefs.GetInt("Money Count");
		// Example: a stored 50 becomes 70, saved both in PlayerPrefs and in TapScore.moneyCount.
		finalMoneyCount = moneyCount + 20;
		PlayerPrefs.SetInt ("Money Count", finalMoneyCount);
		TapScore.moneyCount = finalMoneyCount;
		// The label still gets the old count here; WaitAdsSeconds switches it to the new total
		// while the money animation plays.
		moneyText.text = moneyCount.ToString();
		screenConfirm.SendMessage ("FadeOut");
		StartCoroutine (WaitAdsSeconds ());
	}

	/// <summary>
	/// Timeline after acceptance: after 0.35 s the Money animation starts, 0.5 s later the label
	/// shows the saved total, and 0.5 s after that the animation flag is cleared.
	/// </summary>
	IEnumerator WaitAdsSeconds(){
		yield return new WaitForSeconds (0.35f);
		moneyAnim.SetBool ("Money", true);
		finalMoneyCount = PlayerPrefs.GetInt ("Money Count");
		yield return new WaitForSeconds(0.5f);
		moneyText.text = finalMoneyCount.ToString();
		yield return new WaitForSeconds (0.5f);
		moneyAnim.SetBool ("Money", false);
	}
	IEnumerator WaitHealth(float sec){
		// The life is granted at once; the pause screen opens only after the given delay.
		lastChanceScreen.SendMessage ("GiveOneLive","ads");
		yield return new WaitForSeconds (sec);
		GameObject.Find ("AllScreen").SendMessage ("PauseOpen");
	}
}
