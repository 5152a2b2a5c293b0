using UnityEngine;

/// <summary>
/// Caches the current gun's Animator when the object starts.
/// </summary>
public class GunController : MonoBehaviour {
	
	public GameObject _currentGun;
	Animator _gunAnimator;

	// Use this for initialization
	void Start () {
		
		_gunAnimator = _currentGun.GetComponent<Animator>();
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
