using UnityEngine;

/// <summary>
/// This empty behaviour is loaded with every weapon to figure out when weapons are available for upgrading.
/// </summary>
public class WeaponSettingsBehaviour : MonoBehaviour
{
}
