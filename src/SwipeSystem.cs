using UnityEngine;

/// <summary>
/// A drag of the finger to the left brings the next item of obj in view, one to the right the item
/// before; it stops at either end.
/// </summary>
public class SwipeSystem : MonoBehaviour {

	public Transform[] obj;
	public float minSwipe = 50f;
	float startX;
	int place;

	/// <summary>
	/// Each swipe screen keeps its own place; while it is open, that place is the one in view.
	/// </summary>
	void Update () {
		if (Input.GetMouseButtonDown(0)) startX = Input.mousePosition.x;
		if (Input.GetMouseButtonUp(0)) {
			float swipe = Input.mousePosition.x - startX;
			if (swipe < -minSwipe && place < obj.Length - 1) place++;
			else if (swipe > minSwipe && place > 0) place--;
		}
		SwipeControl.currentValue = place;
	}
}
