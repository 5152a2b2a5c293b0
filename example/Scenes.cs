/*
 * Builds every scene the example can load, in code, the way a scene file would: it creates
 * objects, attaches components and fills the fields the game scripts read. Register maps each
 * scene name to a builder, and the engine runs the builder when that scene loads. The helpers
 * place objects and GUI elements by viewport fraction, where 0 to 1 spans the screen. Template
 * objects go through Engine.Prefab, which takes them out of the scene and can register them under
 * a Resources name for later loading.
 */
using System;
using System.Linq;
using UnityEngine;

/// <summary>
/// The scenes as the engine's scene files would hold them: the objects, components, tags and
/// inspector values the scripts look up or read. Art is a blank placeholder named after its use.
/// </summary>
public static class Scenes
{
	public static void Register()
	{
		Engine.RegisterScene("Menu", Menu);
		Engine.RegisterScene("GunSelection", GunShop);
		// The assignment's value is discarded; the builder makes one object whose LoadingGame gets
		// a text at the screen centre.
		Engine.RegisterScene("LoadingScene", () => Obj("LoadingGame").AddComponent<LoadingGame>()._loadingText = Text("LoadingText", 0.5f, 0.5f));
		for (int theme = 1; theme <= 3; theme++)
		{
			// This is a per-iteration copy. Each lambda runs later, at load time, and capturing
			// theme itself would give every builder the loop's final value, 4.
			int t = theme;
			// ThemeLevel gives only theme 1 the box enemies; themes 2 and 3 get the same
			// character-based enemies.
			Engine.RegisterScene("Theme" + t + "Level1", () => ThemeLevel(t));
		}
		Engine.RegisterScene("MainMenu", MainMenu);
		foreach (var level in new[] { "LevelCityDay", "LevelDesert", "LevelStadium" }) Engine.RegisterScene(level, ZombieLevel);
	}

	// ---- Building blocks ----

	static GameObject Obj(string name, float x = 0, float y = 0, float z = 0, GameObject parent = null, string tag = null)
	{
		var g = new GameObject(name);
		g.transform.position = new Vector3(x, y, z);
		if (parent != null) g.transform.parent = parent.transform;
		if (tag != null) g.tag = tag;
		return g;
	}

	/// <summary>A GUITexture placed by viewport position, sized by its pixel inset (scale 0).</summary>
	static GUITexture Tex(string name, float x, float y, float w = 100, float h = 50, GameObject parent = null)
	{
		// A y of 0.7 is 70% up the screen, and an x of 1.2 starts the element past the right edge.
		// Each texture is named after its object.
		var g = Obj(name, x, y, 0, parent);
		g.transform.localScale = Vector3.zero;
		var t = g.AddComponent<GUITexture>();
		t.texture = new Texture(name);
		t.pixelInset = new Rect(0, 0, w, h);
		return t;
	}

	static GUIText Text(string name, float x, float y, GameObject parent = null)
	{
		return Obj(name, x, y, 0, parent).AddComponent<GUIText>();
	}

	static Texture[] Art(string name, int count)
	{
		// Names are numbered from 1: Art("Skin", 3) gives Skin1, Skin2 and Skin3.
		return Enumerable.Range(1, count).Select(i => new Texture(name + i)).ToArray();
	}

	/// <summary>A page of items that slide in from the right to their place on screen.</summary>
	static ButtonAnims Page(string name, params string[] items)
	{
		var page = Obj(name);
		// Item i starts at viewport (1.2, 0.7 - 0.15i), off the right edge, and its MoveUIBase
		// target keeps that height at x 0.42, so the third item ends at (0.42, 0.4). Items are
		// children of the page, which lets Menu and ThemeLevel find them by name.
		for (int i = 0; i < items.Length; i++)
			Tex(items[i], 1.2f, 0.7f - 0.15f * i, 200, 80, page).gameObject.AddComponent<MoveUIBase>()._onScreenPos = new Vector3(0.42f, 0.7f - 0.15f * i, 0);
		return page.AddComponent<ButtonAnims>();
	}

