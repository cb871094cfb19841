/*
 * Runs a character-selection screen where up to three chosen characters fill ordered slots held in
 * static fields, so every instance shares them and SaveCharacterSelect can write them to
 * PlayerPrefs. Start takes the character list from the SwipeSystem on SwipeControlChar, draws each
 * slot's icon, then keeps asking every character to run AvailabilityCheck. FixedUpdate follows the
 * swipe index to refresh names, help text and button states. Update treats a press and release on
 * the same character collider as a tap: unlocked characters go to AddCollect, locked ones go to
 * billing or sign-in through the GoogleAPI object. AddCollect fills the first empty slot and the
 * Clear methods shift later slots down, so filled slots stay packed from the first.
 */
using UnityEngine;
using System.Collections;
using UnityScript.Lang;

[System.Serializable]
public class SelectCharacter : MonoBehaviour
{
	[System.NonSerialized]
	public static GameObject ScreenCharacter;
	public AudioClip selectSound;
	public AudioClip errorSound;
	public AudioSource mySource;
	/// <summary>
	/// Slot images in slot order: index 0, 1 and 2 belong to the first, second and third slot.
	/// </summary>
	public GameObject[] selectBox;
	public GameObject collectBox;
	/// <summary>
	/// Per-slot cancel images, enabled only while that slot holds a character.
	/// </summary>
	public GameObject[] cancelIcon;
	/// <summary>
	/// Slot values hold the chosen character's numberChar, and 666 marks an empty slot throughout
	/// this class; duplicates are rejected by AddCollect.
	/// </summary>
	[System.NonSerialized]
	public static int firstSelectChar;
	[System.NonSerialized]
	public static int secondSelectChar;
	[System.NonSerialized]
	public static int thirdSelectChar;
	/// <summary>
	/// The Icon fields hold the chosen character's index in massCharacter, used to find its small
	/// icon; they are set and reset to 666 together with the matching slot value.
	/// </summary>
	[System.NonSerialized]
	public static int firstSelectCharIcon;
	[System.NonSerialized]
	public static int secondSelectCharIcon;
	[System.NonSerialized]
	public static int thirdSelectCharIcon;
	/// <summary>
	/// Copied from SwipeControl.currentValue every FixedUpdate and used as an index into
	/// massCharacter.
	/// </summary>
	[System.NonSerialized]
	public static int currentValueCharacter;
	/// <summary>
	/// Overwritten in Start with the obj array of the SwipeSystem on SwipeControlChar, so any
	/// inspector value is replaced.
	/// </summary>
	public Transform[] massCharacter;
	public GameObject[] massPersonSpawn;
	/// <summary>
	/// Found by name in Start; static, so it is shared by every instance.
	/// </summary>
	[System.NonSerialized]
	public static GameObject OtherTextChar;
	public UnityEngine.UI.Button acceptButton;
	public UnityEngine.UI.Button shareButton;
	public UnityEngine.UI.Text isOpenedText;
	public GameObject plus1000;
	/// <summary>
	/// Parent transforms of the character hit on press and on release; a tap counts only when both
	/// are the same object.
	/// </summary>
	public Transform startChar;
	public Transform finishChar;
	
