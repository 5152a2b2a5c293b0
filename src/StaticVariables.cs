/*
 * Values shared between scenes for the whole run; nothing here is saved by itself, UnlockSetter
 * loads them from PlayerPrefs and the menus update them.
 */
using UnityEngine;

public static  class StaticVariables  {

    public static float _suspectLevels;
    /// <summary>
    /// Selected level in each of the three menu pickers, limited by the matching _unlockedLevels
    /// count.
    /// </summary>
    public static int _levelNumber;
    public static int _levelNumber1;
    public static int _levelNumber2;
    public static bool forMobile;
    public static int _selectedGunNumber;
    public static string _unlockedGuns;
    public static int _unlockedLevels;
    public static int _scoreVal;
    public static int _unlockedLevels1;
    public static int _unlockedLevels2;
    public static bool soundOff;
    public static string ThemeName;
    public static string levelFailDetails;
    public static float _sliderValue = -50f;
}
