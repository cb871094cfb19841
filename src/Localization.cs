/*
 * Loads the language saved under "SelectLanguageId" into a static LanguageManager and writes
 * localized strings into the scene's UI Text fields. Other classes read thisLanguageManager
 * directly, so it stays null until this Start has run. A random funny-text key is picked once per
 * Start and looked up together with the other labels in SwitchLanguage.
 */
using UnityEngine;
using SmartLocalization;
using UnityEngine.UI;

public class Localization : MonoBehaviour {

	/// <summary>
	/// Shared by LevelLock, OpenChar and LastChance for their own lookups.
	/// </summary>
	static public LanguageManager thisLanguageManager;

    /// <summary>
    /// Holds localization keys, not display text; SwitchLanguage turns the chosen key into text.
    /// </summary>
    public string[] funnyText;
    public Text showFunnyText;
    /// <summary>
    /// Chosen once, so calling SwitchLanguage again keeps the same line but shows it in the new
    /// language.
    /// </summary>
    int randomFunnyText;

    public Text startGame;
	public Text levelTitle;
    public Text charTitle;

    public Text settingsTitle;
    public Text settingsLang;
    public Text settingsMain;
    public Text settingsOther;
    public Text settingsMusic;
    public Text settingsSounds;
    public Text settingsVibrate;
    public Text settingsSleep;
    public Text settingsRestore;
    public Text settingsTutorial;
    public Text settingsLangSelect;
    public Text settingsRate;

    public Text scoreBonus;
    public Text scoreFreeCoin;
    public Text scoreHighScore;
    public Text scoreOpenChar;
    public Text scoreScoreTitle;
    public Text scoreGameOver;
    public Text ifCharOpen;

    public Text lastChanceTitle;
    public Text lastChanceOr;

    public Text helpText;

    public GameObject funTextMain;

    public Text settingsTutorialTitle;
    public Text settingsTutorialStepOneTitle;
    public Text settingsTutorialStepTwoTitle;
    public Text settingsTutorialStepThreeTitle;
    public Text settingsTutorialStepOne;
    public Text settingsTutorialStepTwo;
    public Text settingsTutorialStepThree;

    public Text TutorialTitle;
    public Text TutorialStepOneTitle;
    public Text TutorialStepTwoTitle;
    public Text TutorialStepThreeTitle;

    public Text TutorialStepOne;
    public Text TutorialStepTwo;
    public Text TutorialStepThree;
    public Text TutorialButton;

	// Use this for initialization
	void Start () 
    {
        thisLanguageManager = LanguageManager.Instance;
        // The language id comes from PlayerPrefs, so the last selection carries over between
        // sessions.
        thisLanguageManager.ChangeLanguage(PlayerPrefs.GetString("SelectLanguageId"));
        // The int overload of Random.Range excludes its maximum, so the index falls in 0 to
        // Length-1. An empty array yields 0, and the lookup in SwitchLanguage then throws.
        randomFunnyText = Random.Range(0, funnyText.Length);
        // Must come after ChangeLanguage so every label is read from the selected language.
        SwitchLanguage();
	}
	
    /// <summary>
    /// Writes each referenced label in turn. A Text reference left unassigned throws on its line,
    /// and every label after it keeps its old text.
    /// </summary>
    void SwitchLanguage()
    {
        startGame.text = thisLanguageManager.GetTextValue("MainMenu.StartGame");
        levelTitle.text = thisLanguageManager.GetTextValue("Level.Title");
        charTitle.text = thisLanguageManager.GetTextValue("Characters.Title");
        
        settingsTitle.text = thisLanguageManager.GetTextValue("Settings.Title");
        settingsLang.text = thisLanguageManager.GetTextValue("Settings.Lang");
        settingsMain.text = thisLanguageManager.GetTextValue("Settings.MainTitle");
        settingsOther.text = thisLanguageManager.GetTextValue("Settings.OtherTitle");

        scoreFreeCoin.text = thisLanguageManager.GetTextValue("Score.FreeCoin");
        scoreOpenChar.text = thisLanguageManager.GetTextValue("Score.OpenChar");
        scoreScoreTitle.text = thisLanguageManager.GetTextValue("Score.ScoreTitle");
        scoreGameOver.text = thisLanguageManager.GetTextValue("Score.GameOver");
        ifCharOpen.text = thisLanguageManager.GetTextValue("Score.ifCharOpen");

        lastChanceTitle.text = thisLanguageManager.GetTextValue("LastChance.Title");
        lastChanceOr.text = thisLanguageManager.GetTextValue("LastChance.Or");

        // The tutorial keys are written here and again to the settings copy of the tutorial, so
        // both panels show the same strings.
        TutorialTitle.text = thisLanguageManager.GetTextValue("Tutorial.Title");
        TutorialStepOneTitle.text = thisLanguageManager.GetTextValue("Tutorial.Step1Title");
        TutorialStepTwoTitle.text = thisLanguageManager.GetTextValue("Tutorial.Step2Title");
        TutorialStepThreeTitle.text = thisLanguageManager.GetTextValue("Tutorial.Step3Title");

        TutorialStepOne.text = thisLanguageManager.GetTextValue("Tutorial.Step1");
        TutorialStepTwo.text = thisLanguageManager.GetTextValue("Tutorial.Step2");
        TutorialStepThree.text = thisLanguageManager.GetTextValue("Tutorial.Step3");
        TutorialButton.text = thisLanguageManager.GetTextValue("Tutorial.Button");

        
        settingsMusic.text = thisLanguageManager.GetTextValue("Settings.Music");
        settingsSounds.text = thisLanguageManager.GetTextValue("Settings.Sound");
        settingsSleep.text = thisLanguageManager.GetTextValue("Settings.Restore");
        settingsVibrate.text = thisLanguageManager.GetTextValue("Settings.Vibrate");
        settingsSleep.text = thisLanguageManager.GetTextValue("Settings.Sleep");
        settingsRestore.text = thisLanguageManager.GetTextValue("Settings.Restore");
        settingsLangSelect.text = thisLanguageManager.GetTextValue("Settings.Lang");
        settingsTutorial.text = thisLanguageManager.GetTextValue("Settings.Tutorial");
        settingsRate.text = thisLanguageManager.GetTextValue("Settings.Rate");

        settingsTutorialTitle.text = thisLanguageManager.GetTextValue("Tutorial.Title");
        settingsTutorialStepOneTitle.text = thisLanguageManager.GetTextValue("Tutorial.Step1Title");
        settingsTutorialStepTwoTitle.text = thisLanguageManager.GetTextValue("Tutorial.Step2Title");
        settingsTutorialStepThreeTitle.text = thisLanguageManager.GetTextValue("Tutorial.Step3Title");
        settingsTutorialStepOne.text = thisLanguageManager.GetTextValue("Tutorial.Step1");
        settingsTutorialStepTwo.text = thisLanguageManager.GetTextValue("Tutorial.Step2");
        settingsTutorialStepThree.text = thisLanguageManager.GetTextValue("Tutorial.Step3");

        // The stored key is translated here, not when it is picked, so a language switch also
        // re-translates it.
        showFunnyText.text = thisLanguageManager.GetTextValue(funnyText[randomFunnyText]);
    }
}