	static void Sounds(GameObject g)
	{
		// SoundManager and its AudioSource share one object; each of the six clips carries only
		// its name.
		g.AddComponent<AudioSource>();
		var s = g.AddComponent<SoundManager>();
		s._levelFail = new AudioClip("levelFail"); s._levelWin = new AudioClip("levelWin");
		s._shoot = new AudioClip("shoot"); s._reload = new AudioClip("reload");
		s._shellFall = new AudioClip("shellFall"); s._characterFall = new AudioClip("characterFall");
	}

	// ---- Level game ----

	static void Menu()
	{
		var cam = Obj("Main Camera", tag: "MainCamera");
		cam.AddComponent<Camera>();
		cam.AddComponent<ColorValue>().blinkBlue = true;
		Obj("UnlockSetter").AddComponent<UnlockSetter>();
		Sounds(Obj("SoundManager"));
		Obj("MenuLight").AddComponent<MenuLightParticle>()._particle = Obj("LightParticle");

		var m = Obj("MenuManager").AddComponent<MenuManager>();
		m.homePage = Page("HomePage", "Play", "Settings", "Store");
		m.settingsPage = Page("SettingsPage", "LockAllGuns", "UnlockAllGuns", "SettingsHome");
		m.storePage = Page("StorePage", "StoreHome", "StoreRow");
		m.themePage = Page("ThemePage", "Theme1", "Theme2", "Theme3", "ThemeHome");
		m.loadingBg = Tex("LoadingBg", 0, 0, 1280, 800);
		m.loadingBg.enabled = false;
		m.levelSelectionBg = Tex("LevelSelectionBg", 0, 0, 1280, 800);
		m.levelSelectionBg.enabled = false;
		m.loadingBar = Tex("LoadingBar", 0.37f, 0.15f, 305, 30);
		m.loadingBox = Tex("LoadingBox", 0.37f, 0.15f, 305, 30);
		m.LoadingBar = new[] { new Texture("LoadingBarFrame"), new Texture("LoadingBarFill") };
		m.levelSelectedEffect = Tex("LevelSelectedEffect", 0.2f, 0.5f);
		m.selectedCirclePos = new[] { new Vector3(0.2f, 0.5f, 0), new Vector3(0.5f, 0.5f, 0), new Vector3(0.8f, 0.5f, 0) };
		m.levelNo = new GameObject[3];
		var levelTexts = new GUIText[3];
		for (int i = 0; i < 3; i++)
		{
			// Each ThemeNPanel holds a ThemeNLevel text, and the three texts are also passed
			// separately as _levlNumber, _levlNumber1 and _levlNumber2.
			m.levelNo[i] = Obj("Theme" + (i + 1) + "Panel");
			levelTexts[i] = Text("Theme" + (i + 1) + "Level", 0.5f, 0.4f, m.levelNo[i]);
		}
		m._levlNumber = levelTexts[0]; m._levlNumber1 = levelTexts[1]; m._levlNumber2 = levelTexts[2];
		// StoreRow is found by name among StorePage's children, so the item list given to Page
		// must keep "StoreRow"; without it Find returns null and this line throws.
		m._storeParent = m.storePage.transform.Find("StoreRow").gameObject;
		// Four store items sit at x 1.2, 1.7, 2.2 and 2.7, all right of the screen, as children of
		// StoreRow.
		for (int i = 0; i < 4; i++) Tex("StoreItem" + (i + 1), 1.2f + 0.5f * i, 0.55f, 200, 200, m._storeParent);
		m._next = Tex("StoreNext", 0.9f, 0.3f);
		m._pre = Tex("StorePrevious", 0.02f, 0.3f);
		m._loadingText = Text("LoadingDots", 0.6f, 0.2f);
		m.loading = Text("LoadingLabel", 0.5f, 0.2f);
		m.scoretext = Text("MenuScore", 0.9f, 0.95f);
	}

