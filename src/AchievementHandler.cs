/*
 * Reports achievements through Unity's Social API, and incremental ones through PlayGamesPlatform;
 * every reporting method does nothing unless the local user is authenticated. CheckForAchievements
 * reads the per-level play counters and DaySelected from PlayerPrefs, and the hit count from the
 * assigned PlayerMovement. GOAchievement, CheckComboAchievement and CheckForIncAchievements act
 * only on what the caller passes in or on the IsRandom flag. Each callback only logs the result,
 * and nothing is stored or retried here.
 */
using UnityEngine;
using UnityEngine.SocialPlatforms;
using GooglePlayGames;

public class AchievementHandler : MonoBehaviour {

	/// <summary>
	/// Must be assigned before CheckForAchievements runs for a signed-in user, because its hit
	/// count is read there with no null check.
	/// </summary>
	public PlayerMovement player;

	public AchievementHandler(){}

	public void CheckForAchievements(){
		if(Social.localUser.authenticated){
			// The check is "== 1", not ">= 1", so this report is sent only while the Kaiju counter
			// is exactly 1.
			if(PlayerPrefs.GetInt("KaijuPlay") == 1){
				// Progress 100.0 reports the achievement as fully complete. Any result other than
				// success is logged as "Already", whatever its cause.
				Social.ReportProgress("ACHIEVEMENT_FIRST_KAIJU_ID", 100.0, (bool success) => {
					if(success){
						Debug.Log("New achievement");
					}else{
						Debug.Log("Already");
					}
				});
			}

			// The three all-level checks use thresholds of 1, 5 and 10 on the same five counters,
			// and RandomPlay is not among them. A missing key reads as 0, so one unplayed level
			// blocks all three. For example, counts of 12, 5, 7, 9 and 6 pass the 1 and 5 checks
			// but not the 10 check.
			if(PlayerPrefs.GetInt("KaijuPlay") >= 1 && PlayerPrefs.GetInt("IcePlay") >= 1 && PlayerPrefs.GetInt("VolcanPlay") >= 1 && PlayerPrefs.GetInt("BombPlay") >= 1 && PlayerPrefs.GetInt("ZombiePlay") >= 1){
				Social.ReportProgress("ACHIEVEMENT_ALL_LEVELS_ID", 100.0, (bool success) => {
					if(success){
						Debug.Log("New achievement");
					}else{
						Debug.Log("Already");
					}
				});
			}

			if(PlayerPrefs.GetInt("KaijuPlay") >= 5 && PlayerPrefs.GetInt("IcePlay") >= 5 && PlayerPrefs.GetInt("VolcanPlay") >= 5 && PlayerPrefs.GetInt("BombPlay") >= 5 && PlayerPrefs.GetInt("ZombiePlay") >= 5){
				Social.ReportProgress("ACHIEVEMENT_ALL_LEVELS5_ID", 100.0, (bool success) => {
					if(success){
						Debug.Log("New achievement");
					}else{
						Debug.Log("Already");
					}
				});
			}

			if(PlayerPrefs.GetInt("KaijuPlay") >= 10 && PlayerPrefs.GetInt("IcePlay") >= 10 && PlayerPrefs.GetInt("VolcanPlay") >= 10 && PlayerPrefs.GetInt("BombPlay") >= 10 && PlayerPrefs.GetInt("ZombiePlay") >= 10){
				Social.ReportProgress("ACHIEVEMENT_ALL_LEVELS10_ID", 100.0, (bool success) => {
					if(success){
						Debug.Log("New achievement");
					}else{
						Debug.Log("Already");
					}
				});
			}

			// The live hit count is read, so the result depends on when the caller invokes this
			// method.
			if(player.GetHitCount() == 0){
				// DaySelected values 0 to 4 each pick one no-hit achievement. Any other value,
				// such as 5, reports none of them.
				if(PlayerPrefs.GetInt("DaySelected") == 0){
					Social.ReportProgress("ACHIEVEMENT_NO_HIT_DAY1_ID", 100.0, (bool success) => {
						if(success){
							Debug.Log("New achievement");
						}else{
							Debug.Log("Already");
						}
					});
				}

				if(PlayerPrefs.GetInt("DaySelected") == 1){
					Social.ReportProgress("ACHIEVEMENT_NO_HIT_DAY2_ID", 100.0, (bool success) => {
						if(success){
							Debug.Log("New achievement");
						}else{
							Debug.Log("Already");
						}
					});
				}

				if(PlayerPrefs.GetInt("DaySelected") == 2){
					Social.ReportProgress("ACHIEVEMENT_NO_HIT_DAY3_ID", 100.0, (bool success) => {
						if(success){
							Debug.Log("New achievement");
						}else{
							Debug.Log("Already");
						}
					});
				}

				if(PlayerPrefs.GetInt("DaySelected") == 3){
					Social.ReportProgress("ACHIEVEMENT_NO_HIT_DAY4_ID", 100.0, (bool success) => {
						if(success){
							Debug.Log("New achievement");
						}else{
							Debug.Log("Already");
						}
					});
				}

				if(PlayerPrefs.GetInt("DaySelected") == 4){
					Social.ReportProgress("ACHIEVEMENT_NO_HIT_DAY5_ID", 100.0, (bool success) => {
						if(success){
							Debug.Log("New achievement");
						}else{
							Debug.Log("Already");
						}
					});
				}
			}
		}
	}

