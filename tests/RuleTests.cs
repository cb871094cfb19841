/*
 * Checks the smaller rules behind the jobs, one branch or edge at a time, through the same scene
 * and input lines. Where a line of input is too coarse, tests work lower down. They send messages
 * straight to GoogleAPI, drive Host.Finger and Host.Frame one frame at a time, set statics such as
 * spawnTime or pauseTrigger by hand, and read text vertices through Host.Mesh. Theories cover the
 * boundaries of the gift wait, cup banner, box button and letter spacing.
 */
using System;
using System.Linq;
using OnePF;
using UnityEngine;
using UnityEngine.SocialPlatforms;
using UnityEngine.UI;
using Xunit;

// The rules and branches that the jobs rest on, grouped by part.
public class RuleTests : GameTest
{
	/// <summary>
	/// Reads the lock component from the scene object named after the character.
	/// </summary>
	static CharacterLock LockOf(string character) { return Get(character).GetComponent<CharacterLock>(); }

	[Fact]
	public void CharacterHintsFollowKindLockAndConnection()
	{
		Start("Bronze", 1);
		Do("on ScreenCharacter", "wait 0.2");
		// Each hint follows the way a character is won: box (Apple), purchase (Casket), score
		// (Silver), or already open (Bronze).
		Assert.Equal("Open it in the box", LockOf("Apple").helpText);
		Assert.Equal("Sign in to buy", LockOf("Casket").helpText);
		Assert.Equal("Score 1000 points to win it", LockOf("Silver").helpText);
		Assert.Equal("Tap to select", LockOf("Bronze").helpText);
		Assert.False(Active("CasketBuy"));
		// With a connection, box characters become buyable and Casket shows its buy button and
		// coin bonus; score characters stay the same.
		AllScreen.isConnect = 1;
		Do("wait 0.2");
		Assert.Equal("Tap to buy", LockOf("Apple").helpText);
		Assert.Equal("Tap to buy: +1000 coins", LockOf("Casket").helpText);
		Assert.True(Active("CasketBuy"));
		Assert.False(Active("CasketClosed"));
		Assert.Equal("Score 1000 points to win it", LockOf("Silver").helpText);
	}

	[Fact]
	public void SelectionRefusesAFourthAndARepeatAndClearingShiftsSlots()
	{
		Start("Apple", 1, "Basketball", 1, "Book", 1);
		Do("on ScreenCharacter", "wait 0.2", "tap DefaultChar", "tap Apple", "tap Apple", "tap Basketball", "tap Book");
		// The repeat tap on Apple and the fourth pick, Book, are both refused, leaving slots 0, 1,
		// 2.
		Assert.Equal(new[] { 0, 1, 2 }, new[] { SelectCharacter.firstSelectChar, SelectCharacter.secondSelectChar, SelectCharacter.thirdSelectChar });
		Assert.Equal("All three are chosen", TextOf("HelpCharText"));
		Do("send ScreenCharacter ClearFirstChar");
		// Clearing a slot moves the later ones up and empties the last with 666, hiding its cancel
		// icon.
		Assert.Equal(new[] { 1, 2, 666 }, new[] { SelectCharacter.firstSelectChar, SelectCharacter.secondSelectChar, SelectCharacter.thirdSelectChar });
		Assert.Equal("AppleIcon", Get("SelectBox1").GetComponent<Image>().sprite.name);
		Assert.Equal("BasketballIcon", Get("SelectBox2").GetComponent<Image>().sprite.name);
		Assert.False(Get("CancelIcon3").GetComponent<Image>().enabled);
		Do("send ScreenCharacter ClearSecondChar");
		Assert.Equal(new[] { 1, 666, 666 }, new[] { SelectCharacter.firstSelectChar, SelectCharacter.secondSelectChar, SelectCharacter.thirdSelectChar });
	}

	[Fact]
	public void ATapThatEndsOnAnotherCharacterSelectsNothing()
	{
		Start("Apple", 1);
		Do("on ScreenCharacter", "wait 0.2");
		// The finger goes down on one character and comes up on another, one frame each, so no tap
		// lands.
		Host.Finger(true, Get("DefaultCharUnlock").GetComponent<Collider>(), 0f);
		Host.Frame();
		Host.Finger(false, Get("AppleUnlock").GetComponent<Collider>(), 0f);
		Host.Frame();
		Assert.Equal(666, SelectCharacter.firstSelectChar);
	}

	[Fact]
	public void EachSwipeScreenKeepsItsPlaceAndStopsAtEitherEnd()
	{
		Start();
		// Swiping right at the first item stays at 0; three lefts stop at 2, the last level.
		Do("on ScreenLevel", "swipe right");
		Assert.Equal(0, SwipeControl.currentValue);
		Do("swipe left", "swipe left", "swipe left");
		Assert.Equal(2, SwipeControl.currentValue);
		// The character screen keeps its own position, and going back to levels brings back 2.
		Do("off ScreenLevel", "on ScreenCharacter", "swipe left");
		Assert.Equal(1, SwipeControl.currentValue);
		Do("off ScreenCharacter", "on ScreenLevel");
		Assert.Equal(2, SwipeControl.currentValue);
	}

