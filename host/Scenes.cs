// The host's stand-in for the engine loading a scene: a builder a scene index makes its objects in
// code and sets their fields as the scene would. No Unity scene file is written.
using UnityEngine;

public static partial class Scenes {
	public static void Register() {
		Engine.SetScene(0, Splash);
		Engine.SetScene(1, Menu);
		Engine.SetScene(2, DaySelectScreen);
		Engine.SetScene(3, Level);
	}

	/// <summary>
	/// An object at a place, tagged, under a parent (which it follows) when one is given.
	/// </summary>
	static GameObject Make(string name, float x, float y, string tag = "Untagged", Transform parent = null) {
		GameObject go = new GameObject(name);
		go.tag = tag;
		go.transform.position = new Vector3(x, y, 0);
		if(parent != null) go.transform.parent = parent;
		return go;
	}

	static BoxCollider2D Box(GameObject go, float width, float height, bool trigger = false) {
		BoxCollider2D box = go.AddComponent<BoxCollider2D>();
		box.size = new Vector2(width, height);
		box.isTrigger = trigger;
		return box;
	}

	static SpriteRenderer Sprite(GameObject go, string sprite, float alpha = 1) {
		SpriteRenderer sr = go.AddComponent<SpriteRenderer>();
		sr.sprite = new Sprite(sprite);
		sr.color = new Color(1, 1, 1, alpha);
		return sr;
	}

	static Camera MainCamera(float x, float y) {
		GameObject go = Make("Main Camera", x, y, "MainCamera");
		go.transform.position = new Vector3(x, y, -10);
		Camera cam = go.AddComponent<Camera>();
		go.AddComponent<CameraAdjust>();
		return cam;
	}

	static SoundManager Sounds() {
		SoundManager s = Make("SoundManager", 0, 0).AddComponent<SoundManager>();
		GameObject go = s.gameObject;
		s.filed = go.AddComponent<AudioSource>();
		s.hit = go.AddComponent<AudioSource>();
		s.kong = go.AddComponent<AudioSource>();
		s.select = go.AddComponent<AudioSource>();
		s.locked = go.AddComponent<AudioSource>();
		s.stamp = go.AddComponent<AudioSource>();
		s.jump = go.AddComponent<AudioSource>();
		s.volcano = go.AddComponent<AudioSource>();
		s.shuriken = go.AddComponent<AudioSource>();
		s.floorHit1 = go.AddComponent<AudioSource>();
		s.maxIndicator = go.AddComponent<AudioSource>();
		return s;
	}

	static MusicManager Music() {
		MusicManager m = Make("MusicManager", 0, 0).AddComponent<MusicManager>();
		m.selectMusic = m.gameObject.AddComponent<AudioSource>();
		m.levelMusic = m.gameObject.AddComponent<AudioSource>();
		return m;
	}

	static GameData Data() {
		return Make("GameData", 0, 0).AddComponent<GameData>();
	}

	static ParticleSystem Particles(string name, float x, float y) {
		return Make(name, x, y).AddComponent<ParticleSystem>();
	}
}
