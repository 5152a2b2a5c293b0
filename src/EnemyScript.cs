/*
 * Controls one enemy character and its death. OnEnable drops the object onto the ground under it
 * and starts the level timer. Start registers with GameManager, spawns or reuses a child character
 * and freezes its rigidbodies. In Theme2Level1 and Theme3Level1 it also sets animator flags from
 * the inspector booleans, and Update walks the enemy between its start point and _endPoint. In
 * every level, Update counts down a per-level limit into the static tempTime and fails the level
 * at zero. A bullet hit goes through OnBulletHit, which plays effects, unregisters the enemy, asks
 * for a win check and alerts enemies nearby.
 */
using UnityEngine;

public class EnemyScript : MonoBehaviour
{
    public GameObject BloodEffect;
    public Vector3 _startPoint;

	public bool walk;
	public bool kickDoor;
	public bool run;
	public bool sit;
	public bool backwalk;
	public bool shoot;

	public Transform _endPoint;
	public GameObject _characterPrefab;

    public int walkspeed = 0;
	public Vector3 startingVelocity = Vector3.zero;
	public Animator _parentAnimator;
	
	private GUIStyle textStyle = new GUIStyle();
    private bool moveBak = false;
    private bool destroyed = false;
	private GameObject _obj;


	/// <summary>
	/// initTime is reset on each enable, so disabling and enabling the object restarts the
	/// countdown. The downward raycast places the object 0.15 units above the first surface below
	/// it; if nothing is hit, the position stays as it is.
	/// </summary>
	void OnEnable () {
		initTime = Time.time;
		
		RaycastHit _hit;
		if(Physics.Raycast(transform.position,-Vector3.up,out _hit))
		{
			transform.position = _hit.point + new Vector3(0,0.15f,0); 
		}
	}

	
    float startDis = 0;
    void Start()
    {
		textStyle.fontSize = 15;
		textStyle.normal.textColor = Color.white;
		
		_parentAnimator = transform.GetComponentInParent<Animator>();
		// A speed of 0 from the inspector means the default of 4 units per second.
		if(walkspeed == 0)
		{
           walkspeed = 4;
		}
		
		// Any theme name other than "Theme1" loads the Theme2 character.
		if(StaticVariables.ThemeName == "Theme1")
			_characterPrefab = Resources.Load("Theme1Character") as GameObject;
		else
			_characterPrefab = Resources.Load("Theme2Character") as GameObject;

        if (GameManager._manager != null)
        {
            GameManager._manager._enemys.Add(this);
        }

		// An existing first child is reused; otherwise a character is spawned. Either way it is
		// then parented here, and walkers turn 180 degrees about Y.
		if (transform.childCount == 0)
			_obj = Instantiate (_characterPrefab, transform.position,Quaternion.identity) as GameObject;
		else 
			_obj = transform.GetChild (0).gameObject;
		if (walk)
			_obj.transform.rotation = Quaternion.Euler (0,180,0);
		_obj.transform.parent = transform;

		// Kinematic bodies let the animator drive the model; OnBulletHit or the D key turns them
		// off to make the body a ragdoll.
		Rigidbody[] rigidbodies = gameObject.GetComponentsInChildren<Rigidbody> ();
		foreach (Rigidbody r in rigidbodies) 
        {
			r.isKinematic = true;
		}
		
		_startPoint = transform.position;
		
		if (Application.loadedLevelName != "Theme2Level1" && Application.loadedLevelName != "Theme3Level1") 
        {
			_Self = transform.GetComponent<Animator> ();

		} 
        else 
        {
			transform.rotation = Quaternion.Euler (new Vector3 (0, 0, 0));
			_Self = transform.GetChild(0).GetComponent<Animator> ();
			if (walk) 
			{
				startDis = Vector3.Distance (transform.position, _endPoint.position);
				_Self.SetBool ("Walk", true);
			}
			if (run) 
			{
				startDis = Vector3.Distance (transform.position, _endPoint.position);
				_Self.SetBool ("Run", true);
			}
			if (kickDoor) 
			{
				_Self.SetTrigger ("KickDoor");
			}
			if (sit) 
			{
				_Self.SetBool ("Sit", true);
			}
			if (shoot)
			{
                
				// shootPlayer fires 30 seconds after Start unless StopWalk cancels it first.
				Invoke("shootPlayer",30);
			}

        }
    }

