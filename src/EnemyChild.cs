/*
 * Animates one enemy model and drives its scripted behaviour in every level except Theme2Level1
 * and Theme3Level1, where Start, Update and the movement step return at once. Start copies the
 * inspector flags into the shared static playerState, and initAnimation turns that state into the
 * animator's "stateNum". Update then moves the object according to "stateNum". The statics dieAll
 * and playerHit are shared by all instances: a bullet trigger or a call to blastAll sets them, and
 * on later frames every other enemy switches to dying, running or alert.
 */
using UnityEngine;
using System.Collections;

public class EnemyChild : MonoBehaviour {

	private EnemyScript _enemy;
	public Animator animObj;
	private int i;
	public GameObject[] bullet = new GameObject[5];
	public bool walk, run, idle1, idle2, idle3, angry, walkIdle, hide, sitting, dontRun, destroyEnemyFlag, shoot;
	public GameObject currentObj;
	public Vector3 initPos;
	private Quaternion initRot;
	private GameObject blastEffect;
	public GameObject muzzleFlash;

	/// <summary>
	/// Set by blastAll on the "Target" object; while it is true every instance replays the die
	/// state on each Update.
	/// </summary>
	public static bool dieAll =	false;

	public enum animState{
		defaultState = 0,
		idle1 = 1,
		idle2 = 2,
		idle3 = 3,
		angry = 4,
		walk = 5,
		walkIdle = 6,
		die = 7,
		run = 8,
		hide = 9,
		sitting =10,
		alert =11,
	};
	/// <summary>
	/// Static, so it holds one value for all enemies; each instance writes it just before
	/// initAnimation reads it.
	/// </summary>
	public static animState playerState;
	public static bool playerHit = false;
	
	void Start(){
		if(Application.loadedLevelName == "Theme2Level1" || Application.loadedLevelName == "Theme3Level1")
			return;
		
		
				initValues ();
				initAnimation ();
			}

    void initValues()
    {
        dieAll = false;
        initPos = this.transform.localPosition;
        initRot = this.transform.rotation;
        blastEffect = Resources.Load("Explosion_01") as GameObject;
        playerHit = false;

        // The checks run in order and a later true flag overrides an earlier one, so idle1 and
        // walk both true gives walk. With no flag set, playerState keeps whatever value another
        // instance last wrote.
        if (idle1) {
			playerState = animState.idle1;
		}
		if (idle2) {
			playerState = animState.idle2;

		}
		if (idle3) {
			playerState = animState.idle3;
		}
		if (angry) {
			playerState = animState.angry;
		}
		if (walk) {
			playerState = animState.walk;

		}
		if (walkIdle) {
			playerState = animState.walkIdle;
		}
		if (hide) {
			playerState = animState.hide;
		}
		if (sitting) {
			playerState = animState.sitting;
		}

	}

	void initAnimation(){
		// Animator codes: idle1 0, idle2 1, die 2, run 3, walk 4, walkIdle 5, idle3 6, angry 7,
		// hide 8, sitting 9, alert 10. defaultState has no case and leaves the animator unchanged.
		switch (playerState) {
		
		case animState.idle1:
			animObj.SetInteger ("stateNum", 0);
			if(shoot)
				StartCoroutine(callShoot(5));
			// Clearing shoot means only the first call here starts the shooting coroutine, even
			// though Update calls this method again.
			shoot = false;
			break;
		
		case animState.idle2:
			animObj.SetInteger ("stateNum", 1);
			if(shoot)
				StartCoroutine(callShoot(5));
			shoot = false;
			break;
		
		case animState.idle3:
			animObj.SetInteger ("stateNum", 6);
			if(shoot)
				StartCoroutine(callShoot(5));
			shoot = false;
			break;
		
		case animState.angry:
			animObj.SetInteger ("stateNum", 7);
			if(shoot)
				StartCoroutine(callShoot(5));
			shoot = false;
			break;
		
		case animState.walk:
			animObj.SetInteger ("stateNum", 4);
			if(shoot)
				StartCoroutine(callShoot(5));
			shoot = false;
			break;
		
		case animState.walkIdle:
			animObj.SetInteger ("stateNum", 5);
			if(shoot)
				StartCoroutine(callShoot(5));
			shoot = false;
			break;
		
		case animState.die:
			animObj.SetInteger ("stateNum", 2);
			if(shoot)
				StartCoroutine(callShoot(5));
			shoot = false;
			break;
		
		case animState.run:
			animObj.SetInteger ("stateNum", 3);
			if(shoot)
				StartCoroutine(callShoot(5));
			shoot = false;
			break;
		
		case animState.hide:
			animObj.SetInteger ("stateNum", 8);
			if(shoot)
				StartCoroutine(callShoot(5));
			shoot = false;
			break;
		
		case animState.sitting:
			animObj.SetInteger ("stateNum", 9);
			if(shoot)
				StartCoroutine(callShoot(5));
			shoot = false;
			break;

		case animState.alert:
			animObj.SetInteger ("stateNum", 10);
			if(shoot)
				StartCoroutine(callShoot(5));
			shoot = false;
			break;			



	}
	}


