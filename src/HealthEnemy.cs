/*
 * HealthMinus takes one life, plays a sound and sets the camera's LostHealth flag, but only while
 * no game-over action is running and play is on. BlockPauseMenu disables pausing when one life is
 * left.
 */
using UnityEngine;
using UnityEngine.UI;

public class HealthEnemy : MonoBehaviour
{
	public AudioClip liveMinus;
	public AudioSource mySource;
	public static bool gameOverAction = false;
	
	// Use this for initialization
	void Start () {
		mySource = GameObject.Find("MassSource").GetComponent("AudioSource") as AudioSource;
	}
	
	void HealthMinus (){
		if(gameOverAction==false && SpawnControl.playGameTrigger==true){
			TapScore.livePlayer--;
			mySource.clip = liveMinus; 
			mySource.PlayOneShot(liveMinus);

			((Animator)GameObject.Find("Main Camera").GetComponent(typeof(Animator))).SetBool("LostHealth", true);

			// At zero or fewer lives, the AllScreen object is asked to give a last chance.
			if(TapScore.livePlayer<=0){
				GameObject.Find("AllScreen").SendMessage("GiveLastChance");
			}
		}
	}

	void BlockPauseMenu (){
		if(TapScore.livePlayer==1){
			Pause.pausePhoneButtonOff = true;
			((Button)GameObject.Find("PauseMenuButton").GetComponent(typeof(Button))).interactable = false;
		}
	}
}
