/*
 * Plays the hunting levels, scene 2 for map 1 and scene 3 for map 2, through the Host calls that
 * Play wraps. Each test starts a scene, advances simulated time with Host.Wait, and aims, holds or
 * taps. It then checks the text dumps of the screen, prefs, objects and log. Times in the asserts
 * count the 0.2 s that each Shoot spends holding fire.
 */
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

public class GameTests : Play {
	// Map 2 is scene 3, played with Scene_no 1 as the menu leaves it.
	static void StartMap2 () {
		// Set before Start so the scene finds the map choice when it loads.
		PlayerPrefs.SetInt ("Scene_no", 1);
		Host.Start (3);
	}

	static int Stags {
		// Counts every match in the whole dump, whatever state the line shows; the parentheses are
		// escaped so they match literally.
		get { return Regex.Matches (Host.ObjectsText (), @"stag\(Clone\)").Count; }
	}

	// Shoots the wave's deer that are still up until only `spare` are left.
	static void ClearWave (int spare) {
		// The 40-shot cap keeps a wave that never thins out from hanging the test; the asserts
		// that follow then fail instead. Each pass rereads the dump and shoots the first live deer
		// by the word before its first space.
		for (int shots = 0; shots < 40; shots++) {
			string[] up = Host.ObjectsText ().Split ('\n').Where (l => l.StartsWith ("deer") && l.Contains ("collider on") && !l.Contains ("inactive")).ToArray ();
			if (up.Length <= spare)
				return;
			Shoot (up [0].Split (' ') [0]);
		}
	}

	[Fact]
	public void LevelStartsAtWaveOneWithItsClockAndTheSavedSound () {
		PlayerPrefs.SetString ("Sound", "muted");
		Host.Start (2);
		Assert.Contains ("WavePoints = 1", Prefs);
		Assert.Contains ("CurrentScore = 0", Prefs);
		Assert.Contains ("label 00:29", Shown);
		Assert.Contains ("label 0/2", Shown);
		Assert.EndsWith ("volume 0", Line ("GameGUI"));
		Assert.Contains ("ads: banner hidden", Logged);
		Assert.Contains ("ads: interstitial 0 loaded", Logged);
		StartMap2 ();
		Assert.Contains ("label 02:29", Shown);
	}

	[Fact]
	public void GameOverSavesTotalsOnceAndOffersRetryAndMenu () {
		Host.Start (2);
		Shoot ("deer1");
		// With Shoot's 0.2 s this reaches 29.2 s, past the 00:29 clock; the totals are checked one
		// second later.
		Host.Wait (29);
		Assert.Contains ("texture faillogo", Shown);
		Assert.Contains ("Score: 10", Shown);
		Host.Wait (1);
		Assert.Contains ("BestScore = 5", Prefs);
		Assert.Contains ("Best_total = 10", Prefs);
		Host.Key ("escape");
		Tap ("restart");
		Host.Wait (1);
		Assert.Contains ("label 00:28", Shown);
		Assert.Contains ("ads: interstitial 0 shown", Logged);
		// A second round with no kill leaves Best_total at 10, so the first round's total was
		// added once.
		Host.Wait (30);
		Tap ("menu");
		Assert.Equal (1, Application.loadedLevel);
		Assert.Contains ("Best_total = 10", Prefs);
	}

	[Fact]
	public void AnyTouchOnFireShootsWhatTheCameraFaces () {
		Host.Start (2);
		Host.Aim ("deer1");
		Host.Hold ("texFire");
		Host.Hold (10, 10);
		// deer1 falls within 0.1 s even though a second touch is held; deer2 then falls while fire
		// is still held.
		Host.Wait (0.1f);
		string dead = Line ("deer1");
		Assert.Matches ("collider off, anim dead[01]", dead);
		Assert.Contains ("sound HitSound", Logged);
		Assert.Contains ("blood(Clone)", Host.ObjectsText ());
		Assert.Contains ("collider on", Line ("deer2"));
		Host.Aim ("deer2");
		Host.Wait (0.2f);
		Host.Release ();
		Assert.Contains ("collider off", Line ("deer2"));
		Host.Wait (1);
		Assert.Equal (dead, Line ("deer1"));
	}

