// The host's part of Unity: builds the objects that the game's scene holds, with the components that
// receive its messages and their inspector fields filled, and does the user's actions on them.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Keeps this table and collectionOf index for index, 29 entries each. For example, index 1 is
/// Apple, collectionOf[1] is 'F', and collections maps that to "Food", so Build gives Apple the key
/// "Collection.Food". Indices 25 to 27 have 'C', and 28 has 'X'.
/// </summary>
public static class Scene
{
	// In the order of CharacterList's table; the letter is the collection of each.
	public static readonly string[] characters = { "DefaultChar", "Apple", "Basketball", "Book", "Books", "Bowling", "Briks", "Burger", "Bush", "Cactus", "CD", "Coconut", "Coffee", "Cupcake", "Dice", "Flowers", "Kiwi", "MagicBall", "Milk", "Polaroid", "Rubik", "Sushi", "Toaster", "USB", "Watermelon", "Bronze", "Silver", "Gold", "Casket" };
	const string collectionOf = "SFGHHGHFPPHFFFGPFGFHGFHHFCCCX";
	static readonly Dictionary<char, string> collections = new Dictionary<char, string> { ['S'] = "Start", ['F'] = "Food", ['G'] = "Games", ['H'] = "Home", ['P'] = "Garden", ['C'] = "Cups", ['X'] = "Premium" };
	/// <summary>
	/// Registry of the objects Make creates, by the name they were made with. Build replaces it,
	/// and Get reads it before searching the scene.
	/// </summary>
	static Dictionary<string, GameObject> named = new Dictionary<string, GameObject>();

	// The object of that name, closed or not (a clone: while it is active).
	public static GameObject Get(string name)
	{
		// Registered objects are found even while inactive. Names that were never registered, and
		// entries that compare equal to null, go to GameObject.Find instead.
		return named.TryGetValue(name, out GameObject go) && go != null ? go : GameObject.Find(name);
	}

	static GameObject Make(string name, GameObject parent = null, bool active = true)
	{
		GameObject go = new GameObject(name);
		go.transform.parent = parent?.transform;
		go.SetActive(active);
		// TryAdd keeps the first object made under a name, so a later object with the same name is
		// never registered. A later rename, as for the Lock and Unlock colliders, leaves the entry
		// under its first name.
		named.TryAdd(name, go);
		return go;
	}

	static T Make<T>(string name, GameObject parent = null) where T : Component { return Make(name, parent).AddComponent<T>(); }

	/// <summary>
	/// The sprite takes the object's name, which is what Show prints after "sprite=".
	/// </summary>
	static Image Picture(string name, GameObject parent) { Image image = Make<Image>(name, parent); image.sprite = new Sprite(name); return image; }

	/// <summary>
	/// One channel at 44100 samples a second, and the cast truncates. For example, 4 seconds gives
	/// 176400 samples.
	/// </summary>
	static AudioClip Clip(string name, float seconds) { return AudioClip.Create(name, (int)(seconds * 44100), 1, 44100, false); }

	// Fade on go, switching screen, starting faded out or shown.
	static void Fader(GameObject go, GameObject screen, bool fadedOut)
	{
		Fade fade = go.AddComponent<Fade>();
		fade.screen = screen;
		fade.canvasGroup = go.AddComponent<CanvasGroup>();
		// The starting alpha and interactable flag match the starting state: hidden screens begin
		// at 0 and not interactable, shown ones at 1.
		fade.canvasGroup.alpha = fadedOut ? 0f : 1f;
		fade.canvasGroup.interactable = !fadedOut;
		fade.speedFadeIn = fade.speedFadeOut = 0.25f;
	}

	// A screen that Fade opens and hides: the named object stays, its window is the child that Fade switches.
	static GameObject Screen(string name, out GameObject window)
	{
		GameObject screen = Make(name);
		// The window starts inactive as a child of the screen, so whatever sits in it is inactive
		// in the hierarchy until Fade switches it on.
		window = Make(name + "Window", screen, false);
		Fader(screen, window, true);
		return screen;
	}

	// A screen that fades itself in and out.
	static GameObject WhiteScreen(string name, GameObject parent)
	{
		GameObject screen = Make(name, parent);
		// The object is its own screen, so the fade switches the very object it sits on, and it
		// starts fully shown.
		Fader(screen, screen, false);
		return screen;
	}

