using UnityEngine;

public class AskForReview : MonoBehaviour {
	
	// Use this for initialization
	void Start () {

		// Prompt title and message are localized through Language.Get before display.
		EtceteraAndroid.askForReview(2,2,100, Language.Get("Please review"),
		                             Language.Get("Do you want to rate this game?"),false);
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
