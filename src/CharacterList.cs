/*
 * Loads an opened flag for each of 28 characters from PlayerPrefs, puts them in the static
 * tableHash under keys 1 to 28, with key 0 for the default character, and writes them back when
 * one is opened. Awake must run before Start, because Awake creates the two tables that Start
 * fills. After Start, tableHash holds the live state, not the static int fields: OpenCharacter
 * sets an entry to 1, raises AllScreen.openMassChar and saves. levelHash gets three level values,
 * and the first is forced to 1.
 */
using UnityEngine;
using System.Collections;

public class CharacterList : MonoBehaviour {
	
	public static int DefaultChar;
	public static int Apple;
	public static int Basketball;
	public static int Book;
	public static int Books;
	public static int Bowling;
	public static int Briks;
	public static int Burger;
	public static int Bush;
	public static int Cactus;
	public static int CD;
	public static int Coconut;
	public static int Coffee;
	public static int Cupcake;
	public static int Dice;
	public static int Flowers;
	public static int Kiwi;
	public static int MagicBall;
	public static int Milk;
	public static int Polaroid;
	public static int Rubik;
	public static int Sushi;
	public static int Toaster;
	public static int USB;
	public static int Watermelon;
	public static int Bronze;
	public static int Silver;
	public static int Gold;
	public static int Casket;
	public static int firstLevel;
	public static int secondLevel;
	public static int thirdLevel;
	/// <summary>
	/// Maps character ID 0 to 28 to a boxed int, where 1 marks an opened character; because it is
	/// static, each instance's Awake replaces it.
	/// </summary>
	public static Hashtable tableHash;
	public static Hashtable levelHash;
	
	void Awake () {
		tableHash = new Hashtable();
		levelHash = new Hashtable();
	}
	
	void Start () {
		// PlayerPrefs.GetInt returns 0 for a missing key, so on a first run every flag starts at
		// 0.
		DefaultChar = PlayerPrefs.GetInt("DefaultChar");
			
			Apple = PlayerPrefs.GetInt("Apple");
			Basketball = PlayerPrefs.GetInt("Basketball");
			Book = PlayerPrefs.GetInt("Book");
			Books = PlayerPrefs.GetInt("Books");
			Bowling = PlayerPrefs.GetInt("Bowling");
			Briks = PlayerPrefs.GetInt("Briks");
			Burger = PlayerPrefs.GetInt("Burger");
			Bush = PlayerPrefs.GetInt("Bush");
			Cactus = PlayerPrefs.GetInt("Cactus");
			CD = PlayerPrefs.GetInt("CD");
			Coconut = PlayerPrefs.GetInt("Coconut");
			Coffee = PlayerPrefs.GetInt("Coffee");
			Cupcake = PlayerPrefs.GetInt("Cupcake");
			Dice = PlayerPrefs.GetInt("Dice");
			Flowers = PlayerPrefs.GetInt("Flowers");
			Kiwi = PlayerPrefs.GetInt("Kiwi");
			MagicBall = PlayerPrefs.GetInt("MagicBall");
			Milk = PlayerPrefs.GetInt("Milk");
			Polaroid = PlayerPrefs.GetInt("Polaroid");
			Rubik = PlayerPrefs.GetInt("Rubik");
			Sushi = PlayerPrefs.GetInt("Sushi");
			Toaster = PlayerPrefs.GetInt("Toaster");
			USB = PlayerPrefs.GetInt("USB");
			Watermelon = PlayerPrefs.GetInt("Watermelon");
			Bronze = PlayerPrefs.GetInt("Bronze");
			Silver = PlayerPrefs.GetInt("Silver");
			Gold = PlayerPrefs.GetInt("Gold");
			Casket = PlayerPrefs.GetInt("Casket");
        
        // Add stores the int boxed, so later changes to firstLevel and the others do not reach the
        // table; Add also throws on a key that is already present.
        levelHash.Add(0, firstLevel);
	    levelHash.Add(1, secondLevel);
	    levelHash.Add(2, thirdLevel);
        
        // Index 0 is set to 1 after adding, so the first level counts as open whatever firstLevel
        // held.
        levelHash[0] = 1;
        
        // The stored DefaultChar is replaced by 1, and SaveCharList never writes key 0, so the
        // default character always reads as opened.
        DefaultChar = 1;
		
			tableHash.Add(0, DefaultChar);
        
			tableHash.Add(1, Apple);
			tableHash.Add(2, Basketball);
			tableHash.Add(3, Book);
			tableHash.Add(4, Books);
			tableHash.Add(5, Bowling);
			tableHash.Add(6, Briks);
			tableHash.Add(7, Burger);
			tableHash.Add(8, Bush);
			tableHash.Add(9, Cactus);
			tableHash.Add(10, CD);
			tableHash.Add(11, Coconut);
			tableHash.Add(12, Coffee);
			tableHash.Add(13, Cupcake);
			tableHash.Add(14, Dice);
			tableHash.Add(15, Flowers);
			tableHash.Add(16, Kiwi);
			tableHash.Add(17, MagicBall);
			tableHash.Add(18, Milk);
			tableHash.Add(19, Polaroid);
			tableHash.Add(20, Rubik);
			tableHash.Add(21, Sushi);
			tableHash.Add(22, Toaster);
			tableHash.Add(23, USB);
			tableHash.Add(24, Watermelon);
			tableHash.Add(25, Bronze);
			tableHash.Add(26, Silver);
			tableHash.Add(27, Gold);
			tableHash.Add(28, Casket);
		
	}
	