	static Button Opener(string name, GameObject parent, GameObject screen)
	{
		Button button = Make<Button>(name, parent);
		// The screen is activated before CheckStatus is sent, so it is active when the message
		// arrives.
		button.onClick.AddListener(() => { screen.SetActive(true); screen.SendMessage("CheckStatus"); });
		return button;
	}

	public static void Build()
	{
		// A fresh registry, so names from an earlier Build do not resolve to their old objects.
		named = new Dictionary<string, GameObject>();

		GameObject camera = Make("Main Camera");
		// The tag is what lets Camera.main find this camera, and TapScore casts its tap rays from
		// Camera.main.
		camera.tag = "MainCamera";
		camera.AddComponent<Animator>();
		RandomGameColor colors = camera.AddComponent<RandomGameColor>();
		colors.background = camera.AddComponent<Camera>();
		// Eight colors blend from blue to red. i = 0 gives (0, 0.5, 1), and i = 7 gives (1, 0.5,
		// 0).
		colors.allColor = Enumerable.Range(0, 8).Select(i => new Color(i / 7f, 0.5f, 1f - i / 7f)).ToArray();

		GameObject tapScore = Make("tapScore");
		tapScore.AddComponent<CharacterList>();
		TapScore score = tapScore.AddComponent<TapScore>();
		Make<Text>("Money");
		Make<Animator>("GUI");
		// One source shared by the character, level, box and gift scripts. The music source is the
		// one AllScreen messages to fade or stop.
		AudioSource mass = Make<AudioSource>("MassSource");
		AudioSource music = Make<AudioSource>("MusicSource");
		MusicControl musicControl = music.gameObject.AddComponent<MusicControl>();
		musicControl.musicSource = music;
		musicControl.gpOST = new[] { Clip("Intro", 4f), Clip("TrackA", 6f), Clip("TrackB", 6f) };

		// Character screen: 29 characters with their lock and unlock colliders, and the two templates
		// of each character, for the box and for the play field.
		GameObject screenCharacter = Make("ScreenCharacter", null, false);
		screenCharacter.AddComponent<CanvasGroup>();
		SelectCharacter select = screenCharacter.AddComponent<SelectCharacter>();
		select.mySource = mass;
		select.selectSound = Clip("Select", 0.2f);
		select.errorSound = Clip("Error", 0.2f);
		select.collectBox = Picture("CollectBox", screenCharacter).gameObject;
		// Three select boxes and three cancel icons, numbered 1 to 3, one for each of
		// SelectCharacter's three slots.
		select.selectBox = Enumerable.Range(1, 3).Select(i => Picture("SelectBox" + i, screenCharacter).gameObject).ToArray();
		select.cancelIcon = Enumerable.Range(1, 3).Select(i => Picture("CancelIcon" + i, screenCharacter).gameObject).ToArray();
		select.acceptButton = Make<Button>("AcceptChar", screenCharacter);
		select.shareButton = Make<Button>("ShareChar", screenCharacter);
		select.isOpenedText = Make<Text>("OpenedCount", screenCharacter);
		select.plus1000 = Make("Plus1000", screenCharacter);
		foreach (string text in new[] { "CollectName", "CharName", "HelpSelectText", "HelpCharText", "OtherTextChar" }) Make<Text>(text, screenCharacter);
		Button back = Make<Button>("BackButton", screenCharacter);
		back.onClick.AddListener(() => screenCharacter.SetActive(false));
		BackButton backKey = back.gameObject.AddComponent<BackButton>();
		backKey.backButton = back;
		backKey.interactableButton = screenCharacter.GetComponent<CanvasGroup>();
		GameObject swipeChar = Make("SwipeControlChar", screenCharacter);
		// Both arrays are indexed by character number, the same as the characters table.
		GameObject[] box = new GameObject[characters.Length], person = new GameObject[characters.Length];
		for (int i = 0; i < characters.Length; i++)
		{
			GameObject character = Make(characters[i], swipeChar);
			CharacterLock charLock = character.AddComponent<CharacterLock>();
			charLock.numberChar = i;
			charLock.translateKey = "Name." + characters[i];
			charLock.translateCollectKey = "Collection." + collections[collectionOf[i]];
			charLock.isTrophy = i >= 25 && i <= 27;
			// Gives "500", "1000" and "1500" for characters 25 to 27. These are the thresholds
			// AllScreen.UnlockTrophy checks with 24 + cup. Other characters get a value too;
			// character 0 gets "-12000".
			charLock.openTrophyScore = ((i - 24) * 500).ToString();
			charLock.premium = i == 28;
			charLock.Lock = Make<BoxCollider>(characters[i] + "Lock", character).gameObject;
			charLock.Lock.tag = "Lock";
			// The buy and closed icons are children of the Lock collider, so they go inactive in
			// the hierarchy along with it.
			charLock.buyIcon = Make(characters[i] + "Buy", charLock.Lock);
			charLock.lockIcon = Make(characters[i] + "Closed", charLock.Lock);
			charLock.Unlock = Make<BoxCollider>(characters[i] + "Unlock", character).gameObject;
			charLock.Unlock.tag = "Unlock";
			charLock.Lock.name = "Lock";
			charLock.Unlock.name = "Unlock";
			charLock.smallIcon = Picture(characters[i] + "Icon", character).gameObject;
			// Box templates sit at the root, not under the character screen, and OpenChar gets
			// them indexed by character number.
			box[i] = Make(characters[i] + "Box");
			GiveCharName names = box[i].AddComponent<GiveCharName>();
			names.nameChar = charLock.translateKey;
			names.nameColl = charLock.translateCollectKey;
			box[i].AddComponent<Animator>();
			Host.KeepOut(box[i]);
			person[i] = Make(characters[i] + "Person");
			// HealthEnemy is what TapScore's raycast looks for, and the BoxCollider is what the
			// ray hits. Clones that SpawnControl makes from this template can therefore be tapped
			// and scored.
			person[i].AddComponent<HealthEnemy>().liveMinus = Clip("LiveMinus", 0.3f);
			person[i].AddComponent<Animator>();
			person[i].AddComponent<BoxCollider>();
			Host.KeepOut(person[i]);
		}
		// One array serves as both the swipe list and massCharacter. SwipeControl.currentValue,
		// written from the swipe, therefore also indexes the character in massCharacter.
		select.massCharacter = swipeChar.AddComponent<SwipeSystem>().obj = swipeChar.transform.Children().ToArray();
		select.massPersonSpawn = person;

		// Level screen and the levels with their spawn points.
		GameObject screenLevel = Make("ScreenLevel", null, false);
		SelectLevel selectLevel = screenLevel.AddComponent<SelectLevel>();
		selectLevel.mySource = mass;
		selectLevel.LevelGame = Enumerable.Range(1, 3).Select(i => Make("Level" + i, null, false)).ToArray();
		selectLevel.secondBlock = selectLevel.thirdBlock = new GameObject[0];
		selectLevel.LockSecondLevel = Make("LockSecondLevel", screenLevel);
		selectLevel.LockThirdLevel = Make("LockThirdLevel", screenLevel);
		selectLevel.acceptButton = Make<Button>("AcceptLevel", screenLevel);
		selectLevel.shareButton = Make<Button>("ShareLevel", screenLevel);
		Make<Animator>("ScrollLevel", screenLevel);
		Make<Text>("NameLevelCount", screenLevel);
		Make<Text>("NameLevel", screenLevel);
		GameObject swipeLevel = Make("SwipeControlLevel", screenLevel);
		for (int i = 0; i < 3; i++)
		{
			// numberLevel runs from 0 to 2. The translation keys use the 1-based number, e.g.
			// "Level.Name1".
			LevelLock levelLock = Make<LevelLock>("LevelCard" + (i + 1), swipeLevel);
			levelLock.numberLevel = i;
			levelLock.translateKey = "Level.Name" + (i + 1);
			levelLock.translateCollectKey = "Level.Count" + (i + 1);
			levelLock.Lock = Make("LevelLock" + (i + 1), levelLock.gameObject);
			levelLock.Unlock = Make("LevelUnlock" + (i + 1), levelLock.gameObject);
		}
		// Only the three cards are direct children; their lock and unlock objects are
		// grandchildren, so the swipe list holds three items.
		swipeLevel.AddComponent<SwipeSystem>().obj = swipeLevel.transform.Children().ToArray();

		SpawnControl place = Make<SpawnControl>("PlaceScene");
		place.selectCharacter = select;
		place.levelSpawnPoints = new Transform[3];
		for (int i = 0; i < 3; i++)
		{
			// ReplaceSpawnPoints picks one of these by SelectLevel.LevelSelect.
			place.levelSpawnPoints[i] = Make("SpawnPoints" + (i + 1), selectLevel.LevelGame[i]).transform;
			// Three points a level. x is 2 times the point, and z is the level index. For example,
			// i = 1 and p = 1 makes "SpawnPoint21" at (2, 0, 1).
			for (int p = 0; p < 3; p++) Make("SpawnPoint" + (i + 1) + p, place.levelSpawnPoints[i].gameObject).transform.position = new Vector3(p * 2f, 0f, i);
		}

		// Pause: the screen, its resume button and countdown, and the button that opens it.
		GameObject screenPause = Screen("ScreenPause", out GameObject pauseWindow);
		screenPause.AddComponent<Animator>();
		PauseScreen pauseScreen = screenPause.AddComponent<PauseScreen>();
		pauseScreen.ScreenPause = screenPause.GetComponent<CanvasGroup>();
		pauseScreen.timerObject = Make("PauseTimer", screenPause);
		pauseScreen.timerPauseDownText = pauseScreen.timerObject.AddComponent<Text>();
		Button pauseOn = Make<Button>("PauseMenuButton");
		// AllScreen is looked up when the button is clicked, and its PauseOpen turns on the pause
		// screen's animator flag, fade and pause.
		pauseOn.onClick.AddListener(() => GameObject.Find("AllScreen").SendMessage("PauseOpen"));
		Button pauseOff = Make<Button>("ResumeButton", pauseWindow);
		pauseOff.onClick.AddListener(() => GameObject.Find("ScreenPause").SendMessage("PauseOff"));

		// Last chance window.
		GameObject lastChanceScreen = Screen("LastChance", out GameObject lastWindow);
		lastChanceScreen.AddComponent<Animator>();
		LastChance lastChance = lastChanceScreen.AddComponent<LastChance>();
		lastChance.all = Make<Text>("LastChanceCheck", lastWindow);
		lastChance.timerDownText = Make<Text>("LastChanceTimer", lastWindow);
		lastChance.bannerCup = Make("CupBanner", lastWindow);
		// Icons in bronze, silver, gold order.
		lastChance.cupIcon = new[] { "CupBronze", "CupSilver", "CupGold" }.Select(n => Picture(n, lastWindow).gameObject).ToArray();
		lastChance.cupContainer = Picture("CupContainer", lastChance.bannerCup).gameObject;
		lastChance.cupBannerText = Make<Text>("CupBannerText", lastChance.bannerCup);

		// Score screen with its buttons, the box screen and the gift screen.
		GameObject screenScore = Make("ScreenScore", null, false);
		CanvasGroup scoreGroup = screenScore.AddComponent<CanvasGroup>();
		ScoreView scoreView = screenScore.AddComponent<ScoreView>();
		scoreView.buttonOpenChar = Make<Button>("ButtonOpenChar", screenScore).gameObject;
		scoreView.buttonFreeGift = Make<Button>("ButtonFreeGift", screenScore).gameObject;
		scoreView.buttonFreeCoin = Make<Button>("ButtonFreeCoin", screenScore).gameObject;
		ScreenScore screenScoreNames = screenScore.AddComponent<ScreenScore>();
		screenScoreNames.thisText = new[] { "ScoreCollectName", "ScoreCharName", "ScoreLevelCount", "ScoreLevelName" }.Select(n => Make<Text>(n, screenScore)).ToArray();
		screenScoreNames.scoreText = new[] { "CollectName", "CharName", "NameLevelCount", "NameLevel" }.Select(n => named[n].GetComponent<Text>()).ToArray();
		Text scoreText = Make<Text>("ScoreText", screenScore);
		scoreText.gameObject.AddComponent<ScoreReplace>();
		// TapScore writes each point into this text.
		score.scoreText = scoreText;
		scoreText.gameObject.AddComponent<Animator>();

		GameObject screenOpenChar = Make("ScreenOpenChar", null, false);
		OpenChar openChar = screenOpenChar.AddComponent<OpenChar>();
		openChar.openCharScreen = screenOpenChar;
		openChar.audioSource = openChar.audioSourceOpen = mass;
		openChar.openBoxSound = Clip("OpenBox", 1f);
		openChar.onOpenBox = Clip("OnOpenBox", 1f);
		// The box templates in character order, made in the loop above.
		openChar.charMass = box;
		openChar.showPos = Make("ShowPos", screenOpenChar).transform;
		openChar.buttonGive = Make<Button>("BoxGive", screenOpenChar).gameObject;
		openChar.buttonClose = Make<Button>("BoxClose", screenOpenChar).gameObject;
		openChar.buttonRetry = Make<Button>("BoxRetry", screenOpenChar).gameObject;
		openChar.buttonShare = Make<Button>("BoxShare", screenOpenChar).gameObject;
		openChar.ifCharOpen = Make("IfCharOpen", screenOpenChar);
		openChar.nameChar = Make<Text>("BoxCharName", screenOpenChar).gameObject;
		openChar.nameColl = Make<Text>("BoxCollectName", screenOpenChar).gameObject;
		// Starts shown and switches itself when it fades.
		openChar.whiteScreen = WhiteScreen("BoxWhiteScreen", screenOpenChar);
		openChar.boxModel = Make<Animator>("BoxModel", screenOpenChar).gameObject;
		openChar.allButton = Make<Animator>("BoxButtons", screenOpenChar).gameObject;
		openChar.buttonChar = Opener("BoxToCharacters", screenOpenChar, screenCharacter);

		GameObject giftScreen = Make("ScreenGift", null, false);
		GiftControl gift = giftScreen.AddComponent<GiftControl>();
		gift.giftScreen = giftScreen;
		gift.audioSource = gift.audioSourceOpen = mass;
		gift.openGiftSound = Clip("OpenGift", 1f);
		gift.onOpenGift = Clip("OnOpenGift", 1f);
		gift.giftModel = Make<Animator>("GiftModel", giftScreen).gameObject;
		gift.whiteScreen = WhiteScreen("GiftWhiteScreen", giftScreen);
		gift.openGift = Make("OpenGift", giftScreen);
		gift.closeGift = Make<Button>("CloseGift", giftScreen).gameObject;
		gift.giftText = Make<Text>("GiftText", giftScreen).gameObject;
		// Coin amounts that GiftControl can give.
		gift.addGift = new[] { 10, 20, 30, 50, 100 };
		gift.buttonChar = Opener("GiftToCharacters", giftScreen, screenCharacter);

		// The objects the scripts find by name, with the game-wide scripts.
		GameObject allScreen = Make("AllScreen");
		AllScreen all = allScreen.AddComponent<AllScreen>();
		all.selectLevel = selectLevel;
		Localization localization = allScreen.AddComponent<Localization>();
		localization.funnyText = new[] { "Funny.1", "Funny.2", "Funny.3" };
		// Every public Text field of Localization gets its own new Text object, named after the
		// field, under AllScreen.
		foreach (FieldInfo field in typeof(Localization).GetFields().Where(f => f.FieldType == typeof(Text)))
			field.SetValue(localization, Make<Text>(field.Name, allScreen));
		Pause pause = allScreen.AddComponent<Pause>();
		pause.pauseButtonOn = pauseOn;
		pause.pauseButtonOff = pauseOff;
		pause.pauseScreen = screenPause.GetComponent<CanvasGroup>();

		// Connect polls this object's GoogleAPI component.
		GameObject googleAPI = Make("GoogleAPI");
		googleAPI.AddComponent<GoogleAPI>();
		googleAPI.AddComponent<BillingGooglePlay>();

		GameObject adManager = Make("AdManager");
		AdScript ads = adManager.AddComponent<AdScript>();
		ads.buttonScore = scoreView.buttonFreeCoin;
		// The three health buttons sit in the last-chance window, so they are inactive in the
		// hierarchy until that window opens.
		ads.buttonHealthWithAds = Make<Button>("HealthWithAds", lastWindow).gameObject;
		ads.buttonHealthWithoutAds = Make<Button>("HealthWithoutAds", lastWindow).gameObject;
		ads.buttonHealthWithoutMoney = Make<Button>("HealthWithoutMoney", lastWindow).gameObject;
		ads.lastChanceScreen = lastChanceScreen;
		ads.moneyText = named["Money"].GetComponent<Text>();
		ads.screenConfirm = WhiteScreen("ScreenConfirm", null);
		ads.screenConfirm.AddComponent<Animator>();
		ads.screenConfirmCG = ads.screenConfirm.GetComponent<CanvasGroup>();
		ads.screenScore = scoreGroup;
		GiftTimer giftTimer = adManager.AddComponent<GiftTimer>();
		giftTimer.giftButton = scoreView.buttonFreeGift.GetComponent<Button>();
		// The timer text is a child of the free gift button.
		giftTimer.giftText = Make<Text>("FreeGiftText", scoreView.buttonFreeGift);

		// Settings toggles and language buttons, hearts, a track, a quad and a spaced title.
		GameObject settings = Make("Settings", null, false);
		foreach (string toggle in new[] { "Music", "Sounds", "Vibrate", "Sleep" })
		{
			// Four toggles, each with an on image and an off image.
			SettingActive setting = Make<SettingActive>(toggle + "Toggle", settings);
			setting.image = Picture(toggle + "Image", setting.gameObject);
			setting.imageOff = Picture(toggle + "Off", setting.gameObject);
		}
		all.langButton = new[] { "en", "ru" }.Select(lang =>
		{
			LanguageButton button = Make<LanguageButton>("Lang" + lang, settings);
			// The click calls SelectLanguage directly with this button's own language code.
			button.gameObject.AddComponent<Button>().onClick.AddListener(() => all.SelectLanguage(lang));
			button.selected = lang;
			button.image = Picture("Lang" + lang + "Image", button.gameObject);
			button.imageOff = Picture("Lang" + lang + "Selected", button.gameObject);
			return button;
		}).ToArray();
		HealthView hearts = Make<RawImage>("Hearts").gameObject.AddComponent<HealthView>();
		// Index i gets the texture named for 3 - i: index 0 is "Hearts3", and index 3 is
		// "Hearts0".
		hearts.imgHeart = Enumerable.Range(0, 4).Select(i => new Texture("Hearts" + (3 - i))).ToArray();
		AudioFadeOut track = Make<AudioSource>("Track").gameObject.AddComponent<AudioFadeOut>();
		track.track = Clip("MenuTrack", 10f);
		MeshFilter quad = Make<MeshFilter>("Quad");
		// Four vertices, all at the origin, for Gradient to work on.
		quad.mesh = new Mesh { vertices = new Vector3[4] };
		quad.gameObject.AddComponent<Gradient>();
		Text title = Make<Text>("Title");
		title.fontSize = 40;
		title.alignment = TextAnchor.MiddleCenter;
		title.text = "TAP IT";
		// With a BaseMeshEffect present, Show also prints the letters' x positions.
		title.gameObject.AddComponent<LetterSpacing>().spacing = 10f;
	}