    private bool dead = false;


	void OnGUI()
	{
	}
	
	void startShooting()
	{
		shootPlayer ();
	}
	
     Animator _Self;
    void Update()
    {
		if (Application.loadedLevelName != "Theme2Level1" && Application.loadedLevelName != "Theme3Level1") 
		{
			
		} 

		else 
        {
			if (Input.GetKeyDown (KeyCode.D)) 
            {
				Rigidbody[] rigidbodies = gameObject.GetComponentsInChildren<Rigidbody> ();
				foreach (Rigidbody r in rigidbodies)
					r.isKinematic = false;

				_Self.enabled = false;
			}
	        

			// Patrol: head for _endPoint until within 5 units, then turn back toward _startPoint
			// until the distance from _endPoint reaches startDis again. With startDis 40, the
			// enemy turns at 5 units and again at 40.
			if (walk || run)
			{
				if (Vector3.Distance (transform.position, _endPoint.position) > 5.0f && !moveBak)
				{
					Vector3 _target  = _endPoint.position;
					_target.y = transform.position.y;
					transform.LookAt(_target);
					transform.Translate (Vector3.forward * Time.deltaTime * walkspeed);
				}
				else
				{
                    moveBak = true;
                    if (Vector3.Distance(transform.position, _endPoint.position) < startDis)
					{
					    Vector3 _target  = _startPoint;
						_target.y = transform.position.y;
						transform.LookAt(_target);
                        transform.Translate(Vector3.forward * Time.deltaTime * walkspeed);
                    }
                    else
                        moveBak = false;
                }
				
			}

	        // CallDestroyed sets destroyed 4 seconds after death. Leaving the left edge of the
	        // viewport removes the body at any time; leaving the bottom edge removes it only after
	        // that delay.
	        if (dead)
	        {
	            Vector3 _viewP = Camera.main.WorldToViewportPoint(transform.position);
	            if (_viewP.x <= 0 || (_viewP.y <= 0 && destroyed))
	            {
	                Destroy(gameObject);
	            }
	        }
		}



		// For example, in Theme1Level1 tempTime is 25 minus the seconds since OnEnable and reaches
		// 0 at 25 seconds. Other level names leave tempTime unchanged. It is static, so every
		// enemy writes the same value.
		if (!GameManager._manager.levelFail && !GameManager._manager.levelWin) {
			if (Application.loadedLevelName == "Theme1Level1") {
				tempTime = (int) (25 - (Time.time-initTime));
			} else if (Application.loadedLevelName == "Theme2Level1") {
				tempTime = (int) (30 - (Time.time-initTime));
			} else if (Application.loadedLevelName == "Theme3Level1") {
				tempTime = (int) (40 - (Time.time-initTime));
			}
			
			if (tempTime <= 0) {
				levelfail ();
			}

		}
	
	}

	public void DestroyCharacter()
	{
		walk = false;
		run = false;
		Destroy (gameObject);
	}
	

	/// <summary>
	/// The random index runs from 0 to 9; the upper bound 10 is excluded for integers.
	/// </summary>
	void SetIdleNumber()
	{
		Debug.Log ("Called Idlenumber");
		int ran = Random.Range (0, 10);
		_Self.SetInteger ("IdleNumber", ran);
	}
	
	public void StopWalk()
	{
		// Cancels every pending Invoke on this component, including a scheduled shootPlayer or
		// levelfail.
		CancelInvoke ();
		walk = false;
	}

    public void ShootPlayer()
	{
		// Running or sitting enemies ignore this call.
		if (run || sit)
        return;

		if (Application.loadedLevelName != "Theme2Level1" && Application.loadedLevelName != "Theme3Level1")
		{
			if(!EnemyChild.playerHit)
			{
				// Only the first spotting schedules failure after 3 seconds; setting playerHit
				// also sends the living EnemyChild enemies running or alert.
				Invoke("levelfail",3);
			}
			EnemyChild.playerHit =true;
			if(backwalk)
			{
				transform.rotation = Quaternion.Euler(transform.eulerAngles.x,transform.eulerAngles.y + 180 ,transform.eulerAngles.z );
			}
		}
		else
		{
		// After the alert, a walker waits 4 seconds in AfterWalk and may resume walking; an idle
		// enemy shoots after 3.3 seconds.
		_Self.SetTrigger ("Alert");
		if (walk)
		{
			walk = false;
			Invoke("AfterWalk",4f);	
		}
		else
		{
			Invoke("AfterIdle",3.3f);			
		}

		}
    }


