/*
 * Drives whole game days through the Play command runner and checks end-of-day results, scoring,
 * enemies and saved progress. It reads game objects, player prefs and the printed log of social
 * and banner calls. Most tests start level 3 with a DaySelected pref, feed frames, events, touches
 * and placements as text lines, then read positions, animator flags and GUIText values. FilePapers
 * and SignIn are shared steps that many tests call before asserting. The later tests build small
 * scenes by hand through Stage and Obj and check single enemy scripts in isolation; Stage fills
 * the static player field before the scene-building lambda runs.
 */
using System.IO;
using System.Linq;
using System.Reflection;
using GooglePlayGames;
using UnityEngine;
using Xunit;

public class EndTests {
	/// <summary>
	/// Activates the Play Games platform and authenticates with an empty callback; tests that
	/// assert on social lines in Play.Printed call it before raising any reporting event.
	/// </summary>
	static void SignIn() {
		PlayGamesPlatform.Activate();
		PlayGamesPlatform.Instance.Authenticate(_ => {});
	}

	/// <summary>
	/// Stamps n papers at the desk and carries them into File, whose box then scores them.
	/// </summary>
	static void FilePapers(int n) {
		// One frame at x 0 comes before the StampsUp events. The last line leaves the player at x
		// 6, and the endless test relies on that when it drops spikes there.
		Play.Run("place Player 0 -3.9", "frames 1");
		for(int i = 0; i < n; i++) Play.Run("event Player StampsUp");
		Play.Run("place Player 6 -3.9", "frames 1", "event Archivo PlayScorePart");
	}

	/// <summary>
	/// Reads the GUIText of the named object, used for the score, final count, stamper counter and
	/// HUD labels.
	/// </summary>
	static string Text(string name) {
		return Play.Get<GUIText>(name).text;
	}

	[Fact]
	public void BombDayCleanersThrowBombsThatExplodeKnockCleanersDownAndBreakTheWindow() {
		// DaySelected 3 is the bomb day. The asserts pin the timeline: cleaners are in place by
		// frame 126, and Cleaner1 starts throwing only between frames 126 and 228.
		Play.Start(3, ("DaySelected", 3));
		Play.Run("frames 126");
		Assert.Equal(1, Play.Pos("Cleaner1").y, 3);
		Assert.True(Play.Pos("Cleaner4").y > 1);
		Assert.False(Play.Get<Animator>("Cleaner1").GetBool("Throw"));
		Play.Run("frames 102");
		Assert.True(Play.Get<Animator>("Cleaner1").GetBool("Throw"));
		// The animation event that releases the bomb is raised by hand; the bomb then starts at x
		// -6, on the left side.
		Play.Run("event Cleaner1 ThrowBomb");
		Bomb bomb = GameObject.Find("Bomb").GetComponent<Bomb>();
		Assert.Equal(-6, bomb.transform.position.x, 3);
		// the player throws the bomb that landed at its feet into the window
		Play.Run("place Bomb 0 -3.9", "frames 1", "touch 7 3 began", "frames 15");
		// Fifteen frames after the tap the window has broken: its sprite is off and its particles
		// play.
		Assert.False(Play.Get<SpriteRenderer>("Window").enabled);
		Assert.True(Play.Get<ParticleSystem>("Window").isPlaying);
		Play.Run("frames 100");
		// The fuse runs out between 100 and 110 frames after the window breaks.
		Assert.False(bomb.exp.anim.GetBool("Explode"));
		Play.Run("frames 10");
		Assert.True(bomb.exp.anim.GetBool("Explode"));
		// the Explode clip would switch the fire on; the bomb came down by Cleaner2
		Play.Run("place Bomb -2 1", "collider Boom on", "frames 1");
		// The blast collider placed at -2 1 reaches Cleaner2, whose Fall flag is set one frame
		// later.
		Assert.True(Play.Get<Animator>("Cleaner2").GetBool("Fall"));
		Play.Run("frames 25");
		// The bomb is deactivated within 25 frames, not destroyed, so the same reference can still
		// be read.
		Assert.False(bomb.gameObject.activeSelf);
		Play.Run("frames 100");
		// Cleaner2 is knocked up to y 6, then is back at its post at y 1 after 201 more frames.
		Assert.Equal(6, Play.Pos("Cleaner2").y, 3);
		Play.Run("frames 201");
		Assert.Equal(1, Play.Pos("Cleaner2").y, 3);
		Play.NoError();
	}

