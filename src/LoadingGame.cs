/*
 * Loading scene: waits at least 3 seconds, then loads the static levelname once it has fully
 * streamed, using "Menu" when no name was set.
 */
using UnityEngine;
using System.Collections;

public class LoadingGame : MonoBehaviour {
    public static  string levelname;
    public GUIText _loadingText;
    bool loadGame = false;
    void Start()
    {
        // Reset so that Invoke and WaitForSeconds, which run on scaled time, still fire if the
        // previous scene paused the game.
        Time.timeScale = 1f;
        Invoke("After", 3f);
        StartCoroutine("SetText","...");
    }
    void After() {
        loadGame = true;
    }
	void Update () {
        if (levelname == null)
        {
            levelname = "Menu";
        }
        if (loadGame && Application.GetStreamProgressForLevel(levelname) == 1 )
            {
                Application.LoadLevel(levelname);
            }
	}
    IEnumerator SetText(string _text)
    {
        _loadingText.text = _text;
        yield return new WaitForSeconds(0.2f);
        // Restarts itself, writing the same text again every 0.2 seconds for as long as the scene
        // runs.
        StartCoroutine("SetText","...");
    }
}
