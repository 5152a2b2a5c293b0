/*
 * Holds one channel's current value, its blink peak and its time scale.
 */
using UnityEngine;

[System.Serializable]
public class ColorValues {
    public float colorVal;
    public colorName _color;
    public float colorMax = 1;
    public float speed = 3;
}
