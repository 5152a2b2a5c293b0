/*
 * Drives the main menu: each page change runs ButtonAnims show and hide animations and is locked
 * for 2 seconds by the movinig flag until MovingFalse runs. Pressing play starts a timed loading
 * bar drawn in OnGUI; Update eases it towards full and opens level selection once it reads 100%.
 * Three level pickers step between 1 and 15, limited by their unlock counts in StaticVariables.
 * Starting a mission stores the theme name and loads the gun selection scene.
 */
using UnityEngine;
using System.Collections;

public class MenuManager : MonoBehaviour {
	public ButtonAnims homePage;
	public ButtonAnims settingsPage;
    public ButtonAnims storePage;
	public ButtonAnims themePage;
    public GUITexture loadingBg;
	public GUITexture levelSelectionBg;
    public GUITexture levelSelectedEffect;
    /// <summary>
    /// Static reference set by the first instance enabled and cleared when one is disabled.
    /// </summary>
    public static MenuManager _menuManager;
    public GameObject _playClickPos;
    public GameObject _startPos;
    public GameObject _settingsPos;
    public GameObject _storePos;
    Transform _targetPos;
    public GUIText _levlNumber;
    public GUIText _levlNumber1;
    public GUIText _levlNumber2;
    public GUITexture _next;
    public GUITexture _pre;
    public GUITexture loadingBar;
    public GUITexture loadingBox;
    public GameObject _storeParent;
    public ParticleSystem _storeParticle;
    public ParticleSystem _playParticel;
    /// <summary>
    /// Input lock: true while a page transition runs; each handler checks it, and MovingFalse
    /// clears it 2 seconds later.
    /// </summary>
    bool movinig;
    public GUIText _loadingText;
    public GUIText loading;
    public GUIText scoretext;
    
    float tempVal = 0f;
    float temp2 = 0f;
    float i = 0;
    private float progress = 0;    // active progress
    private float endProgress = 0; // progress, we want to achive
    public Texture[] LoadingBar;
    public GUIStyle fontStyle;
    public static int levelnumber;
    int proStatus=0;
    public Vector3 [] selectedCirclePos = new Vector3[3];

    public GameObject[] levelNo = new GameObject[3];
    private static Vector3 Vec3;
    public static string levelName = string.Empty;
    void OnGUI()
    {
        // Drawing happens only while the loading background is enabled and the bar textures are
        // assigned.
        if (LoadingBar[0] == null || !loadingBg.enabled) return;
        // All positions below are in 1280x800 design units.
        setGUIScale();
        GUI.DrawTexture(new Rect(475f, 650f, 305f, 30f), LoadingBar[0]);
        // The group clips the full fill texture to 305*progress units wide, so at progress 0.5
        // only the left 152.5 units show.
        GUI.BeginGroup(new Rect(475f, 658f, 305 * progress, 16f));
        GUI.DrawTexture(new Rect(0, 0f, 305f, 30f), LoadingBar[1]);
        GUI.EndGroup();
        // Rounded percent, which Update also watches to end loading; progress 0.5 shows "50%".
        proStatus = System.Convert.ToInt16(progress * 100);
        GUI.Label(new Rect(790, 652, 100, 100), " "+proStatus.ToString("0")+"%", fontStyle);
    }
    public static void setGUIScale()
    {
        // Scale factors from design size to screen size; for example, 1920x1080 gives 1.5 by 1.35.
        Vec3 = new Vector3((float)Screen.width / 1280, (float)Screen.height / 800,1);
        GUI.matrix = Matrix4x4.Scale(Vec3);
    }
    IEnumerator SetText()
    {
        yield return new WaitForSeconds(0.05f);
        StartCoroutine("SetText");
    }
	void OnEnable () {
        if (_menuManager == null)
        {
            _menuManager = this;
        }
        // Time scale is reset so the delayed Invoke calls used for menu timing run.
        Time.timeScale = 1f;
	}
    void OnDisable()
    {
        if (_menuManager != null)
        {
            _menuManager = null;
        }
    }
	void Start () {
        PromiseAdsManager.Instance.ShowAd(GameState.MENU);
        Invoke("forads", 5f);
        tempVal = loadingBar.pixelInset.width;

        scoretext.text = PlayerPrefs.GetInt("ScoreVal").ToString();
        _loadingText.text = string.Empty;
        loading.text = string.Empty;
        _targetPos = transform;
        
      	themePage.ReverseAll();
        // Every picker starts at level 1 on entering the menu, whatever was chosen before.
        _levlNumber.text = "1/15";
        _levlNumber1.text = "1/15";

        _levlNumber2.text = "1/15";
        StaticVariables._levelNumber = 1;
        StaticVariables._levelNumber1 =1;
        StaticVariables._levelNumber2 = 1;
        // The store starts on its first page, so only the next arrow is shown.
        _pre.enabled = false;
  	  // The home page animation is delayed by half a second.
  	  Invoke("After",0.5f);
	}
    void forads()
    {
    }
    void After()
    {
        homePage.CallAllAnims();
    }
	
