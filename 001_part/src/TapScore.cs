using UnityEngine;

/// <summary>
/// Counters of the game shared by the other scripts: coins, score, bonus and final score, lives,
/// and rayBlock, which stops taps while play is held.
/// </summary>
public class TapScore : MonoBehaviour {

	static public int moneyCount;
	static public int scoreCount;
	static public int bonusScore;
	static public int finalScore;
	static public int livePlayer;
	static public bool rayBlock;

	void Start () {
		moneyCount = PlayerPrefs.GetInt("Money Count");
		livePlayer = 3;
	}
}
