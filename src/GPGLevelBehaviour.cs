/*
 * Static Google Play Games calls: CheckSignedIn starts sign-in only when no player is signed in,
 * and the others open the achievements and leaderboards screens.
 */
using UnityEngine;
using Prime31;

/// <summary>
/// Google Play Games calls of the menus.
/// </summary>
public class GPGLevelBehaviour : MonoBehaviour
{
    public static void CheckSignedIn()
    {
        if (!PlayGameServices.isSignedIn())
        {
            PlayGameServices.authenticate();
        }
    }

    public static void ShowAchievements()
    {
        PlayGameServices.showAchievements();
    }

    public static void ShowLeaderboards()
    {
        PlayGameServices.showLeaderboards();
    }
}