	[Fact]
	public void PurchasesOpenOnlyThePendingSkuAndRestoreOpensEach()
	{
		Start();
		Do("on ScreenCharacter", "wait 0.2", "tap AppleLock", "wait 0.1");
		Assert.Equal(0, Flag(1));
		OpenIAB.MarkBought("char2");
		// Only the sku from the tap, char1, is pending, so Billing for 2 and 3 opens neither, even
		// with char2 recorded.
		Get("GoogleAPI").SendMessage("Billing", 2);
		Get("GoogleAPI").SendMessage("Billing", 3);
		Host.Frame();
		Assert.Equal(0, Flag(2));
		Assert.Equal(0, Flag(3));
		OpenIAB.MarkBought("char3");
		OpenIAB.MarkBought("char28");
		Do("send GoogleAPI RestoreIAP", "wait 0.1");
		// Restore opens every recorded purchase. Casket's 1000 coins are not paid this way, so
		// money stays 0.
		Assert.Equal(new object[] { 1, 1, 1 }, new[] { Flag(2), Flag(3), Flag(28) });
		Assert.Equal(0, PlayerPrefs.GetInt("Money Count"));
	}

	[Fact]
	public void ADuplicateFromTheBoxCostsEightyNet()
	{
		// Opens all 24 box characters (1 to 24) with 300 coins, so the box can only give a
		// duplicate.
		object[] prefs = Scene.characters.Skip(1).Take(24).SelectMany(c => new object[] { c, 1 }).Concat(new object[] { "Money Count", 300, "openMassChar", 24 }).ToArray();
		Start(prefs);
		Do("on ScreenOpenChar", "send ScreenOpenChar OpenBox");
		// The box costs 100 and the duplicate returns 20: 300 - 100 + 20 = 220, and the count
		// stays 24.
		Assert.Equal(220, PlayerPrefs.GetInt("Money Count"));
		Assert.True(Active("IfCharOpen"));
		Assert.Equal(24, AllScreen.openMassChar);
	}

	[Theory]
	[InlineData(0, 0, "Free gift")]
	[InlineData(2, 10, "Gift in 0:20")]
	[InlineData(4, 60, "Gift in 2:00")]
	[InlineData(5, 5 * 60 + 59, "Gift in 0:01")]
	[InlineData(9, 6 * 60 + 1, "Free gift")]
	public void GiftWaitGrowsWithEachGift(int gifts, int minutesAgo, string shown)
	{
		// The extra second puts each save just past its minute mark. Reading the text as hours and
		// minutes left, the rows fit waits of 30 minutes after 2 gifts, 3 hours after 4 and 6
		// hours after 5; after 9 gifts, 6 hours and 1 minute is enough.
		Start("giftCounter", gifts, "saveDateGift", DateTime.Now.AddMinutes(-minutesAgo).AddSeconds(-1).ToBinary().ToString());
		Do("send AdManager LoadGiftTime");
		Assert.Equal(shown, TextOf("FreeGiftText"));
		Assert.Equal(shown == "Free gift", Get("ButtonFreeGift").GetComponent<Button>().interactable);
	}

	[Fact]
	public void LastChanceCostsTwentyFiveThenFifty()
	{
		Start("Money Count", 200);
		// The first revive costs 25 and the second 50: 200 - 25 - 50 = 125.
		Do("send AllScreen GiveLastChance", "send LastChance GiveOneLive money", "send AllScreen GiveLastChance", "send LastChance GiveOneLive money");
		Assert.Equal(125, PlayerPrefs.GetInt("Money Count"));
		Assert.Equal("125", TextOf("Money"));
		// A third paid revive spends nothing.
		Do("send AllScreen GiveLastChance", "send LastChance GiveOneLive money");
		Assert.Equal(125, PlayerPrefs.GetInt("Money Count"));
	}

	[Fact]
	public void CoinsFromAnAdAreKeptThroughAPaidRevive()
	{
		Start("Money Count", 100);
		// The ad's 20 coins stay saved through the revive: 100 + 20 - 25 = 95.
		Do("on ScreenScore", "send AdManager ShowAdsButtonMoney", "send AdManager AcceptDiamond", "send AllScreen GiveLastChance", "send LastChance GiveOneLive money");
		Assert.Equal(95, PlayerPrefs.GetInt("Money Count"));
	}

