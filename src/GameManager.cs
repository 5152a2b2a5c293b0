/*
 * Runs one sniper level. Start loads the level and player spot for the current theme, freezes time
 * and hides the controls until OFFLevelDetails or offHelpPopUp sets the gun idle. Each frame,
 * Update drags the zoom slider through Shoot, keeps the zoom in step with the slider, and fires
 * BulletShoot on a press. A shot moves _state from idle to shooting. An empty magazine leads
 * through Reload to AfterReload and back to idle. LevelWin and LevelFail end the level, and after
 * either one SetPlayAreaUI does nothing.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class GameManager : MonoBehaviour {
	
	//public references
	public static GameManager _manager;
	/// <summary>
	/// Gates input: Update fires and Shoot moves the slider only while this is idle; shooting
	/// covers the intro, a shot in progress and the end of the level, and reloading lasts from
	/// Reload to AfterReload.
	/// </summary>
	public GunStateProp _state;

	public GameObject  _gun;
	public GameObject _gunEndPos;
	public GameObject _gunEndPos2;
	public GameObject _player;
	public GameObject _levelDetailsUI;
	public GameObject  _levelFail;
	public GameObject _levelPause;
	public GameObject[] _bulletPrefabs;
	public Bullet _currentBullet;

	public CameraRotationController _cameraController;
	/// <summary>
	/// Turned off in Start; SetBulletCamera always activates index 1, so the array needs at least
	/// two entries.
	/// </summary>
	public BulletCamera[] _camerasForBulltes;
	public int selectedCam;

	public bool zoomMode = true;
	public bool forMobile;
	public bool acclometer;
	float _downTime;
	/// <summary>
	/// Running value shared by the three score-counter coroutines; each resets it to 0 when done,
	/// so they must run one after another, as the chain started in LevelWin does.
	/// </summary>
	float tempScoreVAl = 0;

	public bool slideBarTouch;

	public bool levelWin;
	public bool levelFail;
	
	//GUI Textures
	public GUITexture _zoomButton;
	public GUITexture _accelButton;
	public GUITexture _sliderBar;
	public GUITexture _slider;
	public GUITexture _shootButton;
	public GUITexture _pause;
	public GUITexture _nextMission;
	public GUITexture _targetBG;
	public GUITexture helpPopUp;
	public GUITexture _timerBg;

	public List<EnemyScript> _enemys;
	public LevelManager _levelManager;
	
	//GUI texts
	public GUIText _details;
	public GUIText _description;
	public GUIText _description1;
	public GUIText _levelNumber;
	public GUIText _totalScore;
	public GUIText _headShots;
	public GUIText _missionReward;
	public GUIText _scopeValText;
	public Gunproperties[] _GunsPropertie;
	public ButtonAnims _levelComplete;

	string _scopeText;
	
	bool levelPaused;
	
	float prevTimeScale;
	/// <summary>
	/// A float, so LevelWin and the counters multiply it directly and truncate with an int cast.
	/// </summary>
	float headShotCount;
	/// <summary>
	/// Rounds left in the magazine; filled from the selected gun's _bulletsCount in Start and
	/// AfterReload, and decremented on each raycast hit.
	/// </summary>
	float bulletsCount;
	/// <summary>
	/// Slider position saved by Reload and put back by AfterReload.
	/// </summary>
	float tempSliderVal;
	
	public float sliderMinHeight;
	public float sliderMaxHeight;
	public float sliderMaxValue;
	public int tempLevelNumber=0;

	public GameObject _spotLights;
	public GameObject _normalLights;

	public Texture _scope1;
	public Texture _scope2;
	
	public GUIText _targetVal;
	public GUIText _reload;
	public GUIText timerVal;

	public AudioSource _shellFall;
	public AudioSource _shoot;


	/// <summary>
	/// Forces mobile input, overwriting the inspector value, and publishes it through
	/// StaticVariables, which GunRotate reads.
	/// </summary>
	void OnEnable(){
		
		if(_manager == null){
			
			_manager = this;
		}
		forMobile = true;
		StaticVariables.forMobile = forMobile;

	}
	
	void OnDisable(){
		
		if(_manager != null){
			
			_manager = null;
		}
	}
	void SetToRateIt(int lvlNumber)
	{
		Debug.Log (lvlNumber);
		switch(lvlNumber)
		{
			case 2:
			case 5:
			case 7:
			break;
		}
	}
	
	// Use this for initialization
	void Start () {
		PromiseAdsManager.Instance.ShowAd (GameState.GAME_PLAY);

		// The key is created on the first run, so GameStatus is 0 then and 1 on later runs;
		// OFFLevelDetails shows the help pop-up only when it is 0.
		if(PlayerPrefs.HasKey("GameStatus"))
		{
			PlayerPrefs.SetInt("GameStatus",1);
		}else{
			PlayerPrefs.SetInt("GameStatus",0);
		}
		
		helpPopUp.gameObject.SetActive(false);
		_reload.text = string.Empty;

		Screen.lockCursor = true;
		if(StaticVariables._levelNumber==0){
			StaticVariables._levelNumber =1;
		}
		
		_player = GameObject.FindGameObjectWithTag("Player");

		_levelManager = this.GetComponent<LevelManager>();

		// Each theme keeps its own 1-based level counter, while levels and player spots are looked
		// up by zero-based index, so level 3 uses index 2.
		if(StaticVariables.ThemeName == "Theme1"){

			_levelManager.SetLevel(StaticVariables._levelNumber-1);
			SetPlayerCamera(StaticVariables._levelNumber-1);

			float rotateVal = Random.Range(0,10);
		}else if(StaticVariables.ThemeName == "Theme2"){
			
			_levelManager.SetLevel(StaticVariables._levelNumber1-1);	
			SetPlayerCamera(StaticVariables._levelNumber1-1);
		}else{
		
			_levelManager.SetLevel(StaticVariables._levelNumber2-1);
			SetPlayerCamera(StaticVariables._levelNumber2-1);
		}

		SetToRateIt(StaticVariables._levelNumber1);
		SetToRateIt(StaticVariables._levelNumber2);

		for(int i=0;i<_camerasForBulltes.Length;i++){

			_camerasForBulltes[i].gameObject.SetActive(false);
		}

		zoomMode = true;

		if(StaticVariables.ThemeName == "Theme1"){
		
			_levelNumber.text = StaticVariables._levelNumber +"/15";
		}else if(StaticVariables.ThemeName == "Theme2"){
			
			_levelNumber.text = StaticVariables._levelNumber1 +"/15";
		}else{
			
			_levelNumber.text = StaticVariables._levelNumber2 +"/15";
		}

		_details.text ="TARGET";

		SetPlayAreaUI(false);
		// Time stays frozen and _state stays shooting until the details panel is dismissed.
		Time.timeScale = 0;

		_state = GunStateProp.shooting;
		
		_levelPause.SetActive(false);
		_levelFail.SetActive(false);

		// Slider travel in screen pixels: on an 800-pixel-high screen, 150 to 600.
		sliderMinHeight = Screen.height * 0.1875f;
		sliderMaxHeight = Screen.height * 0.75f;

		StaticVariables._sliderValue = sliderMinHeight;

		headShotCount = 0;
		levelWin = false;
		levelFail = false;
		bulletsCount = _GunsPropertie[StaticVariables._selectedGunNumber]._bulletsCount;

	}
	
	// Update is called once per frame
	void Update () {

		// The timer shows only after the details panel has enabled the shoot button, and it is
		// blanked after a win or fail.
		if(_shootButton.enabled)
		{
			if(!_manager.levelFail&&!_manager.levelWin){
				timerVal.text = EnemyScript.tempTime.ToString();
			}else{
				timerVal.text =string.Empty;
			}
		}

		Shoot();

		// ZoomClicked is called whenever zoomMode disagrees with the slider: above minimum plus 5
		// pixels counts as zoomed, and at or below counts as not. If ZoomClicked leaves zoomMode
		// unchanged, the call repeats every frame.
		if(StaticVariables._sliderValue > sliderMinHeight+5 && !zoomMode){
			_cameraController.ZoomClicked();
		}else if(StaticVariables._sliderValue <= sliderMinHeight+5 && zoomMode){
			_cameraController.ZoomClicked();
		}

		// Maps slider height linearly onto 0..sliderMaxValue: with the 800-pixel example and a
		// sliderMaxValue of 8, a slider at 375 gives 225 / 450 * 8 = 4, shown as "4 X".
		float sliderVal = (StaticVariables._sliderValue - sliderMinHeight)/(sliderMaxHeight - sliderMinHeight)*sliderMaxValue;

		_scopeText = System.Math.Round(sliderVal,2).ToString()+" X";

		if(Input.GetKeyDown(KeyCode.A)){
			
			Screen.lockCursor = true;
		}

		// A mouse-button-0 press, or a touch that Unity reports as one, fires a shot, including
		// presses on the slider, but only while the gun is idle and the level is neither paused
		// nor failed.
		if(Input.GetMouseButtonDown(0) && _state == GunStateProp.idle && !levelPaused && !levelFail){
			
			BulletShoot();
		}
	}
	
	/// <summary>
	/// A drag starts only when a press or touch lands on the slider bar, and it stops on release,
	/// so presses elsewhere never move the scope.
	/// </summary>
	void Shoot(){
		
		if((_state != GunStateProp.shooting)&&(_manager._state!=GunStateProp.reloading)){
			//Mouse Inputs
			if(!forMobile){
				
				if(Input.GetMouseButtonDown(0) && _sliderBar.HitTest(Input.mousePosition)){
					
					slideBarTouch = true;
					
				}
				
				if(Input.GetMouseButton(0)){
					
					Debug.Log(_state);
					
					if(slideBarTouch && (_state!=GunStateProp.reloading)){
						
						_scopeValText.text = _scopeText;
						
						Vector2 _touchPosition = Camera.main.ScreenToViewportPoint(Input.mousePosition);
						
						Rect newxtPos = _sliderBar.pixelInset;
						
						StaticVariables._sliderValue = Mathf.Clamp(Input.mousePosition.y , sliderMinHeight,sliderMaxHeight);
						
						// Puts the bar at Screen.height/10 at the minimum and scales from there:
						// on an 800-pixel screen, 150 gives 150 - 70 * 1 = 80 and 600 gives 600 -
						// 70 * 4 = 320. Screen.height/10 is integer division.
						newxtPos.y = StaticVariables._sliderValue - (sliderMinHeight-Screen.height/10)*(StaticVariables._sliderValue/sliderMinHeight);
						
						_sliderBar.pixelInset = newxtPos;
						
					}
				}
				
				if(Input.GetMouseButtonUp(0)){
					
					slideBarTouch = false;
				}
				
				//Mouse Inputs end
			}else{
				
				//Mobile inputs
				if(Input.touchCount == 1 && (_state!=GunStateProp.reloading)){
					
					Touch _touch = Input.GetTouch(0);
					
					if(_touch.phase == TouchPhase.Began){
						
						_downTime = Time.time;
						
						if(_sliderBar.HitTest(_touch.position)){
							
							slideBarTouch = true;
						}
					}
					
					if((_touch.phase == TouchPhase.Stationary || _touch.phase == TouchPhase.Moved)){
						
						if(slideBarTouch){
							
							_scopeValText.text = _scopeText;
							
							Vector2 _touchPosition = Camera.main.ScreenToViewportPoint(_touch.position);
							
							Rect newxtPos = _sliderBar.pixelInset;
							
							StaticVariables._sliderValue = Mathf.Clamp(_touch.position.y , sliderMinHeight,sliderMaxHeight);
							
							newxtPos.y = StaticVariables._sliderValue - (sliderMinHeight-Screen.height/10)*(StaticVariables._sliderValue/sliderMinHeight);
							
							_sliderBar.pixelInset = newxtPos;
						}
					}
					
					if(_touch.phase == TouchPhase.Ended){
						
						slideBarTouch = false;
						
						StaticVariables._sliderValue = Mathf.Clamp(StaticVariables._sliderValue,sliderMinHeight,sliderMaxHeight);
						
						
					}
					
				}else{
					slideBarTouch = false;
					
				}
				
				//Mobile Inputs end
			}
		}
		
	}

	public void BulletShoot(){

		RaycastHit _hit;

		// Casts along the aiming camera's forward ray up to 10000 units; if nothing is hit, no
		// round is used and nothing happens.
		if(Physics.Raycast(_cameraController._targetCamera.transform.position,_cameraController._targetCamera.transform.forward,out _hit , 10000f)){

			bool headShot = false;
			// Decremented first so the empty checks below see the new count.
			bulletsCount--;

			Vector3 _pos=Vector3.zero;

			_state = GunStateProp.shooting;

			// Head hits spawn the bullet at _gunEndPos, anything else at _gunEndPos2; either way
			// the bullet targets the ray's hit point.
			if(_hit.transform.tag == "Enemy" && _hit.transform.name == "head"){
					_pos = _gunEndPos.transform.position;
			}else{
				_pos = _gunEndPos2.transform.position;
			}
			
			_gun.GetComponent<Animator>().SetTrigger("Shoot");

			GameObject _currentBulletObj =(GameObject) Instantiate(_bulletPrefabs[StaticVariables._selectedGunNumber],_pos,Quaternion.identity);
			
			_currentBullet = _currentBulletObj.GetComponent<Bullet>();
			_currentBullet.target = _hit.point;

			if(_hit.transform.tag == "Enemy"){

				// This branch has no empty-magazine check of its own, unlike the body and miss
				// branches.
				if(_hit.transform.name == "head"){
					
					_shoot.pitch = 0.4f;
					_shoot.Play();
					headShot = true;
					headShotCount++;
					_currentBullet.Shoot(_hit.point,3000,false);
				}else{
					_shoot.pitch = 1f;
					_shoot.Play();
					_shellFall.pitch =1f;
					_shellFall.Play();
					_currentBullet.Shoot(_hit.point,3000,true);

					// Setting reloading at once blocks input during the one-second wait before
					// Reload.
					if(bulletsCount==0 && _state != GunStateProp.reloading){
						
						_state = GunStateProp.reloading;
						
						Invoke("Reload",1);
					}
				}

					// The struck enemy part is told whether it was a head shot.
					if(_hit.transform.GetComponent<EnemyChild>()!=null){
						
						_hit.transform.GetComponent<EnemyChild>().BulletHit(headShot);
					}

			}else{
				
				_shoot.pitch =1f;
				_shoot.Play();
				_shellFall.pitch =1f;
				_shellFall.Play();
				_currentBullet.Shoot(_hit.point,3000,true);
				
				// After returns the gun to idle one second after a miss.
				Invoke("After",1);

				if(bulletsCount==0  && _state != GunStateProp.reloading){
					
					_state = GunStateProp.reloading;
					
					Invoke("Reload",1);
				}
			}
			
			float camY = Camera.main.transform.position.y;
			// Recoil: iTween.MoveFrom puts the camera 4 units higher and moves it linearly back to
			// its current height.
			iTween.MoveFrom(Camera.main.gameObject, iTween.Hash("y",camY+4,"easetype",iTween.EaseType.linear,"local",false));
		}
	}

	/// <summary>
	/// Parks the slider at minimum so Update zooms out. With a 3-second _reloadTIme, the sound
	/// plays at 1.5 s and AfterReload restores the gun at 3 s, both in scaled time.
	/// </summary>
	void Reload(){
		
		StartCoroutine("SetText","Reloading...");

		_state = GunStateProp.reloading;


		tempSliderVal = StaticVariables._sliderValue;

		StaticVariables._sliderValue = sliderMinHeight;

		_cameraController._gunAnim.SetBool("ReloadGun",true);
		Invoke("ReloadSound",_GunsPropertie[StaticVariables._selectedGunNumber]._reloadTIme/2);
		Invoke("AfterReload",_GunsPropertie[StaticVariables._selectedGunNumber]._reloadTIme);

	}

	/// <summary>
	/// Types one character every 0.2 s, so "Reloading..." (12 characters) is complete after about
	/// 2.4 s. Inserting at index i appends, since temp has exactly i characters.
	/// </summary>
	IEnumerator SetText(string _text){

		string temp = string.Empty;

		for(int i=0;i<_text.Length;i++){

			temp = temp.Insert(i,_text[i].ToString());

			_reload.text = temp;

			yield return new WaitForSeconds(0.2f);
		}
	}

	void ReloadSound(){

		AudioSource.PlayClipAtPoint(SoundManager._soundManager._reload,Vector3.zero);
	}

	/// <summary>
	/// Refills the magazine and returns the slider to where Reload found it, so Update restores the
	/// earlier zoom.
	/// </summary>
	void AfterReload(){

		_reload.text = string.Empty;
		
		_state = GunStateProp.idle;

		bulletsCount = _GunsPropertie[StaticVariables._selectedGunNumber]._bulletsCount;

		StaticVariables._sliderValue = tempSliderVal;

		_cameraController._gunAnim.SetBool("ReloadGun",false);
	}

	/// <summary>
	/// Only enemies strictly closer than _dis are alerted; null entries, such as destroyed enemies,
	/// are skipped.
	/// </summary>
	public void AlertAllEnemy(Vector3 _pos , float _dis){

		foreach(EnemyScript _enemy in _enemys){

			if(_enemy!=null){
				if(Vector3.Distance(_enemy.gameObject.transform.position,_pos)<_dis){

					_enemy.ShootPlayer();
				}
			}
		}
	}

	/// <summary>
	/// BulletCameraOff and After read the same selectedCam. The muzzle effect grows from 1% scale
	/// over 0.8 s, and OffEffect hides it after 2 s.
	/// </summary>
	public void SetBulletCamera(){
		
			selectedCam = 1;
		
		_camerasForBulltes[selectedCam].gameObject.SetActive(true);
		_camerasForBulltes[selectedCam].SendMessage("SetTheValues");
		_cameraController._pointerTexture.enabled =false;
		_cameraController.fireEffect.SetActive(true);
		iTween.ScaleFrom(_cameraController.fireEffect.gameObject,iTween.Hash("x",0.01,"y",0.01,"time",0.8f,"local",true));
		Invoke("OffEffect",2);
	}

	void OffEffect(){

		_cameraController.fireEffect.SetActive(false);
	}

	public void BulletCameraOff(){
		Debug.Log("Bullet Camera Called");

		_camerasForBulltes[selectedCam].SendMessage("SetBackValues");
		_cameraController.fireEffect.SetActive(false);

		// Starts a reload if the shot that used this camera emptied the magazine and no reload is
		// running.
		if(bulletsCount==0 && _state != GunStateProp.reloading){

			_state = GunStateProp.reloading;

			Invoke("Reload",1);
		}
	}

	/// <summary>
	/// Zeroing the local pose gives the player the start spot's position and facing; an index of
	/// -1, from a level number of 0, falls back to 0.
	/// </summary>
	void SetPlayerCamera(int number){

		if(number == -1){
			
			number=0;
		}
		_levelManager._playerPos[number].SetActive(true);
		_player.transform.parent = _levelManager._playerPos[number].transform;
		_player.transform.localPosition = Vector3.zero;
		_player.transform.localRotation = Quaternion.Euler(Vector3.zero);
	}
	public void After(){

		// A second call does nothing, because the first one set idle. The pointer comes back only
		// in zoom mode.
		if(_state != GunStateProp.idle){
			
			_state = GunStateProp.idle;
			
			if(_camerasForBulltes[selectedCam].gameObject.activeInHierarchy){

				_camerasForBulltes[selectedCam].SendMessage("SetBackValues");


				if(bulletsCount==0 && _state != GunStateProp.reloading){
					
					_state = GunStateProp.reloading;
					
					Invoke("Reload",1);
				}
			}
			
			_cameraController.SetTouchPosition();
			
			if(zoomMode){
				_cameraController._pointerTexture.enabled = true;
			}
		}
	}

	public void SetPlayAreaUI(bool on){

		// Once the level is won or failed this returns at once, so the end screens keep the
		// controls hidden. LevelWin and LevelFail therefore call it before setting their flags.
		if(levelWin || levelFail){
			return;
		}
		
		_slider.gameObject.SetActive(on);
		_sliderBar.gameObject.SetActive(on);
		_pause.gameObject.SetActive(on);
		_shootButton.gameObject.SetActive(on);
		_targetBG.gameObject.SetActive(on);
		_timerBg.gameObject.SetActive(on);

		
		
		Rect newxtPos = _sliderBar.pixelInset;
		
		StaticVariables._sliderValue = Mathf.Clamp(StaticVariables._sliderValue , sliderMinHeight,sliderMaxHeight);
		
		newxtPos.y = StaticVariables._sliderValue - (sliderMinHeight-Screen.height/10)*(StaticVariables._sliderValue/sliderMinHeight);
		
		_sliderBar.pixelInset = newxtPos;

		if(!on){
			
			_scopeValText.text = string.Empty;
			_targetVal.text = string.Empty;
			timerVal.text = string.Empty;
		}else{

			_scopeValText.text = _scopeText;
			_targetVal.text = _levelManager.targetedCount.ToString();
		}
	}
	
	public void LevelWin(){
		
		_reload.text = string.Empty;

		// Ignored after a fail. Setting _state to shooting stops further shots and slider input.
		if(levelFail){
			
			return;
		}

		_state = GunStateProp.shooting;
		
		SetPlayAreaUI(false);
		
		_levelComplete.CallAllAnims();
		
		levelWin = true;
		
		SoundManager._soundManager.OnLevelComplete();
		
		StartCoroutine("SetScoreOfMissionReward",5000);

		// Only beating the highest unlocked level unlocks another: level 3 with 3 unlocked raises
		// the count to 4, while replaying level 2 changes nothing. Level 15 is the last, so the
		// next-mission button is hidden.
		if(StaticVariables.ThemeName == "Theme1"){
			if(StaticVariables._levelNumber == StaticVariables._unlockedLevels){

				StaticVariables._unlockedLevels++;
				PlayerPrefs.SetInt("UnlockedLevels",StaticVariables._unlockedLevels);
			}

			if(StaticVariables._levelNumber==15){

				_nextMission.enabled=false;
			}

		}else if(StaticVariables.ThemeName == "Theme2"){
			if(StaticVariables._levelNumber1 == StaticVariables._unlockedLevels1){
				
				StaticVariables._unlockedLevels1++;
				PlayerPrefs.SetInt("UnlockedLevels1",StaticVariables._unlockedLevels1);
			}

			if(StaticVariables._levelNumber1==15){
				
				_nextMission.enabled=false;
			}

		}else{
			if(StaticVariables._levelNumber2 == StaticVariables._unlockedLevels2){
				
				StaticVariables._unlockedLevels2++;
				PlayerPrefs.SetInt("UnlockedLevels2",StaticVariables._unlockedLevels2);
			}

			if(StaticVariables._levelNumber2==15){
				
				_nextMission.enabled=false;
			}

		}
		// Adds 5000 plus 5000 per head shot and saves it: two head shots add 15000.
		StaticVariables._scoreVal+=((int)(5000+(5000)*headShotCount));

		PlayerPrefs.SetInt("ScoreVal",StaticVariables._scoreVal);
		
		Invoke("CheckRate",1.5f);
		Invoke ("AdLevelWin",0.001f);
		PromiseAdsManager.Instance.ShowAd (GameState.LEVEL_COMPLETE);


	}
	
	/// <summary>
	/// Advances the current theme's level, capped at 15, and loads the loading scene with gun
	/// selection as the next destination.
	/// </summary>
	public void NextMission(){

		if(StaticVariables.ThemeName == "Theme1"){
			if(StaticVariables._levelNumber<15){
				StaticVariables._levelNumber++;
			}
		}else if(StaticVariables.ThemeName == "Theme2"){
			if(StaticVariables._levelNumber1<15){
				StaticVariables._levelNumber1++;
			}
		}else{
			if(StaticVariables._levelNumber2<15){
				StaticVariables._levelNumber2++;
			}
		}

		//Skip Story
		LoadingGame.levelname = "GunSelection";

		Application.LoadLevel("LoadingScene");
	}

	/// <summary>
	/// After levels 2, 5 and 7 of the current theme, calls a static Java method through
	/// AndroidJavaClass to show a rating prompt, so it needs an Android player.
	/// </summary>
	void CheckRate()
	{
		if(StaticVariables.ThemeName == "Theme1"){
			
			if(StaticVariables._levelNumber==2)
			{
				AndroidJavaClass classObj = new AndroidJavaClass("com.example.passmsg.MainActivity");
				classObj.CallStatic("SHOWRATING");
			}
			if(StaticVariables._levelNumber==5)
			{
				AndroidJavaClass classObj = new AndroidJavaClass("com.example.passmsg.MainActivity");
				classObj.CallStatic("SHOWRATING");
			}
			
			if(StaticVariables._levelNumber==7)
			{
				AndroidJavaClass classObj = new AndroidJavaClass("com.example.passmsg.MainActivity");
				classObj.CallStatic("SHOWRATING");
			}
			
		}else if(StaticVariables.ThemeName == "Theme2"){
			
			if(StaticVariables._levelNumber1==2)
			{
				AndroidJavaClass classObj = new AndroidJavaClass("com.example.passmsg.MainActivity");
				classObj.CallStatic("SHOWRATING");
			}
			if(StaticVariables._levelNumber1==5)
			{
				AndroidJavaClass classObj = new AndroidJavaClass("com.example.passmsg.MainActivity");
				classObj.CallStatic("SHOWRATING");
			}
			
			if(StaticVariables._levelNumber1==7)
			{
				AndroidJavaClass classObj = new AndroidJavaClass("com.example.passmsg.MainActivity");
				classObj.CallStatic("SHOWRATING");
			}
			
		}else{
			
			if(StaticVariables._levelNumber2==2)
			{
				AndroidJavaClass classObj = new AndroidJavaClass("com.example.passmsg.MainActivity");
				classObj.CallStatic("SHOWRATING");
			}
			if(StaticVariables._levelNumber2==5)
			{
				AndroidJavaClass classObj = new AndroidJavaClass("com.example.passmsg.MainActivity");
				classObj.CallStatic("SHOWRATING");
			}
			
			if(StaticVariables._levelNumber2==7)
			{
				AndroidJavaClass classObj = new AndroidJavaClass("com.example.passmsg.MainActivity");
				classObj.CallStatic("SHOWRATING");
			}
		}		

	}

	public void LevelFail(){

		// SetPlayAreaUI runs before levelFail is set, because it returns early once the flag is
		// true; the flag then blocks firing in Update and any later LevelWin.
		_reload.gameObject.SetActive(false);
		
		SetPlayAreaUI(false);
		
		_levelFail.SetActive(true);

		levelFail =true;
		
		SoundManager._soundManager.OnLevelFail();

		PromiseAdsManager.Instance.ShowAd (GameState.LEVEL_FAIL);

	}

	/// <summary>
	/// Toggles pause: pausing saves the time scale and freezes time, and resuming shows the
	/// controls and runs time at scale 1.
	/// </summary>
	public void LevelPause(){

		if(!levelPaused){
			
			levelPaused = true;
			
			_levelPause.SetActive(true);
			
			SetPlayAreaUI(false);

			prevTimeScale = Time.timeScale;
			
			Time.timeScale = 0;
			
		}else{
			
			levelPaused = false;
			
			_levelPause.SetActive(false);
			
			SetPlayAreaUI(true);

			Time.timeScale = prevTimeScale;

			Time.timeScale = 1;
		}
		
	}

	/// <summary>
	/// On the first run (GameStatus 0), time stays frozen behind the help pop-up until offHelpPopUp
	/// resumes it. Either way, the gun becomes idle and the controls appear.
	/// </summary>
	public void OFFLevelDetails(){

		_shootButton.enabled = true;

		if(PlayerPrefs.GetInt("GameStatus") == 1)
		{
			Time.timeScale =1.0f;

		}else{

			helpPopUp.gameObject.SetActive(true);
		}
		
		_levelDetailsUI.SetActive(false);
		SetPlayAreaUI(true);
		_state = GunStateProp.idle;
	}

	public void offHelpPopUp(){

		helpPopUp.gameObject.SetActive(false);

		_shootButton.enabled = true;

		Time.timeScale =1.0f;
		
		_levelDetailsUI.SetActive(false);
		SetPlayAreaUI(true);
		_state = GunStateProp.idle;
	}
	
	/// <summary>
	/// Each step adds deltaTime times val, so the label reaches val after about one second of
	/// frames at any frame rate, then shows val exactly. A val of 0 skips the loop.
	/// </summary>
	IEnumerator SetScoreOfMissionReward(int val){
		
		yield return new WaitForSeconds(1);
		
		while(val>tempScoreVAl){
			
			tempScoreVAl += Time.deltaTime*val;
			
			_missionReward.text = ((int)tempScoreVAl).ToString();
			
			yield return new WaitForSeconds(0.01f);
			
		}
		
		tempScoreVAl = 0;
		
		_missionReward.text = val.ToString();
		
		// Chains to the next counter. The value is 5000 per head shot.
		StartCoroutine("SetScoreOfHeadShots",(int)(5000*headShotCount));
		
	}
	
	/// <summary>
	/// Counts the same way after 0.5 s; with no head shots it shows 0 at once.
	/// </summary>
	IEnumerator SetScoreOfHeadShots(int val){
		
		yield return new WaitForSeconds(0.5f);
		
		while(val>tempScoreVAl){
			
			tempScoreVAl += Time.deltaTime*val;
			
			_headShots.text = ((int)tempScoreVAl).ToString();
			
			yield return new WaitForSeconds(0.01f);
			
		}
		
		tempScoreVAl = 0;
		
		_headShots.text = val.ToString();
		
		// Shows 5000 plus 5000 per head shot, the score saved in LevelWin.
		StartCoroutine("SetScoreOfTotal",(int)(5000+(5000*headShotCount)));
		
	}
	 
	IEnumerator SetScoreOfTotal(int val){
		
		yield return new WaitForSeconds(0.5f);
		
		while(val>tempScoreVAl){
			
			tempScoreVAl += Time.deltaTime*val;
			
			_totalScore.text = ((int)tempScoreVAl).ToString();
			
			yield return new WaitForSeconds(0.01f);
			
		}
		
		tempScoreVAl = 0;
		
		_totalScore.text = val.ToString();
		
	}
}
