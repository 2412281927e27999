/*
 * Checks the splash, menu, sound toggle, tutorial, sign-in and Escape handling. Each test starts a
 * level through Play and reads camera position, sprite alpha, mute flags, prefs and the printed
 * log. The Scene pref chooses whether the menu opens at once, and the Sound pref whether audio
 * starts muted. AtMenu starts level 1 with Scene 2 and Sound 1, which puts the camera at menu
 * height after one frame.
 */
using System.Linq;
using GooglePlayGames;
using UnityEngine;
using Xunit;

public class MenuTests {
	static Vector3 Cam { get { return Play.Pos("Main Camera"); } }

	static float A(string name) {
		return Play.Get<SpriteRenderer>(name).color.a;
	}

	static bool Muted(bool mute) {
		// True only when every AudioSource on both manager objects has mute equal to the argument;
		// a single mismatch makes it false.
		return Play.Get<SoundManager>("SoundManager").gameObject.GetComponents<AudioSource>()
			.Concat(Play.Get<MusicManager>("MusicManager").gameObject.GetComponents<AudioSource>())
			.All(s => s.mute == mute);
	}

	static void AtMenu() {
		Play.Start(1, ("Scene", 2), ("Sound", 1));
		Play.Run("frames 1");
	}

	[Fact]
	public void SplashFadesThenLoadsMenu() {
		Play.Start(0);
		GUITexture fade = Play.Get<GUITexture>("Fade");
		Play.Run("frames 41");
		// The fade clears within 41 frames, and the splash has written Scene 0 and Sound 1.
		Assert.True(fade.color.a <= 0);
		Assert.Equal(0, Play.Pref("Scene"));
		Assert.Equal(1, Play.Pref("Sound"));
		Play.Run("frames 120");
		// The menu loads between frames 161 and 201, as the fade climbs back to at least .64.
		Assert.DoesNotContain("level: 1", Play.Printed);
		Play.Run("frames 40");
		Assert.True(fade.color.a >= .64f);
		Assert.Contains("level: 1", Play.Printed);
		Play.NoError();
	}

	[Fact]
	public void MenuIntroWaitsForSplashEvents() {
		Play.Start(1);
		Play.Run("frames 50");
		// Without the splash events the camera stays at y 0; after CallPuerta and CallCamera, 320
		// frames bring it to about 31.
		Assert.Equal(0, Cam.y);
		Play.Run("event PlayerSplash CallPuerta", "event PlayerSplash CallCamera", "frames 320");
		Assert.True(Play.Get<Animator>("Puerta").GetBool("Open"));
		Assert.InRange(Cam.y, 31, 31.1f);
		Assert.True(Play.Get<MusicManager>("MusicManager").selectMusic.isPlaying);
		Assert.Equal(1, Play.Pref("Scene"));
		Assert.Contains("banner: shown", Play.Printed);
		Play.NoError();
	}

	[Theory]
	[InlineData(0, "key Space")]
	[InlineData(2, "frames 1")]
	public void MenuOpensAtMenuHeightOnSpaceOrLaterVisit(int scene, string line) {
		Play.Start(1, ("Scene", scene));
		Play.Run("frames 1", line);
		Assert.Equal(31, Cam.y);
		Assert.True(Play.Get<MusicManager>("MusicManager").selectMusic.isPlaying);
		Play.NoError();
	}

	[Fact]
	public void PlayLoadsDaySelect() {
		AtMenu();
		SpriteRenderer sprite = Play.Get<SpriteRenderer>("Play");
		Play.Run("touch 0 31 began");
		Assert.Equal("pushSprite", sprite.sprite.name);
		// Sliding to 33 leaves the button and restores its idle sprite; the release back at 31
		// still loads level 2.
		Play.Run("touch 0 33 stationary");
		Assert.Equal("idleSprite", sprite.sprite.name);
		Play.Run("touch 0 31 ended");
		Assert.Contains("level: 2", Play.Printed);
		Assert.Equal(2, Application.loadedLevel);
		Play.NoError();
	}

