using UnityEngine;

public class MenuBehaviour : MonoBehaviour 
{
	public void Update()
	{
		// On mobile systems the Back Button is mapped to ESCAPE (27)
		// So just check the ESCAPE button, which allows us to quit the game
		if( Input.GetKeyDown( KeyCode.Escape ) )
		{
			Application.Quit();
		}
	}
	
	public void OnStart()
	{
		// The indicator is shown before LoadLevel, which blocks until the scene switches.
		LoadingIndicatorHelper.ShowIndicator( string.Empty, "Loading..." );
		Application.LoadLevel( "SelectScene" );
	}

	public void OnLoadSavegame0()
	{
		// Both slot values must be set before OnStart, which changes scene immediately.
		SavedProgress._saveIndex = 0;
		SceneChangeParameters._parameters["playerSlot"] = 0;
		OnStart();
	}

	public void OnLoadSavegame1()
	{
		SavedProgress._saveIndex = 1;
		SceneChangeParameters._parameters["playerSlot"] = 1;
		OnStart();
	}

	public void OnLoadSavegame2()
	{
		SavedProgress._saveIndex = 2;
		SceneChangeParameters._parameters["playerSlot"] = 2;
		OnStart();
	}
	
}