	public virtual IEnumerator Start()
	{
		OtherTextChar = GameObject.Find("OtherTextChar");
		this.massCharacter = (GameObject.Find("SwipeControlChar").GetComponent(typeof(SwipeSystem)) as SwipeSystem).obj;
		// An empty slot shows the collectBox placeholder sprite and hides its cancel icon; a
		// filled slot shows the small icon of the character at its stored index.
		if (firstSelectChar == 666)
		{
			(this.selectBox[0].GetComponent(typeof(UnityEngine.UI.Image)) as UnityEngine.UI.Image).sprite = (this.collectBox.GetComponent(typeof(UnityEngine.UI.Image)) as UnityEngine.UI.Image).sprite;
			(this.cancelIcon[0].GetComponent(typeof(UnityEngine.UI.Image)) as UnityEngine.UI.Image).enabled = false;
		}
		else
		{
			(this.selectBox[0].GetComponent(typeof(UnityEngine.UI.Image)) as UnityEngine.UI.Image).sprite = ((this.massCharacter[firstSelectCharIcon].GetComponent(typeof(CharacterLock)) as CharacterLock).smallIcon.GetComponent(typeof(UnityEngine.UI.Image)) as UnityEngine.UI.Image).sprite;
			(this.cancelIcon[0].GetComponent(typeof(UnityEngine.UI.Image)) as UnityEngine.UI.Image).enabled = true;
		}
		if (secondSelectChar == 666)
		{
			(this.selectBox[1].GetComponent(typeof(UnityEngine.UI.Image)) as UnityEngine.UI.Image).sprite = (this.collectBox.GetComponent(typeof(UnityEngine.UI.Image)) as UnityEngine.UI.Image).sprite;
			(this.cancelIcon[1].GetComponent(typeof(UnityEngine.UI.Image)) as UnityEngine.UI.Image).enabled = false;
		}
		else
		{
			(this.selectBox[1].GetComponent(typeof(UnityEngine.UI.Image)) as UnityEngine.UI.Image).sprite = ((this.massCharacter[secondSelectCharIcon].GetComponent(typeof(CharacterLock)) as CharacterLock).smallIcon.GetComponent(typeof(UnityEngine.UI.Image)) as UnityEngine.UI.Image).sprite;
			(this.cancelIcon[1].GetComponent(typeof(UnityEngine.UI.Image)) as UnityEngine.UI.Image).enabled = true;
		}
		if (thirdSelectChar == 666)
		{
			(this.selectBox[2].GetComponent(typeof(UnityEngine.UI.Image)) as UnityEngine.UI.Image).sprite = (this.collectBox.GetComponent(typeof(UnityEngine.UI.Image)) as UnityEngine.UI.Image).sprite;
			(this.cancelIcon[2].GetComponent(typeof(UnityEngine.UI.Image)) as UnityEngine.UI.Image).enabled = false;
		}
		else
		{
			(this.selectBox[2].GetComponent(typeof(UnityEngine.UI.Image)) as UnityEngine.UI.Image).sprite = ((this.massCharacter[thirdSelectCharIcon].GetComponent(typeof(CharacterLock)) as CharacterLock).smallIcon.GetComponent(typeof(UnityEngine.UI.Image)) as UnityEngine.UI.Image).sprite;
			(this.cancelIcon[2].GetComponent(typeof(UnityEngine.UI.Image)) as UnityEngine.UI.Image).enabled = true;
		}
		// Waits 0.1 s before the first availability pass so the opened count below is read after
		// it, then the loop repeats the pass every 0.1 s until the coroutine is stopped.
		yield return new WaitForSeconds(0.1f);
		int i = 0;
		for (; i < massCharacter.Length; i++)
		{
			this.massCharacter[i].SendMessage("AvailabilityCheck");
		}
		// Shows opened count over total, e.g. 4 opened out of 12 characters gives "4 / 12"; this
		// text is set once and not refreshed by the loop.
		this.isOpenedText.text = (AllScreen.openMassChar + " / ") + this.massCharacter.Length;
		while (true)
		{
			yield return new WaitForSeconds(0.1f);
			i = 0;
			for (; i < massCharacter.Length; i++)
			{
				this.massCharacter[i].SendMessage("AvailabilityCheck");
			}
		}
	}
	
	/// <summary>
	/// The same endless 0.1 s availability polling as the end of Start, for callers that run it as
	/// a coroutine.
	/// </summary>
	public virtual IEnumerator CheckChar()
	{
		while (true)
		{
			yield return new WaitForSeconds(0.1f);
			int i = 0;
			for (; i < massCharacter.Length; i++)
			{
				this.massCharacter[i].SendMessage("AvailabilityCheck");
			}
		}
	}
	