	/// <summary>
	/// Costs are indexed by gun, and gun 1 is free. The nine entries match the nine guns and the
	/// property and cost textures built in GunShop.
	/// </summary>
	static readonly int[] GunCosts = { 0, 5000, 10000, 15000, 20000, 30000, 40000, 50000, 60000 };

	static void GunShop()
	{
		var s = Obj("GunSelection").AddComponent<GunSelection>();
		s._gunProperties = Art("GunProperties", 9);
		s._gunCost = Art("GunCost", 9);
		s._gunPropertieTarget = Tex("GunPropertiesPanel", 0.05f, 0.3f, 400, 300);
		s._gunBuyTargetTexture = Tex("GunPrice", 0.6f, 0.1f);
		s._guns = Enumerable.Range(1, 9).Select(i => Obj("Gun" + i, 0, 0, 5)).ToArray();
		foreach (var gun in s._guns)
		{
			gun.AddComponent<GunRotate>();
			gun.SetActive(false);
		}
		s._scoreText = Text("ShopScore", 0.9f, 0.95f);
		var play = Tex("PlayButton", 1.2f, 0.1f, 150, 80);
		s._playButton = play.gameObject.AddComponent<MoveUIBase>();
		s._playButton._onScreenPos = new Vector3(0.8f, 0.1f, 0);
		// Nine zeros, one per gun. The cost table is cloned so that changes made through _guncosts
		// never reach GunCosts for the next load.
		s._unlockedGuns = new int[9];
		s._guncosts = (int[])GunCosts.Clone();
	}

