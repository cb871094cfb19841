/*
 * Times the wait for the next free gift. SaveGiftTime stores the current time and raises a counter
 * in PlayerPrefs. LoadGiftTime compares the stored time with now, using a wait that grows with the
 * counter, and either shows the time left with giftButton disabled or shows the ready text with it
 * enabled.
 */
using UnityEngine;
using UnityEngine.UI;
using SmartLocalization;
using System;


public class GiftTimer : MonoBehaviour {

	private LanguageManager thisLanguageManager;

	public Text giftText;
	public Button giftButton;
	public int giftCounter;

	private DateTime currentDate;
	private DateTime oldDate;
	private TimeSpan difference;
	private TimeSpan duration;
	private TimeSpan itog;
	private long savedDate;
	
	public void SaveGiftTime () {
		// ToBinary keeps the DateTime kind, which FromBinary restores in LoadGiftTime.
		PlayerPrefs.SetString("saveDateGift",System.DateTime.Now.ToBinary().ToString());
		giftCounter = PlayerPrefs.GetInt("giftCounter");
		giftCounter++;
		PlayerPrefs.SetInt("giftCounter", giftCounter);
		Debug.Log("Save: "+giftCounter);
    }
	
	public void LoadGiftTime () {
		currentDate = System.DateTime.Now;
		// With no saved date, TryParse leaves savedDate at 0, giving a very old oldDate, so the gift
		// shows as ready.
		long.TryParse(PlayerPrefs.GetString("saveDateGift"), out savedDate);
		oldDate = DateTime.FromBinary(savedDate);
		difference = currentDate.Subtract(oldDate);
		
		giftCounter = PlayerPrefs.GetInt("giftCounter");
		// A counter of 0 means no wait, and from 5 up the wait stays at six hours.
		if(giftCounter==0) duration = new TimeSpan (0, 0, 0, 0, 0);
		else if(giftCounter==1) duration = new TimeSpan (0, 0, 5, 0, 0);
		else if(giftCounter==2) duration = new TimeSpan (0, 0, 30, 0, 0);
		else if(giftCounter==3) duration = new TimeSpan (0, 1, 0, 0, 0);
		else if(giftCounter==4) duration = new TimeSpan (0, 3, 0, 0, 0);
		else if(giftCounter>=5) duration = new TimeSpan (0, 6, 0, 0, 0);

		itog = duration - difference;

		Debug.Log("giftCounter: "+giftCounter+" itog: "+itog+" duration: "+duration+" difference: "+difference);

		// Days is not checked; because the wait is at most six hours, any positive time left has
		// Days of 0.
		if(itog.Hours>0 || itog.Minutes>0 || itog.Seconds >0) {
			itog = duration - difference;
			// Minutes round up: 1:04:10 left shows 1:05, and 1:59:30 left shows 2:00 rather than
			// 1:60.
			if(itog.Minutes==59) giftText.text = Localization.thisLanguageManager.GetTextValue("Score.FreeGiftWait")+" "+((itog.Hours)+1).ToString()+":"+"00";
			else giftText.text = Localization.thisLanguageManager.GetTextValue("Score.FreeGiftWait")+" "+itog.Hours.ToString()+":"+(itog.Minutes+1).ToString("00");
			giftButton.interactable=false;
		}
		else {
			giftText.text=Localization.thisLanguageManager.GetTextValue("Score.FreeGift");
			giftButton.interactable=true;
		}
	}
}
