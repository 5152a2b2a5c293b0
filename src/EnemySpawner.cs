/*
 * Spawns a wave of zombies for the loaded scene. Start reads the saved wave number, takes the
 * wave's base count from GameStateHandler's table and adds a random offset that grows with the
 * wave. Update then creates one random prefab per delay at the tagged spawn points in turn until
 * that total is reached. It holds off while GameStateHandler counts 20 or more live zombies.
 */
using UnityEngine;

public class EnemySpawner : MonoBehaviour
{

    int normalZombieCount;

    public GameObject[] zombies;
    public float delayToSpawn_NormalZombies;
    float timeTrack_NormalZombies;

    GameObject[] spawnPoints;
    int index;
    int maxNormalZombies;
    int currentWave;
    int zombieCountOffset;
    public int liveZombieCount;
    bool pauseInstantiatingZombies;

    void Start()
    {
        /*Fetch the scene and wave*/
        if (Application.loadedLevelName == "LevelCityDay")
        {

            currentWave = PlayerPrefs.GetInt(GameEnums.currentWaveNoScene1);
            // Saved waves count from 1, so the stored number must be at least 1 and no larger than
            // the table's length.
            maxNormalZombies = GameStateHandler.SharedInstance.GetScene1Waves()[currentWave - 1];
        }
        else if (Application.loadedLevelName == "LevelDesert")
        {
            currentWave = PlayerPrefs.GetInt(GameEnums.currentWaveNoScene2);
            maxNormalZombies = GameStateHandler.SharedInstance.GetScene1Waves()[currentWave - 1];
        }
        else if (Application.loadedLevelName == "LevelStadium")
        {
            currentWave = PlayerPrefs.GetInt(GameEnums.currentWaveNoScene3);
            maxNormalZombies = GameStateHandler.SharedInstance.GetScene1Waves()[currentWave - 1];
        }
        /*Generate the no of randon zombies to spawn based on the wave no*/
        if (currentWave < 5)
        {
            // Random.Range excludes its int upper bound, so this gives 1 to 4 extra zombies; wave
            // 7, for instance, gets 3 to 7.
            zombieCountOffset = Random.Range(1, 5);
        }
        else if (currentWave >= 5 && currentWave < 10)
        {
            zombieCountOffset = Random.Range(3, 8);
        }
        else if (currentWave >= 10 && currentWave < 20)
        {
            zombieCountOffset = Random.Range(6, 10);
        }
        else if (currentWave >= 20 && currentWave < 40)
        {
            zombieCountOffset = Random.Range(10, 20);
        }
        else
        {
            zombieCountOffset = Random.Range(15, 50);
        }
        // Starting the timer here makes the first zombie wait one full delay.
        timeTrack_NormalZombies = Time.time;
        print(maxNormalZombies + zombieCountOffset);
        spawnPoints = GameObject.FindGameObjectsWithTag("Spawn_Points");
    }


    // Update is called once per frame
    void Update()
    {
        /* Stop spawning new zombies while too many of them
         are alive at once */
        if (GameStateHandler.SharedInstance.liveZombieCount >= 20)
            pauseInstantiatingZombies = true;
        else
            pauseInstantiatingZombies = false;

        if (Time.time - timeTrack_NormalZombies > delayToSpawn_NormalZombies && maxNormalZombies + zombieCountOffset > normalZombieCount && pauseInstantiatingZombies == false)
        {
            GenerateZombie();
            timeTrack_NormalZombies = Time.time;
        }


    }
    /*Geneate zombie based on the zombie array and spawn point*/
    void GenerateZombie()
    {
        Instantiate(zombies[Random.Range(0, zombies.Length)], spawnPoints[index].transform.position, Quaternion.identity);
        // Spawn points are used in turn; CheckIndex wraps the index back to 0 after the last one.
        index++;
        CheckIndex();
        normalZombieCount++;

    }

    /*Check index for the spawn point*/
    void CheckIndex()
    {

        if (index >= spawnPoints.Length)
            index = 0;

    }

}
