using UnityEngine;

/// <summary>
/// The coin effect: each time it is switched on it puts its reward into the bank, then switches
/// itself off at the end of that frame so the next kill can switch it on again.
/// </summary>
public class PointController : MonoBehaviour {

	public int reward;

	void OnEnable(){

		PlayerPrefs.SetInt(GameEnums.moneyInTheBank, PlayerPrefs.GetInt(GameEnums.moneyInTheBank) + reward);
	}

	void LateUpdate(){

		gameObject.SetActive(false);
	}
}
