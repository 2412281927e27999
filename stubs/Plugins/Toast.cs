// Android toast stand-in: prints "toast: text"; nothing is shown.
using UnityEngine;

public static class Toast {
	public const int LENGTH_SHORT = 0;

	public static void showText(string text, int duration) {
		Engine.Print("toast: " + text);
	}
}