	/// <summary>Fifteen levels of a theme, the player, the scope and the HUD around one GameManager.</summary>
	static void ThemeLevel(int theme)
	{
		var gmObject = Obj("GameManager");
		var gm = gmObject.AddComponent<GameManager>();
		var lm = gmObject.AddComponent<LevelManager>();
		Sounds(gmObject);

		// HUD
		gm._slider = Tex("Slider", 0.02f, 0.1f, 20, 500);
		gm._sliderBar = Tex("SliderBar", 0.02f, 0, 60, 40);
		gm._shootButton = Tex("ShootButton", 0.85f, 0.1f, 120, 120);
		gm._shootButton.enabled = false;
		gm._pause = Tex("PauseButton", 0.92f, 0.9f, 60, 60);
		gm._targetBG = Tex("TargetBg", 0.02f, 0.9f);
		gm._timerBg = Tex("TimerBg", 0.45f, 0.9f);
		gm._targetVal = Text("TargetCount", 0.05f, 0.93f);
		gm.timerVal = Text("Timer", 0.48f, 0.93f);
		gm._scopeValText = Text("ScopeValue", 0.06f, 0.85f);
		gm._reload = Text("Reload", 0.5f, 0.3f);
		gm.helpPopUp = Tex("HelpPopUp", 0.3f, 0.3f, 500, 300);
		gm.sliderMaxValue = 4;

		var details = Obj("LevelDetails");
		Tex("DetailsBg", 0.2f, 0.2f, 800, 500, details);
		gm._levelDetailsUI = details;
		gm._details = Text("Details", 0.4f, 0.75f, details);
		gm._description = Text("Description", 0.3f, 0.6f, details);
		gm._description1 = Text("Description1", 0.3f, 0.4f, details);
		gm._levelNumber = Text("LevelNumber", 0.7f, 0.75f, details);

		gm._levelFail = Obj("LevelFail");
		Tex("FailBg", 0.2f, 0.2f, 800, 500, gm._levelFail);
		Text("FailReason", 0.4f, 0.5f, gm._levelFail).gameObject.AddComponent<SetTheText>();
		gm._levelPause = Obj("LevelPause");
		Tex("PauseBg", 0.2f, 0.2f, 800, 500, gm._levelPause);

		gm._levelComplete = Page("LevelComplete", "CompleteBg", "NextMission");
		// NextMission is a child created by Page and is fetched back by name for its GUITexture.
		gm._nextMission = gm._levelComplete.transform.Find("NextMission").guiTexture;
		gm._missionReward = Text("MissionReward", 0.5f, 0.6f);
		gm._headShots = Text("HeadShots", 0.5f, 0.5f);
		gm._totalScore = Text("TotalScore", 0.5f, 0.4f);

		// The player: the aim controller turns the scope camera, which carries the gun.
		var player = Obj("Player", tag: "Player");
		var aim = Obj("CameraRotationController", parent: player);
		var control = aim.AddComponent<CameraRotationController>();
		// Aim limits are in degrees: 30 either way on Y and 60 on X, with a target field of view
		// of 30.
		control._minYAngle = -30; control._maxYAngle = 30; control._minXAngle = -60; control._maxXAngle = 60;
		control._targetFieldOfView = 30;
		var scope = Obj("ScopeCamera", parent: aim, tag: "MainCamera");
		control._targetCamera = scope.AddComponent<Camera>();
		scope.AddComponent<PinchZoom>();
		control._pointerTexture = Tex("ScopePointer", 0, 0, 1280, 800);
		control.fireEffect = Obj("FireEffect", 0, 0, 2, scope);
		control.fireEffect.SetActive(false);
		var gun = Obj("Gun", 0.3f, -0.4f, 0.5f, scope);
		control._gunAnim = gun.AddComponent<Animator>();
		gun.AddComponent<GunController>()._currentGun = gun;
		control._gun = gm._gun = gun;
		gm._gunEndPos = Obj("MuzzleHead", 0.3f, -0.3f, 1.2f, gun);
		gm._gunEndPos2 = Obj("Muzzle", 0.3f, -0.4f, 1.2f, gun);
		gm._cameraController = control;
		gm._shoot = Obj("ShootSound").AddComponent<AudioSource>();
		gm._shellFall = Obj("ShellSound").AddComponent<AudioSource>();

		gm._camerasForBulltes = new BulletCamera[2];
		for (int i = 0; i < 2; i++)
		{
			var bulletCam = Obj("BulletCamera" + i);
			bulletCam.AddComponent<Camera>();
			bulletCam.AddComponent<SmoothFollow>().maxDistance = 0.5f;
			gm._camerasForBulltes[i] = bulletCam.AddComponent<BulletCamera>();
		}
		gm._bulletPrefabs = new GameObject[9];
		gm._GunsPropertie = new Gunproperties[9];
		// One bullet prefab and one property set per gun index 0 to 8. Index i holds 3 + i bullets
		// and reloads in 2.5 + 0.25i seconds, so index 0 has 3 bullets and 2.5 s and index 8 has
		// 11 and 4.5 s; all have 30 in total.
		for (int i = 0; i < 9; i++)
		{
			var bullet = Obj("Bullet", tag: "Bullet");
			bullet.AddComponent<Bullet>();
			var box = bullet.AddComponent<BoxCollider>();
			// The bullet's 2x2x2 box is a trigger, so the engine reports its overlaps with the
			// non-trigger enemy boxes as OnTriggerEnter.
			box.isTrigger = true;
			box.size = new Vector3(2, 2, 2);
			bullet.AddComponent<TrailRenderer>();
			Obj("BulletMesh", parent: bullet).AddComponent<MeshRenderer>();
			// Prefab removes the bullet and its mesh child from the scene. Each pass builds a
			// fresh bullet, so the nine prefabs are separate objects.
			gm._bulletPrefabs[i] = Engine.Prefab(bullet);
			gm._GunsPropertie[i] = new Gunproperties { _bulletsCount = 3 + i, _totalBullets = 30, _reloadTIme = 2.5f + 0.25f * i };
		}

		// Effects
		var fire = Obj("FireLight", 0, 10, -99);
		fire.AddComponent<Light>().intensity = 0;
		fire.AddComponent<FireEffect>();
		Obj("Water", 0, 0, 20).AddComponent<MeshRenderer>().gameObject.AddComponent<WaterMovement>();
		Obj("LowrryTrigger").AddComponent<LowrryTrigger>()._lowrry = Obj("Lorry", 40, 10, 30);
		Obj("Wall", 0, 10, 200).AddComponent<BoxCollider>().size = new Vector3(400, 400, 2);
		Obj("MenuMusic", tag: "AudioSource").AddComponent<AudioSource>();
		// The fail trigger sits at (-60, 10, 0), the same coordinates given to WalkEnd, the end
		// point of the walking target in level 2 of themes 2 and 3.
		var fail = Obj("LevelFailTrigger", -60, 10, 0);
		var failBox = fail.AddComponent<BoxCollider>();
		failBox.isTrigger = true;
		failBox.size = new Vector3(10, 10, 10);
		fail.AddComponent<LevelFailTrigger>();

		// Prefabs the enemies load
		var blood = Engine.Prefab(Obj("Blood"));
		Engine.Prefab(Obj("Explosion"), "Explosion_01");
		var body1 = Obj("Theme1Body");
		body1.AddComponent<MeshRenderer>();
		Obj("head", 0, 1.5f, -1.2f, body1, "Enemy").AddComponent<BoxCollider>();
		Engine.Prefab(body1, "Theme1Character");
		Engine.Prefab(Character(), "Theme2Character");

		// Fifteen levels and player positions
		lm._levels = new GameObject[15];
		lm._playerPos = new GameObject[15];
		// For level n, multiples of 5 get two targets and the rest get one. The description has
		// three parts split by '-': theme 2, n 10 gives "Theme 2 mission 10-Eliminate 2
		// targets-Leave the others alive".
		for (int n = 1; n <= 15; n++)
		{
			var level = Obj("Level" + n, 0, 0, 50);
			var text = level.AddComponent<LevelTextandtarget>();
			text._levelTargetCount = n % 5 == 0 ? 2 : 1;
			text._levelDescriptionText = "Theme " + theme + " mission " + n + "-Eliminate " + text._levelTargetCount + " target" + (n % 5 == 0 ? "s" : "") + "-Leave the others alive";
			if (theme == 1) Theme1Enemies(level, n, blood); else Theme2Enemies(level, n, blood);
			// Levels and player positions are built inactive, and every player position is (0, 10,
			// -100).
			level.SetActive(false);
			lm._levels[n - 1] = level;
			lm._playerPos[n - 1] = Obj("PlayerPos" + n, 0, 10, -100);
			lm._playerPos[n - 1].SetActive(false);
		}
	}

