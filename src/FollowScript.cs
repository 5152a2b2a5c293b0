/*
 * Runs one zombie: it chases the FPS_Player with a NavMeshAgent, switches to a looping attack once
 * within distanceFromTarget, and takes damage until it dies. Start adds it to GameStateHandler's
 * live count and picks a walk. Update steers it and switches between WalkNavMesh and a delayed
 * Attack, using the isPlayingWalk and isPlayingAttack flags. On death ApplyDamage sets the reward
 * on the shared PointController, turns on the coin effect, updates the kill and live counts and
 * removes this component.
 */
using UnityEngine;

public class FollowScript : MonoBehaviour {


    public GameObject target;
    NavMeshAgent agent;
    public static string levelType;

    float hitPoints = 100f;
    /// <summary>
    /// Compared against a frame counter while attacking, so one hit lands every 200 frames, about
    /// 3.3 seconds at 60 fps.
    /// </summary>
    float framesPerHit = 200f;
    FPSPlayer fpsPlayer;
    int counter;
    bool isDead;

    GameStateHandler gameStateHandler;
    float walkSpeed_NavMesh;
    public string[] walkAnimations;
    public string[] attackAnimations;
    string[] deathAnimations=new string[2]; 
    string walkName;
    string attackName;
    bool isPlayingWalk;
    bool isPlayingAttack;
    public float distanceFromTarget;
    public GameObject coinInstantiator;
    PointController pointController;

    [Header("Audio")]
    public AudioClip[] attackSounds;
    public AudioClip[] dieSounds;
    public AudioClip[] walkSounds;

    AudioSource audioSource;
    // Use this for initialization
    void Start()
    {
        /*If it's not in main menu get the reference of fps_player*/
        if (GameObject.Find("FPS_Player"))
        {
            target = GameObject.Find("FPS_Player");
            fpsPlayer = target.GetComponent<FPSPlayer>();
        }

        audioSource = gameObject.GetComponent<AudioSource>();
        agent = GetComponent<NavMeshAgent>();
        walkSpeed_NavMesh = agent.speed;
        gameStateHandler = GameObject.Find("GameStateHandler").GetComponent<GameStateHandler>();
        // Matched by the decrement in ApplyDamage; EnemySpawner pauses spawning while this count
        // is 20 or more.
        gameStateHandler.liveZombieCount++;
        // Special zombies get only the first death animation; the second slot stays empty, and
        // ApplyDamage uses index 0 for them.
        if (gameObject.CompareTag("SpecialZombies"))
            deathAnimations[0] = "zombi_death1";
        else
        {
            for (int i = 0; i < 2; i++)
                deathAnimations[i] = "zombi_death" + (i + 1);
        }

        WalkNavMesh();
        coinInstantiator = GameObject.Find("FPS_Camera").transform.Find("coinEffect1").gameObject;
        pointController = coinInstantiator.GetComponent<PointController>(); /*Transfers reward points to point controller*/
    }

    /*Implements AI of zombies*/

    bool walkNavMeshCalled;

