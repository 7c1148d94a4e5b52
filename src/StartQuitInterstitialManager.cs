/*
 * When the object starts, requests a StartApp interstitial unless PURCHASE_DONE is 1. The ad is
 * shown as soon as the load callback arrives; failures are only logged.
 */
using UnityEngine;
using StartApp;

public class StartQuitInterstitialManager : MonoBehaviour,StartAppWrapper.AdEventListener
{
    private int _level;
    private bool _purchaseDone;
    public int _lvlWhenToShowAds = 3;


    void Start()
    {
        RequestAndDisplayInterstitial();
    }


    public void RequestAndDisplayInterstitial()
    {
        // Any stored value other than 1 allows ads, including a missing key, which reads as 0.
        _purchaseDone = PlayerPrefs.GetInt("PURCHASE_DONE", 0) ==1;
        
            Debug.Log("StartApp request Ad");
            if (!_purchaseDone)
            {
                Debug.Log("StartApp load Ad");
                StartAppWrapper.loadAd(this);
            }

        
    }

    public void onReceiveAd()
    {
        Debug.Log("StartApp loaded and show Ad");
        StartAppWrapper.showAd();
    }
    public void onFailedToReceiveAd()
    {
        Debug.Log("StartApp failed loading Ad");
    }

    public void CancelAds()
    {
        
    }


}
