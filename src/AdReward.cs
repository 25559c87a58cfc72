using System;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.UI;
using GoogleMobileAds.Api;
using GoogleMobileAds.Common;

/// <summary>
/// Drives both ad SDKs. Rewarded video goes through Unity Ads and pays one brain when finished.
/// Banner and interstitial go through Google Mobile Ads.
/// </summary>
public class AdReward : MonoBehaviour
{

    public GameObject adScreen;
    public Text brainAmountTxt;

    public GameObject rewardPanel;

    [System.Serializable]
    public struct AdInfo
    {
        public string appId;
        public string bannerId;
        public string interstitialId;
    }

    /// <summary>
    /// Static, so it outlives scene loads; Unity Ads initialisation is attempted at most once per
    /// process even if this component is created again.
    /// </summary>
    public static bool loadedOnce = false;

    private BannerView bannerView;
    private InterstitialAd interstitial;

    public AdInfo iOSAd;
    public AdInfo androidAd;

#if UNITY_IOS
    private AdInfo adInfo { get { return iOSAd; } }
#else
    private AdInfo adInfo { get { return androidAd; } }
#endif

    private void Awake()
    {
        InitUnityAds();
        string appId = adInfo.appId;
        MobileAds.Initialize(appId);
        this.RequestBanner();
        this.RequestInterstitial();
    }

    private void InitUnityAds()
    {
        if (loadedOnce == false)
        {
            loadedOnce = true;
            if (Advertisement.isSupported && !Advertisement.isInitialized)
            {
                Advertisement.Initialize("YOUR_UNITY_ADS_GAME_ID", false);
            }
        }
    }

    void Start()
    {
    }
    // Update is called once per frame
    void Update()
    {
        // Polled every frame because no show or hide callback is used; adScreen covers the game
        // for exactly as long as a Unity ad is showing.
        if (Advertisement.isShowing)
        {
            adScreen.SetActive(true);
        }
        else {
            adScreen.SetActive(false);
        }
    }

    public void ShowAd()
    {
        Advertisement.Show("rewardedVideo", new ShowOptions()
        {
            resultCallback = HandleAdResult
        });
    }

    /// <summary>
    /// Only Finished pays out; Skipped and Failed just log and grant nothing.
    /// </summary>
    private void HandleAdResult(ShowResult resultAd)
    {
        switch (resultAd)
        {
            case ShowResult.Finished:
                {
                    // An unwritten key reads as brainsGivenAtStart, so the first reward gives that
                    // plus one, e.g. 5 becomes 6.
                    int brainAmount = PlayerPrefs.GetInt("PLAYER_BRAINS", Configurations.Instance.brainsGivenAtStart);
                    brainAmount += 1;
                    PlayerPrefs.SetInt("PLAYER_BRAINS", brainAmount);
                    brainAmountTxt.text = "x " + brainAmount.ToString();
                    rewardPanel.SetActive(true);
                    break;
                }
            case ShowResult.Skipped:
                {
                    Debug.Log("You skipped");
                    break;
                }
            case ShowResult.Failed:
                {
                    Debug.Log("no ad to show");
                    break;
                }

            default:
                break;
        }
    }

    private void RequestBanner()
    {
        string adUnitId = adInfo.bannerId;
        if (this.bannerView != null)
        {
            this.bannerView.Destroy();
        }
        // Create a 320x50 banner at the bottom of the screen.
        this.bannerView = new BannerView(adUnitId, AdSize.Banner, AdPosition.Bottom);
        // Register for ad events.
        this.bannerView.OnAdLoaded += this.HandleOnBAdLoaded;
        this.bannerView.OnAdFailedToLoad += this.HandleOnBAdFailedToLoad;
        this.bannerView.OnAdClosed += this.HandleOnBAdClosed;
        // Load a banner ad.
        AdRequest request = new AdRequest.Builder().Build();
        this.bannerView.LoadAd(request);
    }

    public void HideBanner()
    {
        if (this.bannerView != null)
        {
            this.bannerView.Hide();
        }
    }

    public void HandleOnBAdLoaded(object sender, EventArgs args)
    {
        ShowHideBanner(true);
    }

    public void HandleOnBAdFailedToLoad(object sender, AdFailedToLoadEventArgs args)
    {
        // Builds and loads a whole new BannerView half a minute later, in place of the failed one.
        Invoke("RequestBanner", 30f);
    }

    public void ShowHideBanner(bool show)
    {
        if (this.bannerView != null)
        {
            if (show)
            {
                this.bannerView.Show();
            }
            else
            {
                this.bannerView.Hide();
            }
        }
    }

    public void HandleOnBAdClosed(object sender, EventArgs args)
    {
        this.RequestBanner();
    }

    private void RequestInterstitial()
    {
        string adUnitId = adInfo.interstitialId;
        if (this.interstitial != null)
        {
            this.interstitial.Destroy();
        }

        // Initialize an InterstitialAd.
        this.interstitial = new InterstitialAd(adUnitId);

        // Register for ad events.
        this.interstitial.OnAdFailedToLoad += this.HandleOnAdFailedToLoad;
        this.interstitial.OnAdClosed += this.HandleOnAdClosed;

        // Load an interstitial ad.
        this.interstitial.LoadAd(new AdRequest.Builder().Build());
    }

    /// <summary>
    /// A failed load is retried half a minute later by building a fresh interstitial.
    /// </summary>
    public void HandleOnAdFailedToLoad(object sender, AdFailedToLoadEventArgs args)
    {
        Invoke("RequestInterstitial", 30f);
    }

    public void HandleOnAdClosed(object sender, EventArgs args)
    {
        // An interstitial is shown only once, so a new one is requested after it closes.
        this.RequestInterstitial();
    }

    public void ShowInterstitial()
    {
        // Any exception from the SDK is logged and swallowed, so callers never see it.
        try
        {
            if (this.interstitial.IsLoaded())
            {
                this.interstitial.Show();
            }
            else
            {
                // Nothing is shown on this call; a new load starts so a later call may succeed.
                this.RequestInterstitial();
                print("Interstitial is not ready yet");
            }
        }
        catch (Exception)
        {
            print("Can't Show Ad");
        }
        
    }
}
