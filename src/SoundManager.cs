/*
 * Plays the level win and fail sounds on this object's AudioSource and applies the sound setting
 * to the whole game on start; a static field gives other code access to this instance.
 */
using UnityEngine;

public class SoundManager : MonoBehaviour {
    public static SoundManager _soundManager;
    public AudioClip _levelFail;
    public AudioClip _levelWin;
    public AudioClip _shoot;
    public AudioClip _reload;
    public AudioClip _shellFall;
    public AudioClip _characterFall;
    void OnEnable()
    {
        if (_soundManager == null)
        {
            _soundManager = this;
        }
    }
    void OnDisable()
    {
        if (_soundManager != null)
        {
            _soundManager = null;
        }
    }
    void Start()
    {
        // Global volume is 1 when sound is on and 0 when StaticVariables.soundOff is true.
        AudioListener.volume = System.Convert.ToInt32(!StaticVariables.soundOff);
        // Every object tagged "AudioSource" in the scene is destroyed.
        GameObject[] AudioSources = GameObject.FindGameObjectsWithTag("AudioSource");
        for (int i = 0; i < AudioSources.Length; i++)
        {
            Destroy(AudioSources[i]);
        }
    }
	public void OnLevelFail()
    {
            audio.clip = _levelFail;
            audio.Play();
            audio.loop = false;
       
    }
    public void OnLevelComplete()
    {
            audio.clip = _levelWin;
            audio.Play();
            audio.loop = false;
    }
}
