using System.Collections.Generic;
using UnityEngine;
using Umeng;

/// <summary>
/// Joins the game to the ads (UFacebookAds on the same object), to Umeng analytics and to the
/// leaderboard. It lives across scene loads.
/// </summary>
public class SDKobj : MonoBehaviour
{
    public static SDKobj instance = null;

    /// <summary>
    /// Code 2 with the attribute asked for once the video was shown; code 1 when no video loaded.
    /// </summary>
    public delegate void VideoAdsCallback(int code, string attribute);

    private VideoAdsCallback videoAdsCallback;

    void Awake()
    {
        instance = this;
        DontDestroyOnLoad(gameObject);
    }

    public void PlayVideoAds(string attribute, VideoAdsCallback callback)
    {
        videoAdsCallback = callback;
        UFacebookAds.instance.PlayVideoAds(attribute);
    }

    public void ShowVideoSuccess(string attribute)
    {
        VideoCallback(2, attribute);
    }

    public void NoVideoAdsLoad()
    {
        VideoCallback(1, string.Empty);
    }

    /// <summary>
    /// Each request is answered once.
    /// </summary>
    void VideoCallback(int code, string attribute)
    {
        VideoAdsCallback callback = videoAdsCallback;
        videoAdsCallback = null;
        if (callback != null)
        {
            callback(code, attribute);
        }
    }

    public void NoInterstitalAdsLoad()
    {
        Debug.Log("SDKobj : no interstitial ad loaded");
    }

    public void ShowInterstitalAdsSuccess()
    {
        Debug.Log("SDKobj : interstitial ad shown");
    }

    public void LogEvent(string eventId, Dictionary<string, string> attributes)
    {
        Analytics.Event(eventId, attributes);
    }

    public void StartLevel(string level)
    {
        Analytics.StartLevel(level);
    }

    public void FinishLevel(string level)
    {
        Analytics.FinishLevel(level);
    }

    public void FailLevel(string level)
    {
        Analytics.FailLevel(level);
    }

    /// <summary>
    /// Reports the kill count to the leaderboard.
    /// </summary>
    public void PostScore(long score)
    {
        Social.ReportScore(score, GPGSIds.leaderboard_kills, success => Debug.Log("SDKobj : score " + score + (success ? " posted" : " not posted")));
    }

    public void ShowLeaderboard()
    {
        Social.ShowLeaderboardUI();
    }
}