	void levelfail()
	{
		GameManager._manager.LevelFail ();
	}

	void AfterWalk()
	{
		// Resumes walking only while the suspicion level is 100 or below.
		if(StaticVariables._suspectLevels > 100.0f)
		{
			KillPlayer();
		}
		else
		{
			walk = true;
		}
	}

	void AfterIdle()
	{
		KillPlayer ();
	}


	public void KillPlayer()
	{
		if (dead)
			return;

		// The child turns toward the camera at the enemy's own height, so it turns only sideways
		// and does not tilt up or down.
		Vector3 spos = GameManager._manager._cameraController.transform.position;
		spos.y = transform.position.y;
		transform.GetChild(0).LookAt (spos);
		_Self.SetBool ("Walk", false);
		_Self.SetBool ("Idle", false);
		_Self.SetBool ("Shoot", true);
		walk = false;
		return;
	}

	void After()
	{
        if (!dead && !GameManager._manager.levelWin)
        {
			StaticVariables.levelFailDetails = "You have been spoted";
            GameManager._manager.LevelFail();
        }
    }

	public void shootPlayer()
	{
		if (dead)
			return;

		Vector3 spos = GameManager._manager._cameraController.transform.position;
		spos.y = transform.position.y;
		transform.GetChild(0).LookAt (spos);
		_Self.SetBool ("Walk", false);
		_Self.SetBool ("Idle", false);
		_Self.SetBool ("Shoot", true);
		walk = false;
		return;
    }

	public void OnBulletHit(Transform _pos,Rigidbody _hitRigidBody)
	{
		// dead makes later hits return at once, so Dead, the sound and the alert run once per
		// enemy.
		if (Application.loadedLevelName != "Theme2Level1" && Application.loadedLevelName != "Theme3Level1") 
        {
			if (dead)
				return;
			
			AudioSource.PlayClipAtPoint(SoundManager._soundManager._characterFall, Vector3.zero);
			Instantiate (BloodEffect, _pos.position, Quaternion.identity);
			print("britevan");
			Invoke("CallDestroyed",4);
			Dead ();
			dead = true;
			GameManager._manager.AlertAllEnemy (transform.position, 20.0f);
			walk = false;

		} 
        else 
        {
			if (dead)
				return;
			
			AudioSource.PlayClipAtPoint(SoundManager._soundManager._characterFall, Vector3.zero);
			GameObject g = Instantiate (BloodEffect, _pos.position, Quaternion.identity) as GameObject;
			
			// The blood is parented to the body part that was hit so it moves with the ragdoll.
			g.transform.parent = _hitRigidBody.gameObject.transform;
			
			Rigidbody[] rigidbodies = gameObject.GetComponentsInChildren<Rigidbody> ();
			foreach (Rigidbody r in rigidbodies)
				r.isKinematic = false;
			_Self.enabled = false;
			
			// Pushes the hit body part at 50 units per second, opposite to the bullet's forward
			// direction.
			_hitRigidBody.velocity = (_pos.forward * -50);
			Invoke("CallDestroyed",4);
			Dead ();
			dead = true;
			GameManager._manager.AlertAllEnemy (transform.position, 20.0f);
			walk = false;
			run = false;
		}
    }

    private void CallDestroyed()
    {
        destroyed = true;
    }

    /// <summary>
    /// Removing the enemy from _enemys before calling CheckWin lets the win check count only the
    /// enemies still alive.
    /// </summary>
    private void Dead()
    {
        GameManager._manager._enemys.Remove(this);
		GameManager._manager._levelManager.CheckWin (gameObject.name);
    }

	private float initTime;
	/// <summary>
	/// Static and shared by all enemies; holds the whole seconds left in the current level.
	/// </summary>
	public static int tempTime;
}
