/*
 * ReplaceName copies the first four scoreText labels into the matching thisText labels; both
 * arrays need four entries.
 */
using UnityEngine;

[System.Serializable]
public class ScreenScore : MonoBehaviour
{
	public UnityEngine.UI.Text[] thisText;
	public UnityEngine.UI.Text[] scoreText;
	
	public virtual void  ReplaceName()
	{
		thisText[0].text = scoreText[0].text;
		thisText[1].text = scoreText[1].text;
		thisText[2].text = scoreText[2].text;
		thisText[3].text = scoreText[3].text;
	}
	
	public virtual void  Main() {}
}
