/*
 * Tests the zombie game: its main menu and the LevelCityDay level. Covered are menu slide-in and
 * button taps, wave spawning, zombie walking and attacks, kill rewards and counts, the help
 * pictures, the weapon picture, a muzzle flash and an eye, and GUI scaling. Level starts MainMenu
 * with the given prefs and then loads the level. Zombies counts the live FollowScript components.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class ZombieTests
{
	static void Level(params string[] prefs)
	{
		Play.Start("MainMenu", prefs);
		Play.Do("load LevelCityDay");
	}

	static int Zombies() { return Engine.Live<FollowScript>().Count(); }

	[Fact]
	public void TheTitleMenuSlidesInShowsTheCoinsAndATappedButtonAsksForItsScene()
	{
		Play.Start("MainMenu", "pref moneyInTheBank 300", "pref TotalUnlockedEnvironments 3", "pref playerHealth 40");
		Assert.Equal(-0.9f, GameObject.Find("Missions_Btn").transform.position.y, 2);
		Assert.Contains("300", Engine.Drawn);
		// Start-up forces playerHealth to 100 and unlockdGuns to 10 whatever was saved, but it
		// keeps the saved TotalUnlockedEnvironments.
		Assert.Equal(100f, PlayerPrefs.GetFloat("playerHealth"));
		Assert.Equal(10, PlayerPrefs.GetInt("unlockdGuns"));
		Assert.Equal(3, PlayerPrefs.GetInt("TotalUnlockedEnvironments"));
		Assert.Equal("MainMenu", GameEnums.prevScreen);
		Play.Do("wait 1.7");
		// Over about 1.7 s the buttons slide up from -0.9 to 0.1.
		Assert.Equal(0.1f, GameObject.Find("Missions_Btn").transform.position.y, 2);
		Assert.Equal(0.35f, Play.X("Settings_Btn"), 2);

		// A tapped button animates its scale first, with X below 0 at 0.15 s and 0 by 0.45 s. Only
		// then does it ask for UpgradePage, and since that scene is not in the build the engine
		// logs the error instead of loading.
		Play.Do("tap 900 100", "wait 0.15");
		Assert.True(GameObject.Find("Upgrade_Btn").transform.localScale.x < 0);
		Play.Do("wait 0.3");
		Assert.Contains("Level 'UpgradePage' couldn't be loaded because it has not been added to the build settings.", Engine.Log);
		Assert.Equal(0f, GameObject.Find("Upgrade_Btn").transform.localScale.x, 3);

		Play.Do("tap 100 350", "wait 0.5");
		Assert.Contains("Ad: more games", Engine.Log);
		Assert.Equal("MainMenu", Application.loadedLevelName);
	}

	[Fact]
	public void AWaveSpawnsItsCountPlusAFewOneEveryDelayFromThePointsInTurnAndPausesAtTwentyAlive()
	{
		Level("pref currentWaveNoScene1 3", "pref ShownGameHelp 1");
		Play.Do("wait 1.9");
		Assert.Equal(0, Zombies());
		Play.Do("wait 0.2");
		// The first zombie appears 2.0 to 2.1 s in, at x = -20. The next one, 2 s later, comes
		// from the next point, at x = 0.
		Assert.Equal(-20f, Engine.Live<FollowScript>().Single().transform.position.x, 0);
		Play.Do("wait 2");
		Assert.Equal(2, Zombies());
		Assert.Equal(0f, Engine.Live<FollowScript>().Last().transform.position.x, 0);

		// Spawning checks GameStateHandler's liveZombieCount, not the zombies themselves. Setting
		// it to 20 stops new spawns even though only two are alive.
		Play.Do("set GameStateHandler GameStateHandler liveZombieCount 20", "wait 4");
		Assert.Equal(2, Zombies());
		Play.Do("set GameStateHandler GameStateHandler liveZombieCount 2", "wait 30");
		Assert.InRange(Zombies(), 11, 14);
	}

	[Fact]
	public void ZombiesHoldStillUntilTheHelpIsShownThenWalkToThePlayerAndAttack()
	{
		Level("pref currentWaveNoScene1 1");
		// The huge delay stops further spawns, so Single() keeps finding the one zombie.
		Play.Do("wait 2.1", "set EnemySpawner EnemySpawner delayToSpawn_NormalZombies 1000");
		var zombie = Engine.Live<FollowScript>().Single();
		var start = zombie.transform.position;
		Play.Do("wait 1");
		Assert.Equal(start, zombie.transform.position);

		// The zombie stays put until ShownGameHelp is 1. Then it walks over 3 units toward the
		// player within a second.
		Play.Do("pref ShownGameHelp 1", "wait 1");
		Assert.True(zombie.transform.position.z < start.z - 3);
		zombie.transform.position = new Vector3(0, 0, 1.5f);
		Play.Do("wait 0.5");
		Assert.Equal("zombi_attack", zombie.GetComponent<Animation>().clip.name);
		var player = Play.Find<FPSPlayer>("FPS_Player");
		Assert.Equal(100f, player.hitPoints);
		Play.Do("wait 3.4");
		// A zombie at z = 1.5 plays its attack, and within 3.9 s it has taken 10 hit points, one
		// blow.
		Assert.Equal(90f, player.hitPoints);
	}

	[Fact]
	public void AKilledZombiePlaysItsDeathPaysTheBankAndIsCountedOnce()
	{
		Level("pref currentWaveNoScene1 1", "pref ShownGameHelp 1", "pref moneyInTheBank 50");
		Play.Do("set EnemySpawner EnemySpawner delayToSpawn_NormalZombies 1000");
		var prefabs = Play.Find<EnemySpawner>("EnemySpawner").zombies;
		var normal = ((GameObject)Object.Instantiate(prefabs[0], new Vector3(0, 0, 30), Quaternion.identity)).GetComponent<FollowScript>();
		var special = ((GameObject)Object.Instantiate(prefabs[1], new Vector3(5, 0, 30), Quaternion.identity)).GetComponent<FollowScript>();
		Play.Do("wait 0.1");
		var state = Play.Find<GameStateHandler>("GameStateHandler");
		Assert.Equal(2, state.liveZombieCount);

		// One 60-point hit does not kill a normal zombie, so the bank stays at 50.
		normal.ApplyDamage(60);
		Assert.Equal(50, PlayerPrefs.GetInt("moneyInTheBank"));
		var body = normal.gameObject;
		// Whichever later hit kills it, the normal zombie pays 100 only once (50 to 150) and
		// counts as one kill. Its FollowScript is destroyed, which is why it compares equal to
		// null, while the body stays with its box collider removed.
		normal.ApplyDamage(60);
		normal.ApplyDamage(60);
		Play.Do("wait 0.1");
		Assert.True(normal == null);
		Assert.StartsWith("zombi_death", body.GetComponent<Animation>().clip.name);
		Assert.Null(body.GetComponent<BoxCollider>());
		Assert.Equal(150, PlayerPrefs.GetInt("moneyInTheBank"));
		Assert.Equal(1, state.noOfZombiesKilled);
		Assert.Equal(1, state.liveZombieCount);

		Assert.False(Play.Active("coinEffect1"));
		// A special zombie dies from a single 100-point hit and pays 200 (150 to 350). It is
		// counted apart from normal kills.
		special.ApplyDamage(100);
		Play.Do("wait 0.1");
		Assert.Equal(350, PlayerPrefs.GetInt("moneyInTheBank"));
		Assert.Equal("zombi_death1", special.GetComponent<Animation>().clip.name);
		Assert.Equal(1, state.specialZombiesKilled);
		Assert.Equal(0, state.liveZombieCount);
	}

	[Fact]
	public void HelpPicturesComeOneAfterAnotherAndFadeAndTheShownFlagIsSaved()
	{
		Level("pref currentWaveNoScene1 1");
		Assert.True(Play.Active("HelpMove(Clone)"));
		Assert.False(Play.Active("HelpShoot(Clone)"));
		Play.Do("wait 2.3");
		// The move picture fades below 0.45 alpha by 2.3 s and gives way to the shoot picture by
		// 2.9 s.
		Assert.True(Play.Find<GUITexture>("HelpMove(Clone)").color.a < 0.45f);
		Play.Do("wait 0.6");
		Assert.False(Play.Active("HelpMove(Clone)"));
		Assert.True(Play.Active("HelpShoot(Clone)"));
		Assert.Equal(0, PlayerPrefs.GetInt("ShownGameHelp"));
		Play.Do("wait 3");
		Assert.True(Play.Active("HelpWeapons(Clone)"));
		// The shown flag is saved only once the weapons picture appears. Reloading the level then
		// skips the help.
		Assert.Equal(1, PlayerPrefs.GetInt("ShownGameHelp"));
		Play.Do("wait 3");
		Assert.False(Play.Active("HelpWeapons(Clone)"));

		Play.Do("load LevelCityDay");
		Assert.False(Play.Active("HelpMove(Clone)"));
	}

	[Fact]
	public void TheCurrentWeaponsPictureIsDrawn()
	{
		Level("pref currentWaveNoScene1 1");
		Assert.Contains("CZ_65", Engine.Drawn);
		// The picture follows currentWeapon within a frame. Index 4 is HeavyScar, and index 9
		// draws nothing at all.
		Play.Do("set FPS_Weapons PlayerWeapons currentWeapon 4", "wait 0.1");
		Assert.Contains("HeavyScar", Engine.Drawn);
		Assert.DoesNotContain("CZ_65", Engine.Drawn);
		Play.Do("set FPS_Weapons PlayerWeapons currentWeapon 9", "wait 0.1");
		Assert.Empty(Engine.Drawn);
	}

	[Fact]
	public void AMuzzleFlashBlinksUntilItsCharacterDiesAndAnEyeTurnsUntilThePlayerIsInSight()
	{
		Level("pref currentWaveNoScene1 1");
		Play.Do("wait 1.9");
		Assert.False(Play.Active("MuzzleFlash"));
		Play.Do("wait 0.7");
		Assert.True(Play.Active("MuzzleFlash"));
		// Once its character is marked dead, the muzzle flash stops blinking and stays off.
		Play.Do("set Soldier CharacterDamage isDead True", "wait 0.1", "wait 3");
		Assert.False(Play.Active("MuzzleFlash"));

		var eye = Play.Find<MyEye>("MyEye");
		Assert.True(eye.IsTargetInSight());
		float turned = eye.transform.eulerAngles.y;
		// With the player in sight, the eye has turned to a yaw between 180 and 250 and holds it
		// over the next second.
		Assert.InRange(turned, 180f, 250f);
		Play.Do("wait 1");
		Assert.Equal(turned, eye.transform.eulerAngles.y, 1);
	}

	[Fact]
	public void GuiScalingFitsTheLayoutToTheScreen()
	{
		Play.Start("MainMenu");
		Screen.width = 1920;
		Screen.height = 1200;
		Play.Do("load MainMenu");
		Assert.Equal(new Rect(0, 0, 300, 120), Play.Find<GUITexture>("Up_Strip").pixelInset);
		// A 1920 × 1200 screen gives a GUI scale of 1.5 on both axes, as 1920 / 1.5 = 1280 and
		// 1200 / 1.5 = 800. scaledRect multiplies each of x, y, width and height by it.
		Assert.Equal(1.5f, GUI.matrix.m00);
		Assert.Equal(1.5f, GUI.matrix.m11);
		Assert.Equal(new Rect(15, 30, 150, 75), ScaleController.scaledRect(10, 20, 100, 50));

		var strip = Play.Find<GUITexture>("Down_Strip");
		strip.pixelInset = new Rect(7, 7, 200, 80);
		NewMenuScript.SetToScaleController(strip);
		// SetToScaleController puts the strip back to the fixed 300 × 120 inset whatever it held
		// before.
		Assert.Equal(new Rect(0, 0, 300, 120), strip.pixelInset);
		NewMenuScript.SetToScaledRected(strip);
		// SetToScaledRected widens 300 to 450, by the same 1.5 factor.
		Assert.Equal(450f, strip.pixelInset.width, 2);
		Assert.Equal(300f, strip.pixelInset.height, 2);
	}
}
