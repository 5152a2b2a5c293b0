/*
 * Turns this object smoothly toward a helper object's rotation. On mobile the helper spins at
 * speed degrees per second (2000 when left at 0); otherwise it turns the other way at 30.
 */
using UnityEngine;

public class GunRotate : MonoBehaviour {

	public float speed;
	GameObject _obj;
	
	// Use this for initialization
	void Start () {
		
		_obj = new GameObject();
		
		if(speed ==0){
			speed = 2000;
		}
		
		_obj.transform.rotation = transform.rotation;
		
	}
	
	// Update is called once per frame
	void Update () {
		if(StaticVariables.forMobile){
			
			_obj.transform.Rotate(Vector3.up,Time.deltaTime*speed);
			
		}else{
			
			_obj.transform.RotateAround(_obj.transform.position, -Vector3.up,Time.deltaTime*30);
			
		}
		
		transform.rotation = Quaternion.Slerp(transform.rotation,_obj.transform.rotation,Time.deltaTime*4);
	}
}
