/*
 * Runs the free-gift chest screen. A mouse click whose ray hits an object tagged Unlock within 20
 * units presses buttonChar, and the other methods are reached by name, for example through
 * SendMessage. OpenGiftScreen resets the chest view and ShowGift plays the opening animation and
 * sound. OpenChest asks the AdManager object to record the gift time and sends GiveGift to
 * giftScreen, which adds a coin amount from addGift to the stored money.
 */
using UnityEngine;
using UnityEngine.UI;

public class GiftControl : MonoBehaviour {
    public GameObject giftScreen;

    public AudioSource audioSource;
    public AudioClip openGiftSound;

    public AudioSource audioSourceOpen;
    public AudioClip onOpenGift;

    public GameObject giftModel;
    public GameObject whiteScreen;
    public GameObject openGift;
    public GameObject closeGift;

    public int[] addGift;
    public int selectGift;

    public GameObject giftText;

    /// <summary>
    /// Loaded from FirstGift; 1 means a first gift was already given, and any other value makes the
    /// next gift a fixed pick.
    /// </summary>
    public int firstSelect;

    private int money;

    public Button buttonChar;

    void Start() {
        firstSelect = PlayerPrefs.GetInt("FirstGift");
    }
    
    void Update() {
        if (Input.GetKeyDown(KeyCode.Mouse0)) {
            Ray _ray = Camera.main.ScreenPointToRay (Input.mousePosition);
			RaycastHit _hit = new RaycastHit();
			if (Physics.Raycast (_ray, out _hit, 20f)) {
				if (_hit.collider.tag == "Unlock") buttonChar.onClick.Invoke();
			}
		}
    }

    void OpenGiftScreen() {
        openGift.SetActive(true);
        closeGift.SetActive(false);
        ((Button)closeGift.GetComponent(typeof(Button))).interactable = false;
        giftModel.SetActive(true);
        whiteScreen.SetActive(false);
        giftText.SetActive(false);
    }

    void ShowGift() {
        ((Animator)giftModel.GetComponent(typeof(Animator))).SetTrigger("ChestOpen");
        ((CanvasGroup)whiteScreen.GetComponent(typeof(CanvasGroup))).alpha = 1f;

        audioSource.clip = openGiftSound;
        audioSource.PlayOneShot(openGiftSound);
    }

    void OpenChest() {
        GameObject.Find("AdManager").SendMessage("SaveGiftTime");
        giftScreen.SendMessage("GiveGift");
    }

    void GiveGift() {
        audioSourceOpen.clip = onOpenGift;
        audioSourceOpen.PlayOneShot(onOpenGift);

        whiteScreen.SetActive(true);
        whiteScreen.SendMessage("FadeOut");
        giftModel.SetActive(false);

        if (firstSelect == 1) {
            // Integer Random.Range excludes its upper bound, so with five amounts the index runs
            // from 0 to 3.
            selectGift = Random.Range(0,addGift.Length-1);
        }
        else { 
            // The first gift always uses index 3, so addGift needs at least four entries.
            selectGift = 3;
            firstSelect = 1;
            PlayerPrefs.SetInt("FirstGift",1);
        }

        // The saved count is read here, and TapScore.moneyCount is overwritten with it plus the
        // gift.
        money = PlayerPrefs.GetInt ("Money Count");
        TapScore.moneyCount = money+addGift[selectGift];
        PlayerPrefs.SetInt("Money Count",TapScore.moneyCount);
        ((Text)GameObject.Find("Money").GetComponent(typeof(Text))).text=TapScore.moneyCount.ToString();

        giftText.SetActive(true);
        ((Text)giftText.GetComponent(typeof(Text))).text=addGift[selectGift].ToString();

        openGift.SetActive(false);
        closeGift.SetActive(true);
        ((Button)closeGift.GetComponent(typeof(Button))).interactable = true;
    }
}