	void Update () {
        // Eases progress towards endProgress at about 0.8 per second: from 0 it takes roughly
        // ln(200)/0.8 ≈ 6.6 seconds to reach 0.995, where the shown percent rounds to 100.
        progress = Mathf.Lerp(progress, endProgress, Time.deltaTime * 0.8f);
        // The IsInvoking check stops the switch to level selection from being scheduled again
        // during its 1.5 second delay.
        if (proStatus > 99 && loadingBg.enabled && !IsInvoking("levelSelectionPage"))
        {
            Invoke("levelSelectionPage", 1.5f);
            proStatus = 0;
        }
	}
    public void OnPlayClick()
    {
        if (!movinig)
        {
			GameManagerNew.unLockLevelCount++;
            Invoke("MovingFalse", 2f);
            homePage.ReverseAll();
            loading.text = "Loading";
            _loadingText.text = "...";
            // Enabling the background makes OnGUI draw the bar, and setting endProgress to 1 makes
            // Update start filling it.
            loadingBg.enabled = true;
            proStatus = 0;
            endProgress = 1;
            fontStyle.fontSize = 20;
            fontStyle.normal.textColor = Color.white;
            movinig = true;
        }
    }
    public void levelSelectionPage()
    {
        StopCoroutine("SetText");
        _loadingText.text = string.Empty;
        loading.text = string.Empty;
        // Disabling the background stops the bar from drawing and keeps the check in Update from
        // firing again.
        loadingBg.enabled = false;
        loadingBar.enabled = false;
        loadingBox.enabled = false;
        levelSelectionBg.enabled = true;
        themePage.CallAllAnims();
        movinig = true;
        Invoke("MovingFalse", 2f);
        // All three level objects are hidden first, then the first one is selected.
        for (int i = 0; i < 3; i++)
        {
            levelNo[i].SetActive(false);
        }
        OnLevelButtonClick(0);
    }
    public void OnLevelButtonClick(int btnNo)
    {
        for (int i = 0; i < 3; i ++)
        {
            // Only the object at btnNo stays active; btnNo must be a valid index in both levelNo
            // and selectedCirclePos.
            if (i == btnNo)
            {
                levelNo[i].SetActive(true);
            }
            else
            {
                levelNo[i].SetActive(false);
            }
        }
       levelSelectedEffect.transform.position = selectedCirclePos[btnNo];
    }
    public void OnHomeClick()
    {
        if (!movinig)
        {
            Invoke("MovingFalse", 2f);
            homePage.CallAllAnims();
            themePage.ReverseAll();
             movinig = true;
        }
    }
    public void OnThemeHomeClick()
    {
        if (!movinig)
        {

            Invoke("MovingFalse", 2f);
            homePage.CallAllAnims();
            themePage.ReverseAll();
            movinig = true;
        }
    }
    public void OnSettingsClick()
    {
        if (!movinig)
        {
            Invoke("MovingFalse", 2f);
            homePage.ReverseAll();
            settingsPage.CallAllAnims();
            movinig = true;
        }
    }
    public void OnSettingsHome()
    {
        if (!movinig)
        {
            // Unlock counts are read again from PlayerPrefs on leaving settings, so values saved
            // there apply to the pickers.
            StaticVariables._unlockedLevels = PlayerPrefs.GetInt("UnlockedLevels");
            StaticVariables._unlockedLevels1 = PlayerPrefs.GetInt("UnlockedLevels1");
            StaticVariables._unlockedLevels2 = PlayerPrefs.GetInt("UnlockedLevels2");
            Invoke("MovingFalse", 2f);
            homePage.CallAllAnims();
            settingsPage.ReverseAll();
            movinig = true;
        }
    }
    public void OnStoreClick()
    {
        if (!movinig)
        {
            Invoke("MovingFalse", 2f);
            homePage.ReverseAll();
            storePage.CallAllAnims();
            movinig = true;
        }
    }
    public void ONStoreHomeClick()
    {
        if (!movinig)
        {
            Invoke("MovingFalse", 2f);
            storePage.ReverseAll();
            homePage.CallAllAnims();
            movinig = true;
        }
    }
    public bool LevelUnlockheck(int number)
    {
        // True when the level number is within the unlocked count; for example, 3 unlocked allows
        // levels 1 to 3.
        if (StaticVariables._unlockedLevels >= number)
        {
            return true;
        }
        else
        {
            return false;
        }
    }
    public bool LevelUnlockheck1(int number)
    {
        if (StaticVariables._unlockedLevels1 >= number)
        {
            return true;
        }
        else
        {
            return false;
        }
    }
    public void NextButtonClick()
    {
        print(StaticVariables._levelNumber+"  ....  "+StaticVariables._unlockedLevels);
        // Steps forward only if the next level is unlocked and the current one is below 15; with 3
        // unlocked and level 3 shown, nothing happens.
        if (LevelUnlockheck(StaticVariables._levelNumber + 1 ))
        {
            if (StaticVariables._levelNumber == 15)
            {
                return;
            }
            StaticVariables._levelNumber++;
           
            _levlNumber.text = StaticVariables._levelNumber.ToString() + "/15";
        }
    }
    public void PreButtonClick()
    {
        

        // Level 1 is the lower bound.
        if (StaticVariables._levelNumber == 1)
        {
            return;
        }
        StaticVariables._levelNumber--;
        _levlNumber.text = StaticVariables._levelNumber.ToString() + "/15";
    }


