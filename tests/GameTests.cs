/*
 * Drives the game through Program.Execute with typed lines, then checks the active scene,
 * PlayerPrefs, shown objects and the captured Console output. Each test gets a new instance whose
 * constructor resets the static state and loads the first scene, so any PlayerPrefs a test needs
 * are set after that.
 */
using System;
using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using VoxelBusters.NativePlugins;
using Xunit;

// The engine, PlayerPrefs and Reminder.counter are static.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class GameTests
{
	readonly StringWriter screen = new StringWriter();

	public GameTests ()
	{
		Console.SetOut(screen);
		Reminder.counter = 0;
		NPBinding.Billing = new Billing();
		Program.Setup();
	}

	// Runs typed lines as the start does and returns what they printed.
	string Run (params string[] lines)
	{
		// Cleared first, so what a call returns holds only the output of its own lines.
		screen.GetStringBuilder().Clear();
		foreach (var line in lines)
			Program.Execute(line);
		return screen.ToString();
	}

	/// <summary>
	/// Finds only active objects, so false means hidden or not in the loaded scene.
	/// </summary>
	static bool Shown (string name) => GameObject.Find(name) != null;

	static int Grass => PlayerPrefs.GetInt("GrassCounter");

	[Fact]
	public void BackInLevelReturnsToMenu ()
	{
		// The level is built at the end of the load line's own frame, so the Escape press reaches
		// the level's objects.
		Run("load level", "key Escape");
		Assert.Equal("menu", SceneManager.GetActiveScene().name);
	}

	[Fact]
	public void BackInMenuQuits ()
	{
		bool quit = false;
		Action onQuit = () => quit = true;
		Application.quitting += onQuit;
		Run("load menu", "key Escape");
		Application.quitting -= onQuit;
		Assert.True(quit);
	}

	[Fact]
	public void RestartReloadsTheLevel ()
	{
		Run("load level");
		var before = GameObject.Find("Restart");
		Assert.Contains("scene loaded: level", Run("click Restart"));
		Assert.NotSame(before, GameObject.Find("Restart"));
	}

	[Fact]
	public void ReturnsToMenuShowGrassThenRateUsReminders ()
	{
		// Set after the constructor, whose Setup has already cleared PlayerPrefs. wait 0.1 runs
		// round(0.1 / 0.02) − 1 = 4 frames, and the line's own frame makes 5, that is 0.1 s.
		PlayerPrefs.SetInt("GrassCounter", 600);
		Assert.Contains("ReminderText: You have enough grass", Run("load menu", "wait 0.1"));
		Assert.True(Shown("ReminderPanel"));
		Assert.Contains("ReminderText: Like Us", Run("load level", "key Escape", "wait 0.1"));
		PlayerPrefs.SetInt("RatingSuccess", 1);
		Reminder.counter = 1;
		Run("load level", "key Escape", "wait 0.1");
		Assert.False(Shown("ReminderPanel"));
	}

	[Fact]
	public void GrassReminderNeedsALockedCharacterItCanBuy ()
	{
		PlayerPrefs.SetInt("GrassCounter", 600);
		PlayerPrefs.SetInt("Player1", 1);
		Run("load menu", "wait 0.1");
		Assert.False(Shown("ReminderPanel"));
	}

	[Fact]
	public void ReminderButtonsRateOnceOpenCharactersAndClose ()
	{
		PlayerPrefs.SetInt("GrassCounter", 600);
		// CloseReminder has no third word, so the value is null, SendMessage passes no argument
		// and only a method taking none matches.
		Run("load menu", "wait 0.1", "ShareCanvas CloseReminder");
		Assert.False(Shown("ReminderPanel"));

		Run("load level", "key Escape", "wait 0.1");
		// Two calls, yet the split finds the store URL once and 600 grows by 500 only once, to
		// 1100.
		string rated = Run("ShareCanvas OpenWindow", "ShareCanvas OpenWindow");
		Assert.Equal(1100, Grass);
		Assert.Equal(1, PlayerPrefs.GetInt("RatingSuccess"));
		Assert.Equal(2, rated.Split("opened URL: market://details?id=com.ZensaRo.MiniRoco").Length);
		Assert.Contains("GrassCount: 1100", rated);

		Reminder.counter = 5;
		Run("load level", "key Escape", "wait 0.1", "ShareCanvas OpenWindow");
		Assert.True(Shown("CharacterPanel") && Shown("GrassPanel"));
		Assert.False(Shown("ReminderPanel"));
	}

	[Fact]
	public void SharePanelHidesTheRegularScreen ()
	{
		// true fails to parse as an int and then parses as a bool, so the message carries a bool.
		Run("ShareCanvas ActiveSharePanel true");
		Assert.True(Shown("SharePanel"));
		Assert.False(Shown("MenuScreen"));
		Run("ShareCanvas CloseSharePanel");
		Assert.False(Shown("SharePanel"));
		Assert.True(Shown("MenuScreen"));
	}

	[Fact]
	public void SharingOpensEscapedUrls ()
	{
		Assert.Contains("opened URL: http://twitter.com/intent/tweet?text=Conquer+the+world+with+Roco.+A+fun+game", Run("ShareCanvas ShareTwitter"));
		var share = GameObject.Find("ShareCanvas").GetComponent<Share>();
		share.score = "42";
		share.level = "3";
		string shared = Run("ShareCanvas ShareFacebook");
		Assert.Contains("opened URL: http://www.facebook.com/dialog/feed?app_id=", shared);
		Assert.Contains("&description=I+collected+42+lucky+grass+on+%23MiniRoco+Level+3.", shared);
		Assert.Contains("&redirect_uri=http%3A%2F%2Fwww.facebook.com%2F", shared);
	}

	[Fact]
	public void ShopShowsGrassAndRequestsProductsLater ()
	{
		PlayerPrefs.SetInt("GrassCounter", 700);
		// wait 1.9 is 95 frames in all; the products request falls due after that but within the
		// next 0.2 s.
		string loaded = Run("load menu", "wait 1.9");
		Assert.Contains("GrassCount: 700", loaded);
		Assert.DoesNotContain("billing products", loaded);
		string requested = Run("wait 0.2");
		Assert.Contains("Totally 6 billing products", requested);
		Assert.Contains("com.cysatix.miniroco.removeads", requested);
	}

	[Fact]
	public void BuyingGrassNeedsPaymentAndConnection ()
	{
		var shop = GameObject.Find("Shop");
		var button = GameObject.Find("BuyButton1").GetComponent<Button>();
		// Sent without a frame, so the store's answer, scheduled one frame on, is still pending
		// and the button stays disabled until Engine.Frame runs it.
		shop.SendMessage("BuyGrass", 1500);
		Assert.False(button.enabled);
		Engine.Frame();
		Assert.True(button.enabled);
		Assert.Equal(0, Grass);

		// The first scene's shop has left the billing events, so the pack is granted once.
		NPBinding.Billing.Paid = true;
		// The answer falls due on the same line's frame, because Frame advances time by 0.02
		// before it runs due work.
		Assert.Contains("GrassCount: 1500", Run("load menu", "Shop BuyGrass 1500"));

		Assert.Contains("ReminderText: Please check your internet connection", Run("offline", "Shop BuyGrass 500"));
		Assert.True(Shown("ReminderPanel"));
		// wait 5 runs 249 frames plus the line's own, 250 in all, that is 5 s, after which the
		// reminder is hidden again.
		Run("wait 5");
		Assert.False(Shown("ReminderPanel"));
		Assert.Equal(1500, Grass);
	}

	[Fact]
	public void RemovingAdsIsBoughtAndRestored ()
	{
		Run("Shop RemoveAds");
		Assert.Equal(0, PlayerPrefs.GetInt("RemoveAds"));

		NPBinding.Billing.Paid = true;
		Run("Shop RemoveAds");
		Assert.Equal(1, PlayerPrefs.GetInt("RemoveAds"));
		Assert.False(Shown("WatchAds"));

		// Setup clears PlayerPrefs but keeps this Billing instance, whose purchases Restore then
		// replays.
		Program.Setup();
		Assert.True(Shown("WatchAds"));
		Run("Shop Restore");
		Assert.Equal(1, PlayerPrefs.GetInt("RemoveAds"));
		Assert.False(Shown("WatchAds"));
	}

	[Fact]
	public void RestoreGrantsNoGrass ()
	{
		NPBinding.Billing.Paid = true;
		// The restored grass purchase leaves the count at 500, so only the first purchase grants
		// grass.
		Run("Shop BuyGrass 500", "Shop Restore");
		Assert.Equal(500, Grass);
	}

	[Fact]
	public void RewardedVideoAddsGrassUnlessAdsRemovedOrOffline ()
	{
		// The ad stub reports Finished at once, so the 200 arrives within this line.
		Assert.Contains("GrassCount: 200", Run("WatchAds ShowUnityAd"));
		Assert.Contains("ReminderText: Please check your internet connection", Run("offline", "WatchAds ShowUnityAd"));
		PlayerPrefs.SetInt("RemoveAds", 1);
		Assert.DoesNotContain("ad shown", Run("online", "WatchAds ShowUnityAd"));
		Assert.Equal(200, Grass);
	}
}
