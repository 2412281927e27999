/*
 * Exercises the day-select screen (scene 2) through the Play helper. Each test seeds PlayerPrefs,
 * runs one frame so the scene can set itself up, then taps world points and steps frames. It
 * checks the main camera's x, stored prefs, component state and the lines the engine printed.
 * Panels sit 20 units apart, so day d rests at x = 20·d and the random panel at 100. Tests share
 * the engine, PlayerPrefs and the printed writer, which is why the assembly turns off parallel
 * test runs.
 */
using GooglePlayGames;
using UnityEngine;
using Xunit;

public class SelectTests {
	static float CamX { get { return Camera.main.transform.position.x; } }

	static void SignIn() {
		PlayGamesPlatform.Activate();
		PlayGamesPlatform.Instance.Authenticate(_ => {});
	}

	static void Tap(float x, float y) {
		// Invariant formatting keeps -5.5 as "-5.5" under locales that use a decimal comma, so the
		// command parser reads the coordinates correctly.
		string at = System.FormattableString.Invariant($"touch {x} {y} ");
		// Began and ended arrive with no frame between them, which counts as a single tap.
		Play.Run(at + "began", at + "ended");
	}

	static bool Locked(string lockName) {
		// A lock object carries either LvlLock or RandomLvlLock, and GetComponent gives null for
		// the missing one, so the random form is the fallback.
		LvlLock l = Play.Get<LvlLock>(lockName);
		return l != null ? l.daySelect.isLocked : Play.Get<RandomLvlLock>(lockName).daySelect.isLocked;
	}

	[Theory]
	[InlineData(0, 0, 0)]
	[InlineData(3, 0, 60)]
	[InlineData(7, 0, 0)]
	[InlineData(2, 1, 100)]
	public void ScreenOpensOnLastChosenPanel(int day, int random, float x) {
		// Day 3 opens at 60. Day 7 is out of range and falls back to 0. IsRandom 1 overrides the
		// day and opens at 100.
		Play.Start(2, ("DaySelected", day), ("IsRandom", random));
		Play.Run("frames 1");
		Assert.Equal(x, CamX);
		Assert.True(Play.Get<MusicManager>("MusicManager").selectMusic.isPlaying);
		Assert.Contains("banner: shown", Play.Printed);
		Assert.Equal(2, Play.Pref("Scene"));
		Play.NoError();
	}

	[Fact]
	public void ArrowsMoveTheCameraAt50UnitsASecond() {
		Play.Start(2);
		Play.Run("frames 1");
		// The right arrow is 7 units right of the camera. After 9 frames the camera is halfway
		// (10), and 15 more bring it to rest at 20.
		Tap(7, 0);
		Play.Run("frames 9");
		Assert.Equal(10, CamX);
		Play.Run("frames 15");
		Assert.Equal(20, CamX);
		// With the camera at 20, the left arrow is at 13, and the camera goes back to 0.
		Tap(13, 0);
		Play.Run("frames 25");
		Assert.Equal(0, CamX);
		Play.NoError();
	}

	[Fact]
	public void PickingAnUnlockedDayStoresItAndLoadsTheLevel() {
		// These prefs unlock the day-4 panel and open the screen on the random panel at 100.
		// Tapping 93 pans left to 80.
		Play.Start(2, ("IsRandom", 1), ("PapersToZombie", 110), ("BombPlay", 1), ("ZombieLock", 1));
		Play.Run("frames 1");
		Tap(93, 0);
		Play.Run("frames 20");
		Tap(80, 0);
		Assert.Equal(0, Play.Pref("IsRandom"));
		Assert.Equal(4, Play.Pref("DaySelected"));
		// The store happens at the tap, but level 3 loads only on the 13th frame after it.
		Play.Run("frames 12");
		Assert.DoesNotContain("level: 3", Play.Printed);
		Play.Run("frames 1");
		Assert.Contains("level: 3", Play.Printed);
		Play.NoError();
	}

	[Fact]
	public void LockedDayPlaysLockedSoundAndStoresNothing() {
		// With default prefs, day 1 at x 20 is still locked.
		Play.Start(2);
		Play.Run("frames 1");
		Tap(7, 0);
		Play.Run("frames 20");
		Tap(20, 0);
		Play.Run("frames 20");
		Assert.True(SoundManager.SoundInstance.locked.isPlaying);
		Assert.Equal(0, Play.Pref("DaySelected"));
		Assert.DoesNotContain("level: 3", Play.Printed);
		Play.NoError();
	}

