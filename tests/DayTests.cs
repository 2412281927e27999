/*
 * xUnit tests that play whole days of the game through the Play helper. Each test calls Play.Start
 * with 3 and name and value pairs such as DaySelected, then feeds text commands to Play.Run:
 * "frames", "touch", "place", "event" and "collider". It then reads state back from components
 * found by object name. The private helpers wrap command sequences the tests repeat, and Until
 * advances one "frames 1" command at a time until a condition holds. Every test ends with
 * Play.NoError. GameObject.Find only returns objects active in the hierarchy, so a lookup of an
 * inactive object returns null and the helpers that dereference it throw.
 */
using System;
using System.Linq;
using GooglePlayGames;
using UnityEngine;
using Xunit;

public class DayTests {
	/// <summary>
	/// Looks up the player's PlayerMovement on each access, so it reflects the current object
	/// rather than one cached at start.
	/// </summary>
	static PlayerMovement Player { get { return Play.Get<PlayerMovement>("Player"); } }

	/// <summary>
	/// Throws if the named object is inactive or missing, because GameObject.Find then returns
	/// null.
	/// </summary>
	static Vector2 Speed(string name) {
		return GameObject.Find(name).GetComponent<Rigidbody2D>().velocity;
	}

	static Animator Anim(string name) {
		return Play.Get<Animator>(name);
	}

	/// <summary>
	/// Returns the sprite's name, which the assertions compare with names such as "sprite_3",
	/// "pile_2" or "miss3".
	/// </summary>
	static string Sprite(string name) {
		return Play.Get<SpriteRenderer>(name).sprite.name;
	}

	static string Text(string name) {
		return Play.Get<GUIText>(name).text;
	}

	/// <summary>
	/// Sends one "touch ... stationary" command per count, with at given as "x y". For example,
	/// Hold("-7 3", 3) sends three such touches at x -7.
	/// </summary>
	static void Hold(string at, int frames) {
		for(int i = 0; i < frames; i++) Play.Run("touch " + at + " stationary");
	}

	/// <summary>
	/// Gives up after 500 single-frame steps and then asserts the condition, so a condition that is
	/// never met fails the test instead of hanging it.
	/// </summary>
	static void Until(Func<bool> done) {
		for(int i = 0; i < 500 && !done(); i++) Play.Run("frames 1");
		Assert.True(done());
	}

	/// <summary>
	/// Moves the player to x -6 first, then sends StampsUp n times as events without walking there.
	/// With n above ten, the stack stays at ten, as StampsStopAtTen checks.
	/// </summary>
	static void Stamp(int n) {
		Play.Run("place Player -6 -3.9", "frames 1");
		for(int i = 0; i < n; i++) Play.Run("event Player StampsUp");
	}

	/// <summary>
	/// Hands in a stack of n: it stamps, moves the player to x 6, then sends PlayScorePart to
	/// Archivo.
	/// </summary>
	static void File(int n) {
		Stamp(n);
		Play.Run("place Player 6 -3.9", "frames 1", "event Archivo PlayScorePart");
	}

	/// <summary>
	/// Replaces the local Social platform, which always reports failure, and signs in with a
	/// callback that ignores its result. The tests that expect "social:" lines in Play.Printed call
	/// this first.
	/// </summary>
	static void SignIn() {
		PlayGamesPlatform.Activate();
		PlayGamesPlatform.Instance.Authenticate(_ => { });
	}

	/// <summary>
	/// Each character of on stands for one group, in the order of the groups array, and is 1 when
	/// that object is found. For example, day 1 "0110001" keeps Chopper, Tapa and Action. Only day
	/// 1 has a ready volcano, and only day 2 has friction 0.5.
	/// </summary>
	[Theory]
	[InlineData(0, "1000000", 5f)]
	[InlineData(1, "0110001", 5f)]
	[InlineData(2, "0001001", 0.5f)]
	[InlineData(3, "0000101", 5f)]
	[InlineData(4, "0000011", 5f)]
	public void DayKeepsOnlyItsHazards(int day, string on, float friction) {
		Play.Start(3, ("DaySelected", day));
		Play.Run("frames 1");
		string[] groups = { "Kaiju", "Chopper", "Tapa", "Frozen", "Bombs", "Zombies", "Action" };
		Assert.Equal(on, string.Concat(groups.Select(g => GameObject.Find(g) != null ? "1" : "0")));
		Assert.Equal(day == 1, Play.Get<Volcan>("Volcan").IsReady());
		Assert.Equal(friction, Play.Get<DayManager>("DayManager").material.friction);
		Assert.True(Play.Get<MusicManager>("MusicManager").levelMusic.isPlaying);
		Play.NoError();
	}