	[Fact]
	public void ScopeZoomsHidesTheGunAndTheSliderNarrowsTheView () {
		Host.Start (2);
		Tap ("scope");
		Assert.Contains ("fov 50", Line ("Main Camera"));
		Assert.Contains ("inactive", Line ("sniper"));
		Tap ("mySlider");
		Assert.Contains ("fov 30", Line ("Main Camera"));
		Tap ("scope");
		Assert.Contains ("fov 60", Line ("Main Camera"));
		Assert.DoesNotContain ("inactive", Line ("sniper"));
		Assert.DoesNotContain ("mySlider", Shown);
	}

	[Fact]
	public void KillsCountAndPastFivePointsTheNextWaveStartsTwoSecondsLater () {
		Host.Start (2);
		Shoot ("deer1");
		Assert.Contains ("label 5 ", Shown);
		Assert.Contains ("label 1/2", Shown);
		Host.Wait (2.5f);
		Assert.DoesNotContain ("nextwave", Shown);
		Shoot ("deer2");
		// The kill lands inside Shoot's 0.2 s, so the banner is still absent 1.8 s later and shows
		// by 2.0 s.
		Host.Wait (1.8f);
		Assert.DoesNotContain ("nextwave", Shown);
		Host.Wait (0.2f);
		Assert.Contains ("texture nextwave", Shown);
		Assert.Contains ("label 0/4", Shown);
		Assert.Contains ("label 00:59", Shown);
		Assert.Contains ("anim walk", Line ("deer3"));
		Host.Wait (3);
		Assert.DoesNotContain ("nextwave", Shown);
	}

	[Fact]
	public void DeerFleeOnceAShotIsHeard () {
		Host.Start (2);
		Host.Wait (1);
		Assert.Contains ("anim walk", Line ("deer2"));
		Shoot ("deer1");
		Assert.Contains ("anim run", Line ("deer2"));
	}

	[Fact]
	public void EachWaveStartsPastItsThresholdAndTheSixthCompletesTheGame () {
		Host.Start (2);
		// Waves two to six need 4, 8, 10, 12 and 14 deer. With the first wave's 2 that makes 50
		// kills, which at 5 points each gives the 250 saved as BestScore.
		foreach (int target in new[] { 4, 8, 10, 12, 14 }) {
			ClearWave (1);
			Host.Wait (2.5f);
			Assert.DoesNotContain ("nextwave", Shown);
			ClearWave (0);
			Host.Wait (2.1f);
			Assert.Contains ("label 0/" + target, Shown);
			Host.Wait (3);
		}
		ClearWave (0);
		Assert.Contains ("texture Gamecomplete_logo", Shown);
		Assert.Contains ("Score: 500", Shown);
		Host.Wait (1);
		Assert.Contains ("BestScore = 250", Prefs);
		Assert.Contains ("Best_total = 500", Prefs);
		Assert.Contains ("Weapon2Status = 1", Prefs);
		Tap ("menu");
		Assert.Equal (1, Application.loadedLevel);
	}

	[Fact]
	public void Map2ScoresBySecondsSinceThePreviousKill () {
		StartMap2 ();
		// The rabbit, shot after 11 s, scores 10; the fox, shot about 1.9 s later, adds 250.
		Host.Wait (11);
		Shoot ("Rabbit");
		Assert.Contains ("label 10 ", Shown);
		Host.Wait (1.7f);
		Shoot ("fox");
		Assert.Contains ("label 260 ", Shown);
		Shoot ("stag(Clone)");
		Assert.Contains ("collider off", Line ("stag(Clone)"));
		Assert.Contains ("label 260 ", Shown);
		// 160 s runs out the 02:29 clock; the round saves Best_total but never writes BestScore.
		Host.Wait (160);
		Assert.Contains ("Best_total = 260", Prefs);
		Assert.DoesNotContain ("BestScore", Prefs);
	}

