using UnityEngine;

public class SceneLocalization : MonoBehaviour {

	// Use this for initialization
	void Start () 
	{
		GameObject[] objects = GameObject.FindGameObjectsWithTag( "inittranslate" ); 
		foreach( GameObject obj in objects )
		{
			// Every object tagged inittranslate needs a SpriteText, or this throws and stops
			// translating the rest.
			obj.GetComponent<SpriteText>().Text = Language.Get( obj.GetComponent<SpriteText>().Text );
		}
	}
	
	// Update is called once per frame
	void Update () 
	{
	}
}
