/*
 * One map button that can host several levels. Once its _levelInfos are filled, Initialize merges
 * their states into one and plays the matching sprite animation.
 */
using System.Collections.Generic;
using UnityEngine;

public class LevelNodeBehaviour : MonoBehaviour {

    public List<int> _levelIds;
    public Dictionary<int, LevelMapSetting> _levelInfos = new Dictionary<int, LevelMapSetting>();

    private PackedSprite _nodeButton;

    public void Awake()
    {
        // Initialize plays its animations through this sprite, so it must be on the same object.
        _nodeButton = GetComponent<PackedSprite>();
    }

    public void Start()
    {
        
    }

    public void Initialize()
    {
        // The merge ranks ACTIVE above DONE above LOCKED: any active level makes the node active,
        // and DONE only replaces LOCKED. Example: DONE plus LOCKED gives DONE, and DONE plus
        // ACTIVE gives ACTIVE. An empty dictionary leaves the node LOCKED.
        LevelMapSettingState state = LevelMapSettingState.LOCKED;

        foreach (var pair in _levelInfos)
        {
            if (pair.Value._state == LevelMapSettingState.ACTIVE)
            {
                // the best we have
                state = LevelMapSettingState.ACTIVE;
            }
            else if (state == LevelMapSettingState.LOCKED && pair.Value._state == LevelMapSettingState.DONE)
            {
                // acceptable
                state = LevelMapSettingState.DONE;
            }
        }

        switch (state)
        {
            case LevelMapSettingState.LOCKED:
                {
                    _nodeButton.PlayAnim("locked");
                    break;
                }
            case LevelMapSettingState.ACTIVE:
                {
                    _nodeButton.PlayAnim("active");
                    break;
                }
            case LevelMapSettingState.DONE:
                {
                    _nodeButton.PlayAnim("done");
                    break;
                }
        }
    }
}
