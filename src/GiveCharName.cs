/*
 * Holds two strings set in the inspector and has no behavior.
 */
using UnityEngine;

public class GiveCharName : MonoBehaviour {
	public string nameColl;
	public string nameChar;
}