	[Fact]
	public void ZombieDaySpawnsZombiesThatWalkAndRecycleOffScreen() {
		Play.Start(3, ("DaySelected", 4));
		// Counts only active objects named Zombie, so pooled zombies that are inactive are left
		// out.
		System.Func<int> zombies = () => Engine.Objects().Count(o => o.name == "Zombie" && o.activeInHierarchy);
		Play.Run("frames 124");
		// The first zombie appears between frames 124 and 126, somewhere in x -5 to 3.
		Assert.Equal(0, zombies());
		Play.Run("frames 2");
		GameObject zombie = GameObject.Find("Zombie");
		float x = zombie.transform.position.x;
		Assert.InRange(x, -5, 3);
		Play.Run("frames 73");
		Assert.Equal(1, zombies());
		// Before StartWalk the zombie stands still: its x is unchanged 73 frames later, while a
		// second zombie arrives by frame 275.
		Assert.Equal(x, zombie.transform.position.x, 3);
		Play.Run("frames 76");
		Assert.Equal(2, zombies());
		Play.Run("event Zombie StartWalk", "frames 20");
		Assert.NotEqual(x, zombie.transform.position.x, 1);
		Play.Run("frames 120");
		// After walking off screen the zombie is deactivated and put back at x -5, ready to be
		// reused.
		Assert.False(zombie.activeSelf);
		Assert.Equal(-5, zombie.transform.position.x, 3);
		Play.NoError();
	}

	[Fact]
	public void AWalkingZombieStopsSpeedingUpAtSix() {
		Play.Start(3, ("DaySelected", 4));
		Play.Run("frames 126", "event Zombie StartWalk");
		GameObject zombie = GameObject.Find("Zombie");
		// The sign of localScale.x gives the facing. The assert below proves that velocity has the
		// same sign, so 8.9 is the side it walks away from when facing is -1.
		float facing = zombie.transform.localScale.x < 0 ? -1 : 1;
		Play.Run("place Zombie " + (facing < 0 ? "8.9" : "-8.9") + " -3.9", "frames 100");
		// Multiplying by facing turns either direction into a positive speed; the 5.9 to 6.1
		// window shows the speed has settled at 6 after 100 frames.
		Assert.InRange(zombie.GetComponent<Rigidbody2D>().velocity.x * facing, 5.9f, 6.1f);
		Play.NoError();
	}

	[Fact]
	public void DayEndStopsTheDayShowsTheResultsAndKeepsTheProgress() {
		Play.Start(3, ("DaySelected", 0));
		SignIn();
		// Two batches, 10 then 3, so the first one is a full ten and the results screen has two
		// columns.
		FilePapers(10);
		FilePapers(3);
		// On a normal day the Sky animator runs at speed 1; the endless test expects 0.
		Assert.Equal(1, Play.Get<Animator>("Sky").speed);
		// The end-of-day events on the Sky clip are raised by hand in this order. After them Kaiju
		// plays KongLeaving, the player is finished and the prefs hold the day's results.
		Play.Run("event Sky FinishWork", "event Sky FinishPlayer", "event Sky PapersToNext", "event Sky HiScoreUpdate",
			"event Sky UpdatePlays", "event Sky CallAchievements", "event Sky CallIncAchievements", "event Sky HideAds");
		Assert.Equal("KongLeaving", Play.Get<Animator>("Kaiju").state);
		Assert.True(Play.Get<PlayerMovement>("Player").IsFinished());
		Assert.Equal(1, Play.Pref("KaijuPlay"));
		Assert.Equal(13, Play.Pref("PapersToVolcan"));
		// Level1HiScore is the slot for DaySelected 0. The 1550 is more than 13 × 100 because the
		// first batch was a full ten.
		Assert.Equal(1550, Play.Pref("Level1HiScore"));
		Assert.Equal(1, GameData.gameData.GetKaijuPlays());
		string social = Play.Printed;
		Assert.Contains("social: score LEADERBOARD_LEVEL1_ID 1550", social);
		Assert.Contains("social: progress ACHIEVEMENT_FIRST_KAIJU_ID 100", social);
		Assert.Contains("social: progress ACHIEVEMENT_NO_HIT_DAY1_ID 100", social);
		Assert.Contains("social: increment ACHIEVEMENT_PAPERS5_ID 13", social);
		// The first shown banner must come before the last hidden one, and the log must end with
		// hidden, so HideAds took effect last.
		Assert.InRange(social.IndexOf("banner: shown"), 0, social.LastIndexOf("banner: hidden"));
		Assert.EndsWith("banner: hidden", social.TrimEnd());
		Play.Run("frames 101");
		Assert.Equal(3.4f, Play.Pos("Table").y, 3);
		Play.Run("frames 300");
		// After 300 more frames the results show 13 and one FinalPaper per paper, laid in columns
		// matching the batches: 10 at x -4.5 and 3 at x -3.5.
		Assert.Equal("13", Text("FinalCount"));
		Assert.Equal(0, Play.Pos("FinalCount").x, 3);
		var papers = Engine.Objects().Where(o => o.name == "FinalPaper" && o.GetComponent<SpriteRenderer>().enabled).Select(o => o.transform.position).ToList();
		Assert.Equal(10, papers.Count(p => p.x == -4.5f));
		Assert.Equal(3, papers.Count(p => p.x == -3.5f));
		Assert.Equal(-0.1f, papers.Max(p => p.y), 3);
		Assert.Equal(-3, Play.Pos("Retry").y, 3);
		Assert.Equal(-3, Play.Pos("Selection").y, 3);
		Play.NoError();
	}