	/// <summary>
	/// Touches at x -7 walk left and flip localScale.x to -10; touches at x -4.5 walk right with
	/// 10. One frame without a touch sets Walk back to 0.
	/// </summary>
	[Fact]
	public void HoldingLeftOrRightWalksAndFaces() {
		Play.Start(3, ("DaySelected", 0));
		Play.Run("frames 1");
		Hold("-7 3", 3);
		Assert.True(Speed("Player").x < 0);
		Assert.Equal(-10, Player.transform.localScale.x);
		Assert.Equal(1, Anim("Player").GetInteger("Walk"));
		Hold("-4.5 3", 6);
		Assert.True(Speed("Player").x > 0);
		Assert.Equal(10, Player.transform.localScale.x);
		Play.Run("frames 1");
		Assert.Equal(0, Anim("Player").GetInteger("Walk"));
		Play.NoError();
	}

	/// <summary>
	/// A touch at x 7 is the action. Day 1 gives an upward velocity of 25 and day 0 does nothing
	/// visible. Days 2 and 4 both make IsDucking true, and they differ only in the animator flag
	/// they set.
	/// </summary>
	[Theory]
	[InlineData(0, "", 0)]
	[InlineData(1, "", 25)]
	[InlineData(2, "isDucking", 0)]
	[InlineData(4, "isHiding", 0)]
	public void ActionJumpsDucksOrHidesByDay(int day, string pose, float rise) {
		Play.Start(3, ("DaySelected", day));
		Play.Run("frames 1", "touch 7 3 began");
		Assert.Equal(rise, Speed("Player").y);
		Assert.Equal(pose != "", Player.IsDucking());
		if(pose != "") Assert.True(Anim("Player").GetBool(pose));
		Play.NoError();
	}

	/// <summary>
	/// The bomb is placed at x 0 on the floor line before the action touch. The action should then
	/// set the bomb's velocity to exactly (2, 10).
	/// </summary>
	[Fact]
	public void ActionThrowsTheBombThePlayerStandsOn() {
		Play.Start(3, ("DaySelected", 3));
		Play.Run("frames 130", "event Cleaner1 ThrowBomb", "place Bomb 0 -3.9", "frames 1", "touch 7 3 began");
		Assert.Equal(new Vector2(2, 10), Speed("Bomb"));
		Play.NoError();
	}

	/// <summary>
	/// 35 held touches at x -7 reach the stamp zone. Three stamps show "sprite_3" and "pile_2" at
	/// (-6.59, -3.58) to three decimals, with no max indicator. Seven more make ten, which shows
	/// "sprite_max", "pile_8" and the indicator.
	/// </summary>
	[Fact]
	public void StampingAtTheDeskFillsTheStack() {
		Play.Start(3, ("DaySelected", 0));
		Play.Run("frames 1");
		Hold("-7 3", 35);
		Assert.True(Anim("Player").GetBool("InStampZone"));
		Stamp(3);
		Play.Run("frames 1");
		Assert.True(Play.Get<ParticleSystem>("Desk").isPlaying);
		Assert.Equal("Foreground", Play.Get<Renderer>("Desk").sortingLayerName);
		Assert.Equal(1, Play.Get<Renderer>("Desk").sortingOrder);
		Assert.Equal("sprite_3", Sprite("PaperCount"));
		Assert.Equal("pile_2", Sprite("PapersPile"));
		Assert.Equal(-6.59f, Play.Pos("PapersPile").x, 3);
		Assert.Equal(-3.58f, Play.Pos("PapersPile").y, 3);
		Assert.False(Anim("MaxIndicator").GetBool("Show"));
		Stamp(7);
		Play.Run("frames 1");
		Assert.Equal("sprite_max", Sprite("PaperCount"));
		Assert.Equal("pile_8", Sprite("PapersPile"));
		Assert.True(Anim("MaxIndicator").GetBool("Show"));
		Play.NoError();
	}

	/// <summary>
	/// Twelve StampsUp events keep the current stack at 10 but count all 12 in the total. Leaving
	/// to x 0 and returning to x -6 leaves InStampZone off while the stack is full.
	/// </summary>
	[Fact]
	public void StampsStopAtTen() {
		Play.Start(3, ("DaySelected", 0));
		Play.Run("frames 1");
		Stamp(12);
		Assert.Equal(10, Player.GetCurrentStamps());
		Assert.Equal(12, Player.GetTotalStamps());
		Assert.Equal("sprite_max", Sprite("PaperCount"));
		Play.Run("place Player 0 -3.9", "frames 1", "place Player -6 -3.9", "frames 1");
		Assert.False(Anim("Player").GetBool("InStampZone"));
		Play.NoError();
	}

