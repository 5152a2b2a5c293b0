/*
 * Runs a main menu built from GUITexture objects found by name. Start caches each one's scene
 * position, moves most of them one unit away, and has iTween glide them back with staggered
 * delays. Start also records this scene as the previous screen, counts visits, reads the saved
 * coins, fills in missing unlock defaults and resets saved health to 100. Each mouse press in
 * Update is hit-tested against the buttons. A hit plays a click, stores the target scene in
 * loadLevelName, and starts a scale tween whose completion callback RequestToLoadLevel loads that
 * scene.
 */
using UnityEngine;

public class MenuPage : MonoBehaviour
{
	/// <summary>
	/// Static, so it keeps counting across scene loads; this file only increments it.
	/// </summary>
	public static int showedtimes = 0; 
	private GUITexture title1;
	private GUITexture Missions_Btn;
	private GUITexture Moregames_Btn;
	private GUITexture Weapons_Btn;
	private GUITexture Settings_Btn;
	private GUITexture Plus_Btn;
	private GUITexture Plus_Base;
	private GUITexture Back_Btn;
	private GUITexture GetCoins_Btn;
	private GUITexture Upgrade_Btn;
	public float x1,x2;
	private GUITexture HealthBar_Front;
	private GUITexture HealthBar_Back;
	private GUITexture Upgrade_Bg;
	private GUITexture Up_Strip;
	private GUITexture Down_Strip;
	private GUITexture google;
	private GUITexture rateUs;
	private GUITexture menupath, dummymenu;
	private GUITexture TxtThree;
	private GUITexture bloodTitlePage;

	/// <summary>
	/// Positions as placed in the scene, captured before the offsets in Start; the intro tweens
	/// move each button back to these.
	/// </summary>
	private Vector3 _settingsPos;
	private Vector3 _morePos;
	private Vector3 _Title_Pos;
	private Vector3 _Weapons_Pos;
	private Vector3 _Missions_Pos;
	private Vector3 _back_Pos;
	private Vector3 _plusBase_Pos;
	private Vector3 _plus_Pos;
	private Vector3 _UpgradeBg_Pos;
	private Vector3 _Upgrade_Btn_Pos;
	private Vector3 _GetCoins_Btn_Pos;
	
	/// <summary>
	/// Written by SetToActiveButton and read later by RequestToLoadLevel; if one press hits several
	/// buttons, the last one checked in MovingControls wins.
	/// </summary>
	private string loadLevelName = string.Empty;
	/// <summary>
	/// Read once in Start, so OnGUI shows the total as it was when the menu loaded.
	/// </summary>
	private int moneyInTheBank;
	
	public GUIStyle guiStyleTextForMoney;
	public AudioClip buttonSound;

