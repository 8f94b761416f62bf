using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using ChartboostSDK;
using StandIn;
using UnityEngine;
using Xunit;

public class AdsTests : SceneTest
{
    /// <summary>
    /// These are the keys DB stores its five codes under, in the order Codes takes them and Stored
    /// returns them.
    /// </summary>
    static readonly string[] Moments = { "onLoad", "onPause", "onGameOver", "onLevelClear", "onRewardVideo" };

    static DB Codes(int load, int pause, int gameOver, int levelClear, int reward)
    {
        DB db = Add<DB>("DB");
        db.DefaultLoad = load;
        db.DefaultPause = pause;
        db.DefaultGameOver = gameOver;
        db.DefaultLevelClear = levelClear;
        db.DefaultReward = reward;
        return db;
    }

    static string[] Stored()
    {
        return System.Array.ConvertAll(Moments, PlayerPrefs.GetString);
    }

    static void Await(WWW www)
    {
        while (!www.isDone) Thread.Sleep(5);
        Host.Frame();
    }

    /// <summary>Raises a flag, runs a frame, and gives what that frame logged.</summary>
    string Serve(string flag)
    {
        // Only the log written after this mark is returned, so ads served in earlier frames don't
        // count.
        int mark = Log.Length;
        PlayerPrefs.SetInt(flag, 1);
        Host.Frame();
        return Log.Substring(mark);
    }

    static AdCallerScript AdCaller(bool launchAd = false)
    {
        AdCallerScript ads = Add<AdCallerScript>("Ads");
        ads.launchAd = launchAd;
        // One frame runs the component's Start, so the caching and flag handling the tests check
        // are set up before they go on.
        Host.Frame();
        return ads;
    }

    [Fact]
    public void InitializeSDKStartsTheNetworksAndStoresTheAdmobIds()
    {
        InitializeSDK sdk = Add<InitializeSDK>("SDK");
        sdk.HeyzapID = "hz-7";
        sdk.UnityID = "u-9";
        sdk.AdmobInter = "inter-1";
        sdk.AdmobBanner = "banner-2";
        Host.Frame();
        Assert.Contains("Heyzap started with publisher hz-7", Log);
        Assert.Contains("Unity Ads initialized with game u-9", Log);
        Assert.True(UnityEngine.Advertisements.Advertisement.isReady());
        Assert.Equal("inter-1", PlayerPrefs.GetString("AdmobInter"));
        Assert.Equal("banner-2", PlayerPrefs.GetString("AdmobBanner"));
    }

    [Fact]
    public void DBStartWritesTheDefaults()
    {
        Codes(3, 2, 0, 4, 6);
        Host.Frame();
        Assert.Equal(new[] { "3", "2", "0", "4", "6" }, Stored());
    }

    [Fact]
    public void DBGetAppliesTheServerReply()
    {
        DB db = Codes(1, 1, 1, 1, 1);
        Host.Frame();
        // The request goes to the proxy, not to the address in the URL, and the comma-separated
        // reply is read in Moments order.
        using (AdServer server = new AdServer("3,2,0,4,6"))
            Await(db.GET("http://127.0.0.1/codes.php?ID=game"));
        Assert.Equal(new[] { "3", "2", "0", "4", "6" }, Stored());
        Assert.Contains("On Launch = Chartboost Interstitial", Log);
    }

    [Fact]
    public void DBPostSendsItsFieldsAndAppliesTheReply()
    {
        DB db = Codes(1, 1, 1, 1, 1);
        Host.Frame();
        using (AdServer server = new AdServer("5,7,2,3,6"))
        {
            Await(db.POST("http://127.0.0.1/codes.php", new Dictionary<string, string> { { "ID", "game" } }));
            // AdServer logs the headers before the body, so the method starts the logged string
            // and the form body ends it.
            Assert.StartsWith("POST ", server.Requests[0]);
            Assert.EndsWith("ID=game", server.Requests[0]);
        }
        Assert.Equal(new[] { "5", "7", "2", "3", "6" }, Stored());
    }

    [Fact]
    public void DBKeepsTheStoredCodesWhenTheRequestFails()
    {
        // Starting and then stopping a listener leaves a port that nothing listens on, so the
        // request is refused; no AdServer runs, so the default proxy is in place.
        TcpListener closed = new TcpListener(IPAddress.Loopback, 0);
        closed.Start();
        int port = ((IPEndPoint)closed.LocalEndpoint).Port;
        closed.Stop();
        DB db = Codes(3, 2, 0, 4, 6);
        Host.Frame();
        Await(db.GET("http://127.0.0.1:" + port + "/codes.php"));
        Assert.Contains("Connection Failed!", Log);
        Assert.Equal(new[] { "3", "2", "0", "4", "6" }, Stored());
    }

