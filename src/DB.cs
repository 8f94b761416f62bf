/*
 * Stores which ad network to use at each of five game moments as string numbers in PlayerPrefs,
 * under the keys onLoad, onPause, onGameOver, onLevelClear and onRewardVideo that AdCallerScript
 * reads. Start writes the inspector defaults. GET or POST then starts a request whose coroutine
 * overwrites the keys with the comma-separated reply on success, or on failure writes defaults
 * only for keys that are missing. Both outcomes log the network name chosen for each moment.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;

public class DB : MonoBehaviour {

    /// <summary>
    /// Positions in the comma-separated reply: "3,2,0,4,7" stores onLoad 3, onPause 2, onGameOver
    /// 0, onLevelClear 4 and onRewardVideo 7.
    /// </summary>
    int onLoadPlace = 0;
    /// <summary>
    /// Each default is a network code as listed in the sample data inside Update.
    /// </summary>
    public int DefaultLoad;
    public int DefaultPause;
    public int DefaultGameOver;
    public int DefaultLevelClear;
    public int DefaultReward;
    int onPausePlace = 1;
    int onGameOverPlace = 2;
    int onLevelClearPlace = 3;
    int onRewardVideoPlace = 4;

    /// <summary>
    /// Maps a network code to a name for logging. Code 8 has a name here but no case in
    /// AdCallerScript, so it falls to that switch's default.
    /// </summary>
    string[] AdNetworks = new string[]{string.Empty, "Admob", "Heyzap Interstitial", "Chartboost Interstitial", "Heyzap Video", "Unity Ads",
        "Chartboost Reward", "Heyzap Reward", "Leadbolt"};

    

    // Use this for initialization

    void Start()
    {
        //Set default values when Activate the game
        PlayerPrefs.SetString("onLoad", DefaultLoad.ToString());
        PlayerPrefs.SetString("onPause", DefaultPause.ToString());
        PlayerPrefs.SetString("onGameOver", DefaultGameOver.ToString());
        PlayerPrefs.SetString("onLevelClear", DefaultLevelClear.ToString());
        PlayerPrefs.SetString("onRewardVideo", DefaultReward.ToString());
    }
    void Update()
    {
        #region
        /* Sample data:
         OrderOfAction:
         0 = onLoad;
         1 = onPause;
         2 = onGameOver;
         3 = onLevelClear;
         4 = onRewardVideo;
         
         
         AdNetworks with index Integer value:
         0 = No Ad
         1 = Admob
         2 = Heyzap InterstitialAd
         3 = Chartboost Interstitial
         4 = Heyzap Video Ad
         5 = Unity Ads
         6 = Chartboost Reward Video
         7 = Heyzap Reward Video
         8 = Leadbolt
         */
        #endregion



    }
    /// <summary>
    /// Returns the request at once while the coroutine waits on it; the PlayerPrefs keys change
    /// only when the coroutine resumes after the response arrives.
    /// </summary>
    public WWW GET(string url)
    {
        WWW www = new WWW(url);
        StartCoroutine(WaitForRequest(www));
        return www;
    }
    /// <summary>
    /// Sends every dictionary entry as a form field, then handles the reply the same way GET does.
    /// </summary>
    public WWW POST(string url, Dictionary<string, string> post)
    {
        WWWForm form = new WWWForm();
        foreach (KeyValuePair<string, string> post_arg in post)
        {
            form.AddField(post_arg.Key, post_arg.Value);
        }
        WWW www = new WWW(url, form);
        StartCoroutine(WaitForRequest(www));
        return www;
    }
    IEnumerator WaitForRequest(WWW www)
    {
        // Yielding a WWW suspends the coroutine until the request has finished.
        yield return www;


        // check for errors
        if (www.error == null)
        {
            string dataString = www.text;

            // The reply needs at least five comma-separated values; any values after the fifth are
            // ignored.
            string[] splitDataString = dataString.Split(',');

            PlayerPrefs.SetString("onLoad", splitDataString[onLoadPlace]);
            PlayerPrefs.SetString("onPause", splitDataString[onPausePlace]);
            PlayerPrefs.SetString("onGameOver", splitDataString[onGameOverPlace]);
            PlayerPrefs.SetString("onLevelClear", splitDataString[onLevelClearPlace]);
            PlayerPrefs.SetString("onRewardVideo", splitDataString[onRewardVideoPlace]);
            Debug.Log("Connection Successful!");
            Debug.Log("Received data = " + www.text);
            // Each logged name comes from parsing the stored value back into an index into
            // AdNetworks.
            Debug.Log("On Launch = " + AdNetworks[Int32.Parse(PlayerPrefs.GetString("onLoad"))]);
            Debug.Log("On Pause = " + AdNetworks[Int32.Parse(PlayerPrefs.GetString("onPause"))]);
            Debug.Log("On Game Over = " + AdNetworks[Int32.Parse(PlayerPrefs.GetString("onGameOver"))]);
            Debug.Log("On Level Clear = " + AdNetworks[Int32.Parse(PlayerPrefs.GetString("onLevelClear"))]);
            Debug.Log("Reward Video = " + AdNetworks[Int32.Parse(PlayerPrefs.GetString("onRewardVideo"))]);
        }
        else
        {
            //If no keys are available then save the default
            if (!keyExists("onLoad"))
                PlayerPrefs.SetString("onLoad", DefaultLoad.ToString());

            // Unlike the success branch, failure keeps any value already stored and fills in a
            // default only where a key is absent.
            if (!keyExists("onPause"))
                PlayerPrefs.SetString("onPause", DefaultPause.ToString());

            if (!keyExists("onGameOver"))
                PlayerPrefs.SetString("onGameOver", DefaultGameOver.ToString());

            if (!keyExists("onLevelClear"))
                PlayerPrefs.SetString("onLevelClear", DefaultLevelClear.ToString());

            if (!keyExists("onRewardVideo"))
                PlayerPrefs.SetString("onRewardVideo", DefaultReward.ToString());

            Debug.Log("Connection Failed!");
            Debug.Log("WWW Error: " + www.error);
            Debug.Log("On Launch = " + AdNetworks[Int32.Parse(PlayerPrefs.GetString("onLoad"))]);
            Debug.Log("On Pause = " + AdNetworks[Int32.Parse(PlayerPrefs.GetString("onPause"))]);
            Debug.Log("On Game Over = " + AdNetworks[Int32.Parse(PlayerPrefs.GetString("onGameOver"))]);
            Debug.Log("On Level Clear = " + AdNetworks[Int32.Parse(PlayerPrefs.GetString("onLevelClear"))]);
            Debug.Log("Reward Video = " + AdNetworks[Int32.Parse(PlayerPrefs.GetString("onRewardVideo"))]);
        }
    }



    /// <summary>
    /// Thin wrapper over PlayerPrefs.HasKey, used by the failure branch.
    /// </summary>
    private bool keyExists(string keyID)
    {
        return PlayerPrefs.HasKey(keyID);
    }
}