	void Awake()
	{
	}

	
	void Start () 
	{
		GameEnums.prevScreen = Application.loadedLevelName;
		showedtimes++;
		// PlayerPrefs.GetInt gives 0 when the key has never been saved.
		moneyInTheBank = PlayerPrefs.GetInt (GameEnums.moneyInTheBank);
		// GameObject.Find returns null for a missing name, so each lookup here throws if the scene
		// lacks that object.
		title1 = GameObject.Find ("Title_1").guiTexture;
		_Title_Pos = title1.transform.position;
		SetToScaleController (title1);
		
		Missions_Btn = GameObject.Find ("Missions_Btn").guiTexture;
		_Missions_Pos = Missions_Btn.transform.position;
		// GUITexture positions are in viewport units, so a shift of 1 puts the button a full
		// screen below its spot; other buttons are pushed right, left or up the same way.
		Missions_Btn.transform.position = new Vector3 (_Missions_Pos.x, _Missions_Pos.y - 1f, _Missions_Pos.z);
		SetToScaleController (Missions_Btn);
		
		Upgrade_Btn = GameObject.Find ("Upgrade_Btn").guiTexture;
		_Upgrade_Btn_Pos = Upgrade_Btn.transform.position;
		Upgrade_Btn.transform.position = new Vector3 (_Upgrade_Btn_Pos.x + 1f, _Upgrade_Btn_Pos.y, _Upgrade_Btn_Pos.z);
		SetToScaleController (Upgrade_Btn);
		
		Upgrade_Bg = GameObject.Find ("Upgrade_Bg").guiTexture;
		_UpgradeBg_Pos = Upgrade_Bg.transform.position;
		Upgrade_Bg.transform.position = new Vector3 (_UpgradeBg_Pos.x + 1f, _UpgradeBg_Pos.y, _UpgradeBg_Pos.z);
		SetToScaleController (Upgrade_Bg);
		
		// The strips and health bars are only scaled, not animated.
		Up_Strip = GameObject.Find ("Up_Strip").guiTexture;
		SetToScaleController (Up_Strip);
		
		Down_Strip = GameObject.Find ("Down_Strip").guiTexture;
		SetToScaleController (Down_Strip);
		
		Moregames_Btn = GameObject.Find ("Moregames_Btn").guiTexture;
		_morePos = Moregames_Btn.transform.position;
		SetToScaleController (Moregames_Btn);
		Moregames_Btn.transform.position = new Vector3(Moregames_Btn.transform.position.x-1, Moregames_Btn.transform.position.y, Moregames_Btn.transform.position.z);
		
		Settings_Btn = GameObject.Find ("Settings_Btn").guiTexture;
		SetToScaleController (Settings_Btn);
		// SetToScaleController changes only pixelInset, so calling it before capturing the
		// position does not change the saved position.
		_settingsPos = Settings_Btn.transform.position;
		Settings_Btn.transform.position = new Vector3(Settings_Btn.transform.position.x - 1, Settings_Btn.transform.position.y, Settings_Btn.transform.position.z);
		
		Weapons_Btn = GameObject.Find ("Weapons_Btn").guiTexture;
		_Weapons_Pos = Weapons_Btn.transform.position;
		Weapons_Btn.transform.position = new Vector3 (_Weapons_Pos.x, _Weapons_Pos.y - 1f, _Weapons_Pos.z);
		SetToScaleController (Weapons_Btn);
		
		Plus_Btn = GameObject.Find ("Plus_Btn").guiTexture;
		_plus_Pos = Plus_Btn.transform.position;
		Plus_Btn.transform.position = new Vector3 (_plus_Pos.x, _plus_Pos.y + 1f, _plus_Pos.z);
		SetToScaleController (Plus_Btn);
		
		Plus_Base = GameObject.Find ("Plus_Base").guiTexture;
		_plusBase_Pos = Plus_Base.transform.position;
		Plus_Base.transform.position = new Vector3 (_plusBase_Pos.x, _plusBase_Pos.y + 1f, _plusBase_Pos.z);
		SetToScaleController (Plus_Base);
		
		Back_Btn = GameObject.Find ("Back_Btn").guiTexture;
		_back_Pos = Back_Btn.transform.position;
		Back_Btn.transform.position = new Vector3 (_back_Pos.x, _back_Pos.y + 1, _back_Pos.z);
		SetToScaleController (Back_Btn);
		
		GetCoins_Btn = GameObject.Find ("GetCoins_Btn").guiTexture;
		_GetCoins_Btn_Pos = GetCoins_Btn.transform.position;
		GetCoins_Btn.transform.position = new Vector3 (_GetCoins_Btn_Pos.x + 1f, _GetCoins_Btn_Pos.y, _GetCoins_Btn_Pos.z);
		SetToScaleController (GetCoins_Btn);

		HealthBar_Front = GameObject.Find ("HealthBar_Front").guiTexture;	
		SetToScaleController (HealthBar_Front);						
		
		HealthBar_Back = GameObject.Find ("HealthBar_Back").guiTexture;
		SetToScaleController (HealthBar_Back);
		
		//animaction
		iTween.MoveTo (Moregames_Btn.gameObject, iTween.Hash ("x", _morePos.x, "y", _morePos.y, "time", 0.5f, "delay", 0.9f, "easetype", "easeOutQuint"));
		iTween.MoveTo (Settings_Btn.gameObject, iTween.Hash ("x", _settingsPos.x, "y", _settingsPos.y, "time", 0.5f, "delay", 1.1f, "easetype", "easeOutQuint"));
		iTween.FadeTo (title1.gameObject, iTween.Hash ("alpha", 0.5f, "time", 0.09f, "delay", 0.2f, "easetype", "easeInQuad"));
		iTween.ScaleTo (title1.gameObject, iTween.Hash ("x", 0, "y", 0, "time", 0.2f, "delay", 0.2f, "easetype", "easeOutBounce"));
		
		iTween.MoveTo (Missions_Btn.gameObject, iTween.Hash ("x", _Missions_Pos.x, "y", _Missions_Pos.y, "time", 0.7f, "delay", 0.5f, "easetype", "easeInOutQuint"));
		iTween.MoveTo (Weapons_Btn.gameObject, iTween.Hash ("x", _Weapons_Pos.x, "y", _Weapons_Pos.y, "time", 0.5f, "delay", 0.5f, "easetype", "easeInOutQuint"));
		iTween.MoveTo (Upgrade_Bg.gameObject, iTween.Hash ("x", _UpgradeBg_Pos.x, "y", _UpgradeBg_Pos.y, "time", 0.5f, "delay", 0.5f, "easetype", "easeInOutQuint"));
		iTween.MoveTo (Upgrade_Btn.gameObject, iTween.Hash ("x", _Upgrade_Btn_Pos.x, "y", _Upgrade_Btn_Pos.y, "time", 0.5f, "delay", 0.7f, "easetype", "easeInOutQuint"));
		iTween.MoveTo (GetCoins_Btn.gameObject, iTween.Hash ("x", _GetCoins_Btn_Pos.x, "y", _GetCoins_Btn_Pos.y, "time", 0.5f, "delay", 0.9f, "easetype", "easeInOutQuint"));
		
		iTween.MoveTo (Back_Btn.gameObject, iTween.Hash ("x", _back_Pos.x, "y", _back_Pos.y, "time", .5f, "delay", .9f, "easetype", "easeOutQuint"));
		iTween.MoveTo (Plus_Btn.gameObject, iTween.Hash ("x", _plus_Pos.x, "y", _plus_Pos.y, "time", .5f, "delay", .9f, "easetype", "easeOutQuint"));
		iTween.MoveTo (Plus_Base.gameObject, iTween.Hash ("x", _plusBase_Pos.x, "y", _plusBase_Pos.y, "time", .5f, "delay", .9f, "easetype", "easeOutQuint"));
		
		// Defaults are written only when the key is absent, so saved progress is kept.
		if(!PlayerPrefs.HasKey(GameEnums.TotalUnlockedEnvironments))
		{
			PlayerPrefs.SetInt(GameEnums.TotalUnlockedEnvironments, 1);
		}

		if(!PlayerPrefs.HasKey(GameEnums.unlockdGuns))
		{
			PlayerPrefs.SetInt(GameEnums.unlockdGuns, 10);
		}

		// Health is reset on every visit to this menu, not only on the first.
		PlayerPrefs.SetFloat (GameEnums.playerHealth, 100f);
	}
	
