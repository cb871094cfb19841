/*
 * Drives each job of the game end to end through GameTest's helpers. Every test calls Start or
 * Open to reset statics and prefs and build the scene. It then feeds text lines through Do (on,
 * off, send, tap, swipe, wait, key, click) and checks saved prefs, static fields and UI state.
 * When a test calls Start twice, anything the second half needs is passed back in as prefs.
 * Purchases and Play Games are driven through OpenIAB.MarkBought and PlayGamesPlatform state. One
 * test puts a local TCP page behind the default web proxy to hold the connection check open.
 */
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Threading.Tasks;
using GooglePlayGames;
using OnePF;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// One test for each job of the game, through the example's scene and its input lines.
public class JobTests : GameTest
{
	[Fact]
	public void CollectionIsLoadedOpenedOnceAndSaved()
	{
		// Only Apple is set as open, with a count of 4; Flag(0) still reads 1, so the default
		// character starts open without a pref.
		Start("Apple", 1, "openMassChar", 4);
		Assert.Equal(1, Flag(0));
		Assert.Equal(1, Flag(1));
		Assert.Equal(0, Flag(2));
		// Opening character 2 twice moves the count from 4 to 5, not 6, so a second open of an
		// open character adds nothing; the flag is saved under the key "Basketball".
		Do("send tapScore OpenCharacter 2", "send tapScore OpenCharacter 2");
		Assert.Equal(1, Flag(2));
		Assert.Equal(5, AllScreen.openMassChar);
		Assert.Equal(1, PlayerPrefs.GetInt("Basketball"));
		Assert.Equal(5, PlayerPrefs.GetInt("openMassChar"));
	}

	[Fact]
	public void CharacterScreenShowsLocksNamesHintsAndCount()
	{
		Start("Apple", 1, "openMassChar", 1);
		Do("on ScreenCharacter", "wait 0.2");
		// The count text follows the openMassChar pref (1 here) out of 29 characters, numbered 0
		// to 28.
		Assert.Equal("1 / 29", TextOf("OpenedCount"));
		Assert.True(Active("AppleUnlock"));
		Assert.False(Active("AppleLock"));
		Assert.True(Active("BasketballLock"));
		Assert.True(Active("BasketballClosed"));
		// The first swipe left lands on Apple, the second on Basketball, which is locked, so its
		// hint changes and sharing is disabled.
		Do("swipe left");
		Assert.Equal("Apple", TextOf("CharName"));
		Assert.Equal("Food", TextOf("CollectName"));
		Assert.Equal("Tap to select", TextOf("HelpSelectText"));
		Do("swipe left");
		Assert.Equal("Open it in the box", TextOf("HelpSelectText"));
		Assert.False(Get("ShareChar").GetComponent<Button>().interactable);
	}

	[Fact]
	public void ChosenCharactersAreSavedAndRestoredAtStart()
	{
		Start("Apple", 1);
		Do("on ScreenCharacter", "wait 0.2");
		Assert.Equal("Choose up to three characters", TextOf("HelpCharText"));
		Assert.False(Get("AcceptChar").GetComponent<Button>().interactable);
		// Tapping Apple fills the first slot, and swiping back to it shows it as already chosen.
		Do("tap Apple", "swipe left");
		Assert.Equal("Already selected", TextOf("HelpSelectText"));
		Assert.Equal("You can choose more", TextOf("HelpCharText"));
		Assert.Equal("AppleIcon", Get("SelectBox1").GetComponent<Image>().sprite.name);
		Do("send ScreenCharacter SaveCharacterSelect");
		Assert.Equal(1, PlayerPrefs.GetInt("firstSelectChar"));
		// 666 marks an empty slot in the saved selection.
		Assert.Equal(666, PlayerPrefs.GetInt("secondSelectChar"));

		// The selection and its icon are passed back as prefs, since the restart keeps nothing
		// from the first half; the empty second slot shows the CollectBox sprite.
		Start("Apple", 1, "firstSelectChar", 1, "firstSelectCharIcon", 1);
		Assert.Equal(1, SelectCharacter.firstSelectChar);
		Assert.Equal(666, SelectCharacter.secondSelectChar);
		Do("on ScreenCharacter");
		Assert.Equal("AppleIcon", Get("SelectBox1").GetComponent<Image>().sprite.name);
		Assert.Equal("CollectBox", Get("SelectBox2").GetComponent<Image>().sprite.name);
	}

