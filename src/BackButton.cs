/*
 * Lets the Escape key press the assigned back button, firing its click handlers only when both the
 * button and its canvas group accept input.
 */
using System;
using Boo.Lang.Runtime;
using UnityEngine;
using UnityEngine.UI;
using UnityScript.Lang;


[global::System.Serializable]
public class BackButton : UnityEngine.MonoBehaviour
{
	public UnityEngine.UI.Button backButton;
	public UnityEngine.CanvasGroup interactableButton;
	public BackButton() {}
	
	public virtual void Update()
	{
		if (UnityEngine.Input.GetKeyDown(UnityEngine.KeyCode.Escape) && backButton.interactable == true && interactableButton.interactable == true)
		{
			backButton.onClick.Invoke();
		}
	}
	
	public virtual void Main()
	{
	}
}
