/*
 * Covers rules behind the screens: ad loading and fallback, umeng lifecycle events, knock-back
 * strength, rank thresholds, coin arithmetic and formatting, the coin growth formula, level
 * wrap-around, defeat-panel offer weighting and language numbering. Several tests call static
 * members of DataManger, Attributes, SDKobj or LTLocalization directly. AdService.NoFill and
 * AnswerAfter are set to make ads fail or answer late.
 */
using System.Collections.Generic;
using System.Linq;
using AudienceNetwork;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class RuleTests : GameTest
{
    [Fact]
    public void TheBannerShowsOnceLoadedAndAnInterstitialEndsShownOrAfterEveryPlacementFailed()
    {
        Boot();
        Find("SDK").SendMessage("LoadBanner");
        Host.RunSeconds(0.1f);
        Assert.Contains("[ads] show BANNER_PLACEMENT_ID", Printed);
        // A filled interstitial is shown. With NoFill set, the load of placement 3 must be logged
        // before the no-ad message.
        Find("SDK").SendMessage("PlayInterstitalAds");
        Host.RunSeconds(0.1f);
        Assert.Contains("SDKobj : interstitial ad shown", Printed);
        AdService.NoFill = true;
        Find("SDK").SendMessage("PlayInterstitalAds");
        Host.RunSeconds(0.2f);
        Assert.Contains("[ads] load INTERSTITIAL_PLACEMENT_ID_3", Printed);
        Assert.Contains("SDKobj : no interstitial ad loaded", Printed);
    }

    [Fact]
    public void WithAdsRemovedARewardComesAtOnceWithoutAnAd()
    {
        Play();
        // With bRemoveAD set, the growth reward is applied within the click itself and no ad load
        // is logged.
        DataManger.bRemoveAD = true;
        Click("StartGrowthButton_T");
        Assert.Equal(3, Find("Player").GetComponent<RolesAtrribute>().Volume);
        Assert.DoesNotContain("[ads] load", Printed);
    }

    [Fact]
    public void PauseResumeAndQuitReachUmeng()
    {
        Boot();
        Host.Notify("OnApplicationPause", true);
        Host.Notify("OnApplicationPause", false);
        Host.Notify("OnApplicationQuit");
        // The three lifecycle events must appear in this order on consecutive lines. Carriage
        // returns are stripped so the check holds with either line ending.
        Assert.Contains("[umeng] onPause\n[umeng] onResume\n[umeng] onKillProcess", Printed.Replace("\r", ""));
    }

    [Fact]
    public void TheVideoWaterfallTriesEachPlacementAndGivesUpAfter15Seconds()
    {
        Boot();
        List<int> codes = new List<int>();
        AdService.NoFill = true;
        // NoFill is lifted 0.04 s in, so a later placement fills, and code 2 is reported with
        // placement 2 loaded. With answers delayed 20 s, nothing arrives by 14.9 s, and code 1
        // arrives by 15.1 s, when the request gives up.
        SDKobj.instance.PlayVideoAds("x", (code, attribute) => codes.Add(code));
        Host.RunSeconds(0.04f);
        AdService.NoFill = false;
        Host.RunSeconds(0.1f);
        Assert.Equal(new[] { 2 }, codes);
        Assert.Contains("load REWARDED_VIDEO_PLACEMENT_ID_2", Printed);
        AdService.AnswerAfter = 20f;
        SDKobj.instance.PlayVideoAds("x", (code, attribute) => codes.Add(code));
        Host.RunSeconds(14.9f);
        Assert.Single(codes);
        Host.RunSeconds(0.2f);
        Assert.Equal(new[] { 2, 1 }, codes);
    }

    [Fact]
    public void TheKnockBackIsStrongestFromBehindAndWeakestFromTheSide()
    {
        Play();
        GameObject player = Find("Player");
        float[] speeds = new[] { "Enemy1", "Enemy2", "Enemy3" }.Select(enemy =>
        {
            // Each enemy hits the player from rest at the origin. The speed just after the hit
            // must rank Enemy3 above Enemy1 above Enemy2.
            player.transform.position = Vector3.zero;
            player.GetComponent<Rigidbody>().velocity = Vector3.zero;
            Host.Frame();
            Host.Collide(player, Find(enemy));
            Host.Frame();
            return player.GetComponent<Rigidbody>().velocity.magnitude;
        }).ToArray();
        Assert.True(speeds[2] > speeds[0] && speeds[0] > speeds[1], string.Join(" ", speeds));
    }

    [Fact]
    public void TheRankIsTheHighestThresholdReached()
    {
        Boot();
        string[] shown = new[] { 5, 50, 499, 500, 700 }.Select(kills =>
        {
            // Below 50 kills, the kill text and the rank are empty with no stars. 50 gives Fighter
            // and 2 stars toward 100, 499 gives Master and 4 stars toward 500, and from 500 the
            // count stands alone with Legend and 5 stars.
            DataManger.Frag = kills;
            UIManager._UIManager.AppraisalAchiveMentLevel();
            Host.Frame();
            return TextOf("FragText") + " " + TextOf("LevelText") + " " + Find("Stars").transform.childCount;
        }).ToArray();
        Assert.Equal(new[] { "  0", "50/100 Fighter 2", "499/500 Master 4", "500 Legend 5", "700 Legend 5" }, shown);
    }

    [Fact]
    public void SpendingTheWholeBalanceIsSavedAndTheMultiplierOnlyCountsGains()
    {
        Play();
        DataManger.coin = 100;
        DataManger.CoinMultiples = 2;
        // Worked numbers: with a multiplier of 2, a gain of 10 adds 20, so 100 becomes 120 and the
        // round total is 20. Spending all 120 succeeds with no multiplier applied and saves a
        // balance of 0.
        Assert.True(DataManger.CalculationCoinData(10, true));
        Assert.Equal(120, DataManger.coin);
        Assert.Equal(20, DataManger.NowCoin);
        Assert.Equal("120", TextOf("AllCoin"));
        Assert.True(DataManger.CalculationCoinData(120, false));
        DataManger.SaveCoinData();
        Assert.Equal("0", PlayerPrefs.GetString("Coin"));
    }

    [Fact]
    public void UnitConversionAbbreviatesAboveAThousandAndCutsToFiveCharacters()
    {
        // 1000 stays plain, while larger values get K, M, B or T. The mantissa is cut, not
        // rounded, to five characters, so 1234567 shows 1.234M; 1e15 shows 1000T because T is the
        // largest suffix here.
        Assert.Equal("1000", DataManger.UnitConversion(1000));
        Assert.Equal("1.001K", DataManger.UnitConversion(1001));
        Assert.Equal("1.234M", DataManger.UnitConversion(1234567));
        Assert.Equal("1B", DataManger.UnitConversion(1e9f));
        Assert.Equal("1000T", DataManger.UnitConversion(1e15f));
    }

    [Fact]
    public void GrowUpCoinGrowsByAShrinkingFactorEachCoinLevel()
    {
        // A single default attributes entry is installed so GrowUpCoin works without a boot. With
        // base 5, coin levels 0, 1 and 2 give 5, 8 and 11, factors of 1.6 and then 1.375.
        ReadPlayerAttributes.gPlayerAttributes = new PlayerAttributes { gPlayerAttributes = new List<PlayerAttributesData> { new PlayerAttributesData() } };
        int[] coins = new[] { 0, 1, 2 }.Select(level => { Attributes.Leve_Coin = level; return DataManger.GrowUpCoin(5); }).ToArray();
        Assert.Equal(new[] { 5, 8, 11 }, coins);
    }

    [Fact]
    public void ProgressPastTheLastLevelWrapsToTheFirst()
    {
        // Index 12 is saved as it is, while 13 wraps to 0.
        DataManger.Scene_Index = 12;
        DataManger.SaveWarInformation();
        Assert.Equal(12, PlayerPrefs.GetInt("Scene_Index"));
        DataManger.Scene_Index = 13;
        DataManger.SaveWarInformation();
        Assert.Equal(0, PlayerPrefs.GetInt("Scene_Index"));
    }

    [Fact]
    public void TheDefeatPanelOffersTheLowestAttributesMostOften()
    {
        Play();
        Attributes.Leve_Aggressivity = 4;
        Attributes.Leve_Defense = 1;
        Attributes.Leve_Speed = 3;
        Attributes.Leve_Coin = 2;
        // A fixed seed and 2000 draws keep the ranking stable, and Player_Level is cleared before
        // each draw. Offers must rank index 4 first, which has no level set here. Next come
        // Defense at level 1, Coin at 2, Speed at 3 and Aggressivity at 4.
        Random.InitState(1);
        int[] offers = new int[5];
        for (int i = 0; i < 2000; i++)
        {
            Host.SetField(ScenceUIControl._ScenceUIControl, "Player_Level", new List<SortLevel>());
            offers[ScenceUIControl._ScenceUIControl.RandomButtonRules()]++;
        }
        Assert.Equal(new[] { 4, 1, 3, 2, 0 }, Enumerable.Range(0, 5).OrderByDescending(i => offers[i]).ToArray());
    }

    [Fact]
    public void SavedLanguageCodesAndChangeLanguageIndicesNumberLanguagesDifferently()
    {
        System.Environment.SetEnvironmentVariable("LANG", "zh_CN.UTF-8");
        string[] seen = new[] { 0, 3, 10, 99 }.Select(code =>
        {
            PlayerPrefs.SetInt("LanguageIndex", code);
            // A fresh LTLocMain is created for each saved code and given a frame before text 1117
            // is read. Saved codes 0 and 10 read 开始 and codes 3 and 99 read Play.
            // ChangeLanguage(2) gives Play and ChangeLanguage(0) gives 开始, so the two numberings
            // differ.
            new GameObject("loc").AddComponent<LTLocMain>();
            Host.Frame();
            return LTLocalization.GetText("1117");
        }).ToArray();
        Assert.Equal(new[] { "开始", "Play", "开始", "Play" }, seen);
        LTLocMain.LTLocMainInstance.ChangeLanguage(2);
        Assert.Equal("Play", LTLocalization.GetText("1117"));
        LTLocMain.LTLocMainInstance.ChangeLanguage(0);
        Assert.Equal("开始", LTLocalization.GetText("1117"));
    }

}
