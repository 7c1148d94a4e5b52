/*
 * Opens and closes the settings overlay; opening runs the Google Play sign-in check before the
 * overlay is shown.
 */
using UnityEngine;

public class MainMenuSettingsBehaviour : MonoBehaviour {

    public GameObject _settingsOverlay;

    public void ShowSettings()
    {
        Debug.Log("ShowSettings");
        GPGLevelBehaviour.CheckSignedIn();
        _settingsOverlay.SetActive(true);
    }

    public void HideSettings()
    {
        Debug.Log("HideSettings");
        _settingsOverlay.SetActive(false);
    }
}
