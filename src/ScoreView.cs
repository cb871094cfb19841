/*
 * Shows the open-character button only while TapScore.moneyCount exceeds 100, refreshed each time
 * ShowButton is called.
 */
using UnityEngine;

[System.Serializable]
public class ScoreView : MonoBehaviour
{
	public GameObject buttonOpenChar;
	public GameObject buttonFreeGift;
	public GameObject buttonFreeCoin;
	
	public virtual void  Awake()
	{
	}
	
	public virtual void ShowButton()
	{
		if (TapScore.moneyCount > 100)
		{
			buttonOpenChar.SetActive(true);
		}
		else
		{
			buttonOpenChar.SetActive(false);
		}
	}
	
	public virtual void  Main() {}
}
