using UnityEngine;

/// <summary>
/// Event that is sent when the user clicked the dark overlay in the upgrade panel. Intended to reset UI state.
/// </summary> 
public class OnDarkOverlayClicked : EventBase<int>
{
	
}
