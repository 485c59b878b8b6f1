/*
 * Sets up and shows Unity Ads unless the stored remove-ads flag is set, and adds 200 grass to the
 * shared PlayerPrefs total when a video is watched to the end. Ads are shown only when the device
 * is online and an ad is ready.
 */
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.UI;

public class UnityAd : MonoBehaviour {

    public string AdUnityId;

    void Awake()
    {
        // The game ID is assigned on every Awake, replacing any inspector value, and then passed
        // to Advertisement.Initialize.
        AdUnityId = "YOUR_UNITY_ADS_GAME_ID";
        InitialzeAds();
    }

    public void InitialzeAds()
    {
        if (PlayerPrefs.GetInt("RemoveAds") == 0)
        {
            if (Advertisement.isSupported)
            {
                Advertisement.allowPrecache = true;
                Advertisement.Initialize(AdUnityId);
            }
        }
    }

    //Calling the Ads
    public void ShowVideoAdsUnity(string zone, int callZone)
    {
        if (PlayerPrefs.GetInt("RemoveAds") == 0) {
            if (Application.internetReachability != NetworkReachability.NotReachable)
            {
                // An empty zone name becomes null before the readiness check and the Show call.
                if (string.Equals(zone, string.Empty))
                {
                    zone = null;
                }
                ShowOptions option = new ShowOptions();
                option.resultCallback = AdCallbackhandler;

                // If no ad is ready, nothing is shown and no callback runs, so no grass is
                // granted.
                if (Advertisement.isReady(zone))
                {
                    Advertisement.Show(zone, option);
                }
            }
            else
            {
                GameObject.Find("ShareCanvas").GetComponent<Reminder>().ReminderFunction("Please check your internet connection");
            }
        }
    }

    void AdCallbackhandler(ShowResult result)
    {
        switch(result)
        {
            // Only a finished view pays out, for example 1000 becomes 1200; skipped or failed
            // results match no case and grant nothing.
            case ShowResult.Finished:
                   PlayerPrefs.SetInt("GrassCounter", PlayerPrefs.GetInt("GrassCounter") + 200);
                   GameObject.Find("GrassCount").GetComponent<Text>().text = PlayerPrefs.GetInt("GrassCounter").ToString();
                   break;
        }
    }
}
