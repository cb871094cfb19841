using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// Play field: while play runs it spawns the chosen characters at the spawn points of the level in
/// use.
/// </summary>
public class SpawnControl : MonoBehaviour {

	static public bool playGameTrigger;
	static public bool allDestroy;

	/// <summary>
	/// One Transform a level, its children the spawn points.
	/// </summary>
	public Transform[] levelSpawnPoints;
	public SelectCharacter selectCharacter;
	public float spawnTime = 1f;

	Transform spawnPoints;
	bool spawnLoop;
	List<GameObject> spawned = new List<GameObject>();

	void ReplaceSpawnPoints () {
		spawnPoints = levelSpawnPoints[SelectLevel.LevelSelect];
	}

	/// <summary>
	/// With allDestroy set, what was spawned before is cleared first. A loop still running goes on,
	/// so there is one loop at a time; it spawns nothing while the game is paused.
	/// </summary>
	IEnumerator StartSpawn () {
		playGameTrigger = true;
		if (allDestroy) {
			foreach (GameObject person in spawned) Destroy(person);
			spawned.Clear();
			allDestroy = false;
		}
		if (spawnLoop) yield break;
		spawnLoop = true;
		while (playGameTrigger) {
			yield return new WaitForSeconds(spawnTime);
			List<int> chosen = new List<int>();
			foreach (int n in new int[] { SelectCharacter.firstSelectChar, SelectCharacter.secondSelectChar, SelectCharacter.thirdSelectChar })
				if (n != 666) chosen.Add(n);
			if (playGameTrigger && !Pause.pauseTrigger && chosen.Count > 0) {
				Transform point = spawnPoints.GetChild(Random.Range(0, spawnPoints.childCount));
				GameObject person = selectCharacter.massPersonSpawn[chosen[Random.Range(0, chosen.Count)]];
				spawned.Add((GameObject)Instantiate(person, point.position, point.rotation));
			}
		}
		spawnLoop = false;
	}
}
