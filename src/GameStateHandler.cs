using UnityEngine;

/// <summary>
/// Holds the zombie level's wave table and its kill and live counts.
/// </summary>
public class GameStateHandler : MonoBehaviour {

	public static GameStateHandler SharedInstance;

	/// <summary>
	/// Zombies per wave; wave n reads entry n-1.
	/// </summary>
	public int[] scene1Waves;
	public int liveZombieCount;
	public int specialZombiesKilled;
	public int noOfZombiesKilled;

	void Awake(){

		SharedInstance = this;
	}

	public int[] GetScene1Waves(){

		return scene1Waves;
	}
}
