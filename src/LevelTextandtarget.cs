/*
 * When enabled, pushes this level's target count and description text into the shared level
 * manager and the on-screen counter.
 */
using UnityEngine;
using System;

public class LevelTextandtarget : MonoBehaviour {
   public string _levelDescriptionText;
   public int _levelTargetCount;
   public int _fontSize;
   void OnEnable() {
        After();
	}
   void After()
   {
       // A value of zero keeps the current font size.
       if(_fontSize!=0)
       GameManager._manager._description.fontSize = _fontSize;
       string[] parts = new string[] { _levelDescriptionText };
       if (_levelDescriptionText.Contains("-"))
       { 
          // Each '-' starts a new line: "Find him-Shoot once" becomes "Find him", newline, "Shoot
          // once", newline.
          parts  = _levelDescriptionText.Split(new Char[] { '-' });
       }
       GameManager._manager._levelManager.targetedCount = _levelTargetCount;
       GameManager._manager._targetVal.text = "" + _levelTargetCount;
       string desText = string.Empty;
       for (int i = 0; i < parts.Length; i++)
       {
           desText  = desText + parts[i]+"\n";
       }
       GameManager._manager._levelManager._text = desText;
   }
   
}
