/*
 * When the menu starts with the debug flag set, it loads levels and then balance settings from
 * Google Docs, showing an Android toast before each step.
 */
using UnityEngine;

public class MainMenuLoadSettingsBehaviour : MonoBehaviour
{
	/// <summary>
	/// Static, so it outlives scene reloads and later menu visits skip loading.
	/// </summary>
	private static bool _settingsLoaded = false;
	// Use this for initialization
	public void Start ()
	{
		// The preference defaults to 1, so loading runs unless the key is stored with another
		// value.
		if( !_settingsLoaded && GardaDexDebugSettings._isDebug && PlayerPrefs.GetInt( "SYNCHRONIZE_TO_GOOGLE_DOCS_ON_STARTUP", 1 ) == 1 )
		{
			_settingsLoaded = true;
			EtceteraAndroid.showToast( "Loading Levels from Google Docs", false );
			GoogleLevelManager.LoadGoogleDocs( true );
			EtceteraAndroid.showToast( "Loading Balance Settings from Google Docs", false );
			BalanceManager.LoadGoogleDocs( true );
		}
	}
}
