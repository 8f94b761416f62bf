using UnityEngine;
using ChartboostSDK;

using GoogleMobileAds.Api;
using UnityEngine.Advertisements;


/// <summary>
/// Starts the ad SDKs with IDs from the Inspector. The Admob IDs are only stored in PlayerPrefs.
/// </summary>
public class InitializeSDK : MonoBehaviour
{

    public string HeyzapID;
    public string AdmobInter;
    public string AdmobBanner;
    public string UnityID;

    // Use this for initialization
    void Start()
    {

        //Setting up AD ids from user
        HeyzapAds.start(HeyzapID, HeyzapAds.FLAG_NO_OPTIONS);
        PlayerPrefs.SetString("AdmobInter", AdmobInter);
        PlayerPrefs.SetString("AdmobBanner", AdmobBanner);

        if (Advertisement.isSupported)
        {
            Advertisement.allowPrecache = true;
            // False turns off Unity Ads test mode.
            Advertisement.Initialize(UnityID, false);
        }
        else
        {
            Debug.Log("Platform not supported for Unity ADs");
        }
    }

    // Update is called once per frame
    void Update()
    {

    }
}
