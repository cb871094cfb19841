/*
 * Sets a character slot's locked or unlocked look and its localized help text. AvailabilityCheck
 * first fetches the localized names, then picks a category: premium wins over trophy when both
 * flags are set, and with neither flag the slot is regular. An entry of 1 in
 * CharacterList.tableHash at numberChar counts as owned; otherwise the lock shows, with a buy icon
 * when AllScreen.isConnect is 1 and the social user is signed in.
 */
using System;
using Boo.Lang;
using Boo.Lang.Runtime;
using UnityEngine;
using UnityScript.Lang;


[global::System.Serializable]
public class CharacterLock : UnityEngine.MonoBehaviour
{
	public UnityEngine.GameObject Lock;
	public UnityEngine.GameObject Unlock;
	public int numberChar;
	public string nameCollect;
	public string nameChar;
	public string translateKey;
	public string translateCollectKey;
	public UnityEngine.GameObject smallIcon;
	public bool isTrophy;
	public bool premium;
	public bool isIcon;
	public UnityEngine.GameObject buyIcon;
	public UnityEngine.GameObject lockIcon;
	public string helpText;
	public string openTrophyScore;
	public CharacterLock() {}
	
	public virtual void AvailabilityCheck()
	{
		nameChar = Localization.thisLanguageManager.GetTextValue(translateKey);
		nameCollect = Localization.thisLanguageManager.GetTextValue(translateCollectKey);
		if (!isTrophy && !premium)
		{
			// Owned regular slots keep their previous helpText when isIcon is set.
			if (RuntimeServices.EqualityOperator(CharacterList.tableHash[numberChar], 1))
			{
				Unlock.SetActive(true);
				Lock.SetActive(false);
				if (!isIcon)
				{
					helpText = Localization.thisLanguageManager.GetTextValue("Characters.TapToSelect");
				}
			}
			else
			{
				Lock.SetActive(true);
				Unlock.SetActive(false);
				// If this test fails and isIcon is set, the else branch is skipped, so neither
				// icon changes and helpText stays as it was.
				if (AllScreen.isConnect == 1 && UnityEngine.Social.localUser.authenticated)
				{
					buyIcon.SetActive(true);
					lockIcon.SetActive(false);
					if (!isIcon)
					{
						helpText = Localization.thisLanguageManager.GetTextValue("Characters.TapToBuy");
					}
				}
				else if (!isIcon)
				{
					buyIcon.SetActive(false);
					lockIcon.SetActive(true);
					helpText = Localization.thisLanguageManager.GetTextValue("Characters.Closed");
				}
			}
		}
		else if (premium)
		{
			if (RuntimeServices.EqualityOperator(CharacterList.tableHash[numberChar], 1))
			{
				Unlock.SetActive(true);
				Lock.SetActive(false);
				// Unlike the regular case, owned premium slots set helpText even when isIcon is
				// true.
				helpText = Localization.thisLanguageManager.GetTextValue("Characters.TapToSelect");
			}
			else
			{
				Lock.SetActive(true);
				Unlock.SetActive(false);
				if (AllScreen.isConnect == 1 && UnityEngine.Social.localUser.authenticated)
				{
					buyIcon.SetActive(true);
					lockIcon.SetActive(false);
					// This buy prompt is also written regardless of isIcon.
					helpText = Localization.thisLanguageManager.GetTextValue("Characters.TapToBuyPremium");
				}
				else if (!isIcon)
				{
					buyIcon.SetActive(false);
					lockIcon.SetActive(true);
					helpText = Localization.thisLanguageManager.GetTextValue("Characters.ClosedPremium");
				}
			}
		}
		else if (isTrophy)
		{
			if (RuntimeServices.EqualityOperator(CharacterList.tableHash[numberChar], 1))
			{
				Unlock.SetActive(true);
				Lock.SetActive(false);
				helpText = Localization.thisLanguageManager.GetTextValue("Characters.TapToSelect");
			}
			else
			{
				Lock.SetActive(true);
				Unlock.SetActive(false);
				// Locked trophy slots never offer a buy icon; the text joins the closed message,
				// openTrophyScore, a space and the points label, e.g. score "500" gives closed
				// text + "500 " + label.
				helpText = Localization.thisLanguageManager.GetTextValue("Characters.ClosedTrophy") + openTrophyScore + " " + Localization.thisLanguageManager.GetTextValue("Characters.TrophyPoints");
			}
		}
	}
	
	public virtual void Main()
	{
	}
}
