/*
 * Drives the title menu, its level and theme pages, the gun shop and the loading screen through
 * Play's command strings, then reads the results from PlayerPrefs, StaticVariables, GUI text, X
 * positions and the loaded scene name. Page moves take time, so checks follow waits of a second or
 * more. Throughout, 0.42 is the X of a page in view and 1.2 the X of one moved aside.
 */
using UnityEngine;
using Xunit;

public class LevelGameTests
{
	[Fact]
	public void FirstRunSeedsProgressAndTheSettingsButtonsLockOrOpenEverything()
	{
		Play.Start("Menu");
		// Ten underscore-joined flags, one per gun. On a first run only the first gun is owned and
		// level 1 is open in each of the three themes.
		Assert.Equal("1_0_0_0_0_0_0_0_0_0", PlayerPrefs.GetString("UnlockedGuns"));
		Assert.Equal(new[] { 1, 1, 1 }, new[] { PlayerPrefs.GetInt("UnlockedLevels"), PlayerPrefs.GetInt("UnlockedLevels1"), PlayerPrefs.GetInt("UnlockedLevels2") });

		Play.Do("send UnlockSetter UNLockALLGuns");
		Assert.Equal(200000, PlayerPrefs.GetInt("ScoreVal"));
		Assert.Equal("1_1_1_1_1_1_1_1_1_1", PlayerPrefs.GetString("UnlockedGuns"));
		Assert.Equal(15, PlayerPrefs.GetInt("UnlockedLevels2"));

		Play.Do("send UnlockSetter LockALLGuns");
		Assert.Equal("1_0_0_0_0_0_0_0_0_0", PlayerPrefs.GetString("UnlockedGuns"));
		// This reads the in-memory copy, so locking has to reset StaticVariables as well as the
		// saved prefs.
		Assert.Equal(1, StaticVariables._unlockedLevels1);
		Assert.Equal(200000, PlayerPrefs.GetInt("ScoreVal"));
	}

	[Fact]
	public void ASavedProgressIsKept()
	{
		// The prefs given to Start must already be in place when the menu runs; otherwise the
		// first-run seeding above would show 1 level instead of 6.
		Play.Start("Menu", "pref UnlockedLevels 6", "pref ScoreVal 1200");
		Assert.Equal(6, StaticVariables._unlockedLevels);
		Assert.Equal(1200, StaticVariables._scoreVal);
		Assert.Equal("1200", Play.Text("MenuScore"));
	}
}

public class MenuTests
{
	[Fact]
	public void PagesChangeWithTheTwoSecondLockAndTheStoreRowScrolls()
	{
		Play.Start("Menu");
		Play.Do("wait 1.2");
		Assert.Equal(0.42f, Play.X("Play"), 2);

		// Both clicks come in the same frame. The settings page opens and the store click is
		// refused by the two-second lock, so StoreHome stays at 1.2.
		Play.Do("send MenuManager OnSettingsClick", "send MenuManager OnStoreClick", "wait 1");
		Assert.Equal(0.42f, Play.X("LockAllGuns"), 2);
		Assert.Equal(1.2f, Play.X("StoreHome"), 2);
		Assert.Equal(1.2f, Play.X("Play"), 2);

		// The 1 s and 1.1 s waits put the home click 2.1 s after the settings click, just past the
		// lock. The pref set in between is picked up on the way home.
		Play.Do("pref UnlockedLevels 4", "wait 1.1", "send MenuManager OnSettingsHome", "wait 1");
		Assert.Equal(4, StaticVariables._unlockedLevels);
		Assert.Equal(0.42f, Play.X("Play"), 2);
		Assert.Equal(1.2f, Play.X("LockAllGuns"), 2);

		// One Next moves the row from 0.08 to -0.95, a step of 1.03. That step already reaches the
		// end, which is why Next is disabled and Previous enabled.
		Play.Do("wait 1.1", "send MenuManager OnStoreClick", "wait 1", "send MenuManager OnStoreNext", "wait 1.1");
		Assert.Equal(-0.95f, Play.X("StoreRow"), 2);
		Assert.False(Play.Find<GUITexture>("StoreNext").enabled);
		Assert.True(Play.Find<GUITexture>("StorePrevious").enabled);
		Play.Do("send MenuManager OnStorePre", "wait 1.1");
		Assert.Equal(0.08f, Play.X("StoreRow"), 2);
	}

	[Fact]
	public void PlayFillsTheLoadingBarThenOpensTheLevelPageWhoseHomeButtonAnswers()
	{
		Play.Start("Menu");
		// Percentage labels carry a leading space, so a full bar is matched as " 100%" and a
		// part-filled one only by its "%" ending.
		Play.Do("send MenuManager OnPlayClick", "wait 2");
		Assert.Equal("Loading", Play.Text("LoadingLabel"));
		Assert.Contains(Engine.Drawn, d => d.EndsWith("%") && d != " 100%");
		Play.Do("wait 5");
		Assert.Contains(" 100%", Engine.Drawn);

		Play.Do("wait 1.6");
		Assert.True(Play.Find<GUITexture>("LevelSelectionBg").enabled);
		Assert.False(Play.Find<GUITexture>("LoadingBg").enabled);
		Assert.True(Play.Active("Theme1Panel"));
		Assert.False(Play.Active("Theme2Panel"));
		// This index counts from 0, so 1 opens Theme2Panel.
		Play.Do("send MenuManager OnLevelButtonClick 1", "wait 1.5");
		Assert.True(Play.Active("Theme2Panel"));
		Assert.Equal(0.42f, Play.X("Theme1"), 2);

		Play.Do("wait 1", "send MenuManager OnThemeHomeClick", "wait 1");
		Assert.Equal(1.2f, Play.X("Theme1"), 2);
		Assert.Equal(0.42f, Play.X("Play"), 2);
	}

