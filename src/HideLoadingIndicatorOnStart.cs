/*
 * Calls LoadingIndicatorHelper.HideIndicator once, from Awake, when this object loads.
 */
using UnityEngine;

public class HideLoadingIndicatorOnStart : MonoBehaviour
{
    private void Awake()
    {
        LoadingIndicatorHelper.HideIndicator();
    }
}