    [Fact]
    public void DataFetchAsksTheAdServerThroughDB()
    {
        Codes(1, 1, 1, 1, 1);
        dataFetchScript fetch = Add<dataFetchScript>("Fetch");
        fetch.Account = "studio";
        fetch.gameAbbrev = "sheep";
        using (AdServer server = new AdServer("2,3,4,5,7"))
        {
            Host.Frame();
            Await(fetch.results);
            Assert.Contains("/getdata/studio.php?ID=sheep", server.Requests[0]);
        }
        Assert.Equal(new[] { "2", "3", "4", "5", "7" }, Stored());
    }

    [Fact]
    public void AdCallerCachesAtStartAndServesTheLaunchAd()
    {
        Codes(3, 0, 0, 0, 0);
        AdCaller(launchAd: true);
        Assert.True(Chartboost.hasInterstitial(CBLocation.Default));
        Assert.True(HZInterstitialAd.isAvailable("default") && HZVideoAd.isAvailable("default"));
        Assert.True(Chartboost.hasRewardedVideo(CBLocation.Default) && HZIncentivizedAd.isAvailable("default"));
        // 110 frames of 0.02 s move Time.time on by 2.2 s, which is enough for the launch ad to be
        // served.
        Host.Frames(110);
        Assert.Contains("Calling the launch ad", Log);
        Assert.Contains("Chartboost showed an interstitial", Log);
        Assert.Equal(0, PlayerPrefs.GetInt("Load"));
    }

    [Fact]
    public void AdCallerServesOnlyTheFirstRaisedFlagAndClearsThemAll()
    {
        Codes(0, 2, 4, 0, 0);
        AdCaller();
        // GameOver is raised before Pause, yet in the same frame only Pause's code 2 is served (a
        // Heyzap interstitial) and no video appears; both flags still end at 0.
        PlayerPrefs.SetInt("GameOver", 1);
        string served = Serve("Pause");
        Assert.Contains("Heyzap showed an interstitial", served);
        Assert.DoesNotContain("Heyzap showed a video", served);
        Assert.Equal(0, PlayerPrefs.GetInt("Pause") + PlayerPrefs.GetInt("GameOver"));
    }

    [Fact]
    public void AdCallerFallsBackInTheCodesOrder()
    {
        Codes(0, 0, 0, 3, 0);
        AdCaller();
        // Showing Chartboost's interstitial here uses up the one cached at Start, so code 3 falls
        // to Heyzap's interstitial, then, once that is shown as well, to Heyzap's video.
        Chartboost.showInterstitial(CBLocation.Default);
        Assert.Contains("Heyzap showed an interstitial", Serve("LevelClear"));
        HZInterstitialAd.show("default");
        Assert.Contains("Heyzap showed a video", Serve("LevelClear"));
    }

    [Fact]
    public void RewardedCodesFallBackOnlyToTheOtherRewardedNetwork()
    {
        Codes(0, 0, 0, 0, 6);
        AdCallerScript ads = AdCaller();
        // With Chartboost's rewarded video used up, code 6 goes to Heyzap's; after that none is
        // left, and the next request shows nothing rather than an interstitial, yet still clears
        // its flag.
        Chartboost.showRewardedVideo(CBLocation.Default);
        Assert.True(ads.isRewardVideo());
        Assert.Contains("Heyzap showed a rewarded video", Serve("RewardVideo"));
        Assert.False(ads.isRewardVideo());
        string served = Serve("RewardVideo");
        Assert.DoesNotContain(" showed ", served);
        Assert.Equal(0, PlayerPrefs.GetInt("RewardVideo"));
    }

    [Fact]
    public void CodeZeroShowsNothingAndAnUnknownCodeTakesTheDefaultOrder()
    {
        Codes(0, 0, 9, 0, 0);
        AdCaller();
        string none = Serve("Pause");
        Assert.Contains("No ad here", none);
        Assert.DoesNotContain(" showed ", none);
        Assert.Equal(0, PlayerPrefs.GetInt("Pause"));
        // Code 9 is unknown and, with Chartboost's interstitial used up, falls to Heyzap's
        // interstitial just as code 3 does.
        Chartboost.showInterstitial(CBLocation.Default);
        Assert.Contains("Heyzap showed an interstitial", Serve("GameOver"));
    }

    [Fact]
    public void DisplayAdsButtonsRaiseTheirFlags()
    {
        Add<DisplayAdsScript>("Buttons");
        string[] flags = { "Load", "Pause", "GameOver", "LevelClear", "RewardVideo" };
        // Points are in GUI coordinates with y down, one inside each button; Host drops the click
        // at the end of each frame, so each button is pressed once.
        float[,] points = { { 10, 10 }, { 410, 10 }, { 10, 200 }, { 410, 200 }, { 10, 390 } };
        for (int i = 0; i < flags.Length; i++)
        {
            Host.Click(points[i, 0], points[i, 1]);
            Host.Frame();
            Assert.Equal(1, PlayerPrefs.GetInt(flags[i]));
        }
    }
}
