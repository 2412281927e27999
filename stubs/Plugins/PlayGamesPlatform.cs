// Sign-in service stand-in for the Play Games plugin: a local player signs in at once (unless a
// test sets RefuseSignIn), reports and increments answer true while signed in and false when signed
// out, and the achievements and leaderboard UIs have no screen. Each outward effect is printed as
// one line, "social: ...".
using System;
using UnityEngine;
using UnityEngine.SocialPlatforms;

namespace GooglePlayGames {
	public class PlayGamesPlatform : ISocialPlatform, ILocalUser {
		static PlayGamesPlatform instance;
		bool signedIn;

		/// <summary>
		/// Only tests set this: sign-in then fails.
		/// </summary>
		public static bool RefuseSignIn;

		public static PlayGamesPlatform Instance {
			get { return instance ?? (instance = new PlayGamesPlatform()); }
		}

		public static PlayGamesPlatform Activate() {
			Social.Active = Instance;
			return Instance;
		}

		internal static void ResetStandIn() {
			instance = null;
			RefuseSignIn = false;
		}

		public ILocalUser localUser { get { return this; } }
		public bool authenticated { get { return signedIn; } }

		public void Authenticate(Action<bool> callback) {
			signedIn = !RefuseSignIn;
			Engine.Print("social: " + (signedIn ? "signed in" : "sign-in failed"));
			callback(signedIn);
		}

		public void SignOut() {
			signedIn = false;
			Engine.Print("social: signed out");
		}

		public void ReportProgress(string achievementID, double progress, Action<bool> callback) {
			Answer("progress " + achievementID + " " + progress, callback);
		}

		public void ReportScore(long score, string board, Action<bool> callback) {
			Answer("score " + board + " " + score, callback);
		}

		public void IncrementAchievement(string achievementID, int steps, Action<bool> callback) {
			Answer("increment " + achievementID + " " + steps, callback);
		}

		public void ShowAchievementsUI() {
			Engine.Print("social: achievements UI");
		}

		public void ShowLeaderboardUI() {
			Engine.Print("social: leaderboard UI");
		}

		void Answer(string what, Action<bool> callback) {
			Engine.Print("social: " + what + (signedIn ? "" : " refused, signed out"));
			callback(signedIn);
		}
	}
}

namespace GooglePlayGames.BasicApi {
	/// <summary>
	/// Named by the plugin's AppStateClient; nothing calls a member.
	/// </summary>
	public interface OnStateLoadedListener {
	}
}

namespace GooglePlayGames.BasicApi.Multiplayer {
	/// <summary>
	/// Named by the plugin's InvitationReceivedDelegate; nothing calls a member.
	/// </summary>
	public class Invitation {
	}

	/// <summary>
	/// Named by the plugin's MatchDelegate; nothing calls a member.
	/// </summary>
	public class TurnBasedMatch {
	}
}