	[Fact]
	public void RandomDayStoresARandomDayAndLoadsTheLevel() {
		Play.Start(2, ("DaySelected", 4), ("PapersToRandom", 120), ("BombPlay", 1), ("RandomLock", 1));
		Play.Run("frames 1");
		// Opening on day 4 puts the camera at 80, so 87 is the right arrow toward the random
		// panel.
		Tap(87, 0);
		Play.Run("frames 20");
		Tap(100, 0);
		Play.Run("frames 13");
		Assert.Equal(1, Play.Pref("IsRandom"));
		Assert.InRange(Play.Pref("DaySelected"), 0, 4);
		Assert.Contains("level: 3", Play.Printed);
		Play.NoError();
	}

	[Theory]
	[InlineData("VolcanLock", "PapersToVolcan", 80, "KaijuPlay", 20)]
	[InlineData("IceLock", "PapersToIce", 90, "VolcanPlay", 40)]
	[InlineData("BombLock", "PapersToBomb", 100, "IcePlay", 60)]
	[InlineData("ZombieLock", "PapersToZombie", 110, "BombPlay", 80)]
	[InlineData("RandomLock", "PapersToRandom", 120, "BombPlay", 100)]
	public void FirstUnlockPansAndPlaysLaterVisitsOnlyHideTheLock(string lk, string papers, int need, string play, float x) {
		// Each row meets its paper threshold and gives the earlier day one play, so the screen
		// pans to the new panel x on its own.
		Play.Start(2, (papers, need), (play, 1), ("ZombieLock", lk == "RandomLock" ? 1 : 0));
		Play.Run("frames 60");
		Assert.Equal(1, Play.Pref(lk));
		Assert.Equal(x, CamX);
		Assert.True(Play.Get<Animator>(lk).GetBool("Unlock"));
		Assert.True(Play.Get<ParticleSystem>(lk + "Particles").isPlaying);
		Assert.False(Locked(lk));
		// After the LockDestroy animation event, reloading scene 2 shows the saved unlock without
		// any pan.
		Play.Run("event " + lk + " LockDestroy", "frames 1");
		Engine.LoadLevel(2);
		Play.Run("frames 60");
		Assert.Equal(0, CamX);
		Assert.False(Play.Get<SpriteRenderer>(lk).enabled);
		Assert.False(Play.Get<Animator>(lk).GetBool("Unlock"));
		Assert.False(Locked(lk));
		Play.NoError();
	}

	[Theory]
	[InlineData("VolcanLock", "PapersToVolcan", 79, "KaijuPlay", 1)]
	[InlineData("VolcanLock", "PapersToVolcan", 80, "KaijuPlay", 0)]
	[InlineData("IceLock", "PapersToIce", 89, "VolcanPlay", 1)]
	[InlineData("IceLock", "PapersToIce", 90, "KaijuPlay", 1)]
	[InlineData("BombLock", "PapersToBomb", 99, "IcePlay", 1)]
	[InlineData("BombLock", "PapersToBomb", 100, "VolcanPlay", 1)]
	[InlineData("ZombieLock", "PapersToZombie", 109, "BombPlay", 1)]
	[InlineData("ZombieLock", "PapersToZombie", 110, "IcePlay", 1)]
	[InlineData("RandomLock", "PapersToRandom", 119, "BombPlay", 1)]
	[InlineData("RandomLock", "PapersToRandom", 120, "ZombiePlay", 1)]
	public void ShortOfPapersOrPlaysTheDayStaysLocked(string lk, string papers, int have, string play, int plays) {
		// Each pair of rows has one case one paper short with the right play, and one case with
		// enough papers but the wrong day played, or zero plays.
		Play.Start(2, (papers, have), (play, plays));
		Play.Run("frames 60");
		Assert.Equal(0, Play.Pref(lk));
		Assert.Equal(0, CamX);
		Assert.True(Play.Get<SpriteRenderer>(lk).enabled);
		Assert.True(Locked(lk));
		Play.NoError();
	}

