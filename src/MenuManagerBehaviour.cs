/*
 * Switches scenes for the menus. On start it keeps the screen awake, caps the frame rate at 25 and
 * goes fullscreen. Escape fades out an open slot menu, or else asks before quitting. StartScene
 * stores parameters in the shared SceneChangeParameters table, then runs a coroutine that notifies
 * end-of-scene listeners, waits, shows a loading indicator and loads the scene.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// Handles which scene is to be loaded after button click
/// </summary>
public class MenuManagerBehaviour : MonoBehaviour {

    /// <summary>
    /// StartScene sets this and only Start clears it, so only the first scene request of this
    /// instance goes through.
    /// </summary>
    private bool _loadingLevel;

    public float _waitTimeBeforeLevelLoad = 2.0f;
    private string _sceneName = string.Empty;

    public bool _useOnBackEvents = true;

	// Use this for initialization
	void Start () {
        Screen.sleepTimeout = SleepTimeout.NeverSleep;
        Application.targetFrameRate = 25;
        _loadingLevel = false;

        Screen.fullScreen = true;
	
	}
	
	// Update is called once per frame
	public void Update () {

        if (Input.GetKeyDown(KeyCode.Escape))
        {
            OnBack();
        }
	}

    public  void OnBack()
    {
        if (_useOnBackEvents)
        {
            FadeSlotsBehaviour slotBehaviour = FindObjectOfType(typeof(FadeSlotsBehaviour)) as FadeSlotsBehaviour;
            if (slotBehaviour != null && slotBehaviour.gameObject.activeInHierarchy)
            {
                slotBehaviour.FadeOut();
            }
            else
            {
                // ask before quitting
                EtceteraAndroidManager.alertCancelledEvent += OnOnBackCancelled;
                EtceteraAndroidManager.alertButtonClickedEvent += OnOnBackDone;
                 
                EtceteraAndroid.showAlert(Language.Get("Exit Game"), Language.Get("Do you really want to exit the game?"), Language.Get("Yes"), Language.Get("No"));


            } 
        }
    }

    private void OnOnBackCancelled()
    {
        EtceteraAndroidManager.alertButtonClickedEvent -= OnOnBackDone;
        EtceteraAndroidManager.alertCancelledEvent -= OnOnBackCancelled;
    }

    private void OnOnBackDone(string param)
    {
        EtceteraAndroidManager.alertButtonClickedEvent -= OnOnBackDone;
        EtceteraAndroidManager.alertCancelledEvent -= OnOnBackCancelled;
        
        // The clicked button text is compared with the localized Yes, which must match the label
        // passed to showAlert.
        if (param == Language.Get("Yes"))
        {
            Application.Quit();
        }
    }

    public void StartScene(string sceneName, List<LevelChangeParameters> parameters) {
        if (_loadingLevel) return;
        _loadingLevel = true;

        _sceneName = sceneName;
        foreach (var param in parameters)
        {
            // Keys are overwritten, not added to, so when a key appears twice the later entry
            // wins.
            SceneChangeParameters._parameters[param._key] = param._value;
        }

        // The coroutine is started by its name as a string.
        StartCoroutine("DoLevelStart");


    }

    public IEnumerator DoLevelStart() {
        var behaviourObjects = FindObjectsOfType(typeof (DoSomethingOnEndSceneBehaviour));
        foreach (DoSomethingOnEndSceneBehaviour beh in behaviourObjects)
        {
            beh.OnSceneEnd();
            
            
        }
        
        // Listeners get _waitTimeBeforeLevelLoad seconds (2 by default) to play their end effects
        // before the load.
        yield return new WaitForSeconds(_waitTimeBeforeLevelLoad);
        LoadingIndicatorHelper.ShowIndicator(string.Empty, "Loading...");
        Application.LoadLevel(_sceneName);

    }

}