	[Fact]
	public void LockedCharacterIsBoughtOnlyWhenPaid()
	{
		Start("Money Count", 150);
		Do("wait 0.1");
		// Set by hand so the buy buttons show without waiting on the connection check.
		AllScreen.isConnect = 1;
		Do("on ScreenCharacter", "wait 0.2");
		Assert.True(Active("AppleBuy"));
		// A tap alone opens nothing; only after MarkBought records sku "char1" does the same tap
		// open character 1.
		Do("tap AppleLock", "wait 0.1");
		Assert.Equal(0, Flag(1));
		OpenIAB.MarkBought("char1");
		OpenIAB.MarkBought("char28");
		Do("tap AppleLock", "wait 0.1", "tap CasketLock", "wait 0.1");
		Assert.Equal(1, Flag(1));
		Assert.Equal(1, Flag(28));
		// The purchase of char28 (Casket) also pays 1000 coins: 150 + 1000 = 1150, both saved and
		// in TapScore.moneyCount.
		Assert.Equal(1150, PlayerPrefs.GetInt("Money Count"));
		Assert.Equal(1150, TapScore.moneyCount);
		Assert.True(Active("AppleUnlock"));

		// After a fresh start, RestoreIAP opens character 5 from the recorded purchase with no
		// tap.
		Start();
		OpenIAB.MarkBought("char5");
		Do("send GoogleAPI RestoreIAP", "wait 0.1");
		Assert.Equal(1, Flag(5));
	}

	[Fact]
	public void BoxOpensARandomCharacterForCoins()
	{
		// Each OpenBox costs 100: 250 goes to 150, then to 50 after the retry. The character comes
		// from 1 to 24, repeatable because Open seeds Random with 7.
		Start("Money Count", 250);
		Assert.Equal("250", TextOf("Money"));
		Do("on ScreenScore", "on ScreenOpenChar", "send ScreenOpenChar OpenGiveChar", "send ScreenOpenChar OpenBox");
		int opened = OpenChar.randomChar;
		Assert.InRange(opened, 1, 24);
		Assert.Equal(1, Flag(opened));
		Assert.Equal(150, PlayerPrefs.GetInt("Money Count"));
		Assert.Equal("150", TextOf("Money"));
		// The opened character is shown as a clone named after it, with its name taken from the
		// localization table.
		Assert.NotNull(GameObject.Find(Scene.characters[opened] + "Box(Clone)"));
		Assert.Equal(Localization.thisLanguageManager.GetTextValue("Name." + Scene.characters[opened]), TextOf("BoxCharName"));
		Assert.True(Active("BoxRetry"));
		Do("send ScreenOpenChar RetryGiveChar", "send ScreenOpenChar OpenBox");
		Assert.Equal(50, PlayerPrefs.GetInt("Money Count"));
		Assert.False(Active("BoxRetry"));
		// After the close and its 0.3 s fade the clone is gone, and with only 50 coins left the
		// open-box button stays hidden.
		Do("send ScreenOpenChar CloseGiveChar", "wait 0.3");
		Assert.Null(GameObject.Find(Scene.characters[OpenChar.randomChar] + "Box(Clone)"));
		Assert.False(Active("ButtonOpenChar"));
	}

	[Fact]
	public void FreeGiftPaysAndStartsTheWait()
	{
		Start("Money Count", 10);
		Do("send AdManager LoadGiftTime");
		Assert.Equal("Free gift", TextOf("FreeGiftText"));
		// The chest adds 50 coins to the 10 saved, and the gift text shows the amount added.
		Do("on ScreenGift", "send ScreenGift OpenGiftScreen", "send ScreenGift ShowGift", "send ScreenGift OpenChest");
		Assert.Equal(60, PlayerPrefs.GetInt("Money Count"));
		Assert.Equal("50", TextOf("GiftText"));
		Assert.True(Get("CloseGift").GetComponent<Button>().interactable);
		// Reloading right after a gift shows the time left before the next one, and the gift
		// button is disabled until then.
		Do("send AdManager LoadGiftTime");
		Assert.Equal("Gift in 0:05", TextOf("FreeGiftText"));
		Assert.False(Get("ButtonFreeGift").GetComponent<Button>().interactable);
	}

