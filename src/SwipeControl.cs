using UnityEngine;

/// <summary>
/// Index of the item in view on the open swipe screen, characters or levels.
/// </summary>
public class SwipeControl : MonoBehaviour {

	static public int currentValue;
}
