/*
 * Serializable description of one map level: id, names, state and the ids it depends on.
 * EvaluateState makes a level that isn't done ACTIVE when all of its needed levels are DONE, and
 * LOCKED otherwise.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

[Serializable]
public class LevelMapSetting {

    public int _id;
    public string _name = string.Empty;
    public string _sceneName = string.Empty;
    public LevelMapSettingState _state;

    public List<int> _neededLevels;
    
    public LevelMapSetting(int id, string name, string sceneName)
    {
        _id = id;
        _name = name;
        _sceneName = sceneName;

        _neededLevels = new List<int>();
    }

    public void AddNeededLevel(int needed)
    {
        _neededLevels.Add(needed);
    }

    public void AddNeededLevels(List<int> needed)
    {
        _neededLevels.AddRange(needed);
    }

    public void EvaluateState(List<LevelMapSetting> others)
    {
        // A level already DONE keeps that state; evaluation only chooses between ACTIVE and
        // LOCKED.
        if (_state == LevelMapSettingState.DONE)
        {
            // i am done, skip
            return;
        }

        foreach (int needed in _neededLevels)
        {
            // Throws if a needed id is missing from the list, and stops at the first unfinished
            // need. Example: needs [1, 2] with 1 DONE and 2 ACTIVE gives LOCKED.
            var level = others.First(x => x._id == needed);
            if (level._state != LevelMapSettingState.DONE)
            {
                LoggerManager.Info("Level needed not done: " + needed);
                _state = LevelMapSettingState.LOCKED;
                return;
            }
        }

        LoggerManager.Info("Level is active!");

        // An empty needs list skips the loop and comes straight here, so a level with no
        // prerequisites becomes ACTIVE.
        _state = LevelMapSettingState.ACTIVE;
    }
}
