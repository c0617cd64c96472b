/*
 * Background drag surface for the picker. On a press it records the touch X position. On each drag
 * it passes theStar, as deltaX, the pixel distance moved since the last call, positive for a
 * leftward move.
 */
using UnityEngine;

public class levelSelectBG : MonoBehaviour
{
    float mousePosHold = 0;
    GameObject theStar;

    void Start()
    {
        theStar = GameObject.Find("theStar");
    }

    void Update()
    {

    }

    void OnMouseDown2()
    {
		Vector3 mousePosHoldVector3b = Input.GetTouch(0).position;
        mousePosHold = mousePosHoldVector3b.x;
    }

    void OnMouseDrag2()
    {
        Vector3 mousePosHoldVector3b = Input.GetTouch(0).position;
        float deltaX = mousePosHold - mousePosHoldVector3b.x;
        theStar ts = (theStar)theStar.GetComponent("theStar");
        ts.deltaX = deltaX;
        mousePosHold = mousePosHoldVector3b.x;
    }

    void OnMouseUp2()
    {

    }
}
