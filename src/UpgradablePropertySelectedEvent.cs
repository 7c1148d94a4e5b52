using UnityEngine;

// Listener: WeaponSelected

/// <summary>
/// Event that is thrown when the user selects a weapon property to upgrade and expects further information to be displayed (upgrade options and upgrade button).
/// </summary>
public class UpgradablePropertySelectedEvent : EventBase<int>
{
	
}