	static IEnumerable<Transform> Children(this Transform parent)
	{
		// Direct children only, in index order, yielded lazily as the caller walks them.
		for (int i = 0; i < parent.childCount; i++) yield return parent.GetChild(i);
	}

	// GoogleAPI asks for the connection on another thread at start. As on a phone, frames go on, 30 a
	// second, until it has answered or for 3 seconds at most; then the user's actions begin, and a later
	// answer is taken on the frame it comes in.
	public static void Connect()
	{
		// At most 90 frames of 33 ms, about 3 seconds. The check runs before each frame, so the
		// loop stops on the first frame after GoogleAPI stops running.
		for (int i = 0; i < 90 && Host.Running(Get("GoogleAPI").GetComponent<GoogleAPI>()); i++)
		{
			System.Threading.Thread.Sleep(33);
			Host.Frame();
		}
	}

	// Does one line of the user's actions; returns what `show` prints, or null.
	public static string Do(string line)
	{
		// Removing empty entries lets several spaces count as one.
		string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		if (words.Length == 0) return null;
		string rest = string.Join(" ", words.Skip(1));
		// The object named: for send, the longest leading words that name one; then the method and its value.
		int n = words.Length - 1;
		// For send, the words run: object name, method, then an optional value. n shrinks until
		// words 1 to n-1 name an object. For example, "send Main Camera ChangeColor 5" tries "Main
		// Camera ChangeColor", then settles on "Main Camera", with the method in words[3] and the
		// value "5" in words[4].
		if (words[0] == "send") while (n > 2 && Get(string.Join(" ", words.Skip(1).Take(n - 1))) == null) n--;
		string name = words[0] == "send" ? string.Join(" ", words.Skip(1).Take(n - 1)) : rest;
		GameObject target = Get(name);
		// Object actions on an unknown name report that it is missing and run no frame. wait,
		// swipe and key need no object.
		if (target == null && new[] { "show", "tap", "click", "send", "on", "off" }.Contains(words[0])) return name + ": none";
		switch (words[0])
		{
			case "show": return Show(target);
			case "wait": Host.Wait(float.Parse(rest, System.Globalization.CultureInfo.InvariantCulture)); return null;
			case "click":
				Button button = target.GetComponent<Button>();
				// A button that is inactive in the hierarchy or not interactable ignores the
				// click, but a frame still runs.
				if (button.gameObject.activeInHierarchy && button.interactable) button.onClick.Invoke();
				break;
			case "tap":
				Transform tapped = target.transform;
				// The first active collider on the object or one of its direct children is
				// pressed; if there is none, the finger is pressed over nothing.
				Collider under = new[] { tapped }.Concat(tapped.Children()).Select(t => t.GetComponent<Collider>()).FirstOrDefault(c => c != null && c.gameObject.activeInHierarchy);
				Host.Finger(true, under, 0f);
				Host.Frame();
				Host.Finger(false, under, 0f);
				break;
			case "swipe":
				Host.Finger(true, null, 500f);
				Host.Frame();
				// The finger goes down at x 500 and up at 100 or 900, a drag of 400. That is well
				// over SwipeSystem's 50, so "left" brings the next item into view, and any other
				// word brings the one before.
				Host.Finger(false, null, rest == "left" ? 100f : 900f);
				break;
			// Enum.Parse throws on a name that is not a KeyCode.
			case "key": Host.Press(Enum.Parse<KeyCode>(rest)); break;
			case "on": target.SetActive(true); break;
			case "off": target.SetActive(false); break;
			case "send":
				string value = words.Length > n + 1 ? words[n + 1] : null;
				// The value goes as an int if it parses as one, else as a bool, else as the
				// string, or null if there is none. So "5", "true" and "en" are sent as 5, true
				// and "en".
				target.SendMessage(words[n], int.TryParse(value, out int i) ? i : bool.TryParse(value, out bool b) ? b : (object)value);
				break;
			// An unknown action throws and ends the run.
			default: throw new ArgumentException("Unknown action: " + line);
		}
		// Every action that reaches here, including click and tap, ends with one more frame.
		Host.Frame();
		return null;
	}

