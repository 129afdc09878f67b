/*
 * Runs a sliding menu flow from the main menu to place, avatar and difficulty selection, then
 * loads the "game" scene asynchronously. The current menu is the child of middlePos at index 0,
 * and every step depends on that. Moving forward creates the next menu prefab at rightPos and
 * slides it onto middlePos while the old menu slides to leftPos and is destroyed. Moving back does
 * the same in the other direction. The Escape key picks the back step by comparing that child's
 * tag with each prefab's tag, and choices are written to MenuGlobalData's static fields.
 */
using System.Collections;
using UnityEngine;

public class MenuInput : MonoBehaviour
{
    public float menuSpeed;
    public Transform middlePos;
    public Transform rightPos;
    public Transform leftPos;

    public GameObject MainMenu;
    public GameObject PlaceMenu;
    public GameObject AvatarMenu;
    public GameObject DifficaultyMenu;

    public GameObject DialogExit;
    public GameObject Dimmer;

    void Start()
    {
        // Stops the device screen from dimming or sleeping while the menus are shown.
        Screen.sleepTimeout = (int)SleepTimeout.NeverSleep;

        GameObject menu = Instantiate(MainMenu, middlePos.position, Quaternion.identity) as GameObject;
        // Parenting to middlePos puts the first menu where Update and every button handler look
        // for the current menu.
        menu.transform.parent = middlePos;
    }

    void Update()
    {
        if (Input.GetKeyUp(KeyCode.Escape))
        {
            // Each menu prefab needs its own tag; if two prefabs shared a tag, the first matching
            // branch would always run.
            if (middlePos.GetChild(0).gameObject.tag == MainMenu.tag)
            {
                Exit();
            }
            else if (middlePos.GetChild(0).gameObject.tag == PlaceMenu.tag)
            {
                BackToMenu();
            }
            else if (middlePos.GetChild(0).gameObject.tag == AvatarMenu.tag)
            {
                BackToPlace();
            }
            else if (middlePos.GetChild(0).gameObject.tag == DifficaultyMenu.tag)
            {
                BackToPlayer();
            }
        }
    }

    void ExitConfirm()
    {
        Application.Quit();
    }

    void ExitCancel()
    {
        DialogExit.SetActive(false);
        Dimmer.SetActive(false);
    }
    
    /// <summary>
    /// Escape on the main menu toggles the exit dialog and the Dimmer together, so pressing it
    /// twice closes the dialog again.
    /// </summary>
    void Exit()
    {
        if (!DialogExit.activeInHierarchy)
        {
            DialogExit.SetActive(true);
            Dimmer.SetActive(true);
        }
        else
        {
            DialogExit.SetActive(false);
            Dimmer.SetActive(false);
        }
    }

    public void New()
    {
        MoveForwards(PlaceMenu, middlePos.GetChild(0).gameObject);
    }

    void Continue()
    {

    }

    /// <summary>
    /// Each avatar handler starts the slide to the difficulty menu and then records its avatar;
    /// they differ only in the enum value.
    /// </summary>
    void Skeleton()
    {
        MoveForwards(DifficaultyMenu, middlePos.GetChild(0).gameObject);
        MenuGlobalData.avatar = MenuGlobalData.Avatar.Skeleton;
    }

    void Girl()
    {
        MoveForwards(DifficaultyMenu, middlePos.GetChild(0).gameObject);
        MenuGlobalData.avatar = MenuGlobalData.Avatar.Girl;
    }

    void Musician()
    {
        MoveForwards(DifficaultyMenu, middlePos.GetChild(0).gameObject);
        MenuGlobalData.avatar = MenuGlobalData.Avatar.Musician;
    }

    void Shanab()
    {
        MoveForwards(DifficaultyMenu, middlePos.GetChild(0).gameObject);
        MenuGlobalData.avatar = MenuGlobalData.Avatar.Shanab;
    }

    void Driod()
    {
        MoveForwards(DifficaultyMenu, middlePos.GetChild(0).gameObject);
        MenuGlobalData.avatar = MenuGlobalData.Avatar.Driod;
    }

    void Man()
    {
        MoveForwards(DifficaultyMenu, middlePos.GetChild(0).gameObject);
        MenuGlobalData.avatar = MenuGlobalData.Avatar.Man;
    }

    void Antar()
    {
        MoveForwards(DifficaultyMenu, middlePos.GetChild(0).gameObject);
        MenuGlobalData.avatar = MenuGlobalData.Avatar.Antar;
    }

    void Mask()
    {
        MoveForwards(DifficaultyMenu, middlePos.GetChild(0).gameObject);
        MenuGlobalData.avatar = MenuGlobalData.Avatar.Mask;
    }

    void Mafia()
    {
        MoveForwards(DifficaultyMenu, middlePos.GetChild(0).gameObject);
        MenuGlobalData.avatar = MenuGlobalData.Avatar.Mafia;
    }

