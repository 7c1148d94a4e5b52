using UnityEngine;

/// <summary>
/// The tutorial hints of the main menu.
/// </summary>
public class TutorialsMainMenuBehaviour : MonoBehaviour
{
    public GameObject[] _hints = new GameObject[0];

    public void InitTutorials()
    {
        foreach (var hint in _hints)
        {
            hint.SetActive(true);
        }
    }
}
