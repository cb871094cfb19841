/*
 * Coroutine that, while the static bonusUpTrigger is set and TapScore.bonusScore is positive,
 * counts the shown score up one point at a time to score plus bonus, then fires the Animator's
 * BonusUp trigger and clears the flag.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class ScoreReplace : MonoBehaviour
{
	[System.NonSerialized]
	public static bool bonusUpTrigger;
	
	public virtual IEnumerator ScoreReplaceOnFinal()
	{
		if (bonusUpTrigger == true)
		{
			TapScore.finalScore = (TapScore.scoreCount + TapScore.bonusScore);
			if (TapScore.bonusScore > 0)
			{
				while (TapScore.scoreCount < TapScore.finalScore)
				{
					TapScore.scoreCount++;
					(this.GetComponent(typeof(UnityEngine.UI.Text)) as UnityEngine.UI.Text).text = TapScore.scoreCount.ToString();
					// Bigger bonuses tick faster: under 10 waits 0.1 s per point, 10 to 29 waits
					// 0.04 s, 30 or more 0.01 s.
					if (TapScore.bonusScore < 10)
					{
						yield return new WaitForSeconds(0.1f);
					}
					else if (TapScore.bonusScore >= 10 && TapScore.bonusScore < 30)
					{
						yield return new WaitForSeconds(0.04f);
					}
					else if (TapScore.bonusScore >= 30)
					{
						yield return new WaitForSeconds(0.01f);
					}
				}
				(this.GetComponent(typeof(Animator)) as Animator).SetTrigger("BonusUp");
				bonusUpTrigger = false;
			}
		}
	}
	
	public virtual void  Main() {}
}