    void Boy()
    {
        MoveForwards(DifficaultyMenu, middlePos.GetChild(0).gameObject);
        MenuGlobalData.avatar = MenuGlobalData.Avatar.Boy;
    }


    /// <summary>
    /// Each place handler starts the slide to the avatar menu and then records its place.
    /// </summary>
    void Place1()
    {
        MoveForwards(AvatarMenu, middlePos.GetChild(0).gameObject);
        MenuGlobalData.place = Place.Baloot;
    }

    void Place2()
    {
        MoveForwards(AvatarMenu, middlePos.GetChild(0).gameObject);
        MenuGlobalData.place = Place.PortSaid;
    }

    void Place3()
    {
        MoveForwards(AvatarMenu, middlePos.GetChild(0).gameObject);
        MenuGlobalData.place = Place.NYC;
    }

    void Place4()
    {
        MoveForwards(AvatarMenu, middlePos.GetChild(0).gameObject);
        MenuGlobalData.place = Place.Shanghai;
    }


    /// <summary>
    /// The current menu is hidden but stays parented to middlePos, and the Dimmer covers the screen
    /// while the scene loads.
    /// </summary>
    void Easy()
    {
        MenuGlobalData.difficaulty = MenuGlobalData.Difficaulty.Baby;
        middlePos.GetChild(0).gameObject.SetActive(false);
        Dimmer.SetActive(true);
        Application.LoadLevelAsync("game");
    }

    void Hard()
    {
        MenuGlobalData.difficaulty = MenuGlobalData.Difficaulty.Lion;
        middlePos.GetChild(0).gameObject.SetActive(false);
        Dimmer.SetActive(true);
        Application.LoadLevelAsync("game");
    }

    void SuperHard()
    {
        MenuGlobalData.difficaulty = MenuGlobalData.Difficaulty.Arabian;
        middlePos.GetChild(0).gameObject.SetActive(false);
        Dimmer.SetActive(true);
        Application.LoadLevelAsync("game");
    }

    void BackToMenu()
    {
        MoveBackwards(MainMenu, middlePos.GetChild(0).gameObject);
    }

    void BackToPlace()
    {
        MoveBackwards(PlaceMenu, middlePos.GetChild(0).gameObject);
    }

    void BackToPlayer()
    {
        MoveBackwards(AvatarMenu, middlePos.GetChild(0).gameObject);
    }

    /// <summary>
    /// This mirrors MoveForwards: the new menu enters from the left and the old one leaves to the
    /// right.
    /// </summary>
    void MoveBackwards(GameObject newMenu, GameObject oldMenu)
    {
        GameObject menuL = Instantiate(newMenu, leftPos.position, Quaternion.identity) as GameObject;
        // The old menu is unparented before the new one is attached, so the new menu becomes
        // middlePos's only child and GetChild(0) returns it from then on.
        oldMenu.transform.parent = null;
        menuL.transform.parent = middlePos;

        // After parenting, the new menu's localPosition is its offset from middlePos, so easing it
        // to zero lands it exactly on middlePos.
        StartCoroutine(MoveFromTo(menuL, menuL.transform.localPosition, Vector3.zero, menuSpeed, false)); //left position to world position
        // With no parent, the old menu's localPosition equals its world position, so easing
        // between world positions works here.
        StartCoroutine(MoveFromTo(oldMenu, oldMenu.transform.position, rightPos.position, menuSpeed, true));  //world position to right position
    }

    void MoveForwards(GameObject newMenu, GameObject oldMenu)
    {
        GameObject menuR = Instantiate(newMenu, rightPos.position, Quaternion.identity) as GameObject;
        oldMenu.transform.parent = null;
        menuR.transform.parent = middlePos;
        
        StartCoroutine(MoveFromTo(menuR, menuR.transform.localPosition, Vector3.zero, menuSpeed, false));  //right position to world position
        StartCoroutine(MoveFromTo(oldMenu, oldMenu.transform.position, leftPos.position, menuSpeed, true)); //world position to left position
    }
    
    /// <summary>
    /// The loop advances t by deltaTime divided by time, so time is the slide length in seconds;
    /// with time 0.5 at 60 fps each frame adds about 0.033, giving roughly 30 frames. Vector3.Lerp
    /// clamps t to 1, so an overshoot on the last frame still ends exactly at pointB.
    /// </summary>
    IEnumerator MoveFromTo(GameObject g, Vector3 pointA, Vector3 pointB, float time, bool destroy) 
    {  
        float t = 0.0f;
        while (t < 1.0f)
        {
            t += Time.deltaTime / time;
            g.transform.localPosition = Vector3.Lerp(pointA, pointB, t);
            yield return 0;
        }
        // Only the outgoing menu is passed destroy true, so it is removed once it reaches the
        // side.
        if (destroy)
        {
            Destroy(g);
        }
    }

    public void ShowError(string bitch)
    {
    }
}
