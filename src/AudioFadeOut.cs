/*
 * Plays the assigned clip on the attached AudioSource in Main, then lowers its volume each frame
 * until the level reaches zero.
 */
using System;
using UnityEngine;
using UnityScript.Lang;

[global::System.Serializable]
public class AudioFadeOut : UnityEngine.MonoBehaviour
{
	public UnityEngine.AudioClip track;
	public float audioVolume;
	public float fadeSpeed;
	public AudioFadeOut()
	{
		audioVolume = 1f;
		fadeSpeed = 0.3f;
	}
	public virtual void Update()
	{
		fadeOut();
	}
	
	public virtual void fadeOut()
	{
		if (audioVolume <= 0)
		{
		}
		else
		{
			// Scaled by frame time: at 0.3 per second, full volume fades out in about 3.3 seconds.
			audioVolume -= fadeSpeed * UnityEngine.Time.deltaTime;
			this.GetComponent<UnityEngine.AudioSource>().volume = audioVolume;
		}
	}
	
	public virtual void Main()
	{
		this.GetComponent<UnityEngine.AudioSource>().clip = track;
		this.GetComponent<UnityEngine.AudioSource>().Play();
	}
}
