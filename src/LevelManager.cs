/*
 * Activates the chosen level object and shows its description, then counts down the targets hit to
 * decide a delayed win or fail.
 */
using UnityEngine;

public class LevelManager : MonoBehaviour
{
    public GameObject[] _levels;
    public GameObject[] _playerPos;
    public GameObject _spotLights;
    public GameObject _LightsParent;
    public int targetedCount;
    public string _text;
    void Awake()
    {
    }
    void Start() {
	}
    public void SetLevel(int levelNumber)
    {
        if (levelNumber == -1)
        {
            // -1 selects level object 10.
            levelNumber = 10;
        }
        // Enabling the level runs OnEnable on any LevelTextandtarget it carries, which sets _text
        // and targetedCount before they are read below.
        _levels[levelNumber].SetActive(true);
        print(string.Empty+_text);
        GameManager._manager._description.text = _text;

        GameManager._manager._description1.text = string.Empty;

    }
    public void CheckWin(string name)
    {
        if (name == "Target")
        {
            print("Targt Count" + targetedCount);
            // Example: with targetedCount 2, two hits leave 0 and schedule the win 3 seconds
            // later.
            targetedCount--;
            print("After Shoot target"+targetedCount);
            if (targetedCount <= 0)
            {
                Invoke("LevelWinCall",3f);
            }
        }
        else
        {
            // A hit on anything not named "Target" schedules a fail after 4 seconds.
            Invoke("levelfail",4f);
        }
        GameManager._manager._targetVal.text = "" + targetedCount;
    }
    public void levelfail()
    {
        GameManager._manager.LevelFail();
    }
    public void LevelWinCall()
    {
        GameManager._manager.LevelWin();
    }
}