	/// <summary>
	/// Five stacks of ten give 50 papers filed and a score of 6750, written to both Score and
	/// ScoreShadow. They also report the combo achievement at 100 and add 10 to the papers
	/// achievement.
	/// </summary>
	[Fact]
	public void FilingFullStacksScoresCombos() {
		Play.Start(3, ("DaySelected", 0));
		SignIn();
		Play.Run("frames 1");
		for(int i = 0; i < 5; i++) File(10);
		Assert.Equal(50, Play.Get<Archivo>("Archivo").GetTotalPapers());
		Assert.Equal(0, Player.GetCurrentStamps());
		Assert.Equal("sprite_0", Sprite("PaperCount"));
		Assert.True(Anim("Rating").GetBool("Excellent"));
		Assert.Contains(Anim("Archivo").Parameters(), p => p.Key.StartsWith("caja"));
		Assert.True(Anim("Combo").GetBool("isCombo"));
		Assert.Equal("6750", Text("Score"));
		Assert.Equal("6750", Text("ScoreShadow"));
		Assert.Contains("social: progress ACHIEVEMENT_COMBO5_ID 100", Play.Printed);
		Assert.Contains("social: increment ACHIEVEMENT_PAPERS5_ID 10", Play.Printed);
		Play.NoError();
	}

	/// <summary>
	/// Parameters() returns a SortedDictionary, so ratings lists every Rating parameter ever set,
	/// in alphabetical order and whatever its value. For example, "10 10 3 10" gives "Excellent
	/// Good". The single-stack rows score 100 per paper, such as 8 giving "800".
	/// </summary>
	[Theory]
	[InlineData("4", "Good", "400")]
	[InlineData("5", "Great", "500")]
	[InlineData("8", "Great", "800")]
	[InlineData("9", "Excellent", "900")]
	[InlineData("10 10 3 10", "Excellent Good", "4100")]
	public void RatingAndScoreFollowTheStack(string stacks, string ratings, string score) {
		Play.Start(3, ("DaySelected", 0));
		Play.Run("frames 1");
		foreach(string n in stacks.Split(' ')) File(int.Parse(n));
		Assert.Equal(ratings, string.Join(" ", Anim("Rating").Parameters().Select(p => p.Key)));
		Assert.Equal(score, Text("Score"));
		Play.NoError();
	}

	/// <summary>
	/// Runs day 4 with IsRandom set to 0 or 1. Three stamps are lost to three zombie passes, and
	/// the 80-frame waits between passes outlast the window in which
	/// ZombieHitsUnlessHidingOrFlickering sees no hit. Level6HiScore is only expected to be 2550
	/// when the game is random.
	/// </summary>
	[Theory]
	[InlineData(0)]
	[InlineData(1)]
	public void ThirdMissEndsTheGame(int random) {
		Play.Start(3, ("DaySelected", 4), ("IsRandom", random));
		SignIn();
		Play.Run("frames 1");
		File(10);
		File(10);
		Stamp(3);
		Play.Run("frames 125");
		// Each pass first places the zombie away at x -3 for one frame, then back on the player at
		// x -6, so every pass counts as a new contact.
		for(int i = 0; i < 3; i++) Play.Run("place Zombie -6 -3.9", "frames 1", "place Zombie -3 -3.9", "frames 80");
		Assert.Equal(0, Player.GetCurrentStamps());
		Assert.Equal("miss1", Sprite("MissCounter"));
		Assert.False(Anim("Combo").GetBool("isCombo"));
		Assert.True(Player.GetDead());
		Assert.Equal(0, Anim("Sky").speed);
		Play.Run("frames 100");
		Assert.Equal(0, Play.Pos("GameOver").y);
		Assert.Equal(-3, Play.Pos("Retry").y);
		Assert.Equal(-3, Play.Pos("Selection").y);
		Assert.Contains("social: progress ACHIEVEMENT_GAME_OVER_ID 100", Play.Printed);
		Assert.Equal(random == 1, Play.Printed.Contains("ACHIEVEMENT_RANDOM_GAME_OVER_ID"));
		Assert.Equal(random * 2550, Play.Pref("Level6HiScore"));
		Play.NoError();
	}