	public void OpenCharacter (int charID){
		// object.Equals compares the boxed values, so only an entry of 1 counts as already opened;
		// for example, if tableHash[5] is 0, openMassChar rises by one, the entry becomes 1 and
		// Bowling is saved as 1.
		if(!object.Equals(tableHash[charID], 1)){
			AllScreen.openMassChar++;
			tableHash[charID]=1;
			SaveCharList();
			PlayerPrefs.SetInt("openMassChar",AllScreen.openMassChar);
		}
		else Debug.Log("Персонаж: "+tableHash[charID]+" уже открыт!");
    }
    
	public void SaveCharList(){
		// Each cast needs keys 1 to 28 to hold ints, and each PlayerPrefs name must match the key
		// that Start used for it.
		PlayerPrefs.SetInt("Apple",(int)tableHash[1]);
			PlayerPrefs.SetInt("Basketball",(int)tableHash[2]);
			PlayerPrefs.SetInt("Book",(int)tableHash[3]);
			PlayerPrefs.SetInt("Books",(int)tableHash[4]);
			PlayerPrefs.SetInt("Bowling",(int)tableHash[5]);
			PlayerPrefs.SetInt("Briks",(int)tableHash[6]);
			PlayerPrefs.SetInt("Burger",(int)tableHash[7]);
			PlayerPrefs.SetInt("Bush",(int)tableHash[8]);
			PlayerPrefs.SetInt("Cactus",(int)tableHash[9]);
			PlayerPrefs.SetInt("CD",(int)tableHash[10]);
			PlayerPrefs.SetInt("Coconut",(int)tableHash[11]);
			PlayerPrefs.SetInt("Coffee",(int)tableHash[12]);
			PlayerPrefs.SetInt("Cupcake",(int)tableHash[13]);
			PlayerPrefs.SetInt("Dice",(int)tableHash[14]);
			PlayerPrefs.SetInt("Flowers",(int)tableHash[15]);
			PlayerPrefs.SetInt("Kiwi",(int)tableHash[16]);
			PlayerPrefs.SetInt("MagicBall",(int)tableHash[17]);
			PlayerPrefs.SetInt("Milk",(int)tableHash[18]);
			PlayerPrefs.SetInt("Polaroid",(int)tableHash[19]);
			PlayerPrefs.SetInt("Rubik",(int)tableHash[20]);
			PlayerPrefs.SetInt("Sushi",(int)tableHash[21]);
			PlayerPrefs.SetInt("Toaster",(int)tableHash[22]);
			PlayerPrefs.SetInt("USB",(int)tableHash[23]);
			PlayerPrefs.SetInt("Watermelon",(int)tableHash[24]);
			PlayerPrefs.SetInt("Bronze",(int)tableHash[25]);
			PlayerPrefs.SetInt("Silver",(int)tableHash[26]);
			PlayerPrefs.SetInt("Gold",(int)tableHash[27]);
			PlayerPrefs.SetInt("Casket",(int)tableHash[28]);
	}
        
}
