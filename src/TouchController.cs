/*
 * Update tests for more than one touch but takes no action in either case.
 */
using UnityEngine;

public class TouchController : MonoBehaviour {
	void Start () {
	}
	
	void Update () {
	    if(Input.touchCount > 1)
        {
        }
	}
}
