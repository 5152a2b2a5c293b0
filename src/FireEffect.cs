using UnityEngine;

public class FireEffect : MonoBehaviour {


    Light light;
    float timeTrack;
	// Use this for initialization
	void Start () {
        light = GetComponent<Light>();
        timeTrack = Time.time;
	}
	
	// Update is called once per frame
	void Update () {
        // A press sets the light to 8 only when it is below 5. Releasing the button turns it off.
        if (Input.GetMouseButtonDown(0))
        {
            if (light.intensity < 5)
                light.intensity = 8.0f;
        }
        else if (Input.GetMouseButtonUp(0))
        {
            light.intensity = 0.0f;

        }

    }
}
