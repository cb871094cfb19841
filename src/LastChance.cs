/*
 * Runs the last-chance window shown after a game over, which revives the player either for coins
 * or through the "ads" path. The "ads" path first runs a countdown in Update before play resumes.
 * Both paths raise TapScore.livePlayer and set AllScreen.lastChangeNull, and both end in
 * StartGameAfterGameOver. That method clears the input block, turns spawning back on and
 * re-enables the pause button, then messages the window and the music to fade. ShowCupBanner is
 * separate: it picks which cup to advertise from CharacterList.tableHash entries 25 to 27 and the
 * current score.
 */
using UnityEngine;
using SmartLocalization;
using UnityEngine.UI;

public class LastChance : MonoBehaviour {
	public bool timerOn;
	/// <summary>
	/// Static, so every LastChance instance shares one countdown value, measured in unscaled
	/// seconds.
	/// </summary>
	static public float timerDown;
	public Text all;
	public Text timerDownText;
	public GameObject bannerCup;
	public GameObject[] cupIcon;
	public GameObject cupContainer;
	public Text cupBannerText;

	void Start()
	{
		// Keeps Update from counting down until the ads path of GiveOneLive switches the timer on.
		timerOn = false;
	}

	void LastChangeNull()
	{		//При нажатии на кнопку закрыть в окне с последним шансом, открывается null по плану
		// Only raises the flag; it does not revive the player or restart play.
		AllScreen.lastChangeNull = true;
		Debug.Log(AllScreen.lastChangeNull);
	}

	void GiveOneLive(string trigger)
	{		//Оживить игрока, не имеет значение за деньги или за рекламу
		GameObject.Find ("LastChance").GetComponent<Animator> ().SetBool ("LCHidden", true);
		AllScreen.lastChangeNull = true;
		// Runs for any trigger string, so a value other than "money" or "ads" still hides the
		// window and adds a life but never restarts play.
		TapScore.livePlayer++;
		if (trigger == "money") 
		{
			// The price depends on lastChanceCol: 1 costs 25 coins and 2 costs 50; any other value
			// charges nothing.
			if (AllScreen.lastChanceCol == 1) 
				TapScore.moneyCount -= 25;
			else if (AllScreen.lastChanceCol == 2) 
				TapScore.moneyCount -= 50;
			// Saves the new balance so it survives a restart, then mirrors it on the "Money"
			// label.
			PlayerPrefs.SetInt ("Money Count", TapScore.moneyCount);
			((Text)GameObject.Find("Money").GetComponent(typeof(Text))).text = TapScore.moneyCount.ToString();
			// The money path resumes at once, while the ads path waits for the countdown in
			// Update.
			StartGameAfterGameOver();
		} 
		if (trigger == "ads") 
		{
			timerOn = true;
			all.text = "Проверка идёт";
			// Starting at 3.25 gives a short lead before "3" shows, because Update writes "3" only
			// once the value is strictly below 3. For example, 0.3 s later it is 2.95 and "3"
			// appears.
			timerDown = 3.25f;
			GameObject.Find ("LastChance").GetComponent<Animator> ().SetBool ("LCTimer", true);
		}
	}

	void Update()		//Таймер
	{
		if (timerOn == true) 
		{
			// Unscaled time keeps the countdown running even when Time.timeScale is 0.
			timerDown -= Time.unscaledDeltaTime;
			// The comparisons are strict, so a frame that lands exactly on 3, 2 or 1 leaves the
			// text unchanged. A value of exactly 0 also waits one more frame before the timeout
			// branch runs.
			if (timerDown < 3 && timerDown > 2) 
				timerDownText.text = "3";
			else if (timerDown < 2 && timerDown > 1) 
				timerDownText.text = "2";
			else if (timerDown < 1 && timerDown > 0) 
				timerDownText.text = "1";
			else if(timerDown < 0)
			{
				// Runs only once, because timerOn is cleared in the same branch.
				StartGameAfterGameOver ();
				timerOn = false;
				GameObject.Find ("LastChance").GetComponent<Animator> ().SetBool ("LCTimer", false);
				Debug.Log ("TimeOut");
			}
		}
	}

