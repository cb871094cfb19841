/*
 * Looks up a level's localized name and collection label through the shared language manager, then
 * shows either the Unlock or the Lock object depending on whether CharacterList.levelHash holds 1
 * for numberLevel.
 */
using UnityEngine;
using SmartLocalization;
using UnityEngine.UI;

public class LevelLock : MonoBehaviour
{
	public GameObject Lock;
	public GameObject Unlock;
	public int numberLevel;
	public string nameCount;
	public string nameLevel;
	public string translateKey;
	public string translateCollectKey;

    void AvailabilityCheck()
    {
        nameLevel = Localization.thisLanguageManager.GetTextValue(translateKey);
        nameCount = Localization.thisLanguageManager.GetTextValue(translateCollectKey);

		if (object.Equals(CharacterList.levelHash[numberLevel], 1))
		{
			Unlock.SetActive(true);
			Lock.SetActive(false);
		}
		else
		{
			Lock.SetActive(true);
			Unlock.SetActive(false);
		}
    }
}