	[Fact]
	public void EndlessModeNeverEndsSpeedsUpAndKeepsTheBestInSlotSix() {
		Play.Start(3, ("DaySelected", 2), ("IsRandom", 1));
		// In endless mode the Sky animator is stopped, so no end-of-day event comes from it.
		Assert.Equal(0, Play.Get<Animator>("Sky").speed);
		FilePapers(3);
		IceSpikes spikes = Play.Get<IceSpikes>("IceSpikes");
		// randomMaxSpawn is private, so it is read through reflection on each check.
		FieldInfo max = typeof(IceSpikes).GetField("randomMaxSpawn", BindingFlags.NonPublic | BindingFlags.Instance);
		Play.Run("frames 740");
		// The value stays at 2 through the 740 frames and drops by 0.05 within the next 20.
		Assert.Equal(2f, (float)max.GetValue(spikes), 3);
		Play.Run("frames 20");
		Assert.Equal(1.95f, (float)max.GetValue(spikes), 3);
		// spikes that fall on the player (left at File) until the third miss
		PlayerMovement player = Play.Get<PlayerMovement>("Player");
		// At most 20 rounds keep the loop finite if the player never dies; each round waits 80
		// frames.
		for(int i = 0; i < 20 && !player.GetDead(); i++)
			Play.Run(GameObject.Find("IceSpike") ? "place IceSpike 6 -3.9" : "frames 1", "frames 80");
		Assert.True(player.GetDead());
		// Endless results go only to slot 6: 300 from three papers, while Level3HiScore, the slot
		// for DaySelected 2, stays 0.
		Assert.Equal(300, Play.Pref("Level6HiScore"));
		Assert.Equal(0, Play.Pref("Level3HiScore"));
		Play.Run("frames 50");
		// The GameOver panel reaches y 0 within 50 frames of the death.
		Assert.Equal(0, Play.Pos("GameOver").y, 3);
		Play.NoError();
	}

	[Theory]
	[InlineData(-2, 3)]
	[InlineData(2, 2)]
	public void RetryReloadsTheLevelAndSelectionGoesToTheDaySelect(int x, int level) {
		Play.Start(3, ("DaySelected", 0));
		// FinishPlayer ends the day, and 330 frames bring the buttons to y -3. A began touch alone
		// loads nothing; the level changes on ended.
		Play.Run("event Sky FinishPlayer", "frames 330", $"touch {x} -3 began");
		Assert.Equal(3, Application.loadedLevel);
		Play.Run($"touch {x} -3 ended");
		Assert.Equal(level, Application.loadedLevel);
		// The load is the last thing printed, as "level: N".
		Assert.EndsWith("level: " + level, Play.Printed.TrimEnd());
		Play.NoError();
	}

