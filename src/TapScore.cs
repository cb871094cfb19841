using UnityEngine;
using UnityEngine.UI;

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

	public Text scoreText;

	void Start () {
		moneyCount = PlayerPrefs.GetInt("Money Count");
		((Text)GameObject.Find("Money").GetComponent(typeof(Text))).text = moneyCount.ToString();
		livePlayer = 3;
		GameObject.Find("Main Camera").SendMessage("ChangeColor", 0);
	}

	/// <summary>
	/// A tap on a spawned character, while taps are not blocked, scores one point, keeps the high
	/// score and takes the character off the field.
	/// </summary>
	void Update () {
		if (rayBlock == false && Input.GetKeyDown(KeyCode.Mouse0))
		{
			Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
			RaycastHit hit;
			if (Physics.Raycast(ray, out hit, 20.0f) && hit.collider.GetComponent<HealthEnemy>() != null)
			{
				scoreCount++;
				scoreText.text = scoreCount.ToString();
				GameObject.Find("Main Camera").SendMessage("ChangeColor", scoreCount);
				if (scoreCount > PlayerPrefs.GetInt("High Score"))
					PlayerPrefs.SetInt("High Score", scoreCount);
				Destroy(hit.collider.gameObject);
			}
		}
	}
}