	[Fact]
	public void PanelShowsItsBestAndPapersToNext() {
		// Day 1 reads Level2HiScore. Ice needs 90 papers, so 50 leaves 40.
		Play.Start(2, ("DaySelected", 1), ("Level2HiScore", 1234), ("PapersToIce", 50));
		Play.Run("frames 1");
		Assert.Equal("YOUR  SCORE: 1234", Play.Get<GUIText>("HiScore").text);
		Assert.Equal("PAPERS TO NEXT: 40", Play.Get<GUIText>("PapersToNext").text);
		Play.NoError();
	}

	[Theory]
	[InlineData(0, "PapersToVolcan", 75, "PAPERS TO NEXT: 5")]
	[InlineData(0, "PapersToVolcan", 80, "")]
	[InlineData(1, "PapersToIce", 95, "")]
	[InlineData(2, "PapersToBomb", 30, "PAPERS TO NEXT: 70")]
	[InlineData(3, "PapersToZombie", 110, "")]
	[InlineData(4, "PapersToRandom", 119, "PAPERS TO NEXT: 1")]
	public void PapersToNextLabelAndEmptyBest(int day, string papers, int have, string text) {
		Play.Start(2, ("DaySelected", day), (papers, have));
		Play.Run("frames 1");
		Assert.Equal(text, Play.Get<GUIText>("PapersToNext").text);
		Assert.Equal("YOUR  SCORE: 00000", Play.Get<GUIText>("HiScore").text);
		Play.NoError();
	}

	[Fact]
	public void SignedInButtonsOpenTheServiceUIsHalfASecondLater() {
		Play.Start(2);
		SignIn();
		Play.Run("frames 1");
		Tap(-7, 4);
		// The service UI opens on the 25th frame after the tap, not the 24th.
		Play.Run("frames 24");
		Assert.DoesNotContain("social: achievements UI", Play.Printed);
		Play.Run("frames 1");
		Assert.Contains("social: achievements UI", Play.Printed);
		Tap(-5.5f, 4);
		Play.Run("frames 25");
		Assert.Contains("social: leaderboard UI", Play.Printed);
		Play.NoError();
	}

	[Theory]
	[InlineData(-7)]
	[InlineData(-5.5)]
	public void SignedOutButtonsAskToLogIn(float x) {
		Play.Start(2);
		Play.Run("frames 1");
		Tap(x, 4);
		Play.Run("frames 25");
		Assert.Contains("toast: Please Log in", Play.Printed);
		// No line containing " UI" is printed at all when signed out.
		Assert.DoesNotContain(" UI", Play.Printed);
		Play.NoError();
	}

	[Theory]
	[InlineData("Achievements")]
	[InlineData("Leaderboard")]
	public void ButtonsShowOnlyWhileTheCameraRests(string name) {
		Play.Start(2);
		Play.Run("frames 1");
		Tap(7, 0);
		// Both buttons are hidden while the camera pans and come back once it rests at 20.
		Play.Run("frames 1");
		Assert.False(Play.Get<BoxCollider2D>(name).enabled);
		Assert.False(Play.Get<SpriteRenderer>(name).enabled);
		Play.Run("frames 20");
		Assert.True(Play.Get<BoxCollider2D>(name).enabled);
		Assert.True(Play.Get<SpriteRenderer>(name).enabled);
		Play.NoError();
	}

	[Theory]
	[InlineData(true)]
	[InlineData(false)]
	public void BackButtonSwapsSpritesAndReportsItsAchievementWhenSignedIn(bool signedIn) {
		Play.Start(2);
		if(signedIn) SignIn();
		Play.Run("frames 1", "touch -7 -4 began");
		Assert.Equal("pressSprite", Play.Get<SpriteRenderer>("Back").sprite.name);
		Play.Run("touch -7 -4 ended", "frames 49");
		Assert.Equal("idleSprite", Play.Get<SpriteRenderer>("Back").sprite.name);
		Assert.DoesNotContain("social: progress", Play.Printed);
		// Progress is reported on the 50th frame after release, and only when signed in.
		Play.Run("frames 1");
		Assert.Equal(signedIn, Play.Printed.Contains("social: progress ACHIEVEMENT_ID_PLACEHOLDER 100"));
		Play.NoError();
	}
}
