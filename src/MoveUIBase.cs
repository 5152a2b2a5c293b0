using UnityEngine;

/// <summary>
/// One interface element: it starts off screen and slides to the on-screen place the scene gives it.
/// </summary>
public class MoveUIBase : MonoBehaviour {

	public Vector3 _onScreenPos;
	public float _time = 0.5f;
	Vector3 _startPos;

	void Awake(){

		_startPos = transform.position;
	}

	public void CallStart(){

		iTween.MoveTo(gameObject, iTween.Hash("position", _onScreenPos, "time", _time, "easetype", iTween.EaseType.linear));
	}

	public void Reverse(){

		iTween.MoveTo(gameObject, iTween.Hash("position", _startPos, "time", _time, "easetype", iTween.EaseType.linear));
	}
}
