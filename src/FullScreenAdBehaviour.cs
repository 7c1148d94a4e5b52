/*
 * Requests and shows one AdMob interstitial on the upgrade scene, once the player's level reaches
 * a threshold and no purchase is recorded. Awake subscribes handlers to the AdMob received and
 * failed events. Start reads the skip flags and the level. Update waits, sends a single request
 * and marks the ad as played. The received event then displays the ad, and leaving the upgrade
 * scene unsubscribes the handlers and removes the component.
 */
using UnityEngine;
using System;
using Prime31;

public class FullScreenAdBehaviour : MonoBehaviour {

	private int _lvlWhenToShowAds = 2;
	private float rechecktime = .3f;
	private float waitforAds = 2f;
	private bool _isInitialized;
	private bool _interstitionalReady;

	public bool _showTestAdWhenReady;

	private float counter;
	private float noResetcounter;
	private int _level;
	private bool _vungleReady;
	private int _percentageNotShowAd =30;

	private bool _adPlayed;
	enum _adTypes {NOAD, VUNGLE, ADMOB};

	private _adTypes _showAdType = _adTypes.ADMOB;

	// Use this for initialization
	void Awake () 
	{
		// The object survives scene loads, so the scene-name check in Update is what removes it.
		DontDestroyOnLoad (gameObject);

		if (!_isInitialized) {
			OnEnable();
			LoggerManager.Info("Initializing AdmobAndroid");
            // DisableAdmob unsubscribes exactly these two handlers, so both lists must stay
            // matched.
            Prime31.AdMobAndroidManager.interstitialReceivedAdEvent += OnReceiveInterstitionalAdEvent;
            Prime31.AdMobAndroidManager.interstitialFailedToReceiveAdEvent += OnReceiveInterstitionalAdErrorEvent;
		}
		_isInitialized = true;
	}

	// Use this for initialization
	void Start () {
		Debug.Log ("Starting Fullscreen ads manager");
		
		UnityEngine.Random.seed = (int) (Time.realtimeSinceStartup*100);
		// The shop flag is removed when read, so it skips the ad only once, while the purchase
		// flag suppresses ads on every start.
		if (SceneChangeParameters._parameters.ContainsKey("COMING_FROM_SHOP"))
		{
			SceneChangeParameters._parameters.Remove("COMING_FROM_SHOP");
			_adPlayed = true;
		}

		if(PlayerPrefs.GetInt("PURCHASE_DONE",0)==1)
		{
			_adPlayed = true;
		}
		_level = UpgradeHelper.GetPlayerSlotSettings()._level;
	}
	// Update is called once per frame
	public void Update () {
		if(_adPlayed || _level<_lvlWhenToShowAds) 
			return;
		// The handlers are unsubscribed before the component is destroyed, so AdMob events stop
		// calling into it.
		if(!Application.loadedLevelName.Equals("UpgradeScene"))
		{
			DisableAdmob();
			DestroyImmediate(this);
			return;
		}
		counter += Time.deltaTime;
		noResetcounter += Time.deltaTime;
		if(counter>=rechecktime){
			counter =0;
		}
		if(_showAdType == _adTypes.ADMOB)
		{
			Debug.Log("Vungle play admob");
			// The request is asynchronous and the ad is shown later by
			// OnReceiveInterstitionalAdEvent; setting _adPlayed stops a new request every frame.
			Prime31.AdMobAndroid.requestInterstital("ca-app-pub-0000000000000000/0000000000");
			_adPlayed = true;
		}
	}
	

	void OnReceiveInterstitionalAdEvent() {
       
		if( Application.loadedLevelName.Equals("testscene") || Application.loadedLevelName.Equals("StoryScene"))
			return;
		
		
		RemoteEventLogger.LogEvent("DinoDefender", "info", string.Empty, "Interstitional Event Received", string.Empty);
		Prime31.AdMobAndroid.displayInterstital();
	}

	void OnReceiveInterstitionalAdErrorEvent( string error ) {
		RemoteEventLogger.LogEvent("DinoDefender", "info", string.Empty, "Interstitional Event Error: "+error, string.Empty);
	}

	public void OnChanceShowAd(int lvl)
	{
		_level = lvl;
		Debug.Log("++onchanceshowlvl");
		if(PlayerPrefs.GetInt("PURCHASE_DONE",0)==1)
		{
			Debug.Log("++purchase done");
			return;
		}

		if(lvl>=_lvlWhenToShowAds)
		{
			// Range(0,100) gives 0 to 99, so 31 to 99 picks a type; within that, 81 to 99 picks
			// VUNGLE, which Update never requests. Otherwise the type stays as before, ADMOB by
			// default.
			if(UnityEngine.Random.Range(0,100)>_percentageNotShowAd){
				if(UnityEngine.Random.Range(0,100)>80)
				{
					Debug.Log("chance show vungle");
					_showAdType = _adTypes.VUNGLE;
				}
				else
				{
					Debug.Log("chance show admob not vungle");
					_showAdType = _adTypes.ADMOB;
				}							
			}
		}
		Debug.Log("OnChanceShowAd");
	}
	
	public void PlayAd(){


		if( Application.loadedLevelName.Equals("testscene") || Application.loadedLevelName.Equals("StoryScene"))
			return;

		// Only marks the ad as played, which makes Update return early from then on.
		_adPlayed = true;
	}

	public bool CheckEnableSound()
	{
		// An unset volume reads as the off value, so a missing music or sound setting also returns
		// false.
		if(PlayerPrefs.GetFloat("_musicVolume",VolumeControllerBehaviour._VOLOFF)==VolumeControllerBehaviour._VOLOFF ||
		   PlayerPrefs.GetFloat("_soundVolume",VolumeControllerBehaviour._VOLOFF)==VolumeControllerBehaviour._VOLOFF)
			return false;
		return true;
	}
	
	
	void OnEnable()
	{
	
	}

	public void DisableAdmob() {
		Prime31.AdMobAndroidManager.interstitialReceivedAdEvent -= OnReceiveInterstitionalAdEvent;
		Prime31.AdMobAndroidManager.interstitialFailedToReceiveAdEvent -= OnReceiveInterstitionalAdErrorEvent;
	}

	public void OnDisable()
	{
	
	}

	
	void onVungleAdStartEvent()
	{
	}
	
	void onVungleAdEndEvent()
	{
		OnDisable();
	}
	void onVungleViewEvent( double watched, double length)
	{
	}
}
