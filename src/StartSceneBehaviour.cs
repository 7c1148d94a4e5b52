/*
 * Button handler that loads _scene through the menu manager, passing its parameters plus the
 * current scene as fromScene. It also forwards achievement and leaderboard requests to
 * GPGLevelBehaviour.
 */
using UnityEngine;
using System.Collections.Generic;

public class StartSceneBehaviour : MonoBehaviour {

    public string _scene;
    public List<LevelChangeParameters> _parameters;

    public void OnPressed()
    {
        Debug.Log("OnPress Button");
        MenuManagerBehaviour manager = 
            (MenuManagerBehaviour) FindObjectOfType(typeof(MenuManagerBehaviour));
        
        // This appends to the serialized list on every press. The manager writes entries in order,
        // so the latest fromScene wins.
        _parameters.Add(new LevelChangeParameters("fromScene", Application.loadedLevelName));
        manager.StartScene(_scene, _parameters);
        
    }

    public void ShowAchievements()
    {
        GPGLevelBehaviour.ShowAchievements();
    }

    public void ShowLeaderboards()
    {
        GPGLevelBehaviour.ShowLeaderboards();
    }

}
