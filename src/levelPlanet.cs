/*
 * A level planet in the picker. Planets grow one after another: the shared planetGrow counter
 * names the subLevel that grows now. Each planet hands over once its scale reaches 0.06, then
 * shrinks back to rest at 0.05. A drag reports horizontal finger movement to theStar. A tap that
 * moves less than 5% of the viewport, on an active planet, shows the loading screen and loads the
 * scene for the selected box and this subLevel.
 */
using System.Collections;
using UnityEngine;

public class levelPlanet : MonoBehaviour
{
    float mousePosHold = 0;
    Vector3 mousePosHoldVector3;
    float mousePosHoldb = 0;
    Vector3 mousePosHoldVector3b;

    GameObject theStar;

    public string subLevel;

    float growRate = 0.5f;
    public bool isActive = false;

    void Start()
    {
        theStar = GameObject.Find("theStar");
        transform.localScale = new Vector3(0.001f, 0.001f, 1);
        // Every planet sets the counter to 1, so the growth sequence restarts from subLevel 1
        // whenever the picker loads.
        GameManager.instance.planetGrow = 1;
    }

    void Update()
    {
        // subLevel must be a whole-number string, since it is parsed here every frame.
        if (int.Parse(subLevel) == GameManager.instance.planetGrow)
        {
            transform.localScale = transform.localScale + (new Vector3(1, 1, 0) * growRate * Time.deltaTime);
            if (transform.localScale.x >= 0.06f)
            {
                GameManager.instance.planetGrow++;
            }
        }

        // Example: when planet 2 reaches 0.06, planetGrow becomes 3. Planet 3 starts growing, and
        // planet 2 shrinks from about 0.06 to the 0.05 floor.
        if (int.Parse(subLevel) == GameManager.instance.planetGrow - 1)
        {
            Vector3 theScale = transform.localScale - (new Vector3(1, 1, 0) * growRate * Time.deltaTime);
            if (theScale.x <= 0.05f)
            {
                transform.localScale = new Vector3(0.05f, 0.05f, 1);
            }
            else
            {
                transform.localScale = theScale;
            }
        }


    }

    void OnMouseDown2()
    {
		
		mousePosHoldVector3 = Input.GetTouch(0).position;
		mousePosHoldVector3b = Camera.main.ScreenToViewportPoint(Input.GetTouch(0).position);
        mousePosHold = mousePosHoldVector3.x;
        mousePosHoldb = mousePosHoldVector3b.x;
    }

    void OnMouseUp2()
    {
		Vector3 mousePosHoldVector3c = Camera.main.ScreenToViewportPoint(Input.GetTouch(0).position);

        float mousePosHoldbAbsolute = Mathf.Abs(mousePosHoldVector3c.x - mousePosHoldVector3b.x);
        float mousePosHoldbAbsolutey = Mathf.Abs(mousePosHoldVector3c.y - mousePosHoldVector3b.y);

        // The tap test uses viewport units, so 0.05 means 5% of the screen in each direction at
        // any resolution.
        if (mousePosHoldbAbsolute < 0.05f && mousePosHoldbAbsolutey < 0.05f)
        {
            if (isActive == true)
            {
                AudioManager.instance.playClickSound();
                GameManager.instance.LoadScreen();
                StartCoroutine(loadLevel());
            }
        }
    }

    void OnMouseDrag2()
    {
		Vector3 mousePosHoldVector3b = Input.GetTouch(0).position;
        float deltaX = mousePosHold - mousePosHoldVector3b.x;
        theStar ts = (theStar)theStar.GetComponent("theStar");
        ts.deltaX = deltaX;
        // deltaX is the number of pixels the finger has moved since the last drag call, positive
        // when it moves left.
        mousePosHold = mousePosHoldVector3b.x;
    }

    IEnumerator loadLevel()
    {
        GameManager.instance.currentBox = GameManager.instance.boxSelected;
        GameManager.instance.currentLevel = int.Parse(subLevel);

        // For example, boxSelected 2 and subLevel "3" load the scene "Level2_3".
        AsyncOperation async = Application.LoadLevelAsync("Level" + GameManager.instance.boxSelected + "_" + subLevel);
        yield return async;
    }
}