	[Fact]
	public void LevelsShowLocksAndTheSavedLevelComesBack()
	{
		Start();
		// Level Select defaults to 0, which shows Level1.
		Assert.True(Active("Level1"));
		Do("on ScreenLevel", "send ScreenLevel CheckLevel", "wait 0.2");
		Assert.True(Active("LevelUnlock1"));
		Assert.True(Active("LevelLock2"));
		Assert.Equal("Park", TextOf("NameLevel"));
		// The second level is locked, so its name is a blank space and Accept is disabled.
		Do("swipe left");
		Assert.Equal(" ", TextOf("NameLevel"));
		Assert.False(Get("AcceptLevel").GetComponent<Button>().interactable);
		Assert.True(Active("LockSecondLevel"));
		// Swiping back to the first level and saving stores its zero-based index 0.
		Do("swipe right", "send ScreenLevel SaveSelectLevel", "send ScreenLevel ChangeLevel");
		Assert.Equal(0, PlayerPrefs.GetInt("Level Select"));
		Assert.True(Animated("ScrollLevel", "HideLevel"));

		// A saved index of 2 shows the third level, Level3, and hides the first.
		Start("Level Select", 2);
		Assert.True(Active("Level3"));
		Assert.False(Active("Level1"));
	}

	[Fact]
	public void TextsComeInTheChosenAndSavedLanguage()
	{
		Start();
		Assert.Equal("Tap to start", TextOf("startGame"));
		Assert.True(Get("LangenSelected").GetComponent<Image>().enabled);
		// An unselected language's image is drawn at alpha 0.6.
		Assert.Equal(0.6f, Get("LangruImage").GetComponent<Image>().color.a);
		Do("on Settings", "click Langru");
		Assert.Equal("Нажми, чтобы начать", TextOf("startGame"));
		Assert.Equal("Спящий режим", TextOf("settingsSleep"));
		Assert.True(Get("LangruSelected").GetComponent<Image>().enabled);
		Assert.False(Get("LangenSelected").GetComponent<Image>().enabled);

		// The language id saved by the click is read before the restart and passed back in,
		// because Start begins with fresh prefs.
		Start("SelectLanguageId", PlayerPrefs.GetString("SelectLanguageId"));
		Assert.Equal("Нажми, чтобы начать", TextOf("startGame"));
		Assert.True(Get("LangruSelected").GetComponent<Image>().enabled);
		Assert.Equal(1f, Get("LangruImage").GetComponent<Image>().color.a);
		Assert.False(Get("LangenSelected").GetComponent<Image>().enabled);
		Assert.Equal(0.6f, Get("LangenImage").GetComponent<Image>().color.a);
	}

	[Fact]
	public void MusicStartsAfterTheIntroLockAndAlternatesTracks()
	{
		Start();
		AudioSource music = Get("MusicSource").GetComponent<AudioSource>();
		// StartMusic disables the pause button until the intro lock ends, between 0 and 1.5 s.
		Do("send MusicSource StartMusic");
		Assert.False(Get("PauseMenuButton").GetComponent<Button>().interactable);
		Do("wait 1.5");
		Assert.True(Get("PauseMenuButton").GetComponent<Button>().interactable);
		Assert.Equal("Intro", music.clip.name);
		// The intro plays for about 5 s, then tracks swap every 6 s: TrackA at 5.5 s, TrackB at
		// 11.5 s, TrackA again at 17.5 s.
		Do("wait 4");
		Assert.Equal("TrackA", music.clip.name);
		Do("wait 6");
		Assert.Equal("TrackB", music.clip.name);
		Do("wait 6");
		Assert.Equal("TrackA", music.clip.name);
		// fadeOut lowers the pitch to about 0.58 within 0.5 s, and fadeIn brings it back near 1
		// within 0.6 s.
		Do("send MusicSource fadeOut", "wait 0.5");
		Assert.InRange(music.pitch, 0.55f, 0.61f);
		Do("send MusicSource fadeIn", "wait 0.6");
		Assert.InRange(music.pitch, 0.99f, 1.05f);
		Assert.Equal("MenuTrack", Get("Track").GetComponent<AudioSource>().clip.name);
		Assert.True(Get("Track").GetComponent<AudioSource>().volume <= 0f);
	}