	[Theory]
	[InlineData(0, 0, 700, "Silver cup: 700 / 1000")]
	[InlineData(1, 0, 300, "Silver cup: 300 / 1000")]
	[InlineData(1, 1, 1200, "Gold cup: 1200 / 1500")]
	[InlineData(0, 0, 1600, null)]
	[InlineData(1, 1, 1600, null)]
	public void CupBannerShowsTheLowestCupNotEarned(int bronze, int silver, int score, string shown)
	{
		// Cup goals are 500, 1000 and 1500. The banner names the first cup, not earned, whose goal
		// is above the score, and it hides once the score passes 1500.
		Start("Bronze", bronze, "Silver", silver);
		TapScore.scoreCount = score;
		Do("send AllScreen GiveLastChance");
		Assert.Equal(shown != null, Active("CupBanner"));
		if (shown != null) Assert.Equal(shown, TextOf("CupBannerText"));
	}

	[Theory]
	[InlineData(100, false)]
	[InlineData(101, true)]
	public void OpenBoxButtonShowsOnlyAboveAHundred(int coins, bool shown)
	{
		// The open-box button needs more than 100 coins, so exactly 100 hides it.
		Start("Money Count", coins);
		Do("on ScreenScore", "send AllScreen ShowButtonOnScoreScreen");
		Assert.Equal(shown, Active("ButtonOpenChar"));
	}

	[Fact]
	public void LeaderboardScoreReplacesALowerHighScore()
	{
		Start("High Score", 200);
		Do("wait 0.2");
		// The reported 1600 is higher than the saved 200, so signing in replaces it and opens all
		// three cups.
		Social.ReportScore(1600, "YOUR_LEADERBOARD_ID", ok => Assert.True(ok));
		Do("send GoogleAPI Autorization", "wait 0.2");
		Assert.Equal(1600, PlayerPrefs.GetInt("High Score"));
		Assert.Equal(new object[] { 1, 1, 1 }, new[] { Flag(25), Flag(26), Flag(27) });
	}

	[Fact]
	public void LivesAndBackKeyPauseOnlyDuringPlay()
	{
		Start("firstSelectChar", 0);
		// Escape before play starts does not pause.
		Do("key Escape");
		Assert.False(Pause.pauseTrigger);
		Do("send PlaceScene StartSpawn", "wait 1");
		// Once BlockPauseMenu has run, Escape no longer pauses.
		Do("send DefaultCharPerson(Clone) HealthMinus", "send DefaultCharPerson(Clone) HealthMinus", "send DefaultCharPerson(Clone) BlockPauseMenu", "key Escape");
		Assert.False(Pause.pauseTrigger);
		// With play stopped, HealthMinus takes no life, leaving 1 of 3.
		SpawnControl.playGameTrigger = false;
		Do("send DefaultCharPerson(Clone) HealthMinus");
		Assert.Equal(1, TapScore.livePlayer);
	}

	[Fact]
	public void ATapWhilePlayIsHeldScoresNothing()
	{
		Start("firstSelectChar", 0);
		// The pause button holds play, so the tap neither scores nor removes the character.
		Do("send PlaceScene StartSpawn", "wait 1", "click PauseMenuButton", "tap DefaultCharPerson(Clone)");
		Assert.Equal(0, TapScore.scoreCount);
		Assert.NotNull(GameObject.Find("DefaultCharPerson(Clone)"));
	}

	[Fact]
	public void SpawningHoldsDuringPauseAndRunsOneLoop()
	{
		Start("firstSelectChar", 0);
		// With spawnTime 0.5, 1.1 s gives two spawns. The second StartSpawn does not start a
		// second loop.
		Get("PlaceScene").GetComponent<SpawnControl>().spawnTime = 0.5f;
		Do("send PlaceScene StartSpawn", "send PlaceScene StartSpawn", "wait 1.1");
		Assert.Equal(2, NewClones());
		// While paused, a full second spawns nothing.
		Pause.pauseTrigger = true;
		Do("wait 1");
		Assert.Equal(0, NewClones());
	}

	// Counts the spawned characters not counted before.
	static int NewClones()
	{
		int n = 0;
		// Renames each clone it finds, so the next Find returns one not counted yet.
		for (GameObject p; (p = GameObject.Find("DefaultCharPerson(Clone)")) != null; n++) p.name = "Counted";
		return n;
	}

	[Theory]
	[InlineData(TextAnchor.MiddleLeft, 0f)]
	[InlineData(TextAnchor.UpperCenter, 0.5f)]
	[InlineData(TextAnchor.LowerRight, 1f)]
	public void LetterSpacingKeepsTheAlignment(TextAnchor alignment, float align)
	{
		Start();
		Text title = Get("Title").GetComponent<Text>();
		title.alignment = alignment;
		title.text = "TAP\nIT";
		// Spacing 10 at size 40: 4 more a letter, each line shifted back by its added width times align.
		var mesh = Host.Mesh(title);
		// TAP gains 8 from its two gaps of 4 and IT gains 4, so at align 0.5 the lines start at -4
		// and -2; the later TAP vertex sits at 88 before the shift.
		Assert.Equal(-8f * align, mesh[0].position.x);
		Assert.Equal(88f - 8f * align, mesh[12].position.x);
		Assert.Equal(-4f * align, mesh[24].position.x);
	}
}
