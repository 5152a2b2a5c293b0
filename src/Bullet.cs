using UnityEngine;

/// <summary>
/// Flies straight to the point the scope's ray hit and stops on it, so its trigger touches what was
/// hit. A head shot rides the bullet camera until it lands. On landing the gun is handed back.
/// </summary>
public class Bullet : MonoBehaviour {

	public Vector3 target;
	float _speed;
	bool _normalShot;
	bool _flying;
	bool _landed;

	public void Shoot(Vector3 point, float speed, bool normalShot){

		target = point;
		_speed = speed;
		_normalShot = normalShot;
		_flying = true;

		if(!normalShot){

			GameManager._manager.SetBulletCamera();
		}
	}

	void Update(){

		// Removed a frame after landing, once the trigger step has seen it.
		if(_landed){

			Destroy(gameObject);
			return;
		}

		if(!_flying){

			return;
		}

		transform.position = Vector3.MoveTowards(transform.position, target, _speed * Time.deltaTime);

		if(transform.position == target){

			_flying = false;
			_landed = true;
			GameManager._manager.After();

			if(!_normalShot){

				GameManager._manager.BulletCameraOff();
			}
		}
	}
}