	[Fact]
	public void LoginSignsInOrSaysWhy() {
		AtMenu();
		Assert.IsType<PlayGamesPlatform>(Social.Active);
		// RefuseSignIn is static, so it is set back to false before the next tap.
		PlayGamesPlatform.RefuseSignIn = true;
		Play.Run("touch -5 29 ended");
		Assert.Contains("toast: Couldn't Log in", Play.Printed);
		PlayGamesPlatform.RefuseSignIn = false;
		Play.Run("touch -5 29 ended");
		Assert.Contains("toast: Logged In!", Play.Printed);
		Play.Run("touch -5 29 ended");
		Assert.Contains("toast: Already Logged In", Play.Printed);
		Play.NoError();
	}

	[Theory]
	[InlineData(1, "6.5 34")]
	[InlineData(2, "7 4")]
	public void SoundButtonTogglesEverySource(int scene, string at) {
		Play.Start(scene, ("Scene", 2), ("Sound", 1));
		Play.Run("frames 1", "touch " + at + " ended", "frames 3");
		Assert.Equal(0, Play.Pref("Sound"));
		Assert.True(Muted(true));
		Assert.Equal("pushSprite", Play.Get<SpriteRenderer>("Sound").sprite.name);
		Play.Run("touch " + at + " ended", "frames 3");
		Assert.Equal(1, Play.Pref("Sound"));
		Assert.True(Muted(false));
		Play.NoError();
	}

	[Theory]
	[InlineData(1, false)]
	[InlineData(0, true)]
	public void SoundStartsMutedUnlessPrefIsOne(int sound, bool muted) {
		Play.Start(1, ("Sound", sound));
		Assert.True(Muted(muted));
		Play.NoError();
	}

	[Fact]
	public void TutorialRunsFromHelpToBack() {
		AtMenu();
		PlayerMovement pj = Play.Get<PlayerMovement>("TutoPlayer");
		// The help button moves the camera to x 30 within 140 frames and hides the banner.
		Play.Run("touch 5 29 began", "touch 5 29 ended", "frames 140");
		Assert.Equal(30, Cam.x);
		Assert.False(pj.IsFinished());
		Assert.Contains("banner: hidden", Play.Printed);
		Play.Run("frames 60");
		// Each hint fades in fully before its collider is enabled, and tapping it fades it out.
		Assert.True(A("TutoLeft") >= 1);
		Assert.True(Play.Get<Collider2D>("TutoLeft").enabled);
		Play.Run("touch 23.5 34 began", "frames 45");
		Assert.True(A("TutoLeft") <= 0);
		Assert.True(A("FromArrow") >= 1);
		Play.Run("place TutoPlayer 23 28", "frames 120");
		Assert.True(A("TutoRight") >= 1);
		Play.Run("touch 26.5 34 began", "frames 110");
		Assert.True(Play.Get<SpriteRenderer>("Boxes").gameObject.activeSelf);
		Assert.True(A("TutoAction") >= 1);
		Assert.True(A("ToArrow") >= 1);
		Play.Run("touch 36.5 34 began", "frames 45");
		Assert.True(A("TutoAction") <= 0);
		Play.Run("place TutoPlayer 33 28", "frames 25");
		Assert.True(A("FromArrow") <= 0);
		Play.Run("place TutoPlayer 37 28", "frames 60");
		Assert.True(Play.Get<Collider2D>("TutoBack").enabled);
		Assert.True(A("ToArrow") <= 0);
		Play.Run("touch 30 35 began", "touch 30 35 ended");
		// The back button finishes the tutorial, hides TutoBox and moves Trigger1 to y 27; the
		// camera returns to x 0 and the banner shows again.
		Assert.True(pj.IsFinished());
		Assert.False(Play.Get<Collider2D>("TutoBox").gameObject.activeSelf);
		Assert.Equal(27, Play.Pos("Trigger1").y);
		Play.Run("frames 100");
		Assert.Equal(0, Cam.x);
		Assert.True(Play.Printed.LastIndexOf("banner: shown") > Play.Printed.LastIndexOf("banner: hidden"));
		Play.NoError();
	}

