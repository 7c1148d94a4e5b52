/*
 * Both methods turn the scene-change parameter "playerSlot" into a slot index, defaulting to 0
 * when it is absent, and look up the scene's PlayerSettingsManagerBehaviour; one returns that
 * slot's settings and the other saves it.
 */
using System;
using UnityEngine;

/// <summary>
/// Functions for upgrading the weapons so that we have consistent behavior in the singleplayer and
/// multiplayer areas
/// </summary>
public static class UpgradeHelper
{
	
	public static PlayerSlotSettings GetPlayerSlotSettings()
	{
		
		int playerSlot = 0;
		if(SceneChangeParameters._parameters.ContainsKey("playerSlot"))
		{
			// The parameter must be a numeric string: "2" gives slot 2, and a non-numeric value
			// makes int.Parse throw.
			playerSlot = int.Parse((string) SceneChangeParameters._parameters["playerSlot"]); 	
		}
		PlayerSettingsManagerBehaviour pSMBehaviour = (PlayerSettingsManagerBehaviour) UnityEngine.Object.FindObjectOfType(typeof(PlayerSettingsManagerBehaviour));
		if(pSMBehaviour == null)
		{
			LoggerManager.Error("Need PlayerSettingsManagerBehaviour in Scene!");
		}
		
		return pSMBehaviour.GetSlot(playerSlot);
	}
	
	/// <summary>
	/// The slot lookup repeats GetPlayerSlotSettings, so while the parameter is unchanged this
	/// saves the slot whose settings that method returned.
	/// </summary>
	public static void SaveSlot()
	{
		int playerSlot = 0;
		if(SceneChangeParameters._parameters.ContainsKey("playerSlot"))
		{
			playerSlot = int.Parse((string) SceneChangeParameters._parameters["playerSlot"]); 	
		}
		PlayerSettingsManagerBehaviour pSMBehaviour = (PlayerSettingsManagerBehaviour) UnityEngine.Object.FindObjectOfType(typeof(PlayerSettingsManagerBehaviour));
		if(pSMBehaviour == null)
		{
			LoggerManager.Error("Need PlayerSettingsManagerBehaviour in Scene!");
		}
		
		pSMBehaviour.SaveSlot(playerSlot);
	}
}