	[Fact]
	public void PauseStopsPlayAndResumeCountsDown()
	{
		Start();
		// Waiting 1.6 s clears the intro lock so that play can start and Escape can pause it.
		Do("send MusicSource StartMusic", "wait 1.6", "send PlaceScene StartSpawn", "key Escape");
		Assert.True(Pause.pauseTrigger);
		Assert.True(TapScore.rayBlock);
		Assert.False(Get("MusicSource").GetComponent<AudioSource>().isPlaying);
		Assert.True(Animated("ScreenPause", "PauseTrigger"));
		// A second Escape starts a 3-second countdown, and the game stays paused until it ends:
		// 0.2 + 1 + 2.4 = 3.6 s in all.
		Do("wait 0.5", "key Escape", "wait 0.2");
		Assert.Equal("3", TextOf("PauseTimer"));
		Do("wait 1");
		Assert.Equal("2", TextOf("PauseTimer"));
		Assert.True(Pause.pauseTrigger);
		Do("wait 2.4");
		Assert.False(Pause.pauseTrigger);
		Assert.False(TapScore.rayBlock);
		Assert.True(Get("MusicSource").GetComponent<AudioSource>().isPlaying);
		Assert.False(Active("ScreenPauseWindow"));
	}

	[Fact]
	public void LivesGoDownToTheLastChance()
	{
		// firstSelectChar 0 makes the default character spawn as DefaultCharPerson(Clone).
		Start("firstSelectChar", 0);
		Do("send PlaceScene StartSpawn", "wait 1");
		Do("send DefaultCharPerson(Clone) HealthMinus");
		// Play starts with 3 lives, and each HealthMinus takes one, with its heart texture and a
		// camera shake.
		Assert.Equal(2, TapScore.livePlayer);
		Assert.Equal("Hearts2", Get("Hearts").GetComponent<RawImage>().texture.name);
		Assert.True(Animated("Main Camera", "LostHealth"));
		Do("send DefaultCharPerson(Clone) HealthMinus", "send DefaultCharPerson(Clone) BlockPauseMenu");
		Assert.False(Get("PauseMenuButton").GetComponent<Button>().interactable);
		Assert.True(Pause.pausePhoneButtonOff);
		// At zero lives play stops, the last-chance count becomes 1 and its window opens.
		Do("send DefaultCharPerson(Clone) HealthMinus");
		Assert.Equal("Hearts0", Get("Hearts").GetComponent<RawImage>().texture.name);
		Assert.Equal(1, AllScreen.lastChanceCol);
		Assert.False(SpawnControl.playGameTrigger);
		Assert.False(Animated("LastChance", "LCHidden"));
		Assert.True(Active("LastChanceWindow"));
	}

	[Fact]
	public void LastChanceRevivesForCoinsOrForAnAd()
	{
		Start("firstSelectChar", 0, "Money Count", 100);
		TapScore.scoreCount = 120;
		// A score of 120 is below the 500 needed for Bronze, so the banner shows that goal.
		Do("send PlaceScene StartSpawn", "wait 1", "send AllScreen GiveLastChance", "wait 0.5");
		Assert.Equal("Bronze cup: 120 / 500", TextOf("CupBannerText"));
		Assert.True(Active("HealthWithoutMoney"));
		// A paid revive costs 25 (100 to 75) and resumes play at once.
		Do("send LastChance GiveOneLive money", "wait 0.5");
		Assert.Equal(75, PlayerPrefs.GetInt("Money Count"));
		Assert.True(SpawnControl.playGameTrigger);
		Assert.True(Get("PauseMenuButton").GetComponent<Button>().interactable);
		Assert.False(Active("LastChanceWindow"));

		// The ad revive spends no coins. It counts 3 s before play resumes and leaves the game
		// paused.
		Do("send AllScreen GiveLastChance", "wait 0.5", "send AdManager ShowAdsButtonHealth", "wait 0.4");
		Assert.True(AllScreen.lastChangeNull);
		Assert.Equal("3", TextOf("LastChanceTimer"));
		Assert.False(SpawnControl.playGameTrigger);
		Do("wait 3");
		Assert.True(SpawnControl.playGameTrigger);
		Assert.Equal(75, PlayerPrefs.GetInt("Money Count"));
		Assert.True(Pause.pauseTrigger);
	}

