/*
 * Plays single missions through Play.Level, given a theme, a level and sometimes a further number
 * and pref commands. It checks how the game answers taps, drags, pinches, waits and sent messages:
 * aiming and zoom, shooting and reloading, kills and enemy reactions, the countdown, win and fail,
 * pause, and scenery effects. Results are read from GameManager._manager and its level manager,
 * Time.timeScale, PlayerPrefs, Engine.Log and GUI text. A tap at 640 400 fires along the current
 * aim, so the drag before it decides which enemy is hit.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class LevelPlayTests
{
	/// <summary>
	/// A kill is read from the enemy's tag, so the enemy object has to stay findable after death
	/// rather than being removed.
	/// </summary>
	static bool Dead(string name) { return GameObject.Find(name).CompareTag("deadEnemy"); }

	[Fact]
	public void TheBriefingShowsTheLevelWhileFrozenThenStarts()
	{
		Play.Start("Menu");
		StaticVariables.ThemeName = "Theme2";
		StaticVariables._levelNumber1 = 5;
		Play.Do("load Theme2Level1", "wait 1");
		// The briefing and the help pop-up both run with time frozen; only closing the help
		// restores timeScale to 1.
		Assert.Equal(0f, Time.timeScale);
		Assert.Equal("Theme 2 mission 5\nEliminate 2 targets\nLeave the others alive\n", Play.Text("Description"));
		Assert.Equal("5/15", Play.Text("LevelNumber"));
		Assert.Equal(2, GameManager._manager._levelManager.targetedCount);
		Assert.True(Play.Active("Level5"));
		Assert.False(Play.Active("Level1"));
		// The player is parented to the spawn point of the chosen level, here the fifth.
		Assert.Equal("PlayerPos5", GameObject.Find("Player").transform.parent.name);

		Play.Do("send GameManager OFFLevelDetails", "wait 1");
		Assert.True(Play.Active("HelpPopUp"));
		Assert.False(Play.Active("LevelDetails"));
		Assert.Equal(0f, Time.timeScale);
		Play.Do("send GameManager offHelpPopUp");
		Assert.False(Play.Active("HelpPopUp"));
		Assert.Equal(1f, Time.timeScale);
		Assert.Equal("2", Play.Text("TargetCount"));

		// Play.Level lands straight in a running level, the same state the briefing steps above
		// end in.
		Play.Level(2, 5);
		Assert.Equal(1f, Time.timeScale);
		Assert.False(Play.Active("HelpPopUp"));
	}

	[Fact]
	public void DraggingAimsWithinItsLimitsAndTheSliderAndPinchZoom()
	{
		var gm = Play.Level(1, 1);
		var aim = GameObject.Find("CameraRotationController").transform;
		var scope = Play.Find<Camera>("ScopeCamera");
		Play.Do("drag 640 400 740 400");
		// A 100 px drag right from the centre turns the aim by 100 × 180 / 1280 / 2 ≈ 7.03°, read
		// as 360 - 7.03 since rightward turns are negative.
		Assert.Equal(360 - 100 * 180f / 1280 / 2, aim.localEulerAngles.y, 0);
		Play.Do("drag 0 400 1280 400");
		// A further full-width drag would add 90°, about 97° in all, but the yaw is held at its
		// 61° limit.
		Assert.Equal(360 - 61, aim.localEulerAngles.y, 0);
		Assert.False(gm.zoomMode);
		Assert.Equal(60f, scope.fieldOfView);

		// A vertical drag near the left edge works the zoom slider. Reaching 2 X halves the field
		// of view from 60 to 30.
		Play.Do("drag 50 100 50 375");
		Assert.True(gm.zoomMode);
		Assert.Equal("2 X", Play.Text("ScopeValue"));
		Assert.Equal(30f, scope.fieldOfView);
		Assert.True(Play.Find<GUITexture>("ScopePointer").enabled);
		Play.Do("pinch 100");
		// The pinch narrows it further, to about 20, a third of the unzoomed 60.
		Assert.Equal(20f, scope.fieldOfView, 1);

		// Dragging the slider back to the bottom leaves zoom mode, restores 60 and hides the
		// pointer.
		Play.Do("drag 50 210 50 0");
		Assert.False(gm.zoomMode);
		Assert.Equal(60f, scope.fieldOfView);
		Assert.False(Play.Find<GUITexture>("ScopePointer").enabled);
	}

	[Fact]
	public void AMissHandsTheGunBackAndAnEmptyMagazineReloadsTheGunsOwnCount()
	{
		var gm = Play.Level(1, 1, 2);
		// A 200 px turn aims away from every enemy. The shot raises the scope camera above 12 and
		// returns to idle within 1.1 s.
		Play.Do("drag 640 400 840 400", "tap 640 400");
		Assert.Equal(GunStateProp.shooting, gm._state);
		Assert.True(GameObject.Find("ScopeCamera").transform.position.y > 12);
		Assert.True(gm._gun.GetComponent<Animator>().GetBool("Shoot"));
		Play.Do("wait 1.1");
		Assert.Equal(GunStateProp.idle, gm._state);
		// The first shot plus these four make five, which empties the magazine. A tap during the
		// reload is ignored, and after 2.1 s the gun holds five again.
		for (int i = 0; i < 4; i++) Play.Do("tap 640 400", "wait 1.1");
		Play.Do("wait 1");
		Assert.Equal(GunStateProp.reloading, gm._state);
		Play.Do("tap 640 400");
		Assert.Equal(GunStateProp.reloading, gm._state);
		Assert.StartsWith("Reload", Play.Text("Reload"));
		Assert.True(gm._cameraController._gunAnim.GetBool("ReloadGun"));
		Play.Do("wait 2.1");
		Assert.Equal(GunStateProp.idle, gm._state);
		Assert.Equal(5f, Play.Get<float>(gm, "bulletsCount"));
		Assert.Equal("", Play.Text("Reload"));
	}

	[Fact]
	public void AHeadShotRidesTheBulletCameraUntilItLandsAndCountsDouble()
	{
		Play.Level(1, 1);
		// Aiming 16 px higher puts the shot on the head. A bullet camera follows the bullet clone
		// and both are gone within 0.2 s of the hit.
		Play.Do("drag 640 400 640 384", "tap 640 400");
		var bulletCamera = GameObject.Find("BulletCamera1");
		Assert.NotNull(bulletCamera);
		Assert.Equal("Bullet(Clone)", bulletCamera.GetComponent<SmoothFollow>().target.name);
		Play.Do("wait 0.2");
		Assert.False(Play.Active("BulletCamera1"));
		Assert.False(Play.Active("Bullet(Clone)"));
		Assert.True(Dead("Target"));
		Play.Do("wait 3");
		Assert.True(GameManager._manager.levelWin);
		// A head shot pays 10000, twice the 5000 that a body kill pays in the win test below.
		Assert.Equal(10000, PlayerPrefs.GetInt("ScoreVal"));
	}

	[Fact]
	public void AHitEnemyDiesBleedsAndIsCountedOnce()
	{
		Play.Level(1, 4);
		var target = Play.Find<EnemyChild>("Target");
		Assert.Equal(0, target.animObj.GetInteger("stateNum"));
		Play.Do("tap 640 400", "wait 0.2");
		// A hit moves the enemy's animator from state 0 to 2 and turns its collider off. That is
		// why the second tap cannot lower the target count below 0.
		Assert.Equal(2, target.animObj.GetInteger("stateNum"));
		Assert.True(Dead("Target"));
		Assert.False(target.GetComponent<BoxCollider>().enabled);
		Assert.True(Play.Active("Blood(Clone)"));
		Play.Do("wait 1", "tap 640 400", "wait 3");
		Assert.Equal(0, GameManager._manager._levelManager.targetedCount);
		Assert.True(GameManager._manager.levelWin);
		Assert.False(GameManager._manager.levelFail);
	}

	[Fact]
	public void AKillSendsTheOthersRunningAndAnEnemyThatSpotsThePlayerFailsTheLevel()
	{
		Play.Level(1, 4);
		// A 97 px turn left hits the guard instead. The target then switches to state 3 and runs
		// off past z = 10.
		Play.Do("drag 640 400 543 400", "tap 640 400", "wait 0.5");
		Assert.True(Dead("Guard"));
		Assert.Equal(3, Play.Find<EnemyChild>("Target").animObj.GetInteger("stateNum"));
		Assert.True(GameObject.Find("Target").transform.position.z > 10);

		Play.Level(1, 1);
		// An enemy that starts shooting at the player fails the level between 2.9 and 3.1 s later.
		Play.Do("send Target ShootPlayer", "wait 2.9");
		Assert.False(GameManager._manager.levelFail);
		Play.Do("wait 0.2");
		Assert.True(GameManager._manager.levelFail);
	}

	[Fact]
	public void EnemiesWalkAndAWalkIdleTargetReachingItsMarkBlastsAndFails()
	{
		Play.Level(1, 3);
		// State 5 is the walk-idle target. It disappears in an explosion by 3.5 s, and the fail
		// follows up to 3 s after that.
		Assert.Equal(5, Play.Find<EnemyChild>("Target").animObj.GetInteger("stateNum"));
		Play.Do("wait 3.5");
		Assert.False(Play.Active("Target"));
		Assert.True(Play.Active("Explosion(Clone)"));
		Assert.False(GameManager._manager.levelFail);
		Play.Do("wait 3");
		Assert.True(GameManager._manager.levelFail);

		Play.Level(1, 2);
		Play.Do("wait 5.1");
		Assert.True(Play.X("Target") > -10);
		Assert.Equal(0f, GameObject.Find("Target").transform.position.z, 1);

		Play.Level(2, 2);
		Play.Do("wait 1");
		Assert.Equal(-4f, Play.X("Target"), 0);
		Assert.True(Play.Find<EnemyScript>("Target").transform.GetChild(0).GetComponent<Animator>().GetBool("Walk"));
		// Once shot, a running enemy stops where it was hit, so its X holds for the next second.
		Play.Do("set Target EnemyScript run True", "drag 640 400 670 400", "tap 640 400", "wait 0.5");
		float shotAt = Play.X("Target");
		Play.Do("wait 1");
		Assert.Equal(shotAt, Play.X("Target"));
	}

	[Fact]
	public void TheCountdownFailsTheLevelAtZero()
	{
		Play.Level(1, 1);
		// Theme 1's clock still shows 1 at 23.5 s and has failed the level by 24.5 s. Theme 3's
		// clock has 9 to 10 s left after 30 s, so it runs longer.
		Play.Do("wait 23.5");
		Assert.Equal("1", Play.Text("Timer"));
		Assert.False(GameManager._manager.levelFail);
		Play.Do("wait 1");
		Assert.True(GameManager._manager.levelFail);
		Assert.Contains("texture FailBg", Driver.Show());

		Play.Level(3, 1);
		Play.Do("wait 30");
		Assert.InRange(int.Parse(Play.Text("Timer")), 9, 10);
		Assert.False(GameManager._manager.levelFail);
	}

	[Fact]
	public void KillingEveryTargetWinsCountsUpAndUnlocksTheNextLevel()
	{
		// The level played equals the highest one unlocked, so winning raises UnlockedLevels from
		// 7 to 8. The win lands 2.8 to 3.1 s after the kill.
		Play.Level(1, 7, 0, "pref UnlockedLevels 7");
		Play.Do("tap 640 400", "wait 2.8");
		Assert.False(GameManager._manager.levelWin);
		Play.Do("wait 0.3");
		Assert.True(GameManager._manager.levelWin);
		Assert.Equal(5000, PlayerPrefs.GetInt("ScoreVal"));
		Assert.Equal(8, PlayerPrefs.GetInt("UnlockedLevels"));
		Play.Do("wait 1.6");
		// The rating request and the level-complete ad are logged 1.6 s after the win, and the
		// result panel fills 4 s after that.
		Assert.Contains("AndroidJavaClass com.example.passmsg.MainActivity.SHOWRATING", Engine.Log);
		Assert.Contains("Ad: LEVEL_COMPLETE", Engine.Log);
		Play.Do("wait 4");
		Assert.Equal("5000", Play.Text("MissionReward"));
		Assert.Equal("0", Play.Text("HeadShots"));
		Assert.Equal("5000", Play.Text("TotalScore"));
		Assert.Equal(0.42f, Play.X("NextMission"), 2);

		Play.Do("send GameManager NextMission", "wait 3.5");
		Assert.Equal("GunSelection", Application.loadedLevelName);
		Assert.Equal(8, StaticVariables._levelNumber);
	}

	[Fact]
	public void ReplayingAnEarlierLevelUnlocksNothingAndAWinAfterAFailIsIgnored()
	{
		// Winning a level below the highest unlocked leaves UnlockedLevels at 5 and asks for no
		// rating.
		Play.Level(1, 1, 0, "pref UnlockedLevels 5");
		Play.Do("tap 640 400", "wait 5");
		Assert.True(GameManager._manager.levelWin);
		Assert.Equal(5, PlayerPrefs.GetInt("UnlockedLevels"));
		Assert.DoesNotContain(Engine.Log, l => l.Contains("SHOWRATING"));

		Play.Level(1, 1);
		// A fail sent in the same frame as the kill wins nothing and adds no score.
		Play.Do("tap 640 400", "send GameManager LevelFail", "wait 3.5");
		Assert.False(GameManager._manager.levelWin);
		Assert.Equal(0, PlayerPrefs.GetInt("ScoreVal"));
	}

	[Fact]
	public void AWrongTargetFailsAfterFourSecondsWithThePanelAndTheFailSound()
	{
		Play.Level(2, 4);
		// A 66 px turn left hits a non-target. The fail comes between 3.5 and 4.2 s later, hides
		// the slider and plays the levelFail clip on GameManager's source.
		Play.Do("drag 640 400 574 400", "tap 640 400", "wait 3.5");
		Assert.False(GameManager._manager.levelFail);
		Play.Do("wait 0.7");
		Assert.True(GameManager._manager.levelFail);
		Assert.True(Play.Active("FailBg"));
		Assert.False(Play.Active("Slider"));
		var sound = Play.Find<AudioSource>("GameManager");
		Assert.Equal("levelFail", sound.clip.name);
		Assert.True(sound.isPlaying);
	}

	[Fact]
	public void AnEnemyInTheFailTriggerOrOneThatSpotsThePlayerShowsTheReason()
	{
		// The enemy reaches the fail trigger between 1 and 2.5 s into the level, and that trigger
		// gives the missed-shot reason.
		Play.Level(1, 2);
		Play.Do("wait 1");
		Assert.False(GameManager._manager.levelFail);
		Play.Do("wait 1.5");
		Assert.True(GameManager._manager.levelFail);
		Assert.Equal("You miss the shot", Play.Text("FailReason"));

		Play.Level(2, 1);
		Play.Do("send Target After");
		Assert.Equal("You have been spoted", Play.Text("FailReason"));
	}

	[Fact]
	public void PauseFreezesAndHidesTheHudThenResumes()
	{
		Play.Level(1, 1);
		Play.Do("send GameManager LevelPause", "wait 2");
		// The 2 s wait passes while time is frozen, so the clock shows 24 again after resuming.
		Assert.Equal(0f, Time.timeScale);
		Assert.True(Play.Active("PauseBg"));
		Assert.False(Play.Active("Slider"));
		Play.Do("send GameManager LevelPause");
		Assert.Equal(1f, Time.timeScale);
		Assert.True(Play.Active("Slider"));
		Assert.False(Play.Active("PauseBg"));
		Assert.Equal("24", Play.Text("Timer"));
	}

	[Fact]
	public void MenuAndShopEffectsRun()
	{
		Play.Start("Menu");
		Play.Do("wait 1.5");
		// At 1.5 s, PingPong(1.5 / 3, 1) = 0.5 for the background's blue, above the 0.3 lower
		// check.
		Assert.Equal(Mathf.PingPong(Time.time / 3, 1), Camera.main.backgroundColor.b, 1);
		Assert.True(Camera.main.backgroundColor.b > 0.3f);
		Play.Do("send MenuLight SetParticleOff");
		Assert.False(Play.Active("LightParticle"));
		Play.Do("send MenuLight SetParticleOn");
		Assert.True(Play.Active("LightParticle"));

		StaticVariables.forMobile = true;
		Play.Do("load GunSelection", "wait 1");
		// With forMobile set, the shop's Gun1 has turned away from a yaw of 0 within 1 s.
		Assert.NotEqual(0f, GameObject.Find("Gun1").transform.eulerAngles.y);
	}

	[Fact]
	public void LevelEffectsRunAndTheSoundManagerMutesAndClearsOldSources()
	{
		Play.Level(1, 10);
		StaticVariables.soundOff = true;
		Play.Do("load Theme1Level1", "send GameManager OFFLevelDetails");
		// With soundOff set before the level loads, the listener volume is 0 and the menu music
		// object is gone.
		Assert.Equal(0f, AudioListener.volume);
		Assert.False(Play.Active("MenuMusic"));
		Play.Do("wait 1");
		Assert.Equal(40f, GameObject.Find("Lorry").transform.position.z, 0);
		Assert.Equal(Time.time * 0.5f, Play.Find<MeshRenderer>("Water").material.mainTextureOffset.x, 2);

		var light = Play.Find<Light>("FireLight");
		// Input flags are set by hand and a single frame is stepped, so the fire light answers
		// within one frame of the press and of the release.
		Input.mouseDown = true;
		Engine.Frame(Driver.FrameTime);
		Assert.Equal(8f, light.intensity);
		Input.mouseUp = true;
		Engine.Frame(Driver.FrameTime);
		Assert.Equal(0f, light.intensity);

		Play.Level(2, 1);
		// The lorry starts at z = 30 in theme 2, while theme 1 shows it at 40 after 1 s.
		Assert.Equal(30f, GameObject.Find("Lorry").transform.position.z);
		var body = Play.Find<EnemyScript>("Target").GetComponentsInChildren<SkinnedMeshRenderer>().Single();
		Assert.StartsWith("Skin", body.material.mainTexture.name);
	}
}
