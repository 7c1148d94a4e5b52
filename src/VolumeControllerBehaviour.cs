using UnityEngine;

/// <summary>
/// Holds the volume that means off for the "_musicVolume" and "_soundVolume" prefs.
/// </summary>
public class VolumeControllerBehaviour : MonoBehaviour
{
    public const float _VOLOFF = 0f;
}
