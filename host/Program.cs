// The console host: the engine's part at work. It registers the builders of scenes 0-3, sets the
// screen to 800 x 480, reads the saved prefs, loads scene 0 and runs typed commands until EOF or
// Application.Quit(), and writes the prefs at the end.
using System;
using System.IO;
using UnityEngine;

public static class Program {
	public static void Main(string[] args) {
		Start(Environment.GetEnvironmentVariable("GAME_PREFS") ?? Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "touch-game", "prefs.txt"));
		string line;
		while(!Engine.Quitting && (line = Console.ReadLine()) != null) Commands.Run(line);
		// the end of input is the player closing: Unity writes the prefs then
		PlayerPrefs.Save();
	}

	/// <summary>
	/// A fresh engine with the scenes registered, the prefs read from the given file (none: kept in
	/// memory) and scene 0 loaded.
	/// </summary>
	public static void Start(string prefsFile) {
		Engine.Reset();
		Scenes.Register();
		PlayerPrefs.path = prefsFile;
		PlayerPrefs.Load();
		Engine.LoadLevel(0);
	}
}
