using UnityEngine;

public class WaterMovement : MonoBehaviour {
    public float scrollSpeed = 0.5f;
	
	// Update is called once per frame
	void Update () {
	    // The offset grows with time. For example, a speed of 0.5 scrolls one full texture width
	    // every two seconds.
	    float offset = Time.time * scrollSpeed;
		renderer.material.mainTextureOffset = new Vector2(offset,0);
	}
}
