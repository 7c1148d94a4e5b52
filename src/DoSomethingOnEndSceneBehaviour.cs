using UnityEngine;

/// <summary>
/// A behaviour that is told when its scene is about to end. MenuManagerBehaviour.DoLevelStart calls
/// OnSceneEnd on each active one before it waits and loads the next scene.
/// </summary>
public abstract class DoSomethingOnEndSceneBehaviour : MonoBehaviour
{
    public abstract void OnSceneEnd();
}
