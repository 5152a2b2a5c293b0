/*
 * On start, loads saved unlock progress and the score into StaticVariables, saving starting values
 * the first time; two methods reset or unlock all progress.
 */
using UnityEngine;

public class UnlockSetter : MonoBehaviour {

	void Start () {
        StaticVariables._unlockedGuns = PlayerPrefs.GetString("UnlockedGuns");
        // With no saved gun string, only the first gun is unlocked and that default is saved.
        if (StaticVariables._unlockedGuns == null || StaticVariables._unlockedGuns == string.Empty)
        {
            StaticVariables._unlockedGuns = "1_0_0_0_0_0_0_0_0_0";
            PlayerPrefs.SetString("UnlockedGuns", StaticVariables._unlockedGuns);
        }
        StaticVariables._unlockedLevels = PlayerPrefs.GetInt("UnlockedLevels");
        // GetInt returns 0 for a missing key, so 0 counts as a first run and becomes 1 unlocked
        // level; the same rule is used for the other two counts.
        if (StaticVariables._unlockedLevels == 0)
        {
            StaticVariables._unlockedLevels = 1;
            PlayerPrefs.SetInt("UnlockedLevels", StaticVariables._unlockedLevels);
        }
        StaticVariables._unlockedLevels1 = PlayerPrefs.GetInt("UnlockedLevels1");
        if (StaticVariables._unlockedLevels1 == 0)
        {
            StaticVariables._unlockedLevels1 = 1;
            PlayerPrefs.SetInt("UnlockedLevels1", StaticVariables._unlockedLevels1);
        }
        StaticVariables._unlockedLevels2 = PlayerPrefs.GetInt("UnlockedLevels2");
        if (StaticVariables._unlockedLevels2 == 0)
        {
            StaticVariables._unlockedLevels2 = 1;
            PlayerPrefs.SetInt("UnlockedLevels2", StaticVariables._unlockedLevels2);
        }

        // The score is only read here; nothing is written back.
        StaticVariables._scoreVal = PlayerPrefs.GetInt("ScoreVal");
	}
    /// <summary>
    /// Resets guns to the first one only and every level count to 1, leaving the score as saved.
    /// </summary>
    void LockALLGuns()
    {
        StaticVariables._unlockedGuns = "1_0_0_0_0_0_0_0_0_0";
        PlayerPrefs.SetString("UnlockedGuns", StaticVariables._unlockedGuns);
        StaticVariables._unlockedLevels = 1;
        PlayerPrefs.SetInt("UnlockedLevels", StaticVariables._unlockedLevels);
        StaticVariables._unlockedLevels1 = 1;
        PlayerPrefs.SetInt("UnlockedLevels1", StaticVariables._unlockedLevels1);
        StaticVariables._unlockedLevels2 = 1;
        PlayerPrefs.SetInt("UnlockedLevels2", StaticVariables._unlockedLevels2);
    }
    void UNLockALLGuns()
    {
        // The score is written to PlayerPrefs only; StaticVariables._scoreVal keeps its old value
        // until the next load.
        PlayerPrefs.SetInt("ScoreVal", 200000);
        StaticVariables._unlockedGuns = "1_1_1_1_1_1_1_1_1_1";
        PlayerPrefs.SetString("UnlockedGuns", StaticVariables._unlockedGuns);
        // 15 matches the top level of the menu pickers.
        StaticVariables._unlockedLevels = 15;
        PlayerPrefs.SetInt("UnlockedLevels", StaticVariables._unlockedLevels);
        StaticVariables._unlockedLevels1 = 15;
        PlayerPrefs.SetInt("UnlockedLevels1", StaticVariables._unlockedLevels1);
        StaticVariables._unlockedLevels2 = 15;
        PlayerPrefs.SetInt("UnlockedLevels2", StaticVariables._unlockedLevels2);
        
    }
}