	[Fact]
	public void TutorialHintIgnoresTapsWhileFadingIn() {
		AtMenu();
		Play.Run("key A", "frames 170");
		// Halfway through the fade-in the collider is still off, so the tap is ignored and
		// FromArrow stays at alpha 0.
		Assert.InRange(A("TutoLeft"), .1f, .9f);
		Assert.False(Play.Get<Collider2D>("TutoLeft").enabled);
		Play.Run("touch 23.5 34 began", "frames 40");
		Assert.True(A("TutoLeft") >= 1);
		Assert.Equal(0, A("FromArrow"));
		Play.NoError();
	}

	[Fact]
	public void EscapeOnMenuSignsOutAndQuits() {
		AtMenu();
		PlayGamesPlatform.Instance.Authenticate(_ => {});
		// Escape signs out within 48 frames and quits by frame 50.
		Play.Run("key Escape", "frames 48");
		Assert.Contains("social: signed out", Play.Printed);
		Assert.DoesNotContain("quit", Play.Printed);
		Play.Run("frames 2");
		Assert.Contains("quit", Play.Printed);
		Play.NoError();
	}

	[Fact]
	public void OneQuitHandlerStaysWhenTheSplashLoadsAgain() {
		Play.Start(0);
		for(int i = 0; i < 2; i++) {
			// Reloading the splash twice must still leave exactly one QuitManager.
			Engine.LoadLevel(0);
			Play.Run("frames 1");
		}
		Assert.Single(Engine.Objects(), o => o.GetComponent<QuitManager>() != null);
		Play.NoError();
	}

	[Theory]
	[InlineData(2)]
	[InlineData(3)]
	public void EscapeElsewhereLoadsPreviousLevel(int level) {
		Play.Start(level);
		Play.Run("frames 1");
		AudioSource music = Play.Get<MusicManager>("MusicManager").levelMusic;
		// Level music plays only at level 3. Escape loads the level below, sets Scene to 2 and
		// stops that music.
		Assert.Equal(level == 3, music.isPlaying);
		Play.Run("key Escape");
		Assert.Contains("level: " + (level - 1), Play.Printed);
		Assert.Equal(2, Play.Pref("Scene"));
		Assert.False(music.isPlaying);
		Play.NoError();
	}

	[Fact]
	public void MenuDecorDriftsFadesAndShowsScreen() {
		AtMenu();
		Play.Run("frames 140");
		Assert.True(A("FadeBtn") <= 0);
		Assert.True(Play.Get<FadeBtn>("FadeBtn").sprite_2.color.a <= 0);
		// After 140 frames Nube has drifted to about x 0.7; 2300 more take it to x -12 to -11.
		Assert.InRange(Play.Pos("Nube").x, .6f, .8f);
		Assert.InRange(A("Nube"), .96f, .97f);
		Assert.Contains("20.0 ms (50 fps)", GUI.Drawn());
		GUIText text = Play.Get<GUIText>("Resolution");
		Assert.Equal("800x480", text.text);
		Assert.Equal(33, text.fontSize);
		Assert.Equal(6, text.pixelOffset.y, 3);
		Play.Run("frames 2300");
		Assert.InRange(Play.Pos("Nube").x, -12, -11);
		// Restarts at level 2 within the same test to check the arrows fade.
		Play.Start(2);
		Play.Run("frames 150");
		Assert.Equal(1, A("ArrowsFade"));
		Play.Run("frames 140");
		Assert.True(Play.Get<ArrowsFade>("ArrowsFade").sprite_4.color.a <= 0);
		Play.NoError();
	}
}
