/*
 * Shows a help image for stayTime seconds, then fades it out and tells NewInGameHelp when done.
 * Start scales the inset and schedules the fade. Update then eases alpha toward 0 and, once it
 * falls below 0.2, reports completion and destroys the object.
 */
using UnityEngine;

public class FadeMeOut : MonoBehaviour {
    float speed = 1.5f;
    public float stayTime;
    bool startFadeout;
    GUITexture myGuiTexture;
    float alpha;
    NewInGameHelp newInGameHelp;
    // Use this for initialization
	void Start () {
        myGuiTexture = gameObject.guiTexture;
        newInGameHelp=GameObject.Find("InGameHelp").GetComponent<NewInGameHelp>();
        SetToScaleController(myGuiTexture);
		Invoke("StartFadeOut",stayTime);
	}
	
	// Update is called once per frame
	void Update () {
        if (startFadeout)
        {
            alpha = Mathf.Lerp(myGuiTexture.color.a,0,speed*Time.deltaTime);
            myGuiTexture.color=new Color(myGuiTexture.color.r,myGuiTexture.color.g,myGuiTexture.color.b,alpha);
            // Lerp toward 0 never quite reaches it, so the fade ends at this threshold.
            if (alpha < .2f)
                FadeOutComplete();
        }
	}

    void StartFadeOut()
    {
        startFadeout = true;
    }
    void FadeOutComplete()
    {
        newInGameHelp.FadeOutComplete();
        Destroy(gameObject);
    }

    void SetToScaleController(GUITexture guiObject)
    {

        guiObject.pixelInset = ScaleController.scaledRect(0, 0, guiObject.pixelInset.width, guiObject.pixelInset.height);
    }
}
