/*
 * Maps Escape, the Android back button in Unity, onto the pause buttons during play. While paused
 * with an interactable pause screen it presses resume. Otherwise, if pausePhoneButtonOff is clear
 * and the pause button is interactable, it presses pause. These static flags are shared with
 * PauseScreen.
 */
using UnityEngine;
using UnityEngine.UI;

public class Pause : MonoBehaviour {

    static public bool pauseTrigger;
    static public bool pausePhoneButton;
    static public bool pausePhoneButtonOff;

    public Button pauseButtonOn;
    public Button pauseButtonOff;
    public CanvasGroup pauseScreen;
    
	void Update()
    {
        if ((Input.GetKeyDown(KeyCode.Escape)) && (pausePhoneButton == true) && (SpawnControl.playGameTrigger == true) && (pauseScreen.interactable == true))
		    pauseButtonOff.onClick.Invoke();
		else if ((Input.GetKeyDown(KeyCode.Escape)) && (pausePhoneButton == false) && (SpawnControl.playGameTrigger == true) && (pausePhoneButtonOff == false) && (pauseButtonOn.interactable == true))
            pauseButtonOn.onClick.Invoke();
    }
}