	public static string Show(GameObject go)
	{
		List<string> seen = new List<string> { go.name + ":", go.activeInHierarchy ? "active" : "closed" };
		if (go.GetComponent<Text>() is Text text) seen.Add("text=\"" + text.text + "\"");
		// Prints the x of vertices 0, 6, 12 and on, labelled as letters.
		if (go.GetComponent<Text>() is Text spaced && go.GetComponent<BaseMeshEffect>() != null)
			seen.Add("letters x=" + string.Join(",", Host.Mesh(spaced).Where((v, i) => i % 6 == 0).Select(v => v.position.x)));
		if (go.GetComponent<MeshFilter>() is MeshFilter quad) seen.Add("colors=" + string.Join(" ", quad.mesh.colors));
		if (go.GetComponent<Button>() is Button button) seen.Add("interactable=" + button.interactable);
		// Alpha is rounded to two decimals so the printed line stays short.
		if (go.GetComponent<CanvasGroup>() is CanvasGroup group) seen.Add("alpha=" + Math.Round(group.alpha, 2) + " interactable=" + group.interactable);
		if (go.GetComponent<Image>() is Image image) seen.Add("sprite=" + image.sprite?.name + " color=" + image.color + " enabled=" + image.enabled);
		if (go.GetComponent<RawImage>() is RawImage raw) seen.Add("texture=" + raw.texture?.name);
		if (go.GetComponent<Camera>() is Camera camera) seen.Add("background=" + camera.backgroundColor);
		if (go.GetComponent<AudioSource>() is AudioSource audio) seen.Add("clip=" + audio.clip?.name + " playing=" + audio.isPlaying + " pitch=" + Math.Round(audio.pitch, 2) + " volume=" + Math.Round(audio.volume, 2));
		// One key=value entry for each value Host.Values gives for the animator.
		if (go.GetComponent<Animator>() is Animator animator) seen.AddRange(Host.Values(animator).Select(v => v.Key + "=" + v.Value));
		return string.Join(" ", seen);
	}
}
