using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Receives the game-wide messages: it restores the saved choices at start, keeps the connection
/// flag, switches the language, opens cups and reports achievements, fills the score screen, and
/// opens the last chance and the pause screen.
/// </summary>
public class AllScreen : MonoBehaviour {

	static public int openMassChar;
	static public int isConnect;
	static public int lastChanceCol;
	static public bool lastChangeNull;

	public SelectLevel selectLevel;
	public LanguageButton[] langButton;

	/// <summary>
	/// Slots that SaveCharacterSelect never wrote come back empty (666).
	/// </summary>
	void Awake () {
		openMassChar = PlayerPrefs.GetInt("openMassChar");
		SelectCharacter.firstSelectChar = PlayerPrefs.GetInt("firstSelectChar", 666);
		SelectCharacter.secondSelectChar = PlayerPrefs.GetInt("secondSelectChar", 666);
		SelectCharacter.thirdSelectChar = PlayerPrefs.GetInt("thirdSelectChar", 666);
		SelectCharacter.firstSelectCharIcon = PlayerPrefs.GetInt("firstSelectCharIcon", 666);
		SelectCharacter.secondSelectCharIcon = PlayerPrefs.GetInt("secondSelectCharIcon", 666);
		SelectCharacter.thirdSelectCharIcon = PlayerPrefs.GetInt("thirdSelectCharIcon", 666);
	}

	void Start () {
		selectLevel.LoadLevel();
		GameObject.Find("PlaceScene").SendMessage("ReplaceSpawnPoints");
		foreach (LanguageButton button in langButton) button.SendMessage("LangSelected", PlayerPrefs.GetString("SelectLanguageId", "en"));
	}

	/// <summary>
	/// A language button's click: the language is saved, the texts switch to it and its button is
	/// highlighted.
	/// </summary>
	public void SelectLanguage (string language) {
		PlayerPrefs.SetString("SelectLanguageId", language);
		Localization.thisLanguageManager.ChangeLanguage(language);
		gameObject.SendMessage("SwitchLanguage");
		foreach (LanguageButton button in langButton) button.SendMessage("LangSelected", language);
	}

	void testConnection () {
		isConnect = PlayerPrefs.GetInt("isConnect");
	}

	/// <summary>
	/// A high score of 500, 1000 and 1500 opens the bronze, silver and gold cup (characters 25, 26,
	/// 27) and reports achievements 1, 2 and 3.
	/// </summary>
	void UnlockTrophy () {
		int highScore = PlayerPrefs.GetInt("High Score");
		for (int cup = 1; cup <= 3; cup++) {
			if (highScore >= cup * 500) {
				GameObject.Find("tapScore").SendMessage("OpenCharacter", 24 + cup);
				GameObject.Find("GoogleAPI").SendMessage("UnlockAchive", cup);
			}
		}
	}

	/// <summary>
	/// 5, 10, 15, 20 and 25 opened characters report achievements 4 to 8.
	/// </summary>
	void CheckCharacter () {
		for (int step = 1; step <= 5; step++) {
			if (openMassChar >= step * 5) GameObject.Find("GoogleAPI").SendMessage("UnlockAchive", step + 3);
		}
	}

	void ShowButtonOnScoreScreen () {
		GameObject.Find("ScreenScore").SendMessage("ShowButton");
		GameObject.Find("AdManager").SendMessage("AdFind");
		GameObject.Find("AdManager").SendMessage("LoadGiftTime");
	}

	/// <summary>
	/// Stops play and opens the last-chance window; LastChance.StartGameAfterGameOver undoes it.
	/// </summary>
	void GiveLastChance () {
		lastChanceCol++;
		SpawnControl.playGameTrigger = false;
		TapScore.rayBlock = true;
		((Button)GameObject.Find("PauseMenuButton").GetComponent(typeof(Button))).interactable = false;
		GameObject.Find("MusicSource").SendMessage("fadeOut");
		GameObject.Find("LastChance").GetComponent<Animator>().SetBool("LCHidden", false);
		GameObject.Find("LastChance").SendMessage("FadeIn");
		GameObject.Find("LastChance").SendMessage("ShowCupBanner");
		GameObject.Find("AdManager").SendMessage("GiveHealthForAds");
	}

	void PauseOpen () {
		GameObject.Find("ScreenPause").GetComponent<Animator>().SetBool("PauseTrigger", true);
		GameObject.Find("ScreenPause").SendMessage("FadeIn");
		GameObject.Find("ScreenPause").SendMessage("PauseOn");
		GameObject.Find("MusicSource").SendMessage("StopMusic");
	}
}
