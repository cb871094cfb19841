/*
 * Runs the screen where coins open a box holding a random character. OpenGiveChar resets the
 * screen to its closed-box state, and ShowChar plays the opening animation and sound. GiveChar,
 * which OpenBox forwards to openCharScreen, picks a character index and spawns its model through
 * ShowCharOnDisplay. It then unlocks the character or refunds 20 coins for a duplicate, charges
 * 100 coins and shows the follow-up buttons. RetryGiveChar clears the result and runs the opening
 * again, and CloseGiveChar dismisses the screen.
 */
using UnityEngine;
using UnityEngine.UI;
using SmartLocalization;

public class OpenChar : MonoBehaviour {

    public GameObject openCharScreen;

    public AudioSource audioSource;
    public AudioClip openBoxSound;

    public AudioSource audioSourceOpen;
    public AudioClip onOpenBox;

    static public int randomChar;
    /// <summary>
    /// Remembers the previous pick so a repeat is re-rolled once.
    /// </summary>
    int randomCharOld;

    public GameObject[] charMass;
    public Transform showPos;
    public GameObject showChar;
    public GameObject buttonGive;
    public GameObject buttonClose;
    public GameObject buttonRetry;
    public GameObject buttonShare;

    public GameObject ifCharOpen;

    public GameObject nameChar;
    public GameObject nameColl;
	public GameObject whiteScreen;

	public GameObject boxModel;
	public GameObject allButton;

	public Button buttonChar;

	void Update()
	{
		if(Input.GetKeyDown(KeyCode.Mouse0))
		{
			// Clicks on a collider tagged "Unlock" within 20 units act like pressing buttonChar.
			Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
			RaycastHit hit;
			if(Physics.Raycast(ray, out hit, 20.0f))
			{
				if(hit.collider.tag == "Unlock")
					buttonChar.onClick.Invoke();
			}
		}
	}

    void GiveChar()
    {
        audioSourceOpen.clip = onOpenBox;
        audioSourceOpen.PlayOneShot(onOpenBox);

		whiteScreen.SetActive(true);
		whiteScreen.SendMessage("FadeOut");
		allButton.GetComponent<Animator>().SetBool("ShowOff", false);
		boxModel.SetActive(false);

        nameColl.SetActive(true);
        nameChar.SetActive(true);

        // Random.Range excludes its maximum, so picks run from 1 to Count-5. Example: with 28
        // entries the range is 1 to 23, so index 0 and the last four entries, including the cup
        // entries 25 to 27, are never drawn.
        randomChar = Random.Range(1, CharacterList.tableHash.Count - 4);
        // Only one re-roll happens, so the second draw can still match. When it re-rolls,
        // randomCharOld keeps its earlier value.
        if (randomChar == randomCharOld)
            randomChar = Random.Range(1, CharacterList.tableHash.Count - 4);
        else
            randomCharOld = randomChar;

        // Sent before the ownership check, so the model appears whether the character is new or a
        // duplicate.
        GameObject.Find("ScreenOpenChar").SendMessage("ShowCharOnDisplay", randomChar);
        Debug.Log(randomChar);

        if (object.Equals(CharacterList.tableHash[randomChar], 1))
        {
            // Reloads the balance from PlayerPrefs before adding, so the stored value, not the
            // static field, is the base.
            TapScore.moneyCount = PlayerPrefs.GetInt("Money Count");
            TapScore.moneyCount += 20;
            ((Text)GameObject.Find("Money").GetComponent(typeof(Text))).text = TapScore.moneyCount.ToString();
            PlayerPrefs.SetInt("Money Count", TapScore.moneyCount);
            ifCharOpen.SetActive(true);
        }
        else
        {
            ifCharOpen.SetActive(false);
            CharacterList.tableHash[randomChar] = 1;
            AllScreen.openMassChar++;
            PlayerPrefs.SetInt("openMassChar", AllScreen.openMassChar);
        }
        buttonClose.SetActive(true);
        buttonShare.SetActive(true);
        buttonGive.SetActive(false);
        // The 100-coin cost is taken after any refund. Example: with 150 stored, a duplicate gives
        // 170 then 70 and hides Retry, while a new character leaves 50.
        TapScore.moneyCount = PlayerPrefs.GetInt("Money Count");
        TapScore.moneyCount -= 100;
        ((Text)GameObject.Find("Money").GetComponent(typeof(Text))).text = TapScore.moneyCount.ToString();
        PlayerPrefs.SetInt("Money Count", TapScore.moneyCount);
        // Retry appears only when another opening can be paid for.
        if (TapScore.moneyCount >= 100)
            buttonRetry.SetActive(true);
        else 
            buttonRetry.SetActive(false);
		// Comes after the table and counter changes so both receivers see the updated unlocks.
		GameObject.Find("AllScreen").SendMessage("CheckCharacter");
		GameObject.Find("tapScore").SendMessage("SaveCharList");
    }
    
