using UnityEngine;

public class MainMenuLocalization : MonoBehaviour {

    public SpriteText[] _texts;

	// Use this for initialization
	void Start () {
        foreach (var text in _texts)
        {
            
            // The editor text is the lookup key and gets replaced, so this must run only once.
            text.Text = Language.Get(text.Text);
            
        }
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