	/// <summary>Theme 1: each enemy is one animated box; the character model (with its head) is loaded.</summary>
	static void Theme1Enemies(GameObject level, int n, GameObject blood)
	{
		// Every level has this first target. Levels 2 and 3 turn it to -90 degrees yaw and make it
		// walk or walk-idle; the rest choose by n mod 3: 0 idle2, 1 idle1, 2 sitting. So n 4 uses
		// idle1, n 5 sits and n 6 uses idle2.
		var target = Theme1Enemy("Target", level, 0, blood);
		if (n == 2 || n == 3) target.transform.rotation = Quaternion.Euler(0, -90, 0);
		if (n == 2) target.walk = true;
		else if (n == 3) target.walkIdle = true;
		else if (n % 3 == 0) target.idle2 = true;
		else if (n % 3 == 1) target.idle1 = true;
		else target.sitting = true;
		// Multiples of 5 (5, 10, 15) add a second target at x -30 with idle3, matching the
		// two-target count set in ThemeLevel.
		if (n % 5 == 0) Theme1Enemy("Target", level, -30, blood).idle3 = true;
		// Multiples of 4 (4, 8, 12) add an angry guard at x 12 whose EnemyScript sits. Level 12
		// also has its first target on idle2.
		if (n % 4 == 0)
		{
			var guard = Theme1Enemy("Guard", level, 12, blood);
			guard.angry = true;
			guard.GetComponent<EnemyScript>().sit = true;
		}
	}

