/*
 * Back button pinned near the top-right corner of the main camera's view. A press shrinks its
 * icon, resets boxGrow and plays a click. A release restores the icon and starts a single async
 * load of the "Main" scene; buttonHit stops later releases from starting another load.
 */
using System.Collections;
using UnityEngine;

public class buttonBack : MonoBehaviour
{

    GameObject toggleIcon;
    bool buttonHit = false;

    void Start()
    {
        GameObject theCamera = GameObject.Find("Main Camera");
        // Viewport point (0.92, 0.9) is 8% in from the right edge and 10% down from the top.
        Vector3 theBoxPos = theCamera.camera.ViewportToWorldPoint(new Vector3((1 - 0.08f), (1 - 0.1f), 0));
        transform.position = new Vector3(theBoxPos.x, theBoxPos.y, -43);

        toggleIcon = transform.Find("button back").gameObject;
    }

    void OnMouseDown2()
    {
        GameManager.instance.boxGrow = 0;
        AudioManager.instance.playClickSound();
        toggleIcon.transform.localScale = new Vector3(0.75f, 0.75f, 1);
    }

    void OnMouseUp2()
    {
        toggleIcon.transform.localScale = new Vector3(1.0f, 1.0f, 1);

        if (buttonHit == false)
        {
            StartCoroutine(theLoad());
            buttonHit = true;
        }
    }

    IEnumerator theLoad()
    {
        AsyncOperation async = Application.LoadLevelAsync("Main");
        yield return async;
    }
}
