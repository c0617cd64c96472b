/*
 * Paged tutorial overlay. OpenTutorial closes the left HUD tab if it is open, shows the page's
 * texture, chooses whether the button reads close or next, turns the panel to match the device
 * tilt, moves it into view and pauses the game by setting the time scale to zero. Releasing the
 * button either advances a full tutorial by one page or hides the overlay and resumes time. For a
 * single-page tutorial, closing may also raise the completed count and reset the chase camera
 * zoom. While the overlay is open, Update keeps re-orienting the panel from a low-pass-filtered
 * tilt.
 */
using UnityEngine;

public class tutorial : MonoBehaviour
{
    GameObject tutPic;
    public Texture[] tutTextures;
    GameObject closeIcon;
    GameObject nextIcon;
    bool setToNext = false;
    int currentPage;
    Vector3 endPos;
    GameObject toggleIcon1;
    GameObject toggleIcon2;

    GameObject theCamera;

    bool tutorialIsActive = false;
    float fixedAng = 0;

    bool FullTut = true;

    float LowPassFilterFactor;
    float LowPassKernalWidth = 0.5f; // Bigger the number the smoother, but the more lagging
    float LowPassValueX;
    float LowPassValueY;

    float AccUpdateInterval = (1.0f / 60.0f);

    int isTablet = 0;

    float theRad;

    void Start()
    {
        tutPic = transform.parent.Find("tutorialPic").gameObject;
        closeIcon = transform.parent.Find("tutorial close").gameObject;
        nextIcon = transform.parent.Find("tutorial next").gameObject;
        toggleIcon1 = transform.parent.Find("tutorial close").gameObject;
        toggleIcon2 = transform.parent.Find("tutorial next").gameObject;

        // With a 1/60 interval and a 0.5 kernel width the factor is about 0.033, so each call
        // moves the filtered value about 3% of the way toward the new reading.
        LowPassFilterFactor = AccUpdateInterval / LowPassKernalWidth;

        theCamera = GameObject.FindGameObjectWithTag("MainCamera");

        if (SystemInfo.operatingSystem.IndexOf("Android OS 3") > -1)
        {
            if (Screen.currentResolution.height >= 720)
            {
                isTablet = 1;
            }
        }
    }

    void Update()
    {
        if (tutorialIsActive == true)
        {
            RotateTutorial();
        }
    }

    public void OpenTutorial(int page, bool fullTut)
    {
        currentPage = page;
        CloseTab();


        tutorialIsActive = true;

        // Pages are numbered from 1: page 1 uses tutTextures[0], so the array needs at least as
        // many textures as the highest page opened.
        tutPic.renderer.material.mainTexture = tutTextures[page - 1];

        // Page 6 always shows close, which ends a full tutorial; other pages of a full tutorial
        // show next.
        if ((fullTut == false) || (page == 6))
        {
            closeIcon.renderer.enabled = true;
            nextIcon.renderer.enabled = false;
            setToNext = false;
        }
        else
        {
            closeIcon.renderer.enabled = false;
            nextIcon.renderer.enabled = true;
            setToNext = true;
        }

        RotateTutorial();

        FullTut = fullTut;
        transform.parent.localPosition = new Vector3(0, 0, 20);
        // A time scale of zero halts motion that depends on Time.deltaTime. Update still runs, so
        // the panel keeps turning with the tilt.
        Time.timeScale = 0;
    }

    void OnMouseDown2()
    {
        AudioManager.instance.playClickSound();
        toggleIcon1.transform.localScale = new Vector3(2.4f, 2.4f, 1);
        toggleIcon2.transform.localScale = new Vector3(2.4f, 2.4f, 1);
    }
    void OnMouseUp2()
    {
        toggleIcon1.transform.localScale = new Vector3(3.2f, 3.2f, 1);
        toggleIcon2.transform.localScale = new Vector3(3.2f, 3.2f, 1);

        if (setToNext == false)
        {
            transform.parent.localPosition = new Vector3(0, 2500, 0);
            tutorialIsActive = false;

            if (FullTut == false)
            {
                // The count only rises while it is below currentLevel, so replaying an earlier
                // level's tutorial cannot push it past the current level.
                if (GameManager.instance.tutComplete < GameManager.instance.currentLevel)
                {
                    GameManager.instance.tutComplete = GameManager.instance.tutComplete + 1;
                }

                chasecam theCam = (chasecam)theCamera.GetComponent("chasecam");
                theCam.zoomStep = -1;
            }

            Time.timeScale = 1;
        }
        else
        {
            // Full tutorials chain: each release reopens on the next page until page 6 turns the
            // button into close.
            OpenTutorial(currentPage + 1, true);
        }
    }

    void CloseTab()
    {
        if (LevelManager.instance.leftMenuIsOpen == true)
        {
            Transform hud_left = transform.parent.parent.Find("hud_left");

            Transform theArrow = hud_left.Find("hud left arrow");

            theArrow.localRotation = Quaternion.Euler(0, 0, 0);

            GameObject theObj = transform.parent.parent.gameObject;
            Camera theBGCam = theObj.camera;
            float width = Screen.currentResolution.width;
            float height = Screen.currentResolution.height;

            // 4:3 screens in either orientation, and the tablet case, place the tab at viewport y
            // -0.12; other shapes use -0.16. The test is exact float equality: 1024x768 matches
            // because 768/1024 is exactly 0.75.
            if ((width / height == 0.75f) || ((height / width) == 0.75f) || (isTablet == 1))
            {
                endPos = new Vector3(0.5f, -0.12f, 0);
            }
            else
            {
                endPos = new Vector3(0.5f, -0.16f, 0);
            }

            Vector3 mainScreenPos = theBGCam.ViewportToWorldPoint(endPos);

            hud_left.position = new Vector3(mainScreenPos.x, mainScreenPos.y, -20);

            LevelManager.instance.leftMenuIsOpen = false;
        }
    }

    void RotateTutorial()
    {
        LowPassValueX = Mathf.Lerp(LowPassValueX, Input.acceleration.x, LowPassFilterFactor);
        LowPassValueY = Mathf.Lerp(LowPassValueY, Input.acceleration.y, LowPassFilterFactor);

        

        // On tablets the Atan2 arguments are swapped, and the bands below swap 90 and -90 to
        // match.
        if (isTablet == 1)
        {
            theRad = Mathf.Atan2(LowPassValueY, LowPassValueX);
        }
        else
        {
            theRad = Mathf.Atan2(LowPassValueX, LowPassValueY);
        }

        float angZ = theRad * Mathf.Rad2Deg;

        // Example on a non-tablet: filtered x=0, y=1 gives 0 degrees, which falls in the first
        // band, so the panel turns to 90.
        if (angZ >= -45 && angZ < 45)
        {
            if (isTablet == 1)
            {
                fixedAng = -90;
            }
            else
            {
                fixedAng = 90;
            }
        }
        else if (angZ >= 45 && angZ < 135)
        {
            fixedAng = 0;
        }
        else if (angZ < -45 && angZ > -135)
        {
            fixedAng = -180;
        }
        else if ((angZ <= -135 && angZ >= -180) || (angZ >= 135 && angZ <= 180))
        {
            if (isTablet == 1)
            {
                fixedAng = 90;
            }
            else
            {
                fixedAng = -90;
            }
        }
        else
        {
            fixedAng = 0;
        }

        transform.parent.rotation = Quaternion.Euler(0, 0, fixedAng);
    }
}
