/*
 * Swaps menu screens: showMenuNum stores a menu index and clears the animator flag, and
 * MoveMenuDown then hides every menu, sets the flag and shows the stored one.
 */
using UnityEngine;

public class AnimationEvents : MonoBehaviour {
    public Animator menuAnimator;
    public GameObject[] menuList;
    public static int showThisMenu;
    public void showMenuNum (int numOfMenu = 0) {
        showThisMenu = numOfMenu;
        HideMenu ();
    }
    public void HideMenu () {
        menuAnimator.SetBool ("gameOverShowMenu", false);
    }
    public void MoveMenuDown (int numOfMenu) {
        var numOfMenusToHide = menuList.Length;
        for (int i = 0; i < numOfMenusToHide; i++) {
            menuList[i].SetActive (false);
            Debug.Log ("truned off screen: " + i);
        }
        menuAnimator.SetBool ("gameOverShowMenu", true);

        // The index comes from the static field, which all instances share, and it must lie within
        // menuList.
        menuList[showThisMenu].SetActive (true);
    }
}
