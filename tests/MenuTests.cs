/*
 * Drives the menu, scene 1, and the leaderboard scene 4 through Play's Host calls. The tests check
 * the prefs written on first start, the sound switch and the quit dialog. They also cover billing
 * requests and their answers, the outside service each button reaches, and the map and gun screens
 * with their coin prices and back key.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class MenuTests : Play {
	[Fact]
	public void FirstStartSetsDefaultsAndShowsBannerUnlessAdsRemoved () {
		Host.Start (1);
		// The second Start must begin with a fresh log, or the banner line from the first start
		// would remain; with no_ads set, no banner is logged and the button is gone.
		foreach (string pref in new[] { "Best_total = 0", "BestScore = 0", "Map2Status = 1", "Weapon2Status = 0", "CurrentWeapon = 0", "Sound = enabled" })
			Assert.Contains (pref, Prefs);
		Assert.Contains ("ads: banner shown", Logged);
		PlayerPrefs.SetInt ("no_ads", 1);
		Host.Start (1);
		Assert.DoesNotContain ("banner", Logged);
		Assert.DoesNotContain ("no_ads", Shown);
	}

	[Fact]
	public void MuteAndUnmute () {
		Host.Start (1);
		Tap ("mute");
		// The appended comma makes "volume 0," match only a volume of exactly 0, even at the end
		// of the line, and never 0.8.
		Assert.Contains ("volume 0,", Line ("Menu") + ",");
		Assert.Contains ("listener paused", Host.ObjectsText ());
		Assert.Contains ("Sound = muted", Prefs);
		Tap ("unmute");
		Assert.Contains ("volume 0.8", Line ("Menu"));
		Assert.DoesNotContain ("listener paused", Host.ObjectsText ());
		Assert.Contains ("Sound = enabled", Prefs);
	}

	[Fact]
	public void QuitDialogMutesAndNoRestoresTheSoundItHad () {
		Host.Start (1);
		Tap ("quit");
		Assert.Contains ("volume 0,", Line ("Menu") + ",");
		Tap ("no");
		Assert.Contains ("volume 0.8", Line ("Menu"));
		// When muted first, quit then no keeps the sound muted and saved; when unmuted, quit then
		// yes ends the host and logs Application.Quit.
		Tap ("mute", "quit", "no");
		Assert.Contains ("Sound = muted", Prefs);
		Tap ("unmute", "quit", "yes");
		Assert.True (Host.Ended);
		Assert.Contains ("Application.Quit", Logged);
	}

	[Fact]
	public void RemoveAdsAsksBillingOnceWhilePendingAndAPaidAnswerRemovesTheAds () {
		Host.Start (1);
		// Two taps while the request is pending send one purchase, and Assert.Single counts the
		// log lines equal to it; the unpaid answer arrives within a second.
		Tap ("no_ads", "no_ads");
		Assert.Single (Host.Log, "billing: purchase no_ads");
		Host.Wait (1);
		Assert.Contains ("billing: no_ads unpaid", Logged);
		Assert.DoesNotContain ("no_ads", Prefs);
		// With billing set to pay, a third tap sends a second request, and its answer saves no_ads
		// = 1.
		Prime31.GoogleIAB.pays = true;
		Tap ("no_ads");
		Host.Wait (1);
		Assert.Equal (2, Host.Log.Count (l => l == "billing: purchase no_ads"));
		Assert.Contains ("no_ads = 1", Prefs);
		Assert.Contains ("ads: banner hidden", Logged);
		Assert.DoesNotContain ("no_ads", Shown);
	}

	[Theory]
	[InlineData ("privacy", "OpenURL http://ixrivan.example/privacy-policy/")]
	[InlineData ("more_games", "OpenURL https://play.google.com/store/search?q=pub%3AIxriVan")]
	[InlineData ("rate", "OpenURL https://play.google.com/store/apps/details?id=com.ixrivan.DeerHunting")]
	[InlineData ("twitter", "twitter: login dialog")]
	[InlineData ("leaderboard", "play games: leaderboards shown")]
	public void MainScreenButtonReachesItsService (string button, string logged) {
		Host.Start (1);
		Tap (button);
		// Host.Log is a list, so this needs a line equal to the expected text, unlike the
		// substring checks on Logged.
		Assert.Contains (logged, Host.Log);
	}

	[Fact]
	public void FacebookLogsInFirstThenShares () {
		Host.Start (1);
		Tap ("facebook");
		Assert.Contains ("facebook: logged in", Logged);
		Assert.DoesNotContain ("facebook share", Logged);
		Tap ("facebook");
		// The first tap only logs in; the second posts four shares.
		Assert.Equal (4, Host.Log.Count (l => l.StartsWith ("facebook share")));
	}

	[Fact]
	public void MapScreenShowsCoinsAndUnlocksMap2ForEnoughCoins () {
		PlayerPrefs.SetInt ("BestScore", 499);
		PlayerPrefs.SetInt ("Best_total", 7);
		PlayerPrefs.SetInt ("Map2Status", 0);
		Host.Start (1);
		Tap ("play");
		Assert.Contains ("label 499 ", Shown);
		Assert.Contains ("label 7 ", Shown);
		// At 499 coins the locked map stays locked and no coins are spent.
		Tap ("map2_locked");
		Assert.Contains ("button map2_locked", Shown);
		Assert.Contains ("BestScore = 499", Prefs);
		PlayerPrefs.SetInt ("BestScore", 500);
		Host.Start (1);
		// At 500 coins, unlocking map 2 costs all of them and leaves BestScore 0; picking a map
		// sets Scene_no to 1 for map 2 and 0 for map 1.
		Tap ("play", "map2_locked", "map2");
		Assert.Contains ("Scene_no = 1", Prefs);
		Assert.Contains ("BestScore = 0", Prefs);
		Tap ("back", "map1");
		Assert.Contains ("Scene_no = 0", Prefs);
		Assert.Contains ("button gun1", Shown);
		Tap ("back", "back");
		Assert.Contains ("button play", Shown);
	}

	[Fact]
	public void Gun1LoadsMap1AfterTheHintAndOnMap2IsComing () {
		Host.Start (1);
		// Map2Status 1 from the first-start defaults leaves map 2 open, and gun1 there only shows
		// that it is coming.
		Tap ("play", "map2", "gun1");
		Assert.Contains ("button gun_coming", Shown);
		Tap ("gun_coming");
		Assert.Contains ("button gun1", Shown);
		Tap ("back", "map1", "gun1");
		Assert.Contains ("texture level1_hint", Shown);
		Assert.Contains ("activity indicator on", Logged);
		Assert.Contains ("CurrentWeapon = 0", Prefs);
		// The menu is still loaded 4.8 s after the taps, and level 2 is loaded by 5.0 s.
		Host.Wait (4.8f);
		Assert.Equal (1, Application.loadedLevel);
		Host.Wait (0.2f);
		Assert.Equal (2, Application.loadedLevel);
	}

	[Fact]
	public void LockedGun2NeedsAThousandCoinsOrAPaidPurchase () {
		PlayerPrefs.SetInt ("BestScore", 999);
		Host.Start (1);
		// 999 coins fall one short of the 1000 the gun costs; the message goes away within 2 s,
		// and a second buy_iap tap while the request is pending sends no second request.
		Tap ("play", "map1", "gun2_locked", "buy_coins");
		Assert.Contains ("Not enough coins", Shown);
		Host.Wait (2);
		Assert.DoesNotContain ("Not enough coins", Shown);
		Tap ("buy_iap", "buy_iap");
		Assert.Single (Host.Log, "billing: purchase night_vision_gun");
		Host.Wait (1);
		Assert.Contains ("Weapon2Status = 0", Prefs);
		Tap ("close");
		Assert.Contains ("button gun2_locked", Shown);
		PlayerPrefs.SetInt ("BestScore", 1000);
		Host.Start (1);
		Tap ("play", "map1", "gun2_locked", "buy_coins");
		Assert.Contains ("Weapon2Status = 1", Prefs);
		Assert.Contains ("BestScore = 0", Prefs);
		// The trailing space tells the open gun2 button apart from gun2_locked; buying leaves
		// BestScore at 1000 - 1000 = 0.
		Assert.Contains ("button gun2 ", Shown);
	}

	[Fact]
	public void OpenGun2LoadsTheMapPicked () {
		PlayerPrefs.SetInt ("Weapon2Status", 1);
		Host.Start (1);
		// With gun2 open, map 2 loads scene 3 and map 1 loads scene 2, each after its hint.
		Tap ("play", "map2", "gun2");
		Assert.Contains ("CurrentWeapon = 1", Prefs);
		Assert.Contains ("texture level2_hint", Shown);
		Host.Wait (5);
		Assert.Equal (3, Application.loadedLevel);
		Host.Start (1);
		Tap ("play", "map1", "gun2");
		Host.Wait (5);
		Assert.Equal (2, Application.loadedLevel);
	}

	[Fact]
	public void BackKeyStepsBackButNotFromTheBuyPopup () {
		Host.Start (1);
		Tap ("play", "map1", "gun2_locked");
		// Escape inside the buy popup changes nothing; after close, each escape steps back one
		// screen and then opens the quit dialog.
		Host.Key ("escape");
		Assert.Contains ("button buy_coins", Shown);
		Tap ("close");
		Host.Key ("escape");
		Assert.Contains ("button map1", Shown);
		Host.Key ("escape");
		Assert.Contains ("button play", Shown);
		Host.Key ("escape");
		Assert.Contains ("texture quitgame", Shown);
	}

	[Fact]
	public void LeaderboardTestSignsInReportsAndShowsTheBoard () {
		Host.Start (4);
		Tap ("click");
		Assert.Contains ("leaderboard Deer_11: 100", Host.Log);
	}
}
