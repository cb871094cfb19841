/*
 * PauseOn blocks input, pauses the music and raises the pause flags. PauseOff starts a
 * three-second countdown that Update shows in timerPauseDownText. When the countdown ends,
 * StartGameAfterPause clears the flags, resumes the music and fades the screen out. pauseTrigger
 * stays true for the whole countdown.
 */
using UnityEngine;
using UnityEngine.UI;

public class PauseScreen : MonoBehaviour {

    public bool timerPauseOn;
	static public float timerPauseDown;
	public Text timerPauseDownText;

    public GameObject timerObject;

    public CanvasGroup ScreenPause;

    void Start()
    {
        timerObject.SetActive(false);
    }

    void PauseOn()
    {
        ScreenPause.interactable = true;
		Pause.pauseTrigger = true;
        TapScore.rayBlock = true;
        Pause.pausePhoneButton = true;
        timerPauseOn = false;
		GameObject.Find ("MusicSource").GetComponent<AudioSource>().Pause ();
    }

    void PauseOff()
    {
        // Starts at exactly 3, so after the first frame the value is below 3 and "3" shows at
        // once.
        timerPauseDown = 3;
        timerPauseOn = true;
        timerObject.SetActive(true);
        Pause.pauseTrigger = true;
        // Making the screen non-interactable stops Pause's Escape branch from pressing resume
        // again during the countdown.
        ScreenPause.interactable = false;
    }

	void Update()
	{
		if (timerPauseOn == true) 
		{
			// Unscaled time keeps the countdown moving even if Time.timeScale is 0.
			timerPauseDown -= Time.unscaledDeltaTime;
			if (timerPauseDown < 3 && timerPauseDown > 2) 
				timerPauseDownText.text = "3";
			else if (timerPauseDown < 2 && timerPauseDown > 1) 
				timerPauseDownText.text = "2";
			else if (timerPauseDown < 1 && timerPauseDown > 0) 
				timerPauseDownText.text = "1";
			else if(timerPauseDown < 0)
			{
				StartGameAfterPause ();
				timerPauseOn = false;
				timerObject.SetActive(false);
				Debug.Log ("GameOverPause");
			}
		}
	}

    void StartGameAfterPause()
    {
        Pause.pauseTrigger = false;
        TapScore.rayBlock = false;
        Pause.pausePhoneButton = false;
        GameObject.Find("ScreenPause").GetComponent<Animator>().SetBool("PauseTrigger", false);
		GameObject.Find ("MusicSource").GetComponent<AudioSource>().Play ();
        GameObject.Find("ScreenPause").SendMessage("FadeOut");
		// Turns MusicControl's clip rotation back on after playback resumes.
		MusicControl.switchTrigger = true;
    }
}
