/*
 * Initializes the ad service for players without a premium account and shows a rewarded video on
 * request. When a video finishes, HandleShowResult restores the survival play count and asks the
 * scene's SurvivalControl to recheck its play button. StartAds has to run before any ad can report
 * ready.
 */
using UnityEngine;
using UnityEngine.Advertisements;

public class AdvertisementControl : MonoBehaviour
{
    public void StartAds()
    {
        // Premium accounts skip initialization entirely, so no ad becomes ready for them and
        // DisplayRewardedVideo shows nothing.
        if (Advertisement.isSupported && !ConfigurationData.GetPremiumAccount())
        {
            // Unity Ads
            if (Application.platform == RuntimePlatform.Android)
            {
                Advertisement.Initialize("ANDROID_GAME_ID");
            }
            else if (Application.platform == RuntimePlatform.IPhonePlayer)
            {
                Advertisement.Initialize("IOS_GAME_ID");
            }
            else if (Application.platform == RuntimePlatform.OSXEditor)
            {
                // Running in the macOS editor also initializes with the iOS id; any other platform
                // is left uninitialized.
                Advertisement.Initialize("IOS_GAME_ID");
            }
        }
    }

    public void DisplayRewardedVideo()
    {
		if (Advertisement.IsReady("rewardedVideoZone"))
        {
            ShowAd("rewardedVideoZone", true);
        }

        Debug.Log("Show");
    }

    /// <summary>
    /// An empty zone is turned into null, which the ad API treats as the default placement. The
    /// readiness check only logs, and Show is called either way with HandleShowResult as the
    /// callback.
    /// </summary>
    void ShowAd(string zone = null, bool pauseGameDuringAd = true)
    {
        //Zone by default is Default, zone=rewardedVideoZone => video stimulation

        if (string.IsNullOrEmpty(zone))
            zone = null;

        if(!Advertisement.IsReady(zone))
            Debug.LogWarning(string.Format("Unable to show ad. The ad placement zone ({0}) is not ready.", zone == null ? "default" : zone));

        ShowOptions options = new ShowOptions();
        options.resultCallback = HandleShowResult;
		
        Advertisement.Show(zone, options);
    }

    void HandleShowResult(ShowResult result)
    {
        switch (result) 
        {
            case ShowResult.Finished:
                
                // Only a finished view restores the play count; a skipped or failed ad leaves it
                // unchanged.
                SurvivalGameData.RestorePlayCount();

                //Active Survival Button
                SurvivalControl survivalControl = (SurvivalControl)FindObjectOfType(typeof(SurvivalControl));
                survivalControl.CheckPlayButton();

                Debug.Log("The ad was successfully shown.");
                break;
            case ShowResult.Skipped:
                Debug.Log("The ad was skipped before reaching the end.");
                break;
            case ShowResult.Failed:
                Debug.LogError("The ad failed to be shown.");
                break;
        }
    }
}