	/// <summary>
	/// The shoot pose comes after waitTime seconds, the bullets after one more second, and the
	/// flash then shows for half a second. A bullet hit's StopAllCoroutines cancels any of these
	/// steps that are still pending.
	/// </summary>
	IEnumerator callShoot(float waitTime)
	{
		yield return new WaitForSeconds (waitTime);
		animObj.SetInteger ("stateNum", 11);   // Shoot state
		
		yield return new WaitForSeconds (1.0f);

		// This loop needs all five bullet entries to be assigned.
		for(i=0;i<5;i++)
		{	         
			bullet[i].SetActive (true);
		}
		
		muzzleFlash.SetActive (true);
		yield return new WaitForSeconds (0.5f);
		muzzleFlash.SetActive (false);
		
		
		
	}
	void Update(){
		if (Application.loadedLevelName == "Theme2Level1" || Application.loadedLevelName == "Theme3Level1")
			return;

			if(dieAll)
			{
				playerState = animState.die;
				initAnimation();
			}

			// An enemy that has been shot carries the deadEnemy tag and is skipped, so only the
			// ones still alive react to playerHit.
			if(tag != "deadEnemy" && playerHit)	// Each Collider Tag should be changed to deadEnemy
			{
				if(!dontRun)
				{
					playerState = animState.run;
					initAnimation ();
				}
				else
				{
				playerState = animState.alert;
				initAnimation ();
				}
			}
			
		
		getAnimationState ();
	}


	void getAnimationState(){
		
		if (Application.loadedLevelName == "Theme2Level1" || Application.loadedLevelName == "Theme3Level1")
			return;
		
		// Movement is driven by the animator code and not by playerState: run (3) moves at 60
		// units per second, walk (4) at 30 and walkIdle (5) at 10.
		switch (animObj.GetInteger ("stateNum")) {
		
		case 3:
			this.transform.Translate(Vector3.forward * 60 * Time.smoothDeltaTime);
			break;
		
		case 4:
			this.transform.Translate(Vector3.forward * 30 * Time.smoothDeltaTime);
			
			// Walkers loop: with initPos.x 200 the object snaps back to its start position and
			// rotation once x drops below 50.
			if(this.transform.localPosition.x < (initPos.x - 150))
			{
				this.transform.localPosition = initPos;
				this.transform.rotation = initRot;
			}
			break;


		case 5:
			this.transform.Translate(Vector3.forward * 10 * Time.smoothDeltaTime);

			// The IsInvoking and levelFail checks keep the blast and the delayed failure from
			// being scheduled again on later frames.
			if(this.transform.localPosition.x < (initPos.x - 30) && !IsInvoking("fail") && !GameManager._manager.levelFail)
			{
				blastAll();
				Invoke("fail",3);
			}
			break;
		}
	}

	public void blastAll()
	{
		// Only the object named "Target" reacts; it sets dieAll so the other enemies die, spawns
		// the explosion 35 units higher and hides itself.
		if(gameObject.name == "Target")
		{
			playerHit = false;
			dieAll = true;
			Instantiate(blastEffect, new Vector3(transform.position.x, transform.position.y + 35 , transform.position.z),transform.rotation);
			gameObject.SetActive(false);
		}
	}

	public void BulletHit(bool HeadShot)
	{
		// The EnemyScript is looked up on this object or its ancestors on every hit. A head shot
		// also sets the parent animator's speed to 0, which freezes it.
		_enemy = transform.GetComponentInParent<EnemyScript>();
		_enemy.walk = false;
		if(_enemy._parentAnimator != null && HeadShot)
		{
			_enemy._parentAnimator.speed = 0;
		}
	}


	void fail(){
		GameManager._manager.LevelFail ();
	}

	void OnTriggerEnter(Collider _obj)
	{
		if(_obj.transform.tag == "Bullet")
		{
			if(Application.loadedLevelName != "Theme2Level1" && Application.loadedLevelName != "Theme3Level1")
			{
				// Cancels a pending callShoot so a dead enemy never fires.
				StopAllCoroutines ();
				if(transform.parent.name == "carbody")
				{
					BulletRotate.dontStop = true;
					CarScript.carStop = true;
				}
				if(destroyEnemyFlag){
					Invoke ("destroyEnemy",0.4f);
				}
				playerState = animState.die;
				initAnimation ();
				// The tag change keeps this enemy out of Update's playerHit branch, and disabling
				// the collider stops further bullet triggers.
				tag = "deadEnemy";
				playerHit = true;	// Each Collider Tag should be changed to deadEnemy
				transform.GetComponent<BoxCollider>().enabled = false;
				transform.GetComponent<EnemyScript>().OnBulletHit(_obj.transform, rigidbody);
			}
			else
			{
				transform.GetComponentInParent<EnemyScript>().OnBulletHit(_obj.transform, rigidbody);
			}
			// The bullet's first child's renderer and its trail are turned off after every hit,
			// whatever the level.
			_obj.transform.GetChild(0).renderer.enabled = false;
			_obj.GetComponent<TrailRenderer>().enabled = false;
		}
	}

	void destroyEnemy(){
		Destroy(gameObject);
	}
}
