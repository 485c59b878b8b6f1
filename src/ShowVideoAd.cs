/*
 * Plays a rewarded video through the UnityAd on the "Ads" object unless ads have been removed.
 */
using UnityEngine;

public class ShowVideoAd : MonoBehaviour {

    public void ShowUnityAd()
    {
        if (PlayerPrefs.GetInt("RemoveAds") == 0)
        {
            GameObject.Find("Ads").GetComponent<UnityAd>().ShowVideoAdsUnity("rewardedVideo", 2);
        }
    }
}