    //Показать переменный на экране
    void ShowCharOnDisplay(int randomChar)
    {
        // charMass is indexed with the same number as tableHash, so it needs an entry for every
        // index GiveChar can pick.
        showChar = (GameObject)Instantiate(charMass[randomChar], showPos.position, showPos.rotation);

        string nameCollTest = null, nameCharTest = null;

        nameCollTest = Localization.thisLanguageManager.GetTextValue(charMass[randomChar].GetComponent<GiveCharName>().nameColl);
        nameCharTest = Localization.thisLanguageManager.GetTextValue(charMass[randomChar].GetComponent<GiveCharName>().nameChar);
        Debug.Log(nameCollTest + " и " + nameCharTest);

        nameColl.GetComponent<Text>().text = nameCollTest;
        nameChar.GetComponent<Text>().text = nameCharTest;
    }

    //Появляется окно при открытии плашки
    void OpenGiveChar()
    {
		GameObject.Find ("GUI").GetComponent<Animator>().SetBool ("Money", true);
		allButton.GetComponent<Animator>().SetBool("ShowOff", false);
		buttonGive.SetActive(true);
		buttonClose.SetActive(true);
		buttonShare.SetActive(false);
		buttonRetry.SetActive(false);
		ifCharOpen.SetActive(false);
		boxModel.SetActive(true);
		whiteScreen.SetActive (false);
		nameColl.SetActive(false);
		nameChar.SetActive(false);
    }

    //Закрываем экран при открытии плашки
    void CloseGiveChar()
    {
		// If no character was spawned, the box is hidden instead of the character.
		if (showChar != null)
			showChar.GetComponent<Animator> ().SetBool ("CloseNewChar", true);
		else
			boxModel.GetComponent<Animator> ().SetTrigger ("HideBox");
		GameObject.Find ("GUI").GetComponent<Animator>().SetBool ("Money", false);
        // The 0.25 s delay gives the close animation time to play before the model is removed.
        Destroy(showChar, 0.25f);
        GameObject.Find("AllScreen").SendMessage("ShowButtonOnScoreScreen");
    }

    //Повторное открытие
    void RetryGiveChar()
    {
		showChar.GetComponent<Animator>().SetBool("CloseNewChar", true);
		whiteScreen.SetActive(true);
		whiteScreen.SendMessage("FadeOut");
        ifCharOpen.SetActive(false);

        Destroy(showChar);
        buttonClose.SetActive(false);
        buttonShare.SetActive(false);
        buttonRetry.SetActive(false);

		// OpenGiveChar turns Give and Close back on, so the next two lines hide them again until
		// GiveChar shows Close and Share.
		OpenGiveChar();
		buttonGive.SetActive(false);
		buttonClose.SetActive(false);

		ShowChar();
    }
    
    void ShowChar()
	{
		allButton.GetComponent<Animator>().SetBool("ShowOff", true);
		boxModel.GetComponent<Animator>().SetTrigger("CharOpen");
		// Makes the white screen fully opaque so GiveChar's FadeOut starts from solid white.
		whiteScreen.GetComponent<CanvasGroup> ().alpha = 1;
		audioSource.clip = openBoxSound;
		audioSource.PlayOneShot(openBoxSound);
	}

    void OpenBox()
    {
        openCharScreen.SendMessage("GiveChar");
    }
}
