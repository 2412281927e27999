/*
 * Builds scene 0: a camera carrying FPSAdjust, a splash, an opaque white fade, a quit manager, and
 * two objects kept through later level loads.
 */
using UnityEngine;

public static partial class Scenes {
	static void Splash() {
		MainCamera(0, 0).gameObject.AddComponent<FPSAdjust>();
		Make("Splash", 0, 0).AddComponent<SplashScreen>();
		GameObject fade = Make("Fade", 0, 0);
		fade.AddComponent<GUITexture>().color = new Color(1, 1, 1, 1);
		fade.AddComponent<Fade>();
		Make("QuitManager", 0, 0).AddComponent<QuitManager>();
		Object.DontDestroyOnLoad(Make("AdmobMIRETRAObject", 0, 0));
		Object.DontDestroyOnLoad(Make("AdmobVNTISObject", 0, 0));
	}
}
