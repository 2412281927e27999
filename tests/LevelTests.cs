/*
 * Checks that GameData.UpdateHiScores keeps a higher-only best per level under
 * Level{index+1}HiScore, so index 1 writes Level2HiScore.
 */
using UnityEngine;
using Xunit;

public class LevelTests {
	[Fact]
	public void BestScoreKeepsOnlyAHigherScorePerLevel() {
		Play.Start(0);
		GameData data = new GameObject("GameData").AddComponent<GameData>();
		data.UpdateHiScores(1, 500);
		data.UpdateHiScores(1, 300);
		data.UpdateHiScores(5, 700);
		Assert.Equal(500, Play.Pref("Level2HiScore"));
		Assert.Equal(700, Play.Pref("Level6HiScore"));
		Assert.Equal(0, Play.Pref("Level1HiScore"));
	}
}
