using UnityEngine;
using Xunit;

public class LevelGameTests
{
	[Fact]
	public void FirstRunSeedsProgressAndTheSettingsButtonsLockOrOpenEverything()
	{
		Play.Start("Menu");
		Assert.Equal("1_0_0_0_0_0_0_0_0_0", PlayerPrefs.GetString("UnlockedGuns"));
		Assert.Equal(new[] { 1, 1, 1 }, new[] { PlayerPrefs.GetInt("UnlockedLevels"), PlayerPrefs.GetInt("UnlockedLevels1"), PlayerPrefs.GetInt("UnlockedLevels2") });

		Play.Do("send UnlockSetter UNLockALLGuns");
		Assert.Equal(200000, PlayerPrefs.GetInt("ScoreVal"));
		Assert.Equal("1_1_1_1_1_1_1_1_1_1", PlayerPrefs.GetString("UnlockedGuns"));
		Assert.Equal(15, PlayerPrefs.GetInt("UnlockedLevels2"));

		Play.Do("send UnlockSetter LockALLGuns");
		Assert.Equal("1_0_0_0_0_0_0_0_0_0", PlayerPrefs.GetString("UnlockedGuns"));
		Assert.Equal(1, StaticVariables._unlockedLevels1);
		Assert.Equal(200000, PlayerPrefs.GetInt("ScoreVal"));
	}

	[Fact]
	public void ASavedProgressIsKept()
	{
		Play.Start("Menu", "pref UnlockedLevels 6", "pref ScoreVal 1200");
		Assert.Equal(6, StaticVariables._unlockedLevels);
		Assert.Equal(1200, StaticVariables._scoreVal);
		Assert.Equal("1200", Play.Text("MenuScore"));
	}
}
