/*
 * Keeps the sibling stickyTrigger disabled until this picture is first rendered by a camera, and
 * enables it then only if the map view is off.
 */
using UnityEngine;

public class stickyPic : MonoBehaviour
{
    GameObject stickyTrigger;

    void Awake()
    {
        stickyTrigger = transform.parent.Find("stickyTrigger").gameObject;
        stickyTrigger.active = false;
    }

    void OnBecameVisible()
    {
        if(GameManager.instance.mapOn == false)
        {
            stickyTrigger.active = true;
        }
    }

    
}
