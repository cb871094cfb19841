using UnityEngine;
using UnityEngine.UI;
using System;

public class GiftTimer : MonoBehaviour {

	public Text giftText;

	public void SaveGiftTime(){
		// Local time is stored as a DateTime.ToBinary number written as a string.
		PlayerPrefs.SetString ("saveDateGift", DateTime.Now.ToBinary().ToString());
	}

	public void LoadGiftTime(){
		DateTime nowDate = DateTime.Now;
		// Expects "saveDateGift" to have been written by SaveGiftTime.
		Int64 binaryDate = Convert.ToInt64 (PlayerPrefs.GetString ("saveDateGift"));
		DateTime playerSaveDate = DateTime.FromBinary (binaryDate);
		TimeSpan waitTime = nowDate.Subtract (playerSaveDate);
		// The cooldown is 2 h 1 min 25 s. countingTime goes negative once that has passed.
		TimeSpan timeNeed = new TimeSpan (0, 2, 1, 25);
		TimeSpan countingTime = timeNeed - waitTime;
	}
}
