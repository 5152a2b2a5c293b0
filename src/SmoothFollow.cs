using UnityEngine;

public class SmoothFollow : MonoBehaviour
{

	public Transform target;
	public float minDistance;
	public float maxDistance=10.0f;
	public float height = 5.0f;
	public float heightDamping = 2.0f;
	public float rotationDamping = 3.0f;
float saveTime;
	void OnEnable(){
		saveTime=Time.time;

		}

	void LateUpdate () {
		// Early out if we don't have a target
		if (!target)
						return;
		// Calculate the current rotation angles
		float wantedRotationAngle = target.eulerAngles.y;
		float wantedHeight = target.position.y + height;
		
		float currentRotationAngle = transform.eulerAngles.y;
		float currentHeight = transform.position.y;
		// Damp the rotation around the y-axis
		currentRotationAngle = Mathf.LerpAngle (currentRotationAngle, wantedRotationAngle, rotationDamping * Time.deltaTime);
		
		// Damp the height
		currentHeight = Mathf.Lerp (currentHeight, wantedHeight, heightDamping * Time.deltaTime);
		
		// Move the camera behind the target
		transform.position = target.position;
		// The distance grows from min to max over the first second after enabling, because the
		// lerp t is clamped to 1. It is scaled by 5 along world -z, not the target's facing. For
		// example, min 0 and max 10 end at 50 units.
		transform.position -= 5*Vector3.forward*Mathf.Lerp(minDistance,maxDistance,Time.time-saveTime);
		
		// Set the height of the camera
		transform.position = new Vector3(transform.position.x,currentHeight,transform.position.z);
		transform.LookAt (target);
	}

}
