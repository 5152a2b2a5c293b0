/*
 * On level 10 only, moves the assigned object forward along its own facing at 10 units per second,
 * independent of frame rate.
 */
using UnityEngine;

public class LowrryTrigger : MonoBehaviour {
    public GameObject _lowrry;
    public bool moveLowry;
    void Start()
    {
        if (StaticVariables._levelNumber == 10)
        {
            moveLowry = true;
        }
    }
    void Update()
    {
        if (moveLowry)
        _lowrry.transform.Translate(Vector3.forward * Time.deltaTime * 10f);
    }
}