	static EnemyChild Theme1Enemy(string name, GameObject level, float x, GameObject blood)
	{
		// Each enemy is one object tagged Enemy at (x, 10, 0). It carries EnemyScript, an
		// EnemyChild animating the enemy's own Animator, and a 2x4x2 box.
		var e = Obj(name, x, 10, 0, level, "Enemy");
		e.AddComponent<EnemyScript>().BloodEffect = blood;
		var child = e.AddComponent<EnemyChild>();
		child.animObj = e.AddComponent<Animator>();
		e.AddComponent<BoxCollider>().size = new Vector3(2, 4, 2);
		return child;
	}

	/// <summary>Themes 2 and 3: an EnemyScript root that loads a dressed character with body parts.</summary>
	static void Theme2Enemies(GameObject level, int n, GameObject blood)
	{
		// These roots carry no tag and no collider; the Enemy tag and the boxes belong to the body
		// parts of the Theme2Character prefab.
		var target = Obj("Target", 0, 10, 0, level).AddComponent<EnemyScript>();
		target.BloodEffect = blood;
		// Only level 2 walks, toward WalkEnd; levels divisible by 3 sit, and the others keep
		// EnemyScript's defaults.
		if (n == 2) { target.walk = true; target._endPoint = Obj("WalkEnd", -60, 10, 0, level).transform; }
		else if (n % 3 == 0) target.sit = true;
		if (n % 5 == 0) Obj("Target", -30, 10, 0, level).AddComponent<EnemyScript>().BloodEffect = blood;
		if (n % 4 == 0) Obj("Civilian", 8, 10, 0, level).AddComponent<EnemyScript>().BloodEffect = blood;
	}

	static GameObject Character()
	{
		var c = Obj("Theme2Body");
		c.AddComponent<Animator>();
		var dress = c.AddComponent<RandomizeCharacter>();
		dress._textures = Art("Skin", 3);
		dress._coatTextures = Art("Coat", 2);
		dress.coat = true;
		// Each tuple is a name, a height and a box size: Body at y 0 with a 3-unit box, and head
		// at y 2 with a 1-unit box. Both parts are tagged Enemy and get EnemyChild, a box and a
		// Rigidbody.
		foreach (var part in new[] { ("Body", 0f, 3f), ("head", 2f, 1f) })
		{
			var p = Obj(part.Item1, 0, part.Item2, 0, c, "Enemy");
			p.AddComponent<EnemyChild>();
			p.AddComponent<BoxCollider>().size = Vector3.one * part.Item3;
			p.AddComponent<Rigidbody>();
		}
		// Body is found by name under the model, so the tuple above must keep "Body".
		dress._mat = c.transform.Find("Body").gameObject.AddComponent<SkinnedMeshRenderer>();
		dress._coat = Obj("CoatMesh", parent: c).AddComponent<MeshRenderer>();
		dress.cap1Obj = Obj("Cap1", parent: c);
		dress.cap2Obj = Obj("Cap2", parent: c);
		dress.coatObj = dress._coat.gameObject;
		return c;
	}

	// ---- Zombie game ----

	static readonly string[] TitleParts = { "Title_1", "Missions_Btn", "Upgrade_Btn", "Upgrade_Bg", "Up_Strip", "Down_Strip",
		"Moregames_Btn", "Settings_Btn", "Weapons_Btn", "Plus_Btn", "Plus_Base", "Back_Btn", "GetCoins_Btn", "HealthBar_Front", "HealthBar_Back" };

	static void MainMenu()
	{
		// Parts fill a grid three wide. The column is i mod 3, at x 0.05, 0.35 or 0.65, and the
		// row is i / 3, stepping y by 0.16 from 0.1, so Settings_Btn at index 7 lands at (0.35,
		// 0.42).
		for (int i = 0; i < TitleParts.Length; i++)
			Tex(TitleParts[i], 0.05f + 0.3f * (i % 3), 0.1f + 0.16f * (i / 3), 200, 80);
		var page = Obj("MenuPage").AddComponent<MenuPage>();
		page.buttonSound = new AudioClip("button");
	}

