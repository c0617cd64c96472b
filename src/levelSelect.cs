/*
 * Touch dispatcher on the picker camera. It raycasts from the first touch and sends OnMouseDown2,
 * OnMouseDrag2 and OnMouseUp2 messages to the object hit; the buttons, planets and background here
 * receive their input this way. The game is saved when the application quits.
 */
using UnityEngine;

public class levelSelect : MonoBehaviour
{

    RaycastHit hit;
    GameObject firstGO;
    float clickTime;

    void OnAwake()
    {
        
    }

    void Start()
    {
        clickTime = Time.realtimeSinceStartup;
    }

    void Update()
    {
        if(Input.touchCount > 0)
        {
            if(Input.GetTouch(0).phase == TouchPhase.Began)
            {
                Ray ray = camera.ScreenPointToRay(Input.GetTouch(0).position);
                
                if (Physics.Raycast(ray, out hit, 100))
                {
                    // A press that comes less than 0.1 seconds after the previous hit is ignored.
                    // The timer resets even then, so rapid taps keep being dropped.
                    if (Time.realtimeSinceStartup - clickTime > 0.1f)
                    {
                        firstGO = hit.collider.gameObject;
                        firstGO.SendMessage("OnMouseDown2");
                    }
                    clickTime = Time.realtimeSinceStartup;
                }

                
            }

            // The up message goes to the object that was first pressed, even if the finger has
            // moved off it. firstGO is then cleared so that object gets only one up message.
            if (Input.GetTouch(0).phase == TouchPhase.Ended && firstGO != null)
            {
                firstGO.SendMessage("OnMouseUp2");
                firstGO = null;
            }

            if (Input.GetTouch(0).phase == TouchPhase.Moved)
            {
                Ray ray = camera.ScreenPointToRay(Input.GetTouch(0).position);
                // Drag messages are sent only while the ray hits some collider, which need not be
                // the pressed object.
                if (Physics.Raycast(ray, out hit))
                {
                    if (firstGO != null)
                    {
                        firstGO.SendMessage("OnMouseDrag2");
                    }
                }
            }

            if (Input.GetTouch(0).phase == TouchPhase.Stationary)
            {
                Ray ray = camera.ScreenPointToRay(Input.GetTouch(0).position);
                if (Physics.Raycast(ray, out hit))
                {
                    if (firstGO != null)
                    {
                    }
                }
            }
        }
    }

    void OnApplicationQuit()
    {
        GameManager.instance.SaveGame();
    }
}
