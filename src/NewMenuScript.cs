/*
 * Static helpers that reset a GUITexture's pixelInset to origin 0,0, using sizes taken from
 * ScaleController; Start does nothing.
 */
using UnityEngine;

public class NewMenuScript : MonoBehaviour {

    GUITexture BG;
    GUITexture Title;
    GUITexture Character;
	void Start () {
	    if(Application.loadedLevelName == "Menu")
	    {
	        
	    }
	}

    public static void SetToScaleController(GUITexture guiObject)
    {
			guiObject.pixelInset = ScaleController.scaledRect(0,0,guiObject.pixelInset.width, guiObject.pixelInset.height);
    }
	public static void SetToScaledRected(GUITexture guiObject)
    {
                ScaleController.scaledRected(guiObject.pixelInset.width, guiObject.pixelInset.height, 1280f, 480f);
				// Width and height are both computed from Screen.width, divided by yDivValue and
				// by yValue.
				guiObject.pixelInset = new Rect(0, 0, Screen.width/ScaleController.yDivValue, Screen.width/ScaleController.yValue);
    }
}
