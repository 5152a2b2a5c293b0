using UnityEngine;

public class MuzzleFlash : MonoBehaviour {
	GameObject me;
	CharacterDamage characterDamage;
 // Use this for initialization
 void Start () 
 {
	me = gameObject;
	
	// Visible for 0.5 s, then hidden for 1 s, starting after one second.
	InvokeRepeating("TurnOn",1f,1.5f);
	
	characterDamage = gameObject.transform.root.GetComponent<CharacterDamage>();
 }
 
 // Update is called once per frame
 void Update () 
 {
  // Update runs only while the flash is active, so this check happens only during visible phases.
  if(characterDamage.isDead)
  {
   Destroy(gameObject);
  }
 }
 
 void TurnOn()
 {
  me.SetActive(true);
  Invoke("TurnOff",0.5f);
 }
 
 void TurnOff()
 {
  me.SetActive(false);
 }
}
