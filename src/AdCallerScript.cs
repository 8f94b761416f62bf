/*
 * Shows interstitial, video and rewarded ads at game moments that other scripts signal through
 * PlayerPrefs flags. A script sets a flag such as "Pause" to 1, and Update polls every flag each
 * frame, then calls showAds with that moment's code. showAds maps the code to a key such as
 * "onPause" and reads the network choice stored there as a string number. It then tries networks
 * in a fixed fallback order until one reports that it showed an ad, and finally clears all five
 * flags so each request is served once.
 */
using UnityEngine;
using ChartboostSDK;
using System;
using GoogleMobileAds.Api;
using UnityEngine.Advertisements;

public class AdCallerScript : MonoBehaviour
{


    /// <summary>
    /// When true, initAds schedules displayLaunchAd two seconds later, and that method checks this
    /// value again before raising the Load flag.
    /// </summary>
    public bool launchAd = false;
    public bool displayBanner = false;

    /// <summary>
    /// Codes passed to showAds; each must match a case of its first switch, which picks the
    /// PlayerPrefs key holding that moment's network choice.
    /// </summary>
    private int launchAdValue = 0;
    private int pauseAdValue = 1;
    private int gameOverAdValue = 2;
    private int levelClearAdValue = 3;
    private int rewardVideoAdValue = 4;

    private int numberOfAds = 4;

    public void RequestBanner()
    {
    }

    public void RequestInterstitial()
    {
    }




    public void destroyBanner()
    {
    }

    /// <summary>
    /// The show helpers display an ad only when a network reports one as available, so these
    /// initial fetches are what give them something to show.
    /// </summary>
    private void initAds()
    {

        Debug.Log("Initializing ADs");


        if (displayBanner)
        {
            RequestBanner();
        }

        RequestInterstitial();
        Chartboost.cacheInterstitial(CBLocation.Default);

        HZInterstitialAd.fetch("default");

        HZVideoAd.fetch("default");

        Chartboost.cacheRewardedVideo(CBLocation.Default);

        HZIncentivizedAd.fetch("default");

        if (launchAd)
        { //This will give a delay for launch ad to make sure ad is displayed if loaded
            Invoke("displayLaunchAd", 2f);
        }
    }

    /// <summary>
    /// Runs after every showAds call and clears all five flags, not just the one served, so any
    /// other flag already set at that point is dropped as well.
    /// </summary>
    private void resetPrefs()
    {
        PlayerPrefs.SetInt("Load", 0);
        PlayerPrefs.SetInt("Pause", 0);
        PlayerPrefs.SetInt("GameOver", 0);
        PlayerPrefs.SetInt("LevelClear", 0);
        PlayerPrefs.SetInt("RewardVideo", 0);
    }



    ////Reward Video functions
    public bool isRewardVideo()
    {
        // Only checks whether either network has a rewarded video ready; it neither shows nor
        // fetches one.
        if (Chartboost.hasRewardedVideo(CBLocation.Default) || HZIncentivizedAd.isAvailable("default"))
        {
           return true;
        }

        return false;
    }


    ////////////////
    //  SHOW ADS
    //////////////
    private bool showChartboost()
    {
        // Each show helper returns true only when it displayed an ad, and it requests a
        // replacement right after showing so a later call has one cached.
        if (Chartboost.hasInterstitial(CBLocation.Default))
        {
            Chartboost.showInterstitial(CBLocation.Default);
            Chartboost.cacheInterstitial(CBLocation.Default);
            return true;

        }

        return false;
    }

    private bool showHeyzapInterAd()
    {
        if (HZInterstitialAd.isAvailable("default"))
        {
            HZInterstitialAd.show("default");
            HZInterstitialAd.fetch("default");
            return true;
        }

        return false;
    }

    private bool showHeyzapVideo()
    {
        if (HZVideoAd.isAvailable("default"))
        {
            HZVideoAd.show("default");
            HZVideoAd.fetch("default");
            return true;
        }

        return false;
    }

    private bool showAdmob()
    {
        // Always reports that no ad was shown, so in every fallback chain this step passes
        // straight on to the next network.
        return false;

    }

    private bool showUnity()
    {
        if (Advertisement.isReady())
        {
            Advertisement.Show();
            return true;
        }

        return false;
    }

    // Use this for initialization
    void Start()
    {
        initAds();
    }

