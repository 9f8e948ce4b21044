/*
 * Drives Audience Network ads from a per-frame state machine. PlayInterstitalAds and PlayVideoAds
 * only arm a request. Update then walks the ad id lists in SDKContent, loading one id at a time. A
 * load failure advances the index, and the next frame loads that id. A load success sets a flag,
 * and the next frame shows the ad. Outcomes are reported to SDKobj.instance. The banner is loaded
 * separately, and ChangePosition cycles where it is shown.
 */
using UnityEngine;
using AudienceNetwork;

public class UFacebookAds : MonoBehaviour {

    /// <summary>
    /// Set in Start, so it is still null for callers that run before this component's first frame.
    /// </summary>
    public static UFacebookAds instance = null;

    private InterstitialAd interstitialAd;
    /// <summary>
    /// True from the interstitial's load callback until it is shown.
    /// </summary>
    private bool isLoaded;

    private RewardedVideoAd rewardedVideoAd;
    private bool isVideoLoad;

    private AdView adView;
    /// <summary>
    /// Where the banner was last shown, so ChangePosition can pick the next place.
    /// </summary>
    private AdPosition currentAdViewPosition;

    private bool bPlayInterstital;
    /// <summary>
    /// Seconds summed since PlayInterstitalAds across every id tried; it is not reset for each id.
    /// </summary>
    private float InterstitalTimeLoad;

    
    /// <summary>
    /// Index of the id last loaded. Its starting 1 differs from the 0 that PlayInterstitalAds sets,
    /// so the first frame loads id 0.
    /// </summary>
    private int oldittIndex = 1;
    /// <summary>
    /// Index of the id to try; -1 while idle.
    /// </summary>
    private int curIttIndex = -1;

    /// <summary>
    /// Value passed to PlayVideoAds and handed back to SDKobj when the video logs an impression.
    /// </summary>
    private string Attri;
    private bool bPlayVideo;
    private float videoLoadTime;
    /// <summary>
    /// Starts at -1 rather than 1, for the same purpose: to differ from the 0 that PlayVideoAds
    /// sets.
    /// </summary>
    private int oldVideoIndex = -1;
    private int videoIndex = -1;

    void Start()
    {
        instance = this;
    }

    /// <summary>
    /// Only arms the request; LoadInterstitialRule loads and shows the ad in later Update frames.
    /// </summary>
    public void PlayInterstitalAds()
    {
        bPlayInterstital = true;
        curIttIndex = 0;
        InterstitalTimeLoad = 0;

    }
    /// <summary>
    /// Abandons the request: tells SDKobj, disarms, restores the idle indices and disposes the
    /// current ad.
    /// </summary>
    void NoInterstitalAdsLoad()
    {
        SDKobj.instance.NoInterstitalAdsLoad();
        bPlayInterstital = false;
        oldittIndex = 1;
        curIttIndex = -1;

        if (interstitialAd)
        {
            interstitialAd.Dispose();
        }
        isLoaded = false;

    }
    void LoadInterstitialRule()
    {
        if (bPlayInterstital)
        {
            if (isLoaded)
            {
                Log("ShowInterstitial_Index = " + curIttIndex);
                ShowInterstitial();
                bPlayInterstital = false;
                oldittIndex = 1;
                curIttIndex = -1;
                
            }
            else
            {
                // A changed index means the previous id failed, or this is the first frame, so a
                // new ad is built for the current id. An unchanged index means a load is still
                // pending.
                if (curIttIndex != oldittIndex)
                {
                    oldittIndex = curIttIndex;
                    if (interstitialAd)
                    {
                        interstitialAd.Dispose();
                    }

                    LoadInterstitial(SDKContent.Facebookads_InterstitialId[curIttIndex]);
                }
                else
                {
                    // The 15 s limit covers the whole request and is checked only while waiting.
                    // For example, if id 0 fails after 10 s and id 1 has not answered 5 s later,
                    // the request is abandoned.
                    if (InterstitalTimeLoad >= 15)
                    {
                        NoInterstitalAdsLoad();
                    }
                }
                InterstitalTimeLoad += Time.deltaTime;
            }
        }
    }
    private void LoadInterstitial(string AdsId)
    {
        // Each call replaces the field, so callers dispose the previous ad first.
        this.interstitialAd = new InterstitialAd(AdsId);
        this.interstitialAd.Register(this.gameObject);

        // Set delegates to get notified on changes or when the user interacts with the ad.
        this.interstitialAd.InterstitialAdDidLoad = delegate ()
        {
            Log("Interstitial ad loaded.");
            this.isLoaded = true;
        };
        this.interstitialAd.InterstitialAdDidFailWithError= delegate (string error)
        {
            Log("Interstitial ad failed to load with error: " + error);

            // Advancing the index makes the next frame load the next id. With 3 ids, failures at
            // 0, 1 and 2 bring the index to 3, which ends the request.
            curIttIndex++;
            if (curIttIndex == SDKContent.Facebookads_InterstitialId.Length)
            {
                NoInterstitalAdsLoad();
            }
        };
        this.interstitialAd.InterstitialAdWillLogImpression = delegate ()
        {
            Log("Interstitial ad logged impression.");
            // Success is reported on impression, not when Show is called.
            SDKobj.instance.ShowInterstitalAdsSuccess();
        };
        this.interstitialAd.InterstitialAdDidClick = delegate ()
        {
            Log("Interstitial ad clicked.");
        };

        this.interstitialAd.LoadAd();
    }