	public virtual void  FixedUpdate()
	{
		// Runs every physics step; the swipe index picks whose collect name, character name and
		// help text are shown.
		currentValueCharacter = SwipeControl.currentValue;
		Debug.Log(massCharacter[currentValueCharacter]);
		(GameObject.Find("CollectName").GetComponent(typeof(UnityEngine.UI.Text)) as UnityEngine.UI.Text).text = (massCharacter[currentValueCharacter].GetComponent(typeof(CharacterLock)) as CharacterLock).nameCollect;
		(GameObject.Find("CharName").GetComponent(typeof(UnityEngine.UI.Text)) as UnityEngine.UI.Text).text = (massCharacter[currentValueCharacter].GetComponent(typeof(CharacterLock)) as CharacterLock).nameChar;
		// A character already in any slot gets the AlreadySelected text instead of its own help
		// text; the check compares indexes in massCharacter.
		if (firstSelectCharIcon == currentValueCharacter || secondSelectCharIcon == currentValueCharacter || thirdSelectCharIcon == currentValueCharacter)
		{
			(GameObject.Find("HelpSelectText").GetComponent(typeof(UnityEngine.UI.Text)) as UnityEngine.UI.Text).text = Localization.thisLanguageManager.GetTextValue("Characters.AlreadySelected");
		}
		else
		{
			(GameObject.Find("HelpSelectText").GetComponent(typeof(UnityEngine.UI.Text)) as UnityEngine.UI.Text).text = (massCharacter[currentValueCharacter].GetComponent(typeof(CharacterLock)) as CharacterLock).helpText;
		}
		// Accept stays disabled until the first slot is filled; after that the help text is Help2
		// while the third slot is empty and Help3 once all three are filled.
		if (firstSelectChar == 666)
		{
			this.acceptButton.interactable = false;
			(GameObject.Find("HelpCharText").GetComponent(typeof(UnityEngine.UI.Text)) as UnityEngine.UI.Text).text = Localization.thisLanguageManager.GetTextValue("Characters.Help1");
		}
		else
		{
			this.acceptButton.interactable = true;
			if (thirdSelectChar == 666)
			{
				(GameObject.Find("HelpCharText").GetComponent(typeof(UnityEngine.UI.Text)) as UnityEngine.UI.Text).text = Localization.thisLanguageManager.GetTextValue("Characters.Help2");
			}
			else
			{
				(GameObject.Find("HelpCharText").GetComponent(typeof(UnityEngine.UI.Text)) as UnityEngine.UI.Text).text = Localization.thisLanguageManager.GetTextValue("Characters.Help3");
			}
		}
		// Sharing is allowed only when the current character's child named Lock is inactive.
		if (this.massCharacter[currentValueCharacter].transform.Find("Lock").gameObject.activeSelf)
		{
			this.shareButton.interactable = false;
		}
		else
		{
			this.shareButton.interactable = true;
		}
	}
	
	public virtual void  Update()
	{
		if (Input.GetMouseButtonDown(0))
		{
			// Cleared first so a press that hits no character cannot match a later release.
			startChar = null;
			Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
			RaycastHit hit = new RaycastHit();
			// The ray reaches 20 units; a collider tagged Unlock or Lock stores its parent, which
			// is the character object itself.
			if (Physics.Raycast(ray, out hit, 20))
			{
				if (hit.collider.tag == "Unlock")
				{
					startChar = hit.collider.gameObject.transform.parent;
				}
				if (hit.collider.tag == "Lock")
				{
					startChar = hit.collider.gameObject.transform.parent;
				}
			}
		}
		if (Input.GetMouseButtonUp(0))
		{
			Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
			RaycastHit hit = new RaycastHit();
			if (Physics.Raycast(ray, out hit, 20))
			{
				if (hit.collider.tag == "Unlock")
				{
					finishChar = hit.collider.gameObject.transform.parent;
					// Only a release on the same character as the press counts, so a drag that
					// ends on another character selects nothing.
					if (this.startChar == finishChar)
					{
						this.AddCollect(this.startChar);
					}
				}
				if (hit.collider.tag == "Lock")
				{
					finishChar = hit.collider.gameObject.transform.parent;
					if (this.startChar == finishChar)
					{
						// With isConnect equal to 1, a signed-in user is sent to Billing with the
						// character's numberChar and a signed-out one to Autorization; any other
						// isConnect value does nothing.
						if (AllScreen.isConnect == 1 && Social.localUser.authenticated)
						{
							GameObject.Find("GoogleAPI").SendMessage("Billing", (this.startChar.GetComponent(typeof(CharacterLock)) as CharacterLock).numberChar);
						}
						else if (AllScreen.isConnect == 1 && !Social.localUser.authenticated)
						{
							GameObject.Find("GoogleAPI").SendMessage("Autorization");
						}
					}
				}
			}
		}
	}
	
	/// <summary>
	/// Runs one availability pass over all characters, without the delay or repeat of Start and
	/// CheckChar.
	/// </summary>
	public virtual void  CheckStatus()
	{
		int i = 0;
		for (; i < massCharacter.Length; i++)
		{
			this.massCharacter[i].SendMessage("AvailabilityCheck");
		}
	}
	
