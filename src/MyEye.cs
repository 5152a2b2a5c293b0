using UnityEngine;

public class MyEye : MonoBehaviour {

	public float y = 1f;
	GameObject target;
	bool targetInSight;
	// Use this for initialization
	void Start () {
		target = GameObject.FindGameObjectWithTag("Player");
	
	}
	
	// Update is called once per frame
	void Update () {
		// isVisible is true when any camera renders the player, not only this object's view.
		if(target.renderer.isVisible)
		{
			targetInSight = true;
			print ("targetInSight");
		}	
		else
		{
			
			targetInSight=false;
			// Turns y degrees each frame, so the turn speed depends on the frame rate.
			transform.Rotate(0,-y, 0);
		}
	
	}
	public bool IsTargetInSight()
	{
		return targetInSight;
	}
}
