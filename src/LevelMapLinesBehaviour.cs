/*
 * Draws a line from each level node to the node of every level that its hosted levels need. The
 * line uses the enabled material and width when the needed level is done, and the disabled ones
 * otherwise. It reads each node's _levelInfos, so LevelMapBehaviour must have filled them first.
 * Widths scale with the screen width against a 1280-pixel reference.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class LevelMapLinesBehaviour : MonoBehaviour
{
    public Material _disabledMaterial;
    public Material _enabledMaterial;

    public float _enabledWidth = 15.0f;
    public float _disabledWidth = 20.0f;

    public void SetupLines(List<LevelMapSetting> settings) {
        
        // Example: on a 640-pixel-wide screen the factor is 0.5, so the default widths 15 and 20
        // become 7.5 and 10.
        float enabledWidth = (Screen.width / 1280.0f) * _enabledWidth;
        float disabledWidth = (Screen.width / 1280.0f) * _disabledWidth;

        // left node
        List<LevelNodeBehaviour> levelNodes = new List<LevelNodeBehaviour>();
        var levelNodeBehaviours = FindObjectsOfType(typeof(LevelNodeBehaviour));
        foreach (var levelNodeBehaviour in levelNodeBehaviours)
        {
            levelNodes.Add((LevelNodeBehaviour)levelNodeBehaviour);
        }
        
        foreach (var levelNode in levelNodes)
        {
            Vector3 pos1 = levelNode.gameObject.transform.position;

            foreach (var pair in levelNode._levelInfos)
            {
                // then we have our data
                // lets fetch the other levelnode
                foreach (int neededLevel in pair.Value._neededLevels)
                {
                    // the other level?
                    var otherLevel = settings.First(x => x._id == neededLevel);

                    var otherLevelNode = levelNodes.First(x => x._levelInfos.ContainsKey(neededLevel));

                    Vector3 pos2 = otherLevelNode.gameObject.transform.position;

                    // The look depends on the needed level, not the current one: a line to a done
                    // prerequisite is drawn enabled even while this level is still locked.
                    if (otherLevel._state == LevelMapSettingState.DONE)
                    {
                        VectorLine newVector = new VectorLine("done", new[] { pos1, pos2 }, _enabledMaterial, enabledWidth);
                        newVector.Draw3D();
                    }
                    else
                    {
                        VectorLine newVector = new VectorLine("notdone", new[] { pos1, pos2 }, _disabledMaterial, disabledWidth);
                        newVector.SetTextureScale(1.0f);
                        newVector.Draw3D();
                    }
                }
                
            }
        }
    }
}