	[Fact]
	public void TheEndOfInputWritesThePrefs() {
		Play.Start(0);
		// GetTempFileName creates the empty file that the game uses as its prefs store through
		// GAME_PREFS.
		string prefs = Path.GetTempFileName();
		TextReader stdin = System.Console.In;
		try {
			System.Environment.SetEnvironmentVariable("GAME_PREFS", prefs);
			// The script waits 200 frames, presses Space, taps the Play button at 0 31 and then
			// taps at 0 0.
			System.Console.SetIn(new StringReader("frames 200\nkey Space\ntouch 0 31 began\ntouch 0 31 ended\nframes 2\ntouch 0 0 began\ntouch 0 0 ended\n"));
			// Main returns once the scripted input is used up, and the prefs file is read only
			// after that.
			Program.Main(new string[0]);
			Assert.Contains("DaySelected=0", File.ReadAllLines(prefs));
		} finally {
			// Restores stdin, clears the variable and deletes the file even when an assert fails,
			// so later tests see normal console input and no prefs path.
			System.Console.SetIn(stdin);
			System.Environment.SetEnvironmentVariable("GAME_PREFS", null);
			File.Delete(prefs);
		}
	}

	[Fact]
	public void ProgressSurvivesARestart() {
		Play.Start(0);
		string prefs = Path.GetTempFileName();
		try {
			// Binds pref storage to the temp file; the second call below models a restart reading
			// the same file.
			Program.Start(prefs);
			PlayerPrefs.SetInt("DaySelected", 0);
			Engine.LoadLevel(3);
			FilePapers(3);
			Play.Run("event Sky FinishWork", "event Sky PapersToNext", "event Sky HiScoreUpdate");
			// The kaiju play count rises only on UpdatePlays, not on FinishWork, PapersToNext or
			// HiScoreUpdate.
			Assert.Equal(0, GameData.gameData.GetKaijuPlays());
			Play.Run("event Sky UpdatePlays");
			Assert.Equal(1, GameData.gameData.GetKaijuPlays());
			Assert.Equal(0, GameData.gameData.paperToVolcan);
			Program.Start(prefs);
			Assert.Equal(1, Play.Pref("KaijuPlay"));
			Engine.LoadLevel(2);
			Play.Run("frames 2");
			// In memory the paper count reads 0 before the restart; after reloading and two frames
			// in level 2 it reads the 3 papers filed earlier.
			Assert.Equal(3, GameData.gameData.paperToVolcan);
			Assert.Equal("PAPERS TO NEXT: 77", Text("PapersToNext"));
			// 300 is the best score from three papers at 100 each.
			Assert.Equal("YOUR  SCORE: 300", Text("HiScore"));
		} finally {
			File.Delete(prefs);
		}
		Play.NoError();
	}

	[Fact]
	public void TappingTheShownStamperStampsAndTappingTheFileFiles() {
		Play.Start(3, ("DaySelected", 0));
		// A tap on the stamper before EnableStamper counts nothing while its sprite is hidden.
		Play.Run("frames 1", "touch -6 -1.5 began");
		Stamper stamper = Play.Get<Stamper>("Stamper");
		Assert.Equal(0, stamper.GetCurrentStamps());
		Assert.False(Play.Get<SpriteRenderer>("Stamper").enabled);
		Play.Run("event Stamper EnableStamper", "event Player StampsUp", "event Player StampsUp");
		Assert.True(Play.Get<SpriteRenderer>("Stamper").enabled);
		// Eleven taps leave 10 current stamps but 11 total, so the current count stops at 10 while
		// the total keeps counting.
		for(int i = 0; i < 11; i++) Play.Run("touch -6 -1.5 began");
		Assert.Equal(10, stamper.GetCurrentStamps());
		Assert.Equal(11, stamper.GetTotalStamps());
		Assert.Equal("2", Text("StamperCounter"));
		// Tapping at 6 -4 files the stamps: the current count returns to 0 and the FilePart
		// particles play.
		Play.Run("touch 6 -4 began");
		Assert.Equal(0, stamper.GetCurrentStamps());
		Assert.True(Play.Get<ParticleSystem>("FilePart").isPlaying);
		for(int i = 0; i < 8; i++) Play.Run("event Player StampsUp");
		Play.Run("touch -6 -1.5 began");
		Assert.Equal("", Text("StamperCounter"));
		Play.NoError();
	}