	/// <summary>
	/// wait is split on '|' into separate commands that bring each hazard into play before it is
	/// placed on the player. Every hazard costs one of two stamps and shows "miss3" with the sprite
	/// at alpha 0. Only Lava and Bomb leave the Flash texture off.
	/// </summary>
	[Theory]
	[InlineData(0, "Obstacle", "event Kaiju StartWorking|event Kaiju SetJumpTimer|frames 26", true)]
	[InlineData(1, "Rock", "frames 251", true)]
	[InlineData(1, "Lava", "frames 330", false)]
	[InlineData(4, "Zombie", "frames 126", true)]
	[InlineData(3, "Bomb", "frames 228|event Cleaner1 ThrowBomb|collider Boom on", false)]
	public void EachHazardCostsAStampAndAMiss(int day, string hazard, string wait, bool flash) {
		Play.Start(3, ("DaySelected", day));
		Play.Run("frames 1");
		Stamp(2);
		Play.Run(wait.Split('|'));
		Play.Run("place " + hazard + " -6 -3.9", "frames 1");
		Assert.Equal(1, Player.GetCurrentStamps());
		Assert.Equal(1, Player.GetHitCount());
		Assert.Equal("miss3", Sprite("MissCounter"));
		Assert.True(Anim("Player").GetBool("Hit"));
		Assert.Equal(0, Player.GetComponent<SpriteRenderer>().color.a);
		Assert.Equal(flash, Play.Get<GUITexture>("Flash").enabled);
		Play.NoError();
	}

	/// <summary>
	/// While the action touch is held on day 4, the zombie does no harm. After release, the first
	/// return hits. A return about 60 frames later is still ignored, and one about 20 frames after
	/// that hits again, leaving 1 of 3 stamps.
	/// </summary>
	[Fact]
	public void ZombieHitsUnlessHidingOrFlickering() {
		Play.Start(3, ("DaySelected", 4));
		Play.Run("frames 1");
		Stamp(3);
		Play.Run("frames 125", "touch 7 3 began", "place Zombie -6 -3.9", "touch 7 3 stationary");
		Assert.Equal(0, Player.GetHitCount());
		Play.Run("touch 7 3 ended", "place Zombie -3 -3.9", "frames 1", "place Zombie -6 -3.9", "frames 1");
		Assert.Equal(1, Player.GetHitCount());
		Play.Run("place Zombie -3 -3.9", "frames 60", "place Zombie -6 -3.9", "frames 1");
		Assert.Equal(1, Player.GetHitCount());
		Play.Run("place Zombie -3 -3.9", "frames 20", "place Zombie -6 -3.9", "frames 1");
		Assert.Equal(2, Player.GetHitCount());
		Assert.Equal(1, Player.GetCurrentStamps());
		Play.NoError();
	}

	/// <summary>
	/// If frames are 0.02 s, as Rigidbody2D.AddForce's comment says, then 60 held touches are 1.2
	/// s, still inside the 1.25 s freeze. Six more pass it, so the player walks again. The freeze
	/// tints the player's colour and does not count as a miss.
	/// </summary>
	[Fact]
	public void SnowballFreezesWithoutAMissFor1_25s() {
		Play.Start(3, ("DaySelected", 2));
		Play.Run("frames 1", "event SnowThrower ThrowBall");
		Until(() => Anim("Player").speed == 0);
		Hold("-7 3", 60);
		Assert.Equal(Vector2.zero, Speed("Player"));
		Assert.Equal(new Color(0.5f, 0.5f, 1), Player.GetComponent<SpriteRenderer>().color);
		Hold("-7 3", 6);
		Assert.Equal(1, Anim("Player").speed);
		Assert.True(Speed("Player").x < 0);
		Assert.Equal(0, Player.GetHitCount());
		Assert.Equal("miss", Sprite("MissCounter"));
		Play.NoError();
	}

	/// <summary>
	/// Jump turns on between 149 and 151 frames after StartWorking. Each dropped Obstacle starts
	/// above y 5.5, and on landing it plays DustPart at its x along with floorHit1. After 500
	/// frames, between 2 and 5 Obstacle objects exist, counting inactive ones, since Engine.Objects
	/// is not filtered by activity.
	/// </summary>
	[Fact]
	public void KongJumpsAndDropsRubbleThatLandsAndRecycles() {
		Play.Start(3, ("DaySelected", 0));
		Play.Run("frames 160");
		Assert.False(Anim("Kaiju").GetBool("Jump"));
		Play.Run("event Kaiju StartWorking", "frames 148");
		Assert.False(Anim("Kaiju").GetBool("Jump"));
		Play.Run("frames 3");
		Assert.True(Anim("Kaiju").GetBool("Jump"));
		Play.Run("event Kaiju SetJumpTimer");
		GameObject rubble = null;
		Until(() => (rubble = GameObject.Find("Obstacle")) != null);
		Assert.True(rubble.transform.position.y > 5.5f);
		float x = rubble.transform.position.x;
		Until(() => !rubble.activeSelf);
		Assert.True(Play.Get<ParticleSystem>("DustPart").isPlaying);
		Assert.Equal(x, Play.Pos("DustPart").x);
		Assert.True(Play.Get<SoundManager>("SoundManager").floorHit1.isPlaying);
		Play.Run("frames 500");
		Assert.InRange(Engine.Objects().Count(o => o.name == "Obstacle"), 2, 5);
		Play.NoError();
	}