    public void NextButtonClick1()
    {
        if (LevelUnlockheck1(StaticVariables._levelNumber1 + 1))
        {
            if (StaticVariables._levelNumber1 == 15)
            {
                return;
            }
            StaticVariables._levelNumber1++;

            _levlNumber1.text = StaticVariables._levelNumber1.ToString() + "/15";
        }
    }
    public void NextButtonClick2()
    {
        // Same unlock rule as LevelUnlockheck, written inline against the third unlock count.
        if (StaticVariables._unlockedLevels2 >= StaticVariables._levelNumber2 + 1)
        {
            if (StaticVariables._levelNumber2 == 15)
            {
                return;
            }
            StaticVariables._levelNumber2++;

            _levlNumber2.text = StaticVariables._levelNumber2.ToString() + "/15";
        }
    }
    public void PreButtonClick1()
    {
        if (StaticVariables._levelNumber1 == 1)
        {
            return;
        }
        StaticVariables._levelNumber1--;
        _levlNumber1.text = StaticVariables._levelNumber1.ToString() + "/15";
    }
    public void PreButtonClick2()
    {
        if (StaticVariables._levelNumber2 == 1)
        {
            return;
        }
        StaticVariables._levelNumber2--;
        _levlNumber2.text = StaticVariables._levelNumber2.ToString() + "/15";
    }
    public void OnStoreNext()
    {
        // The store has two pages: only the arrow for the other page is shown, and the parent
        // slides to this page's x position.
        _pre.enabled = true;
        _next.enabled = false;
        iTween.MoveTo(_storeParent, iTween.Hash("x",-0.95f, "easetype", iTween.EaseType.linear));
    }
    public void OnStorePre()
    {
        _next.enabled = true;
        _pre.enabled = false;
        iTween.MoveTo(_storeParent, iTween.Hash("x", 0.08f, "easetype", iTween.EaseType.linear));
        
    }
    
    public void MovingFalse()
    {
        movinig = false;
    }
    public void OnStartMission(int number)
    {
        GameManagerNew.unLockGunsCount++;
        // For example, number 2 stores "Theme2", which GunSelection later turns into the level
        // name "Theme2Level1".
        StaticVariables.ThemeName = "Theme"+number.ToString();
        Application.LoadLevel("GunSelection");
    }
  
}