	[Theory]
	[InlineData("3", 300, false)]
	[InlineData("10 10 10", 3900, true)]
	[InlineData("10 10 3 10", 4100, false)]
	[InlineData("10 10 c 10 10", 5100, true)]
	public void ScoreIsAHundredAPaperOrAComboStepForAFullTen(string filed, int score, bool combo) {
		Play.Start(3, ("DaySelected", 0));
		// Each space-separated token is a batch size, except "c", which cancels the combo between
		// batches. For example, "3" scores 300, 100 a paper with no full ten.
		foreach(string n in filed.Split(' '))
			if(n == "c") Play.Get<ScoreManager>("Score").CancelCombo();
			else FilePapers(int.Parse(n));
		Assert.Equal(score.ToString(), Text("Score"));
		// The shadow label must always match the score.
		Assert.Equal(score.ToString(), Text("ScoreShadow"));
		Assert.Equal(combo, Play.Get<Animator>("Combo").GetBool("isCombo"));
		Play.NoError();
	}

	[Theory]
	[InlineData(0, "Level1HiScore", 1)]
	[InlineData(1, "Level6HiScore", 6)]
	public void BestScoreGoesToTheDayOrTheEndlessSlotAndAnEqualOneIsNotReported(int random, string key, int board) {
		Play.Start(3, ("DaySelected", 0), ("IsRandom", random));
		SignIn();
		FilePapers(3);
		// HiScoreUpdate runs twice with the same score of 300 to check that an equal score is not
		// reported again.
		Play.Run("event Sky HiScoreUpdate", "event Sky HiScoreUpdate");
		Assert.Equal(300, Play.Pref(key));
		// The two slots sum to 300 only if the slot not named by key stayed at 0.
		Assert.Equal(300, Play.Pref("Level1HiScore") + Play.Pref("Level6HiScore"));
		// A split into exactly two parts means the leaderboard line appears once.
		Assert.Equal(2, Play.Printed.Split($"score LEADERBOARD_LEVEL{board}_ID 300").Length);
		Play.NoError();
	}

	[Theory]
	[InlineData(0, false)]
	[InlineData(1, false)]
	[InlineData(2, false)]
	[InlineData(3, false)]
	[InlineData(4, false)]
	[InlineData(4, true)]
	public void CallAchievementsReportsTheDaysNoHitOnlyWithoutAHit(int day, bool hit) {
		Play.Start(3, ("DaySelected", day));
		SignIn();
		Play.Run("frames 1");
		// On the hit run, a zombie is placed on the player at frame 127, after zombies have
		// appeared.
		if(hit) Play.Run("frames 125", "place Zombie 0 -3.9", "frames 1");
		Play.Run("event Sky CallAchievements");
		// The achievement number is day + 1, so DaySelected 0 reports NO_HIT_DAY1.
		Assert.Equal(!hit, Play.Printed.Contains($"progress ACHIEVEMENT_NO_HIT_DAY{day + 1}_ID"));
		Play.NoError();
	}

	[Theory]
	[InlineData(5, "ALL_LEVELS ALL_LEVELS5")]
	[InlineData(10, "ALL_LEVELS ALL_LEVELS5 ALL_LEVELS10")]
	public void CallAchievementsReportsEachPlayTierItsOwnAchievement(int plays, string tiers) {
		// All five play counters are set to the same value, so only that value decides the tier.
		Play.Start(3, ("DaySelected", 0), ("KaijuPlay", plays), ("VolcanPlay", plays), ("IcePlay", plays), ("BombPlay", plays), ("ZombiePlay", plays));
		SignIn();
		Play.Run("frames 1", "event Sky CallAchievements");
		// Captures each ALL_LEVELS name in printed order. With 5 plays that is ALL_LEVELS and
		// ALL_LEVELS5; 10 adds ALL_LEVELS10.
		var reported = System.Text.RegularExpressions.Regex.Matches(Play.Printed, "progress ACHIEVEMENT_(ALL_LEVELS[0-9]*)_ID").Select(m => m.Groups[1].Value);
		Assert.Equal(tiers, string.Join(" ", reported));
		Play.NoError();
	}

	/// <summary>
	/// Stage sets this before calling its part lambda, so the builders can link enemies to the
	/// player.
	/// </summary>
	static PlayerMovement player;

