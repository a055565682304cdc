/*
 * Opens and closes a top menu by playing the show or hide clip on this object's Animation.
 */
using UnityEngine;

public class TopMenuHandler : MonoBehaviour {
    public AnimationClip showMenu;
    public AnimationClip hideMenu;
    /// <summary>
    /// True while the menu is open; it flips on each menu button press.
    /// </summary>
    bool isMenu;

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	}

    public void OnMenuButtonPressed()
    {
        isMenu = !isMenu;
        if (isMenu)
        {
            ShowMenu();
        }
        else
        {
            HideMenu();
        }
    }

    public void ShowMenu()
    {
        animation.Play(showMenu.name);
    }

    public void HideMenu()
    {
        animation.Play(hideMenu.name);
    }

    /// <summary>
    /// Plays the hide clip only when the menu is open and clears isMenu, so the next button press
    /// opens it again.
    /// </summary>
    public void HideMenuDirectCall()
    {
        if (isMenu)
        {
            animation.Play(hideMenu.name);
            isMenu = false;
        }
    }
}
