using UnityEngine;

/// <summary>
/// The coin effect: each time it is switched on it puts its reward into the bank, then switches
/// itself off so the next kill can switch it on again.
/// </summary>
public class PointController : MonoBehaviour {

	public int reward;

	void OnEnable(){

		PlayerPrefs.SetInt(GameEnums.moneyInTheBank, PlayerPrefs.GetInt(GameEnums.moneyInTheBank) + reward);
		Invoke("SwitchOff", 0.5f);
	}

	void SwitchOff(){

		gameObject.SetActive(false);
	}
}
