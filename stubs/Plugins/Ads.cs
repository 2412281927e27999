// Ad plugin stand-ins: they keep whether the banner shows and print "banner: shown" or
// "banner: hidden" when that changes. No ad service is reached.
using UnityEngine;

public static class AdmobMIRETRA {
	internal static bool showing;

	public static void _showBanner() {
		Banner.Set(ref showing, true);
	}

	public static void _hideBanner() {
		Banner.Set(ref showing, false);
	}
}

public static class AdmobVNTIS {
	internal static bool showing;

	public static void _hideBanner() {
		Banner.Set(ref showing, false);
	}
}

static class Banner {
	internal static void Set(ref bool showing, bool value) {
		if(showing == value) return;
		showing = value;
		Engine.Print("banner: " + (value ? "shown" : "hidden"));
	}
}