	/// <summary>
	/// Puts the tapped character into the first empty slot, checked in order first, second, third;
	/// a duplicate or a full set plays errorSound and changes no slot.
	/// </summary>
	public virtual void AddCollect(Transform charObj)
	{
		int charNumber = (charObj.GetComponent(typeof(CharacterLock)) as CharacterLock).numberChar;
		GameObject charIcon = (charObj.GetComponent(typeof(CharacterLock)) as CharacterLock).smallIcon;
		// Duplicates are detected by numberChar, not by index in massCharacter.
		if (charNumber == firstSelectChar || charNumber == secondSelectChar || charNumber == thirdSelectChar)
		{
			Debug.Log("Данный персонаж уже выбран!");
			this.mySource.clip = this.errorSound;
			this.mySource.PlayOneShot(this.errorSound);
		}
		else
		{
			if (firstSelectChar == 666)
			{
				firstSelectChar = charNumber;
				this.mySource.clip = this.selectSound;
				this.mySource.PlayOneShot(this.selectSound);
				// Finds the character's index for the icon lookups in Start; if charObj is not in
				// massCharacter, the Icon field keeps its previous value.
				int i = 0;
				for (; i < this.massCharacter.Length; i++)
				{
					if (this.massCharacter[i] == charObj)
					{
						firstSelectCharIcon = i;
						break;
					}
				}
				(this.selectBox[0].GetComponent(typeof(UnityEngine.UI.Image)) as UnityEngine.UI.Image).sprite = (charIcon.GetComponent(typeof(UnityEngine.UI.Image)) as UnityEngine.UI.Image).sprite;
				(this.cancelIcon[0].GetComponent(typeof(UnityEngine.UI.Image)) as UnityEngine.UI.Image).enabled = true;
			}
			else if (secondSelectChar == 666)
			{
				secondSelectChar = charNumber;
				this.mySource.clip = this.selectSound;
				this.mySource.PlayOneShot(this.selectSound);
				int i = 0;
				for (; i < this.massCharacter.Length; i++)
				{
					if (this.massCharacter[i] == charObj)
					{
						secondSelectCharIcon = i;
						break;
					}
				}
				(this.selectBox[1].GetComponent(typeof(UnityEngine.UI.Image)) as UnityEngine.UI.Image).sprite = (charIcon.GetComponent(typeof(UnityEngine.UI.Image)) as UnityEngine.UI.Image).sprite;
				(this.cancelIcon[1].GetComponent(typeof(UnityEngine.UI.Image)) as UnityEngine.UI.Image).enabled = true;
			}
			else if (thirdSelectChar == 666)
			{
				thirdSelectChar = charNumber;
				this.mySource.clip = this.selectSound;
				this.mySource.PlayOneShot(this.selectSound);
				int i = 0;
				for (; i < this.massCharacter.Length; i++)
				{
					if (this.massCharacter[i] == charObj)
					{
						thirdSelectCharIcon = i;
						break;
					}
				}
				(this.selectBox[2].GetComponent(typeof(UnityEngine.UI.Image)) as UnityEngine.UI.Image).sprite = (charIcon.GetComponent(typeof(UnityEngine.UI.Image)) as UnityEngine.UI.Image).sprite;
				(this.cancelIcon[2].GetComponent(typeof(UnityEngine.UI.Image)) as UnityEngine.UI.Image).enabled = true;
			}
			else
			{
				Debug.Log("Персонажи уже выбраны");
				this.mySource.clip = this.errorSound;
				this.mySource.PlayOneShot(this.errorSound);
			}
		}
	}
	
