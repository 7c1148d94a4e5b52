/*
 * Unity component that holds two string arrays and a server URL, editable on the component.
 */
using UnityEngine;
using Tapjoy;

public class TapJoyManagerBehaviour : MonoBehaviour
{

    public string[] _getActionForType;

    public string[] _useActionForType;

    public string _serverUrl = "http://backend.example/dinodefender/defenderTapjoyCrud.php";


    /// <summary>
    /// Start is empty, so the component does nothing when it starts.
    /// </summary>
    void Start()
    {
    }
}