    void Update()
    {

        
        /*If there is no target or Time.timeScale is zero then return*/
        if (!target || Time.timeScale == 0)
            return;

        /*Hold the zombie still while the game help has not been shown yet*/
        if (PlayerPrefs.GetInt(GameEnums.ShownGameHelp) == 0)
        {
            // Speed is forced to 0 every frame until the help has been shown; WalkNavMesh then
            // restores it once.
            agent.speed = 0;
        }
        else
        {
            if (walkNavMeshCalled == false)
            {
                WalkNavMesh();
                walkNavMeshCalled = true;
            }
        }
        /*Set the frame rate of the zombie animation*/
        animation.clip.frameRate = 30;
        agent.SetDestination(target.transform.position);
        /*Turn the zombie towards the player, around the y axis only*/
        gameObject.transform.rotation = Quaternion.Slerp(gameObject.transform.rotation, Quaternion.LookRotation(fpsPlayer.transform.position - gameObject.transform.position), Time.deltaTime * 9);
        // Keeping only the yaw stops the zombie tilting when the player stands higher or lower.
        gameObject.transform.eulerAngles = new Vector3(0, gameObject.transform.eulerAngles.y, 0);
        /*If zombie is far from player then play walk animation else if near attack*/
        if (Vector3.Distance(target.transform.position, gameObject.transform.position) > distanceFromTarget && !isPlayingWalk)
        {
            WalkNavMesh();
        }
    else if (Vector3.Distance(target.transform.position, gameObject.transform.position) <= distanceFromTarget && !isPlayingAttack)
        {
            // The zombie stops and Attack runs 0.2 seconds later; the IsInvoking check keeps later
            // frames from queuing it again.
            agent.speed = 0;
            if (!IsInvoking("Attack"))
                Invoke("Attack", 0.2f);
        }

        if (isPlayingAttack)
        {
            /*While attacking*/
            counter++;
            if (counter % framesPerHit == 0)
            {
                // Reset only here, so a count left over from an earlier attack carries into the
                // next one.
                counter = 0;
                fpsPlayer.ApplyDamage(10);/*Each hit of the zombie deals 10 damage*/
            }
        }
    }

    void Attack()
    {

        int randomAttackIndex = Random.Range(0, attackAnimations.Length);
        attackName = attackAnimations[randomAttackIndex];
        animation.CrossFade(attackName);
        animation.wrapMode = WrapMode.Loop;
        isPlayingWalk = false;
        isPlayingAttack = true;
        audioSource.clip = attackSounds[Random.Range(0, attackSounds.Length)];
        audioSource.loop = true;
        audioSource.volume = 1;
        audioSource.Play();
    }

    void WalkNavMesh()
    {
        if (!target)
            return;
        audioSource.clip = walkSounds[Random.Range(0, walkSounds.Length)];
        audioSource.loop = true;
        audioSource.volume = 1;
        audioSource.Play();
        int randomWalkIndex = Random.Range(0, walkAnimations.Length);
        walkName = walkAnimations[randomWalkIndex];
        animation.CrossFade(walkName);
        // Only the zombi_run animation moves 2 units faster than the agent speed read at Start.
        if (walkName == "zombi_run")
            agent.speed = walkSpeed_NavMesh + 2;
        else
            agent.speed = walkSpeed_NavMesh;

        agent.SetDestination(target.transform.position);
        if (!gameObject.CompareTag("SpecialZombies"))
            animation[walkName].normalizedSpeed = 0.9f;

        animation.wrapMode = WrapMode.Loop;
        isPlayingWalk = true;
        isPlayingAttack = false;

    }

    public virtual void ApplyDamage(float damage)
    {
        // Ignores hits that arrive after death but before this component is removed.
        if (isDead)
            return;

        // Starting from 100, three hits of 40 leave 60, 20, then -20, and the third one kills.
        hitPoints -= damage;
        int randomAnimIndex;
        if (hitPoints <= 0)
        {
            isDead = true;
            audioSource.clip = dieSounds[Random.Range(0, dieSounds.Length)];
            audioSource.loop = false;
            audioSource.volume = 1;
            audioSource.Play();
            agent.speed = 0;
            // Removing the collider takes the body out of physics contacts and raycasts.
            Destroy(collider);
            agent.enabled = false;
            if (gameObject.CompareTag("SpecialZombies"))
            {
                // Special zombies are worth 200 and always play the first death animation.
                pointController.reward = 200;
                randomAnimIndex = 0;
                gameStateHandler.specialZombiesKilled++;
            }
            else
            {

                pointController.reward = 100;
                gameStateHandler.noOfZombiesKilled++;
                randomAnimIndex = Random.Range(0, deathAnimations.Length);
            }
                
            coinInstantiator.SetActive(true);
            animation.CrossFade(deathAnimations[randomAnimIndex]);
            animation.wrapMode = WrapMode.Once;
            gameStateHandler.liveZombieCount--;
            // Destroys only this script, leaving the object in place to play its death animation.
            Destroy(this);
        }
    }


}