	[Fact]
	public void PauseStopsTheClockAndRestartOrMenuSaveTotals () {
		Host.Start (2);
		Shoot ("deer1");
		Tap ("pause");
		Host.Wait (5);
		Tap ("resume");
		Assert.Contains ("label 00:29", Shown);
		// Restart from pause saves Best_total 10; menu after one more kill saves BestScore 10 and
		// Best_total 20.
		Tap ("pause", "restart");
		Assert.Contains ("Best_total = 10", Prefs);
		Assert.Contains ("CurrentScore = 0", Prefs);
		Shoot ("deer1");
		Tap ("pause", "menu");
		Assert.Equal (1, Application.loadedLevel);
		Assert.Contains ("BestScore = 10", Prefs);
		Assert.Contains ("Best_total = 20", Prefs);
	}

	[Fact]
	public void BackKeyInGameAsksToQuitAndYesSavesTotals () {
		Host.Start (2);
		Shoot ("deer1");
		Host.Key ("escape");
		Assert.Contains ("texture quit_text", Shown);
		// Five seconds with the quit dialog open leave the clock at 00:29.
		Host.Wait (5);
		Tap ("no");
		Assert.Contains ("label 00:29", Shown);
		Host.Key ("escape");
		Tap ("yes");
		Assert.True (Host.Ended);
		Assert.Contains ("Best_total = 10", Prefs);
	}

	[Fact]
	public void StagsComeRunAndLeave () {
		StartMap2 ();
		// At 5.5 s a stag walks, at 15.5 s it runs, and by 25.5 s none is left.
		Host.Wait (5.5f);
		Assert.Contains ("anim walk", Line ("stag(Clone)"));
		Host.Wait (10);
		Assert.Contains ("anim run", Line ("stag(Clone)"));
		Host.Wait (10);
		Assert.Equal (0, Stags);
		Host.Wait (5);
		Shoot ("Rabbit");
		Assert.Contains ("anim run", Line ("stag(Clone)"));
		Shoot ("stag(Clone)");
		Host.Wait (2);
		Assert.Equal (0, Stags);
		// Waits until 59.5 s so that the next second, which crosses the 60 s mark, adds exactly
		// one stag.
		Host.Wait (59.5f - Time.timeSinceLevelLoad);
		int before = Stags;
		Host.Wait (1);
		Assert.Equal (before + 1, Stags);
		Host.Wait (60);
		Assert.InRange (Stags, 0, 2);
	}

	[Fact]
	public void RabbitComesBackTenSecondsAfterBeingShot () {
		StartMap2 ();
		Shoot ("Rabbit");
		// Shot at about 0.2 s, the rabbit is still down at 9.7 s and walking again at 10.2 s.
		Host.Wait (9.5f);
		Assert.Contains ("collider off", Line ("Rabbit"));
		Host.Wait (0.5f);
		string revived = Line ("Rabbit");
		Assert.Contains ("collider on, anim walk", revived);
		Host.Wait (0.5f);
		Assert.NotEqual (revived, Line ("Rabbit"));
		Shoot ("Rabbit");
		Assert.Contains ("collider off", Line ("Rabbit"));
	}

	[Fact]
	public void LightDimsEveryThirtySecondsToNight () {
		StartMap2 ();
		// At 10.2 s the light reads 0.8 with an evening skybox; by 161.2 s the skybox is night.
		Host.Wait (10.2f);
		Assert.Contains ("light 0.8", Line ("Directional Light"));
		Assert.Contains ("skybox evening", Host.ObjectsText ());
		Host.Wait (151);
		Assert.Contains ("skybox night", Host.ObjectsText ());
	}
}
