/*
 * Turns this object by a one-finger drag to aim, and switches the target camera between its normal
 * field of view and a zoom one. Update measures each drag from the point and angles saved when the
 * touch began, or when SetTouchPosition resets them. It scales that drag by the zoom field of
 * view, clamps it and adds a small time-based sway. LateUpdate runs after every Update in the
 * frame and writes the field of view, so a change PinchZoom makes to _targetFieldOfView shows in
 * the same frame.
 */
using UnityEngine;

public class CameraRotationController : MonoBehaviour
{
    /// <summary>
    /// Angle limits in degrees for the two drag axes; when clamping, both pairs are shifted by
    /// _targetFieldOfView / 30, for example +2 at a field of view of 60.
    /// </summary>
    public float _minXAngle;
    public float _maxXAngle;
    public float _minYAngle;
    public float _maxYAngle;
    public float sensitivityX;
    public float sensitivityY;
    public GUITexture _tarsperent;
    public GUITexture _pointerTexture;
    public Transform _secondCam;
    public Transform _gunEndPos;
    Vector3 _startPos;
    private bool lookinginSecondCam;
    public Camera _targetCamera;
    /// <summary>
    /// Zoom field of view; PinchZoom changes it, and Update uses it both to scale drag speed and to
    /// shift the angle limits.
    /// </summary>
    public float _targetFieldOfView;
    public GameObject _gun;
    float rotationY;
    float rotationX;
    Vector3 positionTemp;
    Vector3 firstPoint;
    Vector3 secondPoint;
    Transform rotationTemp;
    float magnitude;
    float extraXVal;
    float extraYVal;
	public GameObject fireEffect;
    public Animator _gunAnim;
    float _normalFieldOfView;

    void Start()
    {
        // Stored once so that LateUpdate can restore it whenever zoom mode is off.
        _normalFieldOfView = _targetCamera.fieldOfView;
    }

    /// <summary>
    /// Zoom on or off: the scope texture shows only while zoomed.
    /// </summary>
    public void ZoomClicked()
    {
        GameManager._manager.zoomMode = !GameManager._manager.zoomMode;
        _pointerTexture.enabled = GameManager._manager.zoomMode;
    }

    /// <summary>
    /// While zoomed the scope follows the target field of view, otherwise it is back at its own.
    /// </summary>
    void LateUpdate()
    {
        _targetCamera.fieldOfView = GameManager._manager.zoomMode ? _targetFieldOfView : _normalFieldOfView;
    }

    /// <summary>
    /// Re-bases the drag, so the next move goes on from the current aim.
    /// </summary>
    public void SetTouchPosition()
    {
        // With no touch, only the base angles are reset and firstPoint keeps its old value.
        if (Input.touchCount > 0)
            firstPoint = Input.GetTouch(0).position;
        xTemp = rotationX;
        yTemp = rotationY;
    }

    void Update()
    {
        // With no touch the method returns before the sway and rotation are written, so the
        // transform keeps its last angles.
        if (Input.touchCount == 0)
            return;
        if (Input.GetTouch(0).phase == TouchPhase.Began)
        {
            
            // Only this finger's later moves drive the aim; if a different finger becomes touch 0,
            // it is ignored until a new Began phase.
            fingerId = Input.GetTouch(0).fingerId;
            firstPoint = Input.GetTouch(0).position;
            xTemp = rotationX;
            yTemp = rotationY;
        }
        if (Input.GetTouch(0).phase == TouchPhase.Moved)
        {
            
            if (fingerId == Input.GetTouch(0).fingerId)
            {
                Debug.Log("VAL"+ (secondPoint.x - firstPoint.x) * 180f / Screen.width * (_targetFieldOfView / 60));
                secondPoint = Input.GetTouch(0).position;
                // A drag across the full screen width is 180 degrees and a full-height drag 90,
                // each times _targetFieldOfView / 60. Example: on a 1280 px wide screen, a 320 px
                // drag at field of view 30 gives 320*180/1280*0.5 = 22.5 degrees added to xTemp.
                float tempRotationX = xTemp + (secondPoint.x - firstPoint.x) * 180f / Screen.width * (_targetFieldOfView / 60);
                float tempRotationY = yTemp + (secondPoint.y - firstPoint.y) * 90f / Screen.height * (_targetFieldOfView / 60);
                // The limits move with the zoom field of view: at 30, both ends shift by 1 degree.
                rotationX = Mathf.Clamp(tempRotationX, _minXAngle + _targetFieldOfView / 30, _maxXAngle + _targetFieldOfView / 30);
                rotationY = Mathf.Clamp(tempRotationY, _minYAngle + _targetFieldOfView / 30, _maxYAngle + _targetFieldOfView / 30);
            }
        }

        // Sway of at most 0.1 and 0.01 degrees, so the aim drifts slightly while touched.
        extraXVal = Mathf.Sin(Time.time) / 10;
        extraYVal = Mathf.Cos(Time.time) / 100;
        // rotationY drives pitch (Euler x) and rotationX is negated for yaw (Euler y); the sway
        // named for X goes on pitch and the one named for Y on yaw.
        transform.localEulerAngles = new Vector3(rotationY+extraXVal, -rotationX +extraYVal, 0);   
    }
    /// <summary>
    /// Angles captured when a drag starts; each move adds its offset to these, not to the previous
    /// frame's result.
    /// </summary>
    float xTemp;
    float yTemp;
    float fingerId;
    float scopeVal;
    float tempRotationX;
    float tempRotationY;
}