	void Update () 
	{
		// Fires only in the frame the primary button goes down; mousePosition is in screen pixels,
		// the same space as GetScreenRect.
		if(Input.GetMouseButtonDown(0))
		{
			MovingControls(Input.mousePosition);
		}
	}
	
	/// <summary>
	/// The checks are separate ifs with no else, so overlapping rects trigger more than one button.
	/// Only Missions also requires its object to be active.
	/// </summary>
	private void MovingControls(Vector2 position)
	{
		if(Settings_Btn.GetScreenRect().Contains(position))
		{
			SetToActiveButton(Settings_Btn.gameObject, "SettingPage");
		}
		if(Missions_Btn.GetScreenRect().Contains(position) && Missions_Btn.gameObject.activeInHierarchy)
		{
			SetToActiveButton(Missions_Btn.gameObject, "LevelSelectPage");
		}
		if(Plus_Btn.GetScreenRect().Contains(position))
		{
			SetToActiveButton(Plus_Btn.gameObject, "Store");
		}
		if(Moregames_Btn.GetScreenRect().Contains(position))
		{
			// Unlike the others, this skips the click sound and the scene change.
			PromiseAdsManager.Instance.ShowMoreGamesNew();
		}
		if(Upgrade_Btn.GetScreenRect().Contains(position))
		{
			SetToActiveButton(Upgrade_Btn.gameObject, "UpgradePage");
		}
		if(Weapons_Btn.GetScreenRect().Contains(position))
		{
			SetToActiveButton(Weapons_Btn.gameObject, "UpgradePage");
		}
		if(Back_Btn.GetScreenRect().Contains(position))
		{
			SetToActiveButton(Back_Btn.gameObject, "TitlePage");
		}
	
	}
	private void SetToScaleController(GUITexture guiObject)
	{
		// Keeps the inset's width and height, passes them through ScaleController.scaledRect and
		// sets the inset offset to 0,0.
		guiObject.pixelInset = ScaleController.scaledRect(0, 0, guiObject.pixelInset.width, guiObject.pixelInset.height);
	}
	private void SetToActiveButton(GameObject gObject, string loadLevel)
	{
		AudioSource.PlayClipAtPoint(buttonSound, transform.position, 0.25f);
		loadLevelName = loadLevel;
		// Two-step press: from 0.1 s to 0.2 s it shrinks slightly, then from 0.2 s to 0.3 s it
		// returns to scale 0. The second tween's completion calls RequestToLoadLevel on this
		// object, so the scene loads about 0.3 s after the press.
		iTween.ScaleTo(gObject, iTween.Hash("x", -0.02f, "y", -0.02f, "time", 0.1f, "delay", 0.1f, "easetype", "easeInOutQuart"));
		iTween.ScaleTo(gObject, iTween.Hash("x", 0, "y", 0, "time", 0.1f, "delay", 0.2f, "easetype", "easeInOutQuart", "onComplete", "RequestToLoadLevel", "onCompleteTarget", this.gameObject));
	}
	
	void RequestToLoadLevel()
	{
		Application.LoadLevel (loadLevelName);
	}
	void OnGUI()
	{
		ScaleController.setGUIScale();
		// A lower depth draws on top of OnGUI calls with higher depth values.
		GUI.depth = -2;
		
		// The rect is in the coordinates set by ScaleController.setGUIScale just above.
		GUI.Label (new Rect (1090.44f, 40.96f, 200, 200), moneyInTheBank.ToString (), guiStyleTextForMoney);
	}
}
