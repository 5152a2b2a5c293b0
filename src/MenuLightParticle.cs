/*
 * Switches the assigned particle object on or off through two methods; Start and Update are empty.
 */
using UnityEngine;

public class MenuLightParticle : MonoBehaviour {
    public GameObject _particle;
	void Start () {
	}
	
	void Update () {
	}
    void SetParticleOn()
    {
        _particle.SetActive(true);
    }
    void SetParticleOff()
    {
        _particle.SetActive(false);
    }
}
