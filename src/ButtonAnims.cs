using UnityEngine;

/// <summary>
/// One page of the interface: the MoveUIBase items below it come in or go back together.
/// </summary>
public class ButtonAnims : MonoBehaviour {

	public void CallAllAnims(){

		foreach(MoveUIBase item in GetComponentsInChildren<MoveUIBase>(true)){

			item.CallStart();
		}
	}

	public void ReverseAll(){

		foreach(MoveUIBase item in GetComponentsInChildren<MoveUIBase>(true)){

			item.Reverse();
		}
	}
}