	/// <summary>
	/// The game-over achievement is reported on every call for a signed-in user. The random variant
	/// is also reported when IsRandom is 1.
	/// </summary>
	public void GOAchievement(){
		if(Social.localUser.authenticated){
			Social.ReportProgress("ACHIEVEMENT_GAME_OVER_ID", 100.0, (bool success) => {
				if(success){
					Debug.Log("New achievement");
				}else{
					Debug.Log("Already");
				}
			});

			if(PlayerPrefs.GetInt("IsRandom") == 1){
				Social.ReportProgress("ACHIEVEMENT_RANDOM_GAME_OVER_ID", 100.0, (bool success) => {
					if(success){
						Debug.Log("New achievement");
					}else{
						Debug.Log("Already");
					}
				});
			}
		}
	}

	/// <summary>
	/// Only the exact values 5 and 10 report anything. If a caller's combo goes from 4 to 6 without
	/// passing 5, the combo-5 report is skipped.
	/// </summary>
	public void CheckComboAchievement(int comboCount){
		if(Social.localUser.authenticated){
			if(comboCount == 5){
				Social.ReportProgress("ACHIEVEMENT_COMBO5_ID", 100.0, (bool success) => {
					if(success){
						Debug.Log("New achievement");
					}else{
						Debug.Log("Already");
					}
				});
			}

			if(comboCount == 10){
				Social.ReportProgress("ACHIEVEMENT_COMBO10_ID", 100.0, (bool success) => {
					if(success){
						Debug.Log("New achievement");
					}else{
						Debug.Log("Already");
					}
				});
			}
		}
	}

	/// <summary>
	/// The same papers amount is added as steps to five incremental achievements in one call. Each
	/// one completes at its own step total on the Play Games side.
	/// </summary>
	public void CheckForIncAchievements(int papers){
		if(Social.localUser.authenticated){
			PlayGamesPlatform.Instance.IncrementAchievement("ACHIEVEMENT_PAPERS1_ID", papers, (bool success) => {
				if(success){
					Debug.Log("New achievement");
				}else{
					Debug.Log("Already");
				}
			});

			PlayGamesPlatform.Instance.IncrementAchievement("ACHIEVEMENT_PAPERS2_ID", papers, (bool success) => {
				if(success){
					Debug.Log("New achievement");
				}else{
					Debug.Log("Already");
				}
			});

			PlayGamesPlatform.Instance.IncrementAchievement("ACHIEVEMENT_PAPERS3_ID", papers, (bool success) => {
				if(success){
					Debug.Log("New achievement");
				}else{
					Debug.Log("Already");
				}
			});

			PlayGamesPlatform.Instance.IncrementAchievement("ACHIEVEMENT_PAPERS4_ID", papers, (bool success) => {
				if(success){
					Debug.Log("New achievement");
				}else{
					Debug.Log("Already");
				}
			});

			PlayGamesPlatform.Instance.IncrementAchievement("ACHIEVEMENT_PAPERS5_ID", papers, (bool success) => {
				if(success){
					Debug.Log("New achievement");
				}else{
					Debug.Log("Already");
				}
			});
		}
	}
}