	static void ZombieLevel()
	{
		var state = Obj("GameStateHandler").AddComponent<GameStateHandler>();
		state.scene1Waves = new[] { 5, 8, 10, 12, 15, 18, 20, 25, 30, 35 };
		var spawner = Obj("EnemySpawner").AddComponent<EnemySpawner>();
		spawner.delayToSpawn_NormalZombies = 2;
		// The normal zombie gets a null tag and stays untagged; the special one is tagged
		// SpecialZombies. Zombie returns both as prefabs, outside the scene.
		spawner.zombies = new[] { Zombie("Zombie", null), Zombie("SpecialZombie", "SpecialZombies") };
		for (int i = 0; i < 3; i++) Obj("SpawnPoint" + i, -20 + 20 * i, 0, 40, tag: "Spawn_Points");

		var player = Obj("FPS_Player", tag: "Player");
		player.AddComponent<FPSPlayer>();
		player.AddComponent<MeshRenderer>();
		var cam = Obj("FPS_Camera", 0, 1.6f, 0, player, "MainCamera");
		cam.AddComponent<Camera>();
		var coins = Obj("coinEffect1", 0, 1.6f, 1, cam);
		coins.AddComponent<PointController>();
		coins.SetActive(false);
		Obj("FPS_Weapons", 0, 1.4f, 0.5f, cam).AddComponent<PlayerWeapons>();
		var weapons = Obj("UIGuns").AddComponent<UIGunsScript>();
		weapons.CZ_65 = new Texture("CZ_65"); weapons.MP6K = new Texture("MP6K"); weapons.Wader = new Texture("Wader");
		weapons.G_36 = new Texture("G_36"); weapons.HeavyScar = new Texture("HeavyScar"); weapons.AR_57 = new Texture("AR_57");
		weapons.AKG_468 = new Texture("AKG_468"); weapons.Hamr_69 = new Texture("Hamr_69"); weapons.M4_A1 = new Texture("M4_A1");

		var help = Obj("InGameHelp").AddComponent<NewInGameHelp>();
		// Each help picture is built at y 0.2, 0.4 or 0.6 and gets FadeMeOut with stayTime 2. It
		// then becomes a prefab, so none of the pictures stays in the scene.
		help.buttonHelp = new[] { "HelpMove", "HelpShoot", "HelpWeapons" }.Select((name, i) =>
		{
			var picture = Tex(name, 0.3f, 0.2f + 0.2f * i, 400, 100).gameObject;
			picture.AddComponent<FadeMeOut>().stayTime = 2;
			return Engine.Prefab(picture);
		}).ToArray();

		var soldier = Obj("Soldier", 10, 0, 30);
		soldier.AddComponent<CharacterDamage>();
		Obj("MuzzleFlash", 10, 1.5f, 29, soldier).AddComponent<MuzzleFlash>();
		var eye = Obj("MyEye", 0, 1.6f, 20);
		eye.AddComponent<Camera>();
		eye.AddComponent<MyEye>();
	}

	static GameObject Zombie(string name, string tag)
	{
		var z = Obj(name, tag: tag);
		var follow = z.AddComponent<FollowScript>();
		follow.walkAnimations = new[] { "zombi_walk", "zombi_run" };
		follow.attackAnimations = new[] { "zombi_attack" };
		follow.attackSounds = new[] { new AudioClip("attack") };
		follow.dieSounds = new[] { new AudioClip("die") };
		follow.walkSounds = new[] { new AudioClip("walk") };
		follow.distanceFromTarget = 2;
		z.AddComponent<UnityEngine.NavMeshAgent>().speed = 3.5f;
		z.AddComponent<Animation>().clip = new AnimationClip("zombi_idle");
		z.AddComponent<AudioSource>();
		z.AddComponent<BoxCollider>().size = new Vector3(1, 2, 1);
		return Engine.Prefab(z);
	}
}
