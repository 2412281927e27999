/*
 * Builds scene 2, the day select screen. HUD buttons are children of the main camera, so they
 * follow it. Five day panels sit 20 units apart from x 0 to 80, and a random panel sits at x 100.
 * Each locked panel gets a lock object, and arrows between neighbouring panels point at the next
 * or previous panel's Transform. The saved-game, sound and music manager objects are made here
 * too, as the menu scene makes its own.
 */
using UnityEngine;

public static partial class Scenes {
	static void DaySelectScreen() {
		// The camera starts over day 0 at the origin.
		Camera cam = MainCamera(0, 0);
		// Passing cam.transform as the parent keeps this button, and the leaderboard, sound, score
		// and papers objects below, fixed on screen as the camera moves.
		GameObject ach = Make("Achievements", -7, 4, "Untagged", cam.transform);
		AchievementBtn achBtn = ach.AddComponent<AchievementBtn>();
		achBtn.btn = Box(ach, 1, 1);
		achBtn.idleSprite = Sprite(ach, "idleSprite").sprite;
		// Only the idle sprite sits on a renderer; the press sprite is just a named Sprite held by
		// the button.
		achBtn.pressSprite = new Sprite("pressSprite");
		GameObject board = Make("Leaderboard", -5.5f, 4, "Untagged", cam.transform);
		LeaderboardBtn boardBtn = board.AddComponent<LeaderboardBtn>();
		boardBtn.btn = Box(board, 1, 1);
		boardBtn.idleSprite = Sprite(board, "idleSprite").sprite;
		boardBtn.pressSprite = new Sprite("pressSprite");
		SoundBtn(Make("Sound", 7, 4, "Untagged", cam.transform));
		GameObject hi = Make("HiScore", 0, 3.5f, "Untagged", cam.transform);
		hi.AddComponent<HiScoreText>().scoreTxt = hi.AddComponent<GUIText>();
		GameObject next = Make("PapersToNext", 0, -3.5f, "Untagged", cam.transform);
		next.AddComponent<PapersToUnlockText>().papersTxt = next.AddComponent<GUIText>();
		Make("SelectScreen", 0, 0).AddComponent<SelectScreen>();
		Data();
		Sounds();
		Music();

		// Six slots: the five days and then the random panel, so panels[i + 1] is always the panel
		// right of panels[i].
		Transform[] panels = new Transform[6];
		DaySelect[] days = new DaySelect[5];
		for(int i = 0; i < 5; i++) {
			// Day i sits at x = 20 * i: 0, 20, 40, 60, 80.
			GameObject day = Make("Day" + i, 20 * i, 0);
			Sprite(day, "day" + i);
			days[i] = day.AddComponent<DaySelect>();
			days[i].day = i;
			days[i].colliderBox = Box(day, 6, 4);
			// Only day 0 starts unlocked.
			days[i].isLocked = i != 0;
			panels[i] = day.transform;
		}
		GameObject random = Make("Random", 100, 0);
		Sprite(random, "random");
		RandomDaySelect randomDay = random.AddComponent<RandomDaySelect>();
		randomDay.colliderBox = Box(random, 6, 4);
		randomDay.isLocked = true;
		panels[5] = random.transform;

		// Day 0 gets no lock; each lock is placed at its day's x, so the VolcanLock sits over Day1
		// at x 20.
		Lock<VolcanLock>("VolcanLock", days[1]);
		Lock<IceLock>("IceLock", days[2]);
		Lock<BombLock>("BombLock", days[3]);
		Lock<ZombieLock>("ZombieLock", days[4]);
		// Same steps as Lock<T>, done by hand for the random panel at x 100 with randomDay as its
		// target.
		RandomLock randomLock = Make("RandomLock", 100, 0).AddComponent<RandomLock>();
		Sprite(randomLock.gameObject, "lock");
		randomLock.anim = randomLock.gameObject.AddComponent<Animator>();
		randomLock.daySelect = randomDay;
		randomLock.part = Particles("RandomLockParticles", 100, 0);

		ArrowsFade fade = Make("ArrowsFade", 0, 0).AddComponent<ArrowsFade>();
		SpriteRenderer[] arrowSprites = new SpriteRenderer[4];
		// All four arrow sprites are SpriteRenderers on the one ArrowsFade object, named arrow1 to
		// arrow4.
		for(int i = 0; i < 4; i++) arrowSprites[i] = Sprite(fade.gameObject, "arrow" + (i + 1));
		fade.sprite_1 = arrowSprites[0];
		fade.sprite_2 = arrowSprites[1];
		fade.sprite_3 = arrowSprites[2];
		fade.sprite_4 = arrowSprites[3];
		// Makes ten arrows, each 7 units inside a panel's edge. For i = 0, Next0 at x 7 targets
		// Day1 and Prev1 at x 13 targets Day0; for i = 4, Next4 at x 87 targets the random panel
		// and Prev5 at x 93 targets Day4.
		for(int i = 0; i < 5; i++) {
			Arrow(cam, "Next" + i, 20 * i + 7, panels[i + 1]);
			Arrow(cam, "Prev" + (i + 1), 20 * (i + 1) - 7, panels[i]);
		}
		// Unlike the HUD buttons, Back has no parent, so it stays at world (-7, -4) beside day 0.
		GameObject back = Make("Back", -7, -4);
		BackBtn backBtn = back.AddComponent<BackBtn>();
		backBtn.btn = Box(back, 1, 1);
		backBtn.sr = Sprite(back, "idleSprite");
		// The idle sprite is read back from the renderer, so the button holds the same Sprite
		// object it started with.
		backBtn.idleSprite = backBtn.sr.sprite;
		backBtn.pressSprite = new Sprite("pressSprite");
	}

	/// <summary>
	/// Any LvlLock type with a parameterless constructor gets the same setup: a lock sprite, an
	/// Animator, its DaySelect, and particles named after it at the day's x.
	/// </summary>
	static void Lock<T>(string name, DaySelect day) where T : LvlLock, new() {
		T dayLock = Make(name, day.transform.position.x, 0).AddComponent<T>();
		Sprite(dayLock.gameObject, "lock");
		dayLock.anim = dayLock.gameObject.AddComponent<Animator>();
		dayLock.daySelect = day;
		dayLock.part = Particles(name + "Particles", day.transform.position.x, 0);
	}

	/// <summary>
	/// Each arrow has a 1.5 by 1.5 box as its colliderTri and keeps the shared camera and its
	/// target panel.
	/// </summary>
	static void Arrow(Camera cam, string name, float x, Transform target) {
		GameObject go = Make(name, x, 0);
		Sprite(go, "arrow");
		Arrow arrow = go.AddComponent<Arrow>();
		arrow.colliderTri = Box(go, 1.5f, 1.5f);
		arrow.target = target;
		arrow.cam = cam;
	}
}