    void Update()
    {
        // The two requests have separate flags, so both can be armed in the same frame.
        LoadRewardedVideoRule();

        LoadInterstitialRule();
        
    }
    /// <summary>
    /// Arms a rewarded video request and keeps attri until the impression callback.
    /// </summary>
    public void PlayVideoAds(string attri)
    {
        bPlayVideo = true;
        videoIndex = 0;
        Attri = attri;
        videoLoadTime = 0;
    }
    void NoVideoAdsLoad()
    {
        SDKobj.instance.NoVideoAdsLoad();
        bPlayVideo = false;
        oldVideoIndex = -1;
        videoIndex = -1;

        if (rewardedVideoAd)
        {
            rewardedVideoAd.Dispose();
        }
        isVideoLoad = false;

    }

    public void LoadRewardedVideoRule()
    {
        if (bPlayVideo)
        {
            if (isVideoLoad)
            {
                Log("ShowRewardedVideo_index = " + videoIndex);
                ShowRewardedVideo();
                bPlayVideo = false;
                oldVideoIndex = -1;
                videoIndex = -1;
            }
            else
            {
                // Uses the same index-change scheme and 15 s overall limit as the interstitial
                // path.
                if (oldVideoIndex != videoIndex)
                {
                    oldVideoIndex = videoIndex;
                    if (rewardedVideoAd)
                    {
                        rewardedVideoAd.Dispose();
                    }
                    
                    LoadRewardedVideo(SDKContent.Facebookads_VideoId[videoIndex]);
                }
                else
                {
                    if (videoLoadTime >= 15)
                    {
                        NoVideoAdsLoad();
                    }
                }
                videoLoadTime += Time.deltaTime;
            }
        }
    }

    public void LoadRewardedVideo(string AdsId)
    {
        this.rewardedVideoAd = new RewardedVideoAd(AdsId);
        this.rewardedVideoAd.Register(this.gameObject);

        this.rewardedVideoAd.RewardedVideoAdDidLoad = delegate ()
        {
            Log("RewardedVideo ad loaded.");
            this.isVideoLoad = true;
        };
        this.rewardedVideoAd.RewardedVideoAdDidFailWithError = delegate (string error)
        {
            Log("RewardedVideo ad failed to load with error: " + error);
            videoIndex++;
            if (videoIndex == SDKContent.Facebookads_VideoId.Length)
            {
                NoVideoAdsLoad();
            }
        };
        this.rewardedVideoAd.RewardedVideoAdWillLogImpression = delegate ()
        {
            Log("RewardedVideo ad logged impression.");
            SDKobj.instance.ShowVideoSuccess(Attri);
            // Cleared after reporting, so the value is passed on only once.
            Attri = string.Empty;
        };
        this.rewardedVideoAd.RewardedVideoAdDidClick = delegate ()
        {
            Log("RewardedVideo ad clicked.");
        };

        this.rewardedVideoAd.LoadAd();
    }

    public void LoadBanner()
    {
        this.adView = new AdView(SDKContent.Facebookads_BannerId, AdSize.BANNER_HEIGHT_50);
        this.adView.Register(this.gameObject);
        // The banner starts tracked as CUSTOM, which matches the Show(100) call made once it
        // loads.
        this.currentAdViewPosition = AdPosition.CUSTOM;

        // Set delegates to get notified on changes or when the user interacts with the ad.
        this.adView.AdViewDidLoad = delegate ()
        {
            Log("Ad view loaded.");
            this.adView.Show(100);
        };
        this.adView.AdViewDidFailWithError= delegate (string error)
        {
            Log("Ad view failed to load with error: " + error);
        };
        this.adView.AdViewWillLogImpression = delegate ()
        {
            Log("Ad view logged impression.");
        };
        this.adView.AdViewDidClick = delegate ()
        {
            Log("Ad view clicked.");
        };

        this.adView.LoadAd();
    }

    public void ShowInterstitial()
    {
        // Clearing the flag right after Show means a loaded ad is shown at most once.
        if (this.isLoaded)
        {
            this.interstitialAd.Show();
            this.isLoaded = false;
        }
        else
        {
            Log("Ad not loaded. Click load to request an ad.");
        }
    }

    public void ShowRewardedVideo()
    {
        if (this.isVideoLoad)
        {
            this.rewardedVideoAd.Show();
            this.isVideoLoad = false;
        }
        else
        {
            Log("Ad not loaded. Click load to request an ad.");
        }
    }

    /// <summary>
    /// Cycles CUSTOM to TOP to BOTTOM and back to CUSTOM. It uses adView without a check, so
    /// LoadBanner must have run first.
    /// </summary>
    public void ChangePosition()
    {
        switch (this.currentAdViewPosition)
        {
            case AdPosition.TOP:
                this.adView.Show(AdPosition.BOTTOM);
                this.currentAdViewPosition = AdPosition.BOTTOM;
                break;

            case AdPosition.BOTTOM:
                this.adView.Show(100);
                this.currentAdViewPosition = AdPosition.CUSTOM;
                break;

            case AdPosition.CUSTOM:
                this.adView.Show(AdPosition.TOP);
                this.currentAdViewPosition = AdPosition.TOP;
                break;
        }
    }

    void OnDestroy()
    {
        // Dispose of interstitial ad when the scene is destroyed
        if (this.interstitialAd != null)
        {
            this.interstitialAd.Dispose();
        }
        if (this.rewardedVideoAd != null)
        {
            this.rewardedVideoAd.Dispose();
        }

        // Dispose of banner ad when the scene is destroyed
        if (this.adView)
        {
            this.adView.Dispose();
        }
        Log("InterstitialAdTest was destroyed!");
    }

    private void Log(string msg)
    {
        Debug.Log("UfacebookAds : " + msg);
    }
}
