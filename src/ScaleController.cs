using UnityEngine;

/// <summary>
/// Fits the 1280x800 layout the GUI rects are written for to the screen.
/// </summary>
public class ScaleController {

	public static float yDivValue;
	public static float yValue;

	public static Rect scaledRect(float x, float y, float width, float height){

		float scaleX = Screen.width / 1280f;
		float scaleY = Screen.height / 800f;
		return new Rect(x * scaleX, y * scaleY, width * scaleX, height * scaleY);
	}

	public static void setGUIScale(){

		MenuManager.setGUIScale();
	}

	/// <summary>
	/// Afterwards Screen.width / yDivValue is the width and Screen.width / yValue the height, each
	/// scaled from the reference size to the screen.
	/// </summary>
	public static void scaledRected(float width, float height, float refWidth, float refHeight){

		yDivValue = refWidth / width;
		yValue = Screen.width * refHeight / (height * Screen.height);
	}
}
