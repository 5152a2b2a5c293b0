/*
 * Tints the main camera's background from three channel values. Each frame the color is set first
 * and the channels are updated after, so the screen lags one frame behind. A channel with its
 * blink flag on ping-pongs between 0 and its colorMax; otherwise it eases toward 0.
 */
using UnityEngine;

public class ColorValue : MonoBehaviour {
    Vector3 _startPos;

    public ColorValues _red;
    public ColorValues _blue;
    public ColorValues _green;

    public bool blinkBlue=false;
    public bool blinkRed=false;
    public bool blinkGreen=false;

    bool swapBlue = false;
    bool swapRed = false;
    bool swapGreen = false;

    // Use this for initialization
    void Start () {
        _startPos = transform.position;
    }
    
    // Update is called once per frame
    void Update () {
        BlinkBackGround();

        if (blinkBlue)
        {
            // With speed 3 and colorMax 1 the value rises from 0 to 1 and back every 6 seconds,
            // because time is divided by speed.
            _blue.colorVal = Mathf.PingPong(Time.time / _blue.speed, _blue.colorMax);
        }
        else
        {
            // Lerp clamps its step, so once deltaTime times speed reaches 1 the channel drops
            // straight to 0.
            _blue.colorVal = Mathf.Lerp(_blue.colorVal, 0, Time.deltaTime * _blue.speed);
        }

        if (blinkRed)
        {
            _red.colorVal = Mathf.PingPong(Time.time / _red.speed, _red.colorMax);
        }
        else
        {
            _red.colorVal = Mathf.Lerp(_red.colorVal, 0, Time.deltaTime * _red.speed);
        }

        if (blinkGreen)
        {
            _green.colorVal = Mathf.PingPong(Time.time / _green.speed, _green.colorMax);
        }
        else
        {
            _green.colorVal = Mathf.Lerp(_green.colorVal, 0, Time.deltaTime * _green.speed);
        } 
    }

    /// <summary>
    /// Sets the main camera's background color from the current red, green and blue values
    /// </summary>
    void BlinkBackGround()
    {
        Camera.main.backgroundColor=new Color(_red.colorVal,_green.colorVal,_blue.colorVal);
    }
}