	/// <summary>
	/// Makes a named, tagged object at x, y, and adds a trigger BoxCollider2D only when asked.
	/// </summary>
	static GameObject Obj(string name, float x, float y, string tag = "Untagged", bool trigger = false) {
		GameObject go = new GameObject(name);
		go.tag = tag;
		go.transform.position = new Vector3(x, y, 0);
		if(trigger) go.AddComponent<BoxCollider2D>().isTrigger = true;
		return go;
	}

	/// <summary>
	/// The splash, kept from moving on to the menu, with the sounds and a player the part calls.
	/// </summary>
	static void Stage(System.Action part) {
		Play.Start(0);
		// With Fade removed, the splash does not go on to the menu.
		Object.Destroy(GameObject.Find("Fade"));
		Engine.Build(() => {
			SoundManager sounds = Obj("SoundManager", 0, 0).AddComponent<SoundManager>();
			// Gives every public AudioSource field of SoundManager its own source on the same
			// object, so no sound field is left unset when a sound is played.
			foreach(FieldInfo f in typeof(SoundManager).GetFields().Where(f => f.FieldType == typeof(AudioSource))) f.SetValue(sounds, sounds.gameObject.AddComponent<AudioSource>());
			GameObject p = Obj("Player", 0, -3.25f, "Player");
			p.AddComponent<BoxCollider2D>();
			p.AddComponent<Rigidbody2D>();
			player = p.AddComponent<PlayerMovement>();
			player.anim = p.AddComponent<Animator>();
			// The player's own transform serves as its groundCheck.
			player.groundCheck = p.transform;
			part();
		});
	}

	/// <summary>
	/// The ninja stands at x -6 at the player's height. Its shuriken starts inactive, and its
	/// ninjaX points back at the ninja.
	/// </summary>
	static Ninja BuildNinja() {
		GameObject go = Obj("Ninja", -6, -3.25f, "Ninja");
		Ninja ninja = go.AddComponent<Ninja>();
		ninja.spriteRend = go.AddComponent<SpriteRenderer>();
		ninja.logSprite = new Sprite("log");
		ninja.ninjaAnim = go.AddComponent<Animator>();
		ninja.player = player;
		ninja.ninjaLog = Obj("NinjaLog", 0, 10);
		ninja.smokePart = Obj("Smoke", -6, -3.25f).AddComponent<ParticleSystem>();
		GameObject shuriken = Obj("Shuriken", -6, -3.25f, "Untagged", true);
		ninja.shurikens = shuriken.AddComponent<Shuriken>();
		ninja.shurikens.ninjaX = ninja;
		shuriken.SetActive(false);
		return ninja;
	}

	[Fact]
	public void NinjaAppearsThrowsShurikensJumpsAndDisappearsInSmoke() {
		Ninja ninja = null;
		Stage(() => ninja = BuildNinja());
		// Ninety frames in, the ninja still shows the log sprite and its animator is stopped until
		// the appear events.
		Play.Run("frames 90");
		Assert.Equal("log", ninja.spriteRend.sprite.name);
		Assert.Equal(0, ninja.ninjaAnim.speed);
		Play.Run("frames 15", "event Ninja AppearNinjaL", "event Ninja IsInLeft", "event Ninja SetReady");
		Assert.Equal(1, ninja.ninjaAnim.speed);
		Assert.Equal("NinjaAppearingL", ninja.ninjaAnim.state);
		Play.Run("frames 95");
		// The first shuriken comes between 95 and 105 frames after SetReady, moving right of x -6.
		Assert.Null(GameObject.Find("Shuriken"));
		Play.Run("frames 10");
		Assert.True(GameObject.Find("Shuriken").transform.position.x > -6);
		Assert.True(Play.Get<SoundManager>("SoundManager").shuriken.isPlaying);
		Play.Run("frames 240");
		Assert.False(ninja.ninjaAnim.GetBool("Jump"));
		Play.Run("frames 10");
		// Jump is set between 240 and 250 frames after the first throw.
		Assert.True(ninja.ninjaAnim.GetBool("Jump"));
		Play.Run("event Ninja Disappear");
		Assert.True(ninja.smokePart.isPlaying);
		Play.Run("frames 26");
		Assert.False(ninja.spriteRend.enabled);
		// After the smoke the ninja is hidden and the log is left at -6 -3.15.
		Assert.Equal(new Vector3(-6, -3.15f, 0), Play.Pos("NinjaLog"));
		Play.NoError();
	}

