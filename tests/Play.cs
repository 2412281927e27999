// Drives the game as the host does: a fresh engine with the host's scenes, typed commands, and
// what the scripts printed.
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

static class Play {
	static StringWriter printed;

	/// <summary>
	/// Starts as the host does (scene 0), with these prefs, then loads the given scene.
	/// </summary>
	public static void Start(int level, params (string key, int value)[] prefs) {
		Program.Start(null);
		Engine.Out = printed = new StringWriter();
		foreach(var p in prefs) PlayerPrefs.SetInt(p.key, p.value);
		if(level != 0) Engine.LoadLevel(level);
	}

	public static void Run(params string[] lines) {
		foreach(string line in lines) Commands.Run(line);
	}

	public static string Printed { get { return printed.ToString(); } }

	/// <summary>
	/// No script threw: the engine prints a script's exception as an error line.
	/// </summary>
	public static void NoError() {
		Assert.DoesNotContain("error:", printed.ToString());
	}

	public static int Pref(string key) {
		return PlayerPrefs.GetInt(key);
	}

	public static T Get<T>(string name) where T : Component {
		return Engine.Objects().First(o => o.name == name).GetComponent<T>();
	}

	public static Vector3 Pos(string name) {
		return Engine.Objects().First(o => o.name == name).transform.position;
	}
}
