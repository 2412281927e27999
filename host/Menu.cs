/*
 * Builds scene 1, the main menu, in world space. The menu sits near the origin, with the cloud at
 * y 34 and the buttons around y 29 to 35. A tutorial area around x 30 holds ground, a box, three
 * trigger strips, a tutorial player with its touch buttons and helper sprites. MainGui is then
 * given the splash player, the tutorial player, the box and the tutorial, and the door, splash
 * player, tutorial buttons and triggers are cross-wired to one another.
 */
using UnityEngine;

public static partial class Scenes {
	static void Menu() {
		Camera cam = MainCamera(0, 0);
		Sounds();
		Music();
		Data();
		GameObject nube = Make("Nube", 0, 34);
		Sprite(nube, "nube");
		// The cloud gets a limite of 12.
		nube.AddComponent<Nube>().limite = 12;
		nube.AddComponent<Nubes>();
		FadeBtn fadeBtn = Make("FadeBtn", 0, 29.5f).AddComponent<FadeBtn>();
		fadeBtn.sprite_1 = Sprite(fadeBtn.gameObject, "sprite_1");
		fadeBtn.sprite_2 = Sprite(fadeBtn.gameObject, "sprite_2");
		Make("Fps", 0, 0).AddComponent<FPSDisplay>();
		GameObject reso = Make("Resolution", 0, 0);
		// One GUIText, 20 points and 10 pixels from its anchor, is shared by ResolutionText and
		// AdjustText.
		GUIText resoTxt = reso.AddComponent<GUIText>();
		resoTxt.fontSize = 20;
		resoTxt.pixelOffset = new Vector2(10, 10);
		reso.AddComponent<ResolutionText>().resoTxt = resoTxt;
		reso.AddComponent<AdjustText>().myText = resoTxt;

		Puerta puerta = Make("Puerta", 3, 1).AddComponent<Puerta>();
		puerta.anim = puerta.gameObject.AddComponent<Animator>();
		PlayerSplash splash = Make("PlayerSplash", 0, 1).AddComponent<PlayerSplash>();
		splash.anim = splash.gameObject.AddComponent<Animator>();
		// The splash player holds the door, and both have their own Animator.
		splash.puerta = puerta;

		GameObject ground = Make("TutoGround", 30, 27.25f);
		ground.layer = 8;
		// A 20 by 0.5 box centred at (30, 27.25) spans x 20 to 40 and y 27 to 27.5.
		Box(ground, 20, 0.5f);
		GameObject tutoBox = Make("TutoBox", 30, 29);
		Box(tutoBox, 1, 1);
		GameObject boxes = Make("Boxes", 33, 28);
		Sprite(boxes, "boxes");
		Trigger1 trig = Make("Trigger1", 23, 27).AddComponent<Trigger1>();
		// The three trigger strips are 1 wide and 3 tall, at x 23, 33 (the same spot as Boxes) and
		// 37.
		Box(trig.gameObject, 1, 3, true);
		Trigger2 trig2 = Make("Trigger2", 33, 28).AddComponent<Trigger2>();
		Box(trig2.gameObject, 1, 3, true);
		BackBtnTrigger backTrig = Make("BackBtnTrigger", 37, 28).AddComponent<BackBtnTrigger>();
		backTrig.backBtnTrigger = Box(backTrig.gameObject, 1, 3, true);

		GameObject pj = Make("TutoPlayer", 30, 28, "Player");
		// The collider below is 0.08 by 0.1 in the object's own units, against this scale of 10.
		pj.transform.localScale = new Vector3(10, 10, 1);
		pj.AddComponent<Rigidbody2D>();
		Box(pj, 0.08f, 0.1f);
		Sprite(pj, "player");
		PlayerMovement tutoPJ = pj.AddComponent<PlayerMovement>();
		tutoPJ.cam = cam;
		tutoPJ.anim = pj.AddComponent<Animator>();
		// GroundCheck follows the player, starting 0.7 below it at y 27.3, inside the ground box.
		tutoPJ.groundCheck = Make("GroundCheck", 30, 27.3f, "Untagged", pj.transform).transform;

		TutoBtns tuto = Make("TutoBtns", 30, 31).AddComponent<TutoBtns>();
		// The chained assignment gives the tutorial and the player the same collider, so both read
		// one touch area; sprites with alpha 0 start unseen.
		tuto.left = tutoPJ.leftTouch = Box(Make("TutoLeft", 23.5f, 34), 2, 2);
		tuto.leftSprite = Sprite(tuto.left.gameObject, "left", 0);
		tuto.right = tutoPJ.rightTouch = Box(Make("TutoRight", 26.5f, 34), 2, 2);
		tuto.rightSprite = Sprite(tuto.right.gameObject, "right", 0);
		tuto.action = tutoPJ.actionTouch = Box(Make("TutoAction", 36.5f, 34), 2, 2);
		tuto.actionSprite = Sprite(tuto.action.gameObject, "action", 0);
		// The tutorial's back button starts with both its collider and its sprite disabled.
		tuto.back = Box(Make("TutoBack", 30, 35), 2, 1.5f);
		tuto.back.enabled = false;
		tuto.backSprite = Sprite(tuto.back.gameObject, "back", 0);
		tuto.backSprite.enabled = false;
		tuto.leftArrow = Sprite(Make("LeftArrow", 23.5f, 32.5f), "leftArrow", 0);
		tuto.rightArrow = Sprite(Make("RightArrow", 26.5f, 32.5f), "rightArrow", 0);
		tuto.actionTxt = Sprite(Make("ActionTxt", 36.5f, 32.5f), "actionTxt", 0);
		// The from and to arrows are single SpriteRenderers shared with Trigger2 and
		// BackBtnTrigger.
		tuto.fromArrow = trig2.fromArrow = Sprite(Make("FromArrow", 27, 30), "fromArrow", 0);
		tuto.toArrow = backTrig.toArrow = Sprite(Make("ToArrow", 35, 30), "toArrow", 0);
		tuto.boxes = boxes;
		tuto.trig = trig;
		trig.tuto = backTrig.tuto = tuto;

		MainGui gui = Make("MainGui", 0, 0).AddComponent<MainGui>();
		// The splash player's cam field receives the MainGui, not the Camera.
		splash.cam = gui;
		gui.player = splash;
		gui.tutoPJ = tutoPJ;
		gui.tutoBox = tutoBox;
		gui.tuto = tuto;
		// gui.back is the same collider as tuto.back.
		gui.back = tuto.back;

		GameObject play = Make("Play", 0, 31);
		Collider2D playColl = Box(play, 3, 1.5f);
		MenuBtns menuBtns = play.AddComponent<MenuBtns>();
		menuBtns.spriteR = Sprite(play, "idleSprite");
		menuBtns.idleSprite = menuBtns.spriteR.sprite;
		menuBtns.pushSprite = new Sprite("pushSprite");
		// One collider serves both as PlayBtn.playColl and MenuBtns.coll.
		menuBtns.coll = play.AddComponent<PlayBtn>().playColl = playColl;
		GameObject login = Make("Login", -5, 29);
		login.AddComponent<LoginBtn>().logColl = Box(login, 2, 1);
		gui.helpBtn = Box(Make("Help", 5, 29), 2, 1);
		gui.noBtn = Sprite(Make("No", 5, 30.5f), "noBtn");
		// The sound button here sits at (6.5, 34), in world space, not under the camera.
		SoundBtn(Make("Sound", 6.5f, 34));
	}

	/// <summary>
	/// Shared by both menu scenes: a 1 by 1 box, an idle sprite on a renderer, and a push sprite
	/// held only by the manager.
	/// </summary>
	static void SoundBtn(GameObject go) {
		SoundBtnManager sound = go.AddComponent<SoundBtnManager>();
		sound.coll = Box(go, 1, 1);
		sound.spriteR = Sprite(go, "idleSprite");
		sound.idleSprite = sound.spriteR.sprite;
		sound.pushSprite = new Sprite("pushSprite");
	}
}
