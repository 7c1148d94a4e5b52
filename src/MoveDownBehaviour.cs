using UnityEngine;
using Holoville.HOTween;

public class MoveDownBehaviour : MonoBehaviour {

	// Use this for initialization
	void Start () {
		// The final true makes the target relative: it moves 400 units down from where it starts,
		// over 2 seconds.
		HOTween.To( transform, 2.0f, "localPosition", new Vector3( 0, -400, 0 ), true );
	}
	
	// Update is called once per frame
	void Update () {
	}
}
