/*
 * On press, reads the slot number from the playerSlot parameter and marks an unused slot as level
 * 1, then saves it. It asks the menu manager to load the intro scene for a level-1 slot, or the
 * normal scene otherwise. The current scene name is added as fromScene.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

/// <summary>
/// Saves the coming slot and then starts the scene
/// </summary>
public class SaveSlotAndStartSceneBehaviour : MonoBehaviour
{
    public string _scene;
    public string _introScene;
    public List<LevelChangeParameters> _parameters;
    public StartQuitInterstitialManager _startQuitAds;

    public void OnPressed()
    {
        // cancel the ads
        if(_startQuitAds != null)
            _startQuitAds.CancelAds();
        
        // Needs a playerSlot entry that holds an integer. Without one, FirstOrDefault returns null
        // and reading _value throws.
        int playerSlot = int.Parse(_parameters.FirstOrDefault(x => x._key == "playerSlot")._value);
        var psmb = (PlayerSettingsManagerBehaviour) FindObjectOfType(typeof (PlayerSettingsManagerBehaviour));
        
        // if its "new", mark it level 1
        if (psmb.GetSlot(playerSlot)._level < 1)
        {
            psmb.GetSlot(playerSlot)._level = 1;
        }

        psmb.SaveSlot(playerSlot);

        MenuManagerBehaviour manager =
            (MenuManagerBehaviour) FindObjectOfType(typeof (MenuManagerBehaviour));

        // Added to the serialized list itself, so every press appends another fromScene entry.
        // StartScene writes them in order, so the newest one wins.
        _parameters.Add(new LevelChangeParameters("fromScene", Application.loadedLevelName));

        // New slots were just set to 1 and go to the intro; a saved slot still at level 1 goes
        // there too.
        if (psmb.GetSlot(playerSlot)._level == 1)
        {
            // yep. intro
            manager.StartScene(_introScene, _parameters);
        }
        else
        {
            manager.StartScene(_scene, _parameters);
        }
        
        

        
    }

}