    // Update is called once per frame
    void Update()
    {

        // Flags are checked in a fixed order. The first flag found at 1 triggers showAds, whose
        // resetPrefs clears the rest, so at most one ad is shown per frame even when several flags
        // are set.
        if (PlayerPrefs.GetInt("Load") == 1)
            showAds(launchAdValue);


        if (PlayerPrefs.GetInt("Pause") == 1)
            showAds(pauseAdValue);

        if (PlayerPrefs.GetInt("GameOver") == 1)
            showAds(gameOverAdValue);

        if (PlayerPrefs.GetInt("LevelClear") == 1)
            showAds(levelClearAdValue);

        if (PlayerPrefs.GetInt("RewardVideo") == 1)
            showAds(rewardVideoAdValue);

    }
    private void showAds(int adPosition)
    {
        Debug.Log("In show ads");
        // Worked case: adPosition 1 gives the key "onPause", and if DB stored "3" there, the chain
        // that starts with Chartboost runs below.
        string adPositionStr = null;

        switch (adPosition)
        {
            case 0:
                adPositionStr = "onLoad";
                break;
            case 1:
                adPositionStr = "onPause";
                break;
            case 2:
                adPositionStr = "onGameOver";
                break;
            case 3:
                adPositionStr = "onLevelClear";
                break;
            case 4:
                adPositionStr = "onRewardVideo";
                break;
            default:
                Debug.Log("Invalid value from server");
                break;
        }



        // The stored choice is parsed as an integer. 0 shows nothing; 1 to 5 each pick the network
        // tried first, with the others as fallbacks; 6 and 7 pick a rewarded-video network, with
        // the other as fallback.
        switch (Int32.Parse(PlayerPrefs.GetString(adPositionStr)))
        {

            case 0:
                Debug.Log("No ad here");
                break;
            case 1:
                Debug.Log("Show Admob interstitial");
                // Each nested if moves on to the next network only when the previous helper
                // returned false, and the empty innermost block ends the chain.
                if (!showAdmob())
                {
                    if (!showChartboost())
                    {
                        if (!showHeyzapInterAd())
                        {
                            if (!showUnity())
                            {
                                if (!showHeyzapVideo())
                                { }

                            }

                        }
                    }
                }
                break;
            case 2:
                Debug.Log("Show Heyzap interstitial");
                if (!showHeyzapInterAd())
                {
                    if (!showChartboost())
                    {
                        if (!showUnity())
                        {
                            if (!showHeyzapVideo())
                            {
                                if (!showAdmob())
                                { }

                            }

                        }
                    }
                }
                break;
            case 3:
                Debug.Log("Show Chartboost interstitial");
                if (!showChartboost())
                {
                    if (!showHeyzapInterAd())
                    {

                        if (!showUnity())
                        {
                            if (!showHeyzapVideo())
                            {
                                if (!showAdmob())
                                { }

                            }

                        }
                    }
                }
                break;
            case 4:
                Debug.Log("Show Heyzap video ad");
                if (!showHeyzapVideo())
                {
                    if (!showUnity())
                    {
                        if (!showChartboost())
                        {
                            if (!showHeyzapInterAd())
                            {
                                if (!showAdmob())
                                { }

                            }

                        }
                    }
                }
                break;

            case 5:
                Debug.Log("Show Unity Video AD");
                if (!showUnity())
                {

                    if (!showHeyzapVideo())
                    {
                        if (!showChartboost())
                        {

                            if (!showAdmob())
                            { }

                        }
                    }
                }
                break;
            case 6:
                Debug.Log("Show chartboost reward video");
                // The rewarded cases call the libraries directly rather than the helpers, and they
                // request no new video after showing one.
                if (Chartboost.hasRewardedVideo(CBLocation.Default))
                {
                    Chartboost.showRewardedVideo(CBLocation.Default);
                }
                else
                {
                    if (HZIncentivizedAd.isAvailable("default"))
                    {
                        HZIncentivizedAd.show("default");
                    }
                }
                break;

            case 7:
                Debug.Log("Show Heyzap reward video");
                if (HZIncentivizedAd.isAvailable("default"))
                {
                    HZIncentivizedAd.show("default");
                }
                else
                {
                    if (Chartboost.hasRewardedVideo(CBLocation.Default))
                    {
                        Chartboost.showRewardedVideo(CBLocation.Default);
                    }
                }
                break;


            // Reached for any code outside 0 to 7, including 8, which DB's name table lists. It
            // tries Chartboost, then the Heyzap interstitial, then the AdMob step.
            default:
                Debug.Log("Invalid value from server, so show Admob");
                if (!showChartboost())
                {
                    if (!showHeyzapInterAd())
                    {
                        if (!showAdmob())
                        { }

                    }
                }

                break;
        }

        // Runs after every case, including 0 and chains where nothing was shown, so each request
        // is consumed even when no ad appeared.
        resetPrefs();
    }




    /// <summary>
    /// Invoked by name from initAds. Setting the Load flag lets the next Update send the launch
    /// moment through showAds like any other.
    /// </summary>
    public void displayLaunchAd()
    {
        if (launchAd)
        {
            PlayerPrefs.SetInt("Load", 1);
            Debug.Log("Calling the launch ad");
        }

    }

    void OnGUI()
    {
    }
}
