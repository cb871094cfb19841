/*
 * Drives a level-selection screen. Each physics step mirrors the swiped-to index, shows that
 * level's name and enables the accept and share buttons only when its CharacterList.levelHash
 * entry equals 1; otherwise it clears the names and shows a lock overlay for indices 1 and 2. The
 * chosen index travels through PlayerPrefs. SaveSelectLevel stores it under "Current Level", and
 * ChangeLevel reads it, activates the matching LevelGame object and stores it under "Level
 * Select". LoadLevel reads "Level Select" back.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Boo.Lang;
using Boo.Lang.Runtime;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityScript.Lang;

[Serializable]
public class SelectLevel : MonoBehaviour
{
    [NonSerialized]
    public static GameObject ScreenLevel;

    public GameObject[] LevelGame;

    [NonSerialized]
    public static int LevelSelect;

    public AudioClip selectSound;

    public AudioSource mySource;

    public GameObject[] secondBlock;

    public GameObject[] thirdBlock;

    public GameObject LockSecondLevel;

    public GameObject LockThirdLevel;

    public Button acceptButton;

    public Button shareButton;

    public Transform[] massLevel;

    [NonSerialized]
    public static int currentValueLevel;

    public SelectLevel()
    {
    }

    static SelectLevel()
    {
    }

    public virtual void Start()
    {
        // Replaces any inspector value for massLevel with the SwipeSystem's obj array; FixedUpdate
        // indexes this array with SwipeControl.currentValue.
        massLevel = ((SwipeSystem)GameObject.Find("SwipeControlLevel").GetComponent(typeof(SwipeSystem))).obj;
    }

    public virtual IEnumerator CheckLevel()
    {
        // Runs as a coroutine, so the checks begin 0.1 seconds after it is started.
        yield return new WaitForSeconds(0.1f);
        for (int i = 0; i < Extensions.get_length(massLevel); i++)
        {
            massLevel[i].SendMessage("AvailabilityCheck");
        }
        // Both lock overlays are switched on only while the block checks below run, then switched
        // off again.
        LockSecondLevel.SetActive(true);
        LockThirdLevel.SetActive(true);
        // thirdBlock is indexed with secondBlock's length, so it must hold at least as many
        // entries or an IndexOutOfRangeException is thrown.
        for (int i = 0; i < Extensions.get_length(secondBlock); i++)
        {
            secondBlock[i].SendMessage("AvailabilityCheck");
            thirdBlock[i].SendMessage("AvailabilityCheck");
        }
        LockSecondLevel.SetActive(false);
        LockThirdLevel.SetActive(false);
        yield return null;
    }

    public virtual void LoadLevel()
    {
        // A missing key yields 0, activating the first LevelGame entry; any stored value must be a
        // valid index.
        LevelSelect = PlayerPrefs.GetInt("Level Select");
        LevelGame[LevelSelect].SetActive(true);
    }

    public virtual void ChangeLevel()
    {
        LevelSelect = PlayerPrefs.GetInt("Current Level");
        LevelGame[LevelSelect].SetActive(true);
        // Every entry except the chosen one is deactivated, so only the selected level stays
        // active.
        for (int i = 0; i < Extensions.get_length(LevelGame); i++)
        {
            if (LevelSelect != i)
                LevelGame[i].SetActive(false);
        }
        GameObject.Find("PlaceScene").SendMessage("ReplaceSpawnPoints");
        // Persisting here lets a later LoadLevel restore the same level.
        PlayerPrefs.SetInt("Level Select", LevelSelect);
        ((Animator)GameObject.Find("ScrollLevel").GetComponent(typeof(Animator))).SetBool("HideLevel", true);
    }

    public virtual void CloseLevelScreen()
    {
        ((Animator)GameObject.Find("ScrollLevel").GetComponent(typeof(Animator))).SetBool("HideLevel", true);
    }

    public virtual void FixedUpdate()
    {
        currentValueLevel = SwipeControl.currentValue;
        // For example, index 2 with an entry other than 1 clears the names, disables both buttons
        // and shows only LockThirdLevel; index 0 in that case leaves the overlays as they were.
        if (RuntimeServices.EqualityOperator(CharacterList.levelHash[currentValueLevel], 1))
        {
            ((Text)GameObject.Find("NameLevelCount").GetComponent(typeof(Text))).text = ((LevelLock)massLevel[currentValueLevel].GetComponent(typeof(LevelLock))).nameCount;
            ((Text)GameObject.Find("NameLevel").GetComponent(typeof(Text))).text = ((LevelLock)massLevel[currentValueLevel].GetComponent(typeof(LevelLock))).nameLevel;
            acceptButton.interactable = true;
            LockSecondLevel.SetActive(false);
            LockThirdLevel.SetActive(false);
            shareButton.interactable = true;
        }
        else
        {
            shareButton.interactable = false;
            ((Text)GameObject.Find("NameLevelCount").GetComponent(typeof(Text))).text = " ";
            ((Text)GameObject.Find("NameLevel").GetComponent(typeof(Text))).text = " ";
            acceptButton.interactable = false;
            if (currentValueLevel == 1)
            {
                LockSecondLevel.SetActive(true);
                LockThirdLevel.SetActive(false);
            }
            else
            {
                if (currentValueLevel == 2)
                {
                    LockSecondLevel.SetActive(false);
                    LockThirdLevel.SetActive(true);
                }
            }
        }
    }

    public virtual void SaveSelectLevel()
    {
        // ChangeLevel reads this key, so this must run before it for the current swipe position to
        // take effect.
        PlayerPrefs.SetInt("Current Level", currentValueLevel);
    }

    public virtual void Main()
    {
    }
}