	/// <summary>
	/// Removes slot one by moving slot two into one and three into two, sprites and cancel icons
	/// included, then empties slot three. Example: A, B, C becomes B, C, empty; A, B, empty becomes
	/// B, empty, empty, because the 666 marker moves down too.
	/// </summary>
	public virtual void  ClearFirstChar()
	{
		firstSelectChar = secondSelectChar;
		secondSelectChar = thirdSelectChar;
		firstSelectCharIcon = secondSelectCharIcon;
		secondSelectCharIcon = thirdSelectCharIcon;
		(this.selectBox[0].GetComponent(typeof(UnityEngine.UI.Image)) as UnityEngine.UI.Image).sprite = (this.selectBox[1].GetComponent(typeof(UnityEngine.UI.Image)) as UnityEngine.UI.Image).sprite;
		(this.selectBox[1].GetComponent(typeof(UnityEngine.UI.Image)) as UnityEngine.UI.Image).sprite = (this.selectBox[2].GetComponent(typeof(UnityEngine.UI.Image)) as UnityEngine.UI.Image).sprite;
		(this.selectBox[2].GetComponent(typeof(UnityEngine.UI.Image)) as UnityEngine.UI.Image).sprite = (this.collectBox.GetComponent(typeof(UnityEngine.UI.Image)) as UnityEngine.UI.Image).sprite;
		(this.cancelIcon[0].GetComponent(typeof(UnityEngine.UI.Image)) as UnityEngine.UI.Image).enabled = (this.cancelIcon[1].GetComponent(typeof(UnityEngine.UI.Image)) as UnityEngine.UI.Image).enabled;
		(this.cancelIcon[1].GetComponent(typeof(UnityEngine.UI.Image)) as UnityEngine.UI.Image).enabled = (this.cancelIcon[2].GetComponent(typeof(UnityEngine.UI.Image)) as UnityEngine.UI.Image).enabled;
		(this.cancelIcon[2].GetComponent(typeof(UnityEngine.UI.Image)) as UnityEngine.UI.Image).enabled = false;
		thirdSelectChar = 666;
		thirdSelectCharIcon = 666;
		this.mySource.clip = this.selectSound;
		this.mySource.PlayOneShot(this.selectSound);
	}
	
	/// <summary>
	/// Removes slot two by moving slot three into it and emptying slot three; slot one is
	/// untouched, e.g. A, B, C becomes A, C, empty.
	/// </summary>
	public virtual void  ClearSecondChar()
	{
		secondSelectChar = thirdSelectChar;
		secondSelectCharIcon = thirdSelectCharIcon;
		(this.selectBox[1].GetComponent(typeof(UnityEngine.UI.Image)) as UnityEngine.UI.Image).sprite = (this.selectBox[2].GetComponent(typeof(UnityEngine.UI.Image)) as UnityEngine.UI.Image).sprite;
		(this.selectBox[2].GetComponent(typeof(UnityEngine.UI.Image)) as UnityEngine.UI.Image).sprite = (this.collectBox.GetComponent(typeof(UnityEngine.UI.Image)) as UnityEngine.UI.Image).sprite;
		(this.cancelIcon[1].GetComponent(typeof(UnityEngine.UI.Image)) as UnityEngine.UI.Image).enabled = (this.cancelIcon[2].GetComponent(typeof(UnityEngine.UI.Image)) as UnityEngine.UI.Image).enabled;
		(this.cancelIcon[2].GetComponent(typeof(UnityEngine.UI.Image)) as UnityEngine.UI.Image).enabled = false;
		thirdSelectChar = 666;
		thirdSelectCharIcon = 666;
		this.mySource.clip = this.selectSound;
		this.mySource.PlayOneShot(this.selectSound);
	}
	
	/// <summary>
	/// Empties only slot three, since no later slot needs shifting.
	/// </summary>
	public virtual void  ClearThirdChar()
	{
		thirdSelectChar = 666;
		thirdSelectCharIcon = 666;
		(this.selectBox[2].GetComponent(typeof(UnityEngine.UI.Image)) as UnityEngine.UI.Image).sprite = (this.collectBox.GetComponent(typeof(UnityEngine.UI.Image)) as UnityEngine.UI.Image).sprite;
		(this.cancelIcon[2].GetComponent(typeof(UnityEngine.UI.Image)) as UnityEngine.UI.Image).enabled = false;
		this.mySource.clip = this.selectSound;
		this.mySource.PlayOneShot(this.selectSound);
	}
	
	/// <summary>
	/// Writes all six slot fields, empty ones as 666, to PlayerPrefs under keys equal to the field
	/// names.
	/// </summary>
	public virtual void  SaveCharacterSelect()
	{
		PlayerPrefs.SetInt("firstSelectChar", firstSelectChar);
		PlayerPrefs.SetInt("secondSelectChar", secondSelectChar);
		PlayerPrefs.SetInt("thirdSelectChar", thirdSelectChar);
		PlayerPrefs.SetInt("firstSelectCharIcon", firstSelectCharIcon);
		PlayerPrefs.SetInt("secondSelectCharIcon", secondSelectCharIcon);
		PlayerPrefs.SetInt("thirdSelectCharIcon", thirdSelectCharIcon);
	}
	
	public virtual void  Main() {}
}
