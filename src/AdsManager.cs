/*
 * Sets up three ad SDKs when the object wakes, and shows interstitial ads only in the free version
 * of the game. ChartBoost is initialised again each time the app resumes from pause, while RevMob
 * and Leadbolt are initialised once in Awake. Startup ads wait startupAdsTimeout seconds in a
 * coroutine before asking Leadbolt to load the alert view ad.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class AdsManager : MonoBehaviour
{
    public float startupAdsTimeout = 3.0f;

    public string chartBoostAppId = string.Empty;
    public string chartBoostAppSignature = string.Empty;

    public string revMobAndroidId = string.Empty;
    public string revMobIOSId = string.Empty;

    public string leadboltAlertViewId = string.Empty;
    public string leadboltOfferWallId = string.Empty;

    private RevMob _revmob;
    private AndroidJavaObject _leadbolt;

    private void Awake()
    {
        InitChartBoost();
        InitRevmob();
        InitLeadbolt();
    }

    private void InitChartBoost()
    {
        Chartboost.CBBinding.init();
    }

    private void InitRevmob()
    {
        // RevMob receives one id per platform, keyed by the platform names "Android" and "IOS".
        Dictionary<string, string> ids = new Dictionary<string, string>()
        {
            { "Android", revMobAndroidId },
            { "IOS", revMobIOSId }
        };

        _revmob = RevMob.Start(ids);
    }

    private void InitLeadbolt()
    {
        // Leadbolt's Java wrapper is built with the current Unity activity, read from
        // UnityPlayer's static currentActivity field.
        AndroidJavaClass unityPlayerClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject currentActivity = unityPlayerClass.GetStatic<AndroidJavaObject>("currentActivity");
        _leadbolt = new AndroidJavaObject("com.unity.wrapper.LeadBoltUnity", currentActivity);
    }

    public void ShowMissionEndAds()
    {
        if (GameRoot.isFreeVersion)
            _leadbolt.Call("loadAd", leadboltAlertViewId);
    }

    public void ShowStartupAds()
    {
        if (GameRoot.isFreeVersion)
            StartCoroutine(ShowStartupAdsLater());
    }

    public void ShowPauseAds()
    {
        if (GameRoot.isFreeVersion)
        {
            Debug.Log("AdsManager > show pause ads");
            // Pause uses the offer wall id, while mission end and startup use the alert view id.
            _leadbolt.Call("loadAd", leadboltOfferWallId);
        }
    }

    public IEnumerator ShowStartupAdsLater()
    {
        yield return new WaitForSeconds(startupAdsTimeout);
        Debug.Log("AdsManager > show startup ads");
        _leadbolt.Call("loadAd", leadboltAlertViewId);
    }

    private void OnApplicationPause(bool paused)
    {
        if (!paused)
            InitChartBoost();
    }
}
