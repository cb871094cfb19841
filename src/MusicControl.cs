/*
 * Plays the game's background music. StartMusic disables the pause button for 1.5 seconds, then
 * plays the first clip and sets switchTrigger. While switchTrigger is set, Update alternates the
 * second and third clips whenever playback stops. fadeIn and fadeOut ramp the pitch in 0.05 steps
 * rather than the volume.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class MusicControl : MonoBehaviour {

    public AudioClip[] gpOST;
    public AudioSource musicSource;

	static public bool musicPlayTrigger;
	static public bool switchTrigger;
	static public int numSound;	

    IEnumerator StartMusic()
    {
		musicSource.pitch = 1;
		((Button)GameObject.Find("PauseMenuButton").GetComponent(typeof(Button))).interactable = false;
        yield return new WaitForSeconds(1.5f);
		((Button)GameObject.Find("PauseMenuButton").GetComponent(typeof(Button))).interactable = true;
        musicSource.clip = gpOST[0];
		musicSource.Play ();
		numSound = 0;
		switchTrigger = true;
    }

	void StopMusic()
	{
		switchTrigger = false;
	}

	void Update()
	{
        // After the first clip ends, numSound 0 loads clip 1 and then toggles between 1 and 2 each
        // time a clip finishes. StopMusic only clears switchTrigger, so the current clip plays out
        // and is not replaced.
        if (!musicSource.isPlaying && switchTrigger == true)
        {
            if (numSound == 0)
            {
                musicSource.clip = gpOST[1];
                musicSource.Play();
                numSound++;
            }
            else if (numSound == 1)
            {
                musicSource.clip = gpOST[2];
                musicSource.Play();
                numSound--;
            }
            Debug.Log("numSound: " + numSound);
        }
	}

    IEnumerator fadeIn()
    {
        Debug.Log("РАБОТАЕТ!");
		// Raises pitch by 0.05 every 0.05 s, while fadeOut lowers it every 0.01 s. From 1, fadeOut
		// needs about eight steps to reach 0.6.
		while (musicSource.pitch < 1)
		{
			musicSource.pitch += 0.05f;
			yield return new WaitForSeconds(0.05f);
		}
    }

    IEnumerator fadeOut()
    {
		while (musicSource.pitch > 0.6f)
		{
			musicSource.pitch -= 0.05f;
			yield return new WaitForSeconds(0.01f);
		}
    }
}
