/*
 * Shows or hides a slot-selection menu as one unit. It overrides the base class's SetActive hook
 * to toggle this object, both element lists and every slot. When shown, it refreshes each slot
 * from saved data and starts the tutorials; hiding only switches everything off.
 */
using UnityEngine;
public class FadeSlotsBehaviour : FadeAllMenuBehaviours
{
    public SlotActivationBehaviour[] _slots;
    public GameObject[] _elementsToActivate;
    public GameObject[] _elementsToActivateRecursively;
    public TutorialsMainMenuBehaviour _tutorialsToShow;

    public override void Awake()
    {
        base.Awake();
        // After base setup the menu starts hidden, so it stays invisible until something activates
        // it.
        gameObject.SetActive(false);
    }

    public override void Update()
    {
        base.Update();
    }

    protected override void SetActive(bool active)
    {
        gameObject.SetActive(active);
        foreach (var gameObject in _elementsToActivate)
        {
            gameObject.SetActive(active);
        }

        foreach (var gameObject in _elementsToActivateRecursively)
        {
            gameObject.SetActive(active);
        }
        if(active)
        {
            foreach (var slot in _slots)
            {
                slot.gameObject.SetActive(true);
                // Each show re-reads the slot data, so a slot saved or deleted while the menu was
                // hidden shows current values.
                slot.SetupSlot();
            }
        }
        else
        {
            foreach (var slot in _slots)
            {
                slot.gameObject.SetActive(false);
            }
        }
        
        if (_tutorialsToShow != null && active)
        {
            _tutorialsToShow.InitTutorials();
        }
        
    }
}
