using UnityEngine;

/// <summary>
/// A camera that rides the current bullet of a head shot.
/// </summary>
public class BulletCamera : MonoBehaviour {

	void SetTheValues(){

		GetComponent<SmoothFollow>().target = GameManager._manager._currentBullet.transform;
	}

	void SetBackValues(){

		gameObject.SetActive(false);
	}
}