	[Fact]
	public void ShurikenFliesFromTheNinjaAndRecyclesOffScreenOrOnThePlayer() {
		Ninja ninja = null;
		Stage(() => ninja = BuildNinja());
		Play.Run("frames 1");
		// Spawned before IsInLeft, the shuriken reaches x -8 after 39 frames, so it travels left.
		Shuriken shuriken = ninja.shurikens.Spawn(new Vector3(-6, -3.25f, 0));
		Play.Run("frames 39");
		Assert.Equal(-8, shuriken.transform.position.x, 2);
		Play.Run("frames 42");
		// By frame 81 it is off screen, deactivated and reset to the ninja's x of -6.
		Assert.False(shuriken.gameObject.activeSelf);
		Assert.Equal(-6, shuriken.transform.position.x, 3);
		Play.Run("event Ninja IsInLeft");
		// Spawn reuses the same recycled instance. After IsInLeft it flies toward the player at x
		// 0 and is deactivated between 100 and 105 frames.
		Assert.Same(shuriken, ninja.shurikens.Spawn(new Vector3(-6, -3.25f, 0)));
		Play.Run("frames 100");
		Assert.True(shuriken.gameObject.activeSelf);
		Play.Run("frames 5");
		Assert.False(shuriken.gameObject.activeSelf);
		Play.NoError();
	}

	[Fact]
	public void NinjaFFallsWrapsAndAttacks() {
		NinjaF ninja = null;
		Stage(() => {
			GameObject go = Obj("NinjaF", 0, 3, "Untagged", true);
			ninja = go.AddComponent<NinjaF>();
			ninja.anim = go.AddComponent<Animator>();
			go.AddComponent<SpriteRenderer>();
			ninja.smoke = Obj("Smoke", 0, 0).AddComponent<ParticleSystem>();
			ninja.ninjaLog = Obj("NinjaLog", 0, 10);
			ninja.player = player;
			// Triggers tagged NinjaAtk at y -1 and SmokePart at y -5 are what the falling ninja
			// meets.
			Obj("Attack", 0, -1, "NinjaAtk", true);
			Obj("Ground", 0, -5, "SmokePart", true);
		});
		Play.Run("frames 50");
		// The ninja holds at y 3 for the first 50 frames. By frame 200 it is attacking, with the
		// smoke at -4.85 and itself back at y 6 at x -2, -1, 0 or 1.
		Assert.Equal(3, ninja.transform.position.y, 3);
		Play.Run("frames 150");
		Assert.Equal("NinjaAttack", ninja.anim.state);
		Assert.True(ninja.smoke.isPlaying);
		Assert.Equal(-4.85f, ninja.smoke.transform.position.y, 3);
		Assert.Equal(6, ninja.transform.position.y, 3);
		Assert.Contains(ninja.transform.position.x, new float[] { -2, -1, 0, 1 });
		Play.NoError();
	}

	[Fact]
	public void ProjectileIsThrownAndRecycledOnTheFloor() {
		Projectile projectile = null;
		Stage(() => {
			GameObject go = Obj("Projectile", 0, 1);
			go.AddComponent<Rigidbody2D>();
			projectile = go.AddComponent<Projectile>();
			GameObject hit = Obj("ProjectileCollision", 0, 1, "Untagged", true);
			hit.transform.parent = go.transform;
			hit.AddComponent<ProjectileCollision>().parent = projectile;
			go.SetActive(false);
			// The floor is centred at -4.75 and is 0.5 tall, so its top is at -4.5.
			Obj("Floor", 0, -4.75f, "Floor").AddComponent<BoxCollider2D>().size = new Vector2(20, 0.5f);
		});
		Projectile thrown = projectile.Spawn(new Vector3(0, 1, 0));
		// A spawned projectile goes up at 4 and sideways at 2, in either direction.
		Assert.Equal(4, thrown.GetComponent<Rigidbody2D>().velocity.y, 3);
		Assert.Equal(2, Mathf.Abs(thrown.GetComponent<Rigidbody2D>().velocity.x), 3);
		Play.Run("frames 10");
		Assert.Equal(1.8f, thrown.transform.position.y, 3);
		// At -4.4 the projectile sits just above the floor's top at -4.5; one frame later it is
		// deactivated rather than destroyed.
		Play.Run("place Projectile 0 -4.4", "frames 1");
		Assert.False(thrown.gameObject.activeSelf);
		Play.NoError();
	}
}
