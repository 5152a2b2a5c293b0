/*
 * Runs the gun selection screen: one gun object is shown at a time with its stats texture, and a
 * locked gun shows its price instead of the play button state used for unlocked guns. Unlock state
 * comes from the underscore-separated 1/0 string saved under "UnlockedGuns", parsed into
 * _unlockedGuns; the score comes from "ScoreVal". Buying deducts the cost, rewrites and saves the
 * string, then parses it again and refreshes the display.
 */
using UnityEngine;

public class GunSelection : MonoBehaviour {
    public Texture[] _gunProperties;
    public Texture[] _gunCost;
    public GUITexture _gunPropertieTarget;
    public GUITexture _gunBuyTargetTexture;
    public GameObject[] _guns;
    public GUIText _scoreText;
    public MoveUIBase _playButton;
    /// <summary>
    /// Per-gun flags parsed from the saved string, 1 for unlocked; their indexes match _guns,
    /// _gunCost, _gunProperties and _guncosts.
    /// </summary>
    public int[] _unlockedGuns = new int[5];
    public int[] _guncosts = new int[5];
    Color _defaultColor;
    int score;
    /// <summary>
    /// Design resolution that GuiTextureSizer scales against.
    /// </summary>
    private float buildTexPageWidth = 1280;
    private float buildTexPageHeight = 800;
	void Start () {
      GuiTextureSizer(_gunBuyTargetTexture,151f, 91f);
      StaticVariables._unlockedGuns = PlayerPrefs.GetString("UnlockedGuns");
        // Selection starts at the first gun each time this screen opens.
        StaticVariables._selectedGunNumber = 0;
        CheckGunsStatus();
        SetGun();
    }
    void SetGun()
    {
        // Returns early when the chosen gun is already shown, so calling it again without a change
        // in selection does nothing.
        if (_guns[StaticVariables._selectedGunNumber].activeInHierarchy) return;
        for (int i = 0; i < _guns.Length; i++)
        {
            // Every gun is moved back to its parent's origin before one is switched on.
            _guns[i].transform.localPosition = Vector3.zero;
          
        }
          for (int i = 0; i < _guns.Length; i++)
          {
              if (i == StaticVariables._selectedGunNumber)
              {
                  // A locked gun shows its price texture and calls Reverse on the play button; an
                  // unlocked gun calls CallStart and hides the price.
                  if (_unlockedGuns[i] == 0)
                  {
                      _gunBuyTargetTexture.texture = _gunCost[i];
                      _gunBuyTargetTexture.enabled = true;
                      _playButton.Reverse();
                  }
                  else
                  {
                      _playButton.CallStart();
                    
                      _gunBuyTargetTexture.enabled = false;
                  }
                  _guns[i].SetActive(true);
                  _gunPropertieTarget.texture = _gunProperties[i];

              }
              else
              {
                  _guns[i].SetActive(false);
              }
          }
        
    }
    void CheckGunsStatus()
    {
        if (StaticVariables._unlockedGuns != null)
        {
            string[] _splitedguns = StaticVariables._unlockedGuns.Split('_');
            for (int i = 0; i < 9; i++)
            {
                _unlockedGuns[i] = int.Parse(_splitedguns[i]);
            }
            score = PlayerPrefs.GetInt("ScoreVal");
            _scoreText.text = score.ToString();
        }
        else
        {
        }
    }
    void BUYGUN()
    {
        // The purchase happens only when the score covers the selected gun's cost; otherwise
        // nothing changes.
        if (score >= _guncosts[StaticVariables._selectedGunNumber])
        {
            score -= _guncosts[StaticVariables._selectedGunNumber];
            PlayerPrefs.SetInt("ScoreVal", score);
            _unlockedGuns[StaticVariables._selectedGunNumber] = 1;
            string _gunsValues = string.Empty;
            for (int i = 0; i < 9; i++)
            {
                // Each flag is followed by an underscore, which is the form CheckGunsStatus splits
                // on.
                _gunsValues = _gunsValues + _unlockedGuns[i]+"_";
            }
            StaticVariables._unlockedGuns = _gunsValues;
            PlayerPrefs.SetString("UnlockedGuns", StaticVariables._unlockedGuns);
            // The play button and price texture are updated directly here because the bought gun
            // is already active, so the SetGun call below returns early.
            _playButton.CallStart();
            _gunBuyTargetTexture.enabled = false;
            CheckGunsStatus();
            SetGun();
        }
        
    }
    /// <summary>
    /// Plays the theme's level with the selected gun, through the loading scene.
    /// </summary>
    void PLAY()
    {
        // For example, ThemeName "Theme2" gives "Theme2Level1", which LoadingGame loads once it
        // has fully streamed.
        LoadingGame.levelname = StaticVariables.ThemeName + "Level1";
        Application.LoadLevel("LoadingScene");
    }
    void NEXTGUN()
    {
        // Selection stays within the _guns array; at either end the buttons do nothing.
        if (StaticVariables._selectedGunNumber < _guns.Length - 1)
        {
            StaticVariables._selectedGunNumber++;
            SetGun();
        }
    }
    void PREVIOUSGUN()
    {
        if (StaticVariables._selectedGunNumber > 0)
        {
            StaticVariables._selectedGunNumber--;
            SetGun();
        }
    }
    void GuiTextureSizer(GUITexture guitextureName, float textureWidth, float textureHeight)
    {
        // Sizes come from the 1280x800 design: a 151x91 texture on a 1920x1080 screen becomes
        // 1920*151/1280 = 226.5 by 1080*91/800 = 122.85 pixels.
        guitextureName.pixelInset = new Rect(0f, 0f, (Screen.width * (textureWidth / buildTexPageWidth)), (Screen.height * (textureHeight / buildTexPageHeight)));
    }
}
