/*
 * Builds the level map at start. It gathers every level node in the scene and walks the configured
 * levels in id order. Each level's lock state is evaluated against the full list and handed to the
 * node that lists its id. Then every node picks its appearance, and the sibling lines component
 * draws the connections from the same list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class LevelMapBehaviour : MonoBehaviour {

    public List<LevelMapSetting> _levels;

    /// <summary>
    /// Initial fetch of the nodes
    /// </summary>
    private List<LevelNodeBehaviour> _levelNodes;

    private LevelMapLinesBehaviour _lines;

    public void Awake()
    {
        // Cached here for use in Start; the lines component must sit on this same object, or
        // SetupLines will fail.
        _lines = GetComponent<LevelMapLinesBehaviour>();
    }

    public void Start()
    {
        _levelNodes = new List<LevelNodeBehaviour>();

        var levelNodeBehaviours = FindObjectsOfType(typeof(LevelNodeBehaviour));
        foreach (var levelNodeBehaviour in levelNodeBehaviours)
        {
            _levelNodes.Add((LevelNodeBehaviour)levelNodeBehaviour);
        }

        IOrderedEnumerable<LevelMapSetting> orderedEnumerable =
            _levels.OrderBy(x => x._id);
        
        LoggerManager.Info("Searching " + orderedEnumerable.Count() + " levels");

        foreach (LevelMapSetting level in orderedEnumerable)
        {
            // fetch the matching level node
            LevelNodeBehaviour levelNode = _levelNodes.FirstOrDefault(x => x._levelIds.Contains(level._id));

            if (levelNode == null)
            {
                LoggerManager.Warning("LevelNode for Level" + level._id + " not found!");
                continue;
            }

            LoggerManager.Info("LevelNode found, evaluting");
            level.EvaluateState(_levels);

            // then set state to all
            levelNode._levelInfos[level._id] = level;
        }

        // initialize all nodes
        foreach (var levelNode in _levelNodes)
        {
            levelNode.Initialize();
        }

        _lines.SetupLines(_levels);
    }
}