	[Fact]
	public void ALevelIsChosenWithinWhatIsUnlockedAndFifteenThenTheMissionStarts()
	{
		// With 3 levels unlocked, three Next clicks go 1, 2, 3 and the third is refused. Three
		// Previous clicks then stop at 1.
		Play.Start("Menu", "pref UnlockedLevels 3", "pref UnlockedLevels1 15");
		Play.Do("send MenuManager NextButtonClick", "send MenuManager NextButtonClick", "send MenuManager NextButtonClick");
		Assert.Equal(3, StaticVariables._levelNumber);
		Assert.Equal("3/15", Play.Text("Theme1Level"));
		Play.Do("send MenuManager PreButtonClick", "send MenuManager PreButtonClick", "send MenuManager PreButtonClick");
		Assert.Equal(1, StaticVariables._levelNumber);

		Play.Do("send MenuManager OnLevelButtonClick 1");
		Assert.True(Play.Active("Theme2Panel"));
		Assert.False(Play.Active("Theme1Panel"));
		Assert.Equal(0.5f, Play.X("LevelSelectedEffect"), 2);

		// Sixteen clicks from 1 would reach 17, but the counter stops at the 15 unlocked.
		for (int i = 0; i < 16; i++) Play.Do("send MenuManager NextButtonClick1");
		Assert.Equal(15, StaticVariables._levelNumber1);
		Assert.Equal("15/15", Play.Text("Theme2Level"));
		// Theme 3 still has only its first-run level open, so Next leaves it at 1.
		Play.Do("send MenuManager NextButtonClick2");
		Assert.Equal(1, StaticVariables._levelNumber2);

		// Unlike OnLevelButtonClick, this argument counts from 1: 2 picks Theme2 and goes straight
		// to the gun shop.
		Play.Do("send MenuManager OnStartMission 2");
		Assert.Equal("Theme2", StaticVariables.ThemeName);
		Assert.Equal("GunSelection", Application.loadedLevelName);
	}
}

public class GunShopTests
{
	[Fact]
	public void OwnedAndLockedGunsShowAndBuyingNeedsEnoughPoints()
	{
		Play.Start("Menu", "pref ScoreVal 4000");
		Play.Do("send MenuManager OnStartMission 1", "wait 1");
		Assert.True(Play.Active("Gun1"));
		Assert.Equal("GunProperties1", Play.Find<GUITexture>("GunPropertiesPanel").texture.name);
		Assert.False(Play.Find<GUITexture>("GunPrice").enabled);
		Assert.Equal(0.8f, Play.X("PlayButton"), 2);
		Assert.Equal("4000", Play.Text("ShopScore"));

		// Gun2 is not owned, so its price shows and PlayButton moves to 1.2. Buying with 4000
		// changes nothing, so Gun2 costs more than that.
		Play.Do("send GunSelection NEXTGUN", "wait 1");
		Assert.True(Play.Active("Gun2"));
		Assert.False(Play.Active("Gun1"));
		Assert.Equal("GunCost2", Play.Find<GUITexture>("GunPrice").texture.name);
		Assert.True(Play.Find<GUITexture>("GunPrice").enabled);
		Assert.Equal(1.2f, Play.X("PlayButton"), 2);
		Play.Do("send GunSelection BUYGUN");
		Assert.Equal(4000, PlayerPrefs.GetInt("ScoreVal"));
		Assert.Equal("1_0_0_0_0_0_0_0_0_0", PlayerPrefs.GetString("UnlockedGuns"));

		// Reloading the shop picks up the 7000 points, and Previous then Next comes back to Gun2.
		// Buying leaves 2000, so Gun2 costs 7000 - 2000 = 5000.
		Play.Do("pref ScoreVal 7000", "load GunSelection", "send GunSelection PREVIOUSGUN", "send GunSelection NEXTGUN", "send GunSelection BUYGUN", "wait 1");
		Assert.Equal(2000, PlayerPrefs.GetInt("ScoreVal"));
		Assert.Equal("1_1_0_0_0_0_0_0_0_", PlayerPrefs.GetString("UnlockedGuns"));
		Assert.False(Play.Find<GUITexture>("GunPrice").enabled);
		Assert.Equal(0.8f, Play.X("PlayButton"), 2);

		// Gun2 is stored as 1, so the selected gun number counts from 0. The 3.5 s wait covers the
		// loading screen.
		Play.Do("send GunSelection PLAY", "wait 3.5");
		Assert.Equal("Theme1Level1", Application.loadedLevelName);
		Assert.Equal(1, StaticVariables._selectedGunNumber);
	}

	[Fact]
	public void TheLoadingScreenShowsDotsThenTheRequestedSceneAfterThreeSeconds()
	{
		Play.Start("Menu");
		StaticVariables.ThemeName = "Theme3";
		Play.Do("load GunSelection", "send GunSelection PLAY", "wait 2.8");
		Assert.Equal("LoadingScene", Application.loadedLevelName);
		// At 2.8 s the loading scene is still up. Another 0.5 s passes its 3 s mark, and the scene
		// named from ThemeName and level 1 loads.
		Assert.Equal("...", Play.Text("LoadingText"));
		Play.Do("wait 0.5");
		Assert.Equal("Theme3Level1", Application.loadedLevelName);

		// levelname is static and outlives scene loads. Once cleared, the loading scene falls back
		// to Menu.
		LoadingGame.levelname = null;
		Play.Do("load LoadingScene", "wait 3.5");
		Assert.Equal("Menu", Application.loadedLevelName);
	}
}
