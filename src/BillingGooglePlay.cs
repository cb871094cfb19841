/*
 * Sells and restores character unlocks through OpenIAB on the Google store. Start maps each
 * "charN" SKU to the same name and initialises the library with the store key, while Awake and
 * OnDestroy attach and detach the handlers on OpenIAB's static events. A purchase remembers the
 * requested number in purchaseName, and the success handler acts only when the returned SKU
 * matches it, unlocking the character through the tapScore object. RestoreIAP queries the
 * inventory, and the digits of each owned SKU are turned back into a character number; a failed
 * query sends an Autorization message to the GoogleAPI object.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using System.Linq;
using OnePF;


public class BillingGooglePlay : MonoBehaviour {

	private const int OFFSET = 5;
	private const int BUTTON_WIDTH = 200;
    private const int BUTTON_HEIGHT = 80;
	private const int SIDE_BUTTON_WIDTH = 140;
	private const int SIDE_BUTTON_HEIGHT = 60;
	private const int WINDOW_WIDTH = 400;
	private const int WINDOW_HEIGHT = 320;
	private const int FONT_SIZE = 24;
	private const int N_ROUNDS = 5;

	public const string googleKey = "YOUR_GOOGLE_PLAY_PUBLIC_KEY";

	public const string char1 = "char1";
	public const string char2 = "char2";
	public const string char3 = "char3";
	public const string char4 = "char4";
	public const string char5 = "char5";
	public const string char6 = "char6";
	public const string char7 = "char7";
	public const string char8 = "char8";
	public const string char9 = "char9";
	public const string char10 = "char10";
	public const string char11 = "char11";
	public const string char12 = "char12";
	public const string char13 = "char13";
	public const string char14 = "char14";
	public const string char15 = "char15";
	public const string char16 = "char16";
	public const string char17 = "char17";
	public const string char18 = "char18";
	public const string char19 = "char19";
	public const string char20 = "char20";
	public const string char21 = "char21";
	public const string char22 = "char22";
	public const string char23 = "char23";
	public const string char24 = "char24";
	public const string char28 = "char28";

	/// <summary>
	/// Number of the purchase in flight; reset to 0 after a matching success, so a repeated event
	/// for the same SKU no longer matches.
	/// </summary>
	int purchaseName;

	void Awake() {
		OpenIABEventManager.purchaseSucceededEvent += OnPurchaseSuccesed;
		OpenIABEventManager.purchaseFailedEvent += OnPurchaseFailed;

		OpenIABEventManager.queryInventorySucceededEvent += queryInventorySucceededEvent;
		OpenIABEventManager.queryInventoryFailedEvent += queryInventoryFailedEvent;
	}

	/// <summary>
	/// Detaching here keeps the static events from calling into a destroyed component.
	/// </summary>
	void OnDestroy() {
		OpenIABEventManager.purchaseSucceededEvent -= OnPurchaseSuccesed;
		OpenIABEventManager.purchaseFailedEvent -= OnPurchaseFailed;

		OpenIABEventManager.queryInventorySucceededEvent -= queryInventorySucceededEvent;
		OpenIABEventManager.queryInventoryFailedEvent -= queryInventoryFailedEvent;
	}

	// Use this for initialization
	void Start () {
		OpenIAB.mapSku (char1, OpenIAB_Android.STORE_GOOGLE, char1);
		OpenIAB.mapSku (char2, OpenIAB_Android.STORE_GOOGLE, char2);
		OpenIAB.mapSku (char3, OpenIAB_Android.STORE_GOOGLE, char3);
		OpenIAB.mapSku (char4, OpenIAB_Android.STORE_GOOGLE, char4);
		OpenIAB.mapSku (char5, OpenIAB_Android.STORE_GOOGLE, char5);
		OpenIAB.mapSku (char6, OpenIAB_Android.STORE_GOOGLE, char6);
		OpenIAB.mapSku (char7, OpenIAB_Android.STORE_GOOGLE, char7);
		OpenIAB.mapSku (char8, OpenIAB_Android.STORE_GOOGLE, char8);
		OpenIAB.mapSku (char9, OpenIAB_Android.STORE_GOOGLE, char9);
		OpenIAB.mapSku (char10, OpenIAB_Android.STORE_GOOGLE, char10);
		OpenIAB.mapSku (char11, OpenIAB_Android.STORE_GOOGLE, char11);
		OpenIAB.mapSku (char12, OpenIAB_Android.STORE_GOOGLE, char12);
		OpenIAB.mapSku (char13, OpenIAB_Android.STORE_GOOGLE, char13);
		OpenIAB.mapSku (char14, OpenIAB_Android.STORE_GOOGLE, char14);
		OpenIAB.mapSku (char15, OpenIAB_Android.STORE_GOOGLE, char15);
		OpenIAB.mapSku (char16, OpenIAB_Android.STORE_GOOGLE, char16);
		OpenIAB.mapSku (char17, OpenIAB_Android.STORE_GOOGLE, char17);
		OpenIAB.mapSku (char18, OpenIAB_Android.STORE_GOOGLE, char18);
		OpenIAB.mapSku (char19, OpenIAB_Android.STORE_GOOGLE, char19);
		OpenIAB.mapSku (char20, OpenIAB_Android.STORE_GOOGLE, char20);
		OpenIAB.mapSku (char21, OpenIAB_Android.STORE_GOOGLE, char21);
		OpenIAB.mapSku (char22, OpenIAB_Android.STORE_GOOGLE, char22);
		OpenIAB.mapSku (char23, OpenIAB_Android.STORE_GOOGLE, char23);
		OpenIAB.mapSku (char24, OpenIAB_Android.STORE_GOOGLE, char24);
		OpenIAB.mapSku (char28, OpenIAB_Android.STORE_GOOGLE, char28);
		Options opt = new Options ();
		opt.storeKeys.Add (OpenIAB_Android.STORE_GOOGLE, googleKey);
		opt.verifyMode = OptionsVerifyMode.VERIFY_ONLY_KNOWN;
		OpenIAB.init (opt);		
	}

	/// <summary>
	/// The SKU is built by prefixing the number, so 7 gives "char7", matching a constant mapped in
	/// Start.
	/// </summary>
	void Billing(int purchaseID){
		purchaseName = purchaseID;
		OpenIAB.purchaseProduct ("char" + purchaseID.ToString (),string.Empty);
	}
		
	void OnPurchaseSuccesed(Purchase purchase) {
		// Success events for any other SKU are ignored.
		if (purchase.Sku == ("char" + purchaseName.ToString ())) {
			// SKU 28 unlocks its character like the rest and also adds 1000 to "Money Count", so
			// 300 becomes 1300, in both PlayerPrefs and TapScore.moneyCount.
			if (purchaseName == 28) {
				GameObject.Find ("tapScore").SendMessage ("OpenCharacter", purchaseName);
				GameObject.Find ("ScreenCharacter").SendMessage ("CheckStatus");
				purchaseName = 0;
				int count = PlayerPrefs.GetInt ("Money Count");
				count = count + 1000;
				PlayerPrefs.SetInt ("Money Count", count);
				TapScore.moneyCount = count;
			} else {
				GameObject.Find ("tapScore").SendMessage ("OpenCharacter", purchaseName);
				GameObject.Find ("ScreenCharacter").SendMessage ("CheckStatus");
				purchaseName = 0;
			}
		}
	}

	/// <summary>
	/// Failures are only logged; purchaseName keeps its value until a later Billing call replaces
	/// it.
	/// </summary>
	void OnPurchaseFailed(int errorCode,string error) {
		Debug.Log ("Ошибка: " + error);	
	}

	void queryInventorySucceededEvent(Inventory inventory) {
		if (inventory != null) {
			List<Purchase> allPurchases = inventory.GetAllPurchases ();
			for (int i = 0; i < allPurchases.Count; i++) {
				Debug.Log ("bought product already: " + allPurchases [i].Sku);
				// Every run of digits in the SKU becomes a number, so "char12" yields 12; a SKU
				// with no digits unlocks nothing.
				int[] buyValue = Regex.Matches(allPurchases [i].Sku, @"\d+").Cast<Match>().Select (x => int.Parse (x.Value)).ToArray ();
				foreach (int value in buyValue) {
					GameObject.Find ("tapScore").SendMessage ("OpenCharacter", value);
				}
			}
		}
	}
		
	/// <summary>
	/// A failed query only sends Autorization to the GoogleAPI object; the inventory query itself
	/// is not repeated here.
	/// </summary>
	void queryInventoryFailedEvent(string error) {
		GameObject.Find ("GoogleAPI").SendMessage ("Autorization");
	}

	public void RestoreIAP(){
		// Results arrive later through queryInventorySucceededEvent or queryInventoryFailedEvent.
		OpenIAB.queryInventory ();
		Debug.Log ("Проверка работает!");
	}
}