	void StartGameAfterGameOver()
	{
		TapScore.rayBlock = false;
		SpawnControl.playGameTrigger = true;
		SpawnControl.allDestroy = true;
		// Each target is found by name, so a renamed or missing object makes Find return null and
		// the call throw, skipping the steps after it.
		GameObject.Find("PlaceScene").SendMessage("StartSpawn");
		GameObject.Find ("LastChance").SendMessage ("FadeOut");
		((Button)GameObject.Find("PauseMenuButton").GetComponent (typeof(Button))).interactable = true;
		GameObject.Find("MusicSource").SendMessage("fadeIn");
	}

	void ShowCupBanner()
	{
		Debug.Log (TapScore.scoreCount);
		// object.Equals matches only a boxed int 0, so an entry stored as another numeric type
		// counts as neither 0 nor 1. Example: entry 25 is 0, entry 26 is 0 and the score is 700,
		// so the silver banner shows "700 / 1000". A score of 1600 hides the banner.
		if(object.Equals(CharacterList.tableHash[25], 0))
		{
			if(TapScore.scoreCount < 500)
			{
				bannerCup.SetActive(true);
				((Image)cupContainer.GetComponent(typeof(Image))).sprite = ((Image)cupIcon[0].GetComponent(typeof(Image))).sprite;
				cupBannerText.text = Localization.thisLanguageManager.GetTextValue("Character.CupBronze") + ": " +  TapScore.scoreCount.ToString() + " / 500";
			}
			else if (TapScore.scoreCount >= 500 && TapScore.scoreCount < 1000 && object.Equals(CharacterList.tableHash[26], 0))
			{
				bannerCup.SetActive(true);
				((Image)cupContainer.GetComponent(typeof(Image))).sprite = ((Image)cupIcon[1].GetComponent(typeof(Image))).sprite;
				cupBannerText.text = Localization.thisLanguageManager.GetTextValue("Character.CupSilver") + ": " +TapScore.scoreCount.ToString() + " / 1000";
				
			}
			else if (TapScore.scoreCount >= 1000 && TapScore.scoreCount < 1500 && object.Equals(CharacterList.tableHash[27], 0))
			{
				bannerCup.SetActive(true);
				((Image)cupContainer.GetComponent(typeof(Image))).sprite = ((Image)cupIcon[2].GetComponent(typeof(Image))).sprite;
				cupBannerText.text = Localization.thisLanguageManager.GetTextValue("Character.CupGold") + ": " +TapScore.scoreCount.ToString() + " / 1500";
			}
			else
				bannerCup.SetActive(false);
		}
		else if(object.Equals(CharacterList.tableHash[25], 1) && object.Equals(CharacterList.tableHash[26], 0))
		{
			if(TapScore.scoreCount < 1000)
			{
				bannerCup.SetActive(true);
				((Image)cupContainer.GetComponent(typeof(Image))).sprite = ((Image)cupIcon[1].GetComponent(typeof(Image))).sprite;
				cupBannerText.text = Localization.thisLanguageManager.GetTextValue("Character.CupSilver") + ": " +TapScore.scoreCount.ToString() + " / 1000";
			}
			else if (TapScore.scoreCount >= 1000 && TapScore.scoreCount < 1500 && object.Equals(CharacterList.tableHash[27], 0))
			{
				bannerCup.SetActive(true);
				((Image)cupContainer.GetComponent(typeof(Image))).sprite = ((Image)cupIcon[2].GetComponent(typeof(Image))).sprite;
				cupBannerText.text = Localization.thisLanguageManager.GetTextValue("Character.CupGold") + ": " +TapScore.scoreCount.ToString() + " / 1500";
			}
			else
				bannerCup.SetActive(false);
		}
		else if(object.Equals(CharacterList.tableHash[25], 1) && object.Equals(CharacterList.tableHash[26], 1) && object.Equals(CharacterList.tableHash[27], 0))
		{
			if(TapScore.scoreCount < 1500)
			{
				bannerCup.SetActive(true);
				((Image)cupContainer.GetComponent(typeof(Image))).sprite = ((Image)cupIcon[2].GetComponent(typeof(Image))).sprite;
				cupBannerText.text = Localization.thisLanguageManager.GetTextValue("Character.CupGold") + ": " +TapScore.scoreCount.ToString() + " / 1500";
			}
			else
				bannerCup.SetActive(false);
		}
		else
			bannerCup.SetActive(false);
	}
}