	[Fact]
	public void ScoreScreenCountsTheBonusAndShowsItsButtons()
	{
		Start("Money Count", 150);
		TapScore.scoreCount = 10;
		TapScore.bonusScore = 5;
		ScoreReplace.bonusUpTrigger = true;
		// 10 points plus a bonus of 5 show as 15 with the bonus animation.
		Do("on ScreenScore", "send ScoreText ScoreReplaceOnFinal", "wait 1");
		Assert.Equal("15", TextOf("ScoreText"));
		Assert.True(Animated("ScoreText", "BonusUp"));
		// With 150 coins (over 100) the open-box button shows; the call also saves setActiveAds as
		// 1.
		Do("send AllScreen ShowButtonOnScoreScreen");
		Assert.True(Active("ButtonOpenChar"));
		Assert.True(Active("ButtonFreeCoin"));
		Assert.Equal(1, PlayerPrefs.GetInt("setActiveAds"));
		Assert.Equal("Free gift", TextOf("FreeGiftText"));
		Do("on ScreenCharacter", "wait 0.2", "send ScreenScore ReplaceName");
		Assert.Equal("Default", TextOf("ScoreCharName"));
	}

	[Fact]
	public void RewardedAdGivesTwentyCoins()
	{
		Start("Money Count", 100);
		// The ad asks for confirmation first, hiding the coin button and blocking the score screen
		// until then.
		Do("on ScreenScore", "send AdManager ShowAdsButtonMoney");
		Assert.True(Active("ScreenConfirm"));
		Assert.False(Active("ButtonFreeCoin"));
		Assert.False(Get("ScreenScore").GetComponent<CanvasGroup>().interactable);
		Do("send AdManager AcceptDiamond");
		// The 20 coins are saved at once (100 to 120), but the label only updates after about a
		// second.
		Assert.Equal(120, PlayerPrefs.GetInt("Money Count"));
		Assert.Equal("100", TextOf("Money"));
		Do("wait 1");
		Assert.Equal("120", TextOf("Money"));
		Assert.True(Get("ScreenScore").GetComponent<CanvasGroup>().interactable);
	}

	[Fact]
	public void PlayGamesSignsInMergesTheScoreAndReportsCups()
	{
		Start("High Score", 1000, "isConnect", 1, "openMassChar", 5);
		// A saved isConnect of 1 does not carry over: after the start's check, both the pref and
		// the static read 0.
		Assert.Equal(0, PlayerPrefs.GetInt("isConnect"));
		Assert.Equal(0, AllScreen.isConnect);
		StringWriter output = new StringWriter();
		Console.SetOut(output);
		Do("send GoogleAPI OpenAchive", "wait 0.2");
		Console.SetOut(new StreamWriter(Console.OpenStandardOutput()) { AutoFlush = true });
		Assert.True(Social.localUser.authenticated);
		PlayGamesPlatform games = PlayGamesPlatform.Instance;
		// The saved high score of 1000 is posted to the leaderboard. Cups 25 and 26 open, but not
		// 27, whose goal the cup banner gives as 1500.
		Assert.Equal(1000, games.scores["YOUR_LEADERBOARD_ID"]);
		Assert.Equal(1, Flag(25));
		Assert.Equal(1, Flag(26));
		Assert.Equal(0, Flag(27));
		// The reported achievements are compared by the last digit of each id.
		Assert.Equal(new[] { 1, 2, 4 }, games.achievements.Keys.Select(k => k.Last() - '0').OrderBy(k => k));
		Assert.Contains("Achievements: ", output.ToString());
	}

	[Fact]
	public void ConnectionIsAskedWhileFramesGoOn()
	{
		// A page behind a slow network: it answers once the test lets it.
		TcpListener page = new TcpListener(IPAddress.Loopback, 0);
		// Port 0 lets the system pick a free port, read back from LocalEndpoint for the proxy
		// address.
		page.Start();
		SemaphoreSlim slow = new SemaphoreSlim(0);
		Task.Run(() =>
		{
			using TcpClient client = page.AcceptTcpClient();
			StreamReader request = new StreamReader(client.GetStream());
			// Reads the request headers up to the blank line before answering.
			while (!string.IsNullOrEmpty(request.ReadLine())) { }
			// Holds the answer until the test releases the semaphore, or for 3 s at most.
			slow.Wait(3000);
			client.GetStream().Write(System.Text.Encoding.ASCII.GetBytes("HTTP/1.0 200 OK\r\nContent-Length: 0\r\n\r\n"));
		});
		IWebProxy proxy = WebRequest.DefaultWebProxy;
		// Sends every WebRequest through the local page, so the connection check waits on it; the
		// finally block puts the old proxy back.
		WebRequest.DefaultWebProxy = new WebProxy("http://127.0.0.1:" + ((IPEndPoint)page.LocalEndpoint).Port);
		try
		{
			// Open skips Scene.Connect, so half a second of frames runs while the check is still
			// unanswered.
			Open();
			Do("wait 0.5");
			Assert.Equal(0, AllScreen.isConnect);
			slow.Release();
			// Once released, Connect runs frames until the answer arrives, and the result is saved
			// as 1.
			Scene.Connect();
			Assert.Equal(1, AllScreen.isConnect);
			Assert.Equal(1, PlayerPrefs.GetInt("isConnect"));
		}
		finally
		{
			WebRequest.DefaultWebProxy = proxy;
			page.Stop();
		}
	}