	/// <summary>
	/// The eruption state starts between frames 198 and 201. The lava appears at the rock's x and
	/// ends with full alpha. A fire taken from the rock's pool reaches a y scale of 3 after 10
	/// frames and is inactive after 51. CameraShake moves the camera within 10 frames and returns
	/// it after 100 more.
	/// </summary>
	[Fact]
	public void VolcanoEruptsDropsRocksAndLavaAndShakes() {
		Play.Start(3, ("DaySelected", 1));
		string seen = "";
		for(int i = 0; i < 60; i++) {
			Play.Run("frames 1");
			// A sprite name is added only when it differs from the last one recorded, so seen
			// lists the changes in order. The empty seen at the start never ends with a sprite
			// name.
			if(!seen.EndsWith(Sprite("Chopper"))) seen += " " + Sprite("Chopper");
		}
		Assert.StartsWith(" sprite_1 sprite_2 sprite_3 sprite_2 sprite_1", seen);
		Play.Run("frames 138");
		Assert.Null(Anim("Volcan").state);
		Play.Run("frames 3");
		Assert.Equal("Eruption", Anim("Volcan").state);
		GameObject rock = null;
		Until(() => (rock = GameObject.Find("Rock")) != null);
		Until(() => !rock.activeSelf);
		Assert.True(Play.Get<ParticleSystem>("LavaPart").isPlaying);
		GameObject lava = GameObject.Find("Lava");
		Assert.Equal(rock.transform.position.x, lava.transform.position.x);
		Until(() => !lava.activeSelf);
		Assert.Equal(1, lava.GetComponent<SpriteRenderer>().color.a);
		Fire fire = Play.Get<VolcanoRocks>("Rock").fire.Spawn(new Vector3(2, -4, 0));
		Play.Run("frames 10");
		Assert.Equal(3, fire.transform.localScale.y, 3);
		Play.Run("frames 41");
		Assert.False(fire.gameObject.activeSelf);
		Vector3 cam = Play.Pos("Main Camera");
		Play.Run("event Volcan CameraShake", "frames 10");
		Assert.NotEqual(cam, Play.Pos("Main Camera"));
		Play.Run("frames 100");
		Assert.Equal(cam, Play.Pos("Main Camera"));
		Play.NoError();
	}

	/// <summary>
	/// With the player at x 0 or 3, an IceSpike appears between frames 124 and 126 above y 5. After
	/// it lands, only the thrower named near throws. Its ball moves left exactly when x is 3.
	/// </summary>
	[Theory]
	[InlineData(0, "SnowThrower", "SnowThrowerL")]
	[InlineData(3, "SnowThrowerL", "SnowThrower")]
	public void SpikesFallAndTheNearThrowerFreezesThePlayer(int x, string near, string far) {
		Play.Start(3, ("DaySelected", 2));
		Play.Run("place Player " + x + " -3.9", "frames 124");
		Assert.Null(GameObject.Find("IceSpike"));
		Play.Run("frames 2");
		GameObject spike = GameObject.Find("IceSpike");
		Assert.True(spike.transform.position.y > 5);
		Until(() => !spike.activeSelf);
		Assert.True(Anim(near).GetBool("Throw"));
		Assert.False(Anim(far).GetBool("Throw"));
		Play.Run("event " + near + " ThrowBall", "frames 1");
		Assert.Equal(x > 0, Speed("Snowball").x < 0);
		Until(() => Anim("Player").speed == 0);
		Play.NoError();
	}

	/// <summary>
	/// After FinishWork and FinishPlayer with the player at x 3, an Appear event 150 frames later
	/// leaves SnowThrowerL neither throwing nor available.
	/// </summary>
	[Fact]
	public void TheDaysEndStopsTheThrowerOnThePlayersSide() {
		Play.Start(3, ("DaySelected", 2));
		Play.Run("place Player 3 -3.9", "frames 1", "event Sky FinishWork", "event Sky FinishPlayer", "frames 150", "event SnowThrowerL Appear");
		Assert.False(Anim("SnowThrowerL").GetBool("Throw"));
		Assert.False(Anim("SnowThrowerL").GetBool("Available"));
		Play.NoError();
	}
}
