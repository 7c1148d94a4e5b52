using UnityEngine;

// Listener: PanelUpgradeWeapons

/// <summary>
/// This event is used when a weapon selection should cause frontend elements to refresh.
/// </summary> 
public class WeaponSelectedEvent : EventBase<int>
{
	
}