	[Fact]
	public void BackgroundBlendsAtScoreMilestones()
	{
		Start();
		RandomGameColor colors = Get("Main Camera").GetComponent<RandomGameColor>();
		Assert.Equal(colors.allColor[0], Camera.main.backgroundColor);
		// At a score of 50 the background starts blending from the first color toward the next;
		// after 0.5 s its red is between 0.05 and 0.11.
		Do("send Main Camera ChangeColor 50", "wait 0.5");
		Assert.InRange(Camera.main.backgroundColor.r, 0.05f, 0.11f);
		// At 60, a second later, the blend has reached allColor[1].
		Do("wait 1", "send Main Camera ChangeColor 60", "wait 1");
		Assert.InRange(Camera.main.backgroundColor.r, colors.allColor[1].r - 0.01f, colors.allColor[1].r + 0.01f);
	}

	[Fact]
	public void ChosenCharactersSpawnAtTheLevelPointsAndAreCleared()
	{
		// Level index 1 uses the second level's spawn points, with characters 2 and 3 chosen.
		Start("Level Select", 1, "firstSelectChar", 2, "secondSelectChar", 3);
		Do("send PlaceScene StartSpawn", "wait 3.1");
		GameObject[] spawned = { GameObject.Find("BasketballPerson(Clone)"), GameObject.Find("BookPerson(Clone)") };
		Assert.Contains(spawned, p => p != null);
		// Not every chosen character need have spawned in 3.1 s; any that did sits at z 1.
		Assert.All(spawned.Where(p => p != null), p => Assert.Equal(1f, p.transform.position.z));
		GameObject tapped = spawned.First(p => p != null);
		// The tap takes the score from 49 to 50, which is saved as the high score and starts the
		// same color blend as ChangeColor 50.
		TapScore.scoreCount = 49;
		Do("tap " + tapped.name, "wait 0.5");
		Assert.Equal("50", TextOf("ScoreText"));
		Assert.Equal(50, PlayerPrefs.GetInt("High Score"));
		Assert.True(tapped == null);
		Assert.InRange(Camera.main.backgroundColor.r, 0.05f, 0.11f);
		// Reviving clears every spawned character, whether tapped or not.
		Do("send AllScreen GiveLastChance", "wait 0.5", "send LastChance GiveOneLive ads", "wait 3.5");
		Assert.All(spawned, p => Assert.True(p == null));
	}

	[Fact]
	public void FadesSpacingGradientSettingsAndBackKey()
	{
		Start();
		Do("send ScreenPause FadeIn", "wait 0.5");
		Assert.True(Active("ScreenPauseWindow"));
		Assert.True(Get("ScreenPause").GetComponent<CanvasGroup>().interactable);
		Do("send ScreenPause FadeOut", "wait 0.5");
		Assert.False(Active("ScreenPauseWindow"));
		// With the title's letter spacing, its first vertex starts at x -10.
		Assert.Equal(-10f, Host.Mesh(Get("Title").GetComponent<Text>())[0].position.x);
		Assert.Equal(new[] { Color.red, Color.blue, Color.red, Color.blue }, Get("Quad").GetComponent<MeshFilter>().mesh.colors);
		// Turning music off shows the off mark and dims the music image to alpha 0.3.
		Do("on Settings", "send MusicToggle CheckSelected false");
		Assert.True(Get("MusicOff").GetComponent<Image>().enabled);
		Assert.Equal(0.3f, Get("MusicImage").GetComponent<Image>().color.a);
		// On the character screen, the back key closes it.
		Do("on ScreenCharacter", "key Escape");
		Assert.False(Active("ScreenCharacter"));
	}
}
