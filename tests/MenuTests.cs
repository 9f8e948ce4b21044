/*
 * Checks the menu scene reached by Boot: attributes written on the first boot and read on the
 * next, language labels, the name input, the rank display, coin upgrades, colour customisation,
 * model turning, settings, the coin-doubling ad and the begin mask. Restart followed by Boot
 * stands for a new launch. Anything a test expects to survive must therefore reach PlayerPrefs or
 * the data folder before Restart.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class MenuTests : GameTest
{
    [Fact]
    public void BootWritesTheDefaultAttributesAndTheNextBootReadsThem()
    {
        Boot();
        string file = Path.Combine(data, "PlayerAttributesData.json");
        Assert.Contains("\"PlayerAggressivity\":20", File.ReadAllText(file));
        Assert.Equal("Loading", SceneManager.GetActiveScene().name);
        // The saved file is edited by hand between launches. The second boot must show Lv.7, so
        // the file is read back rather than replaced by defaults.
        File.WriteAllText(file, File.ReadAllText(file).Replace("\"Leve_Speed\":1", "\"Leve_Speed\":7"));
        Restart();
        Boot();
        Assert.Equal("Lv.7", TextOf("Speed/Level_Text"));
    }

    [Fact]
    public void TheSavedLanguageAndTheLanguageButtonFillTheLabels()
    {
        // With index 2 saved, the start label reads 开始. Two presses of LanguageButton must give 音乐
        // for Music, and a third press must bring back Music and Play.
        PlayerPrefs.SetInt("LanguageIndex", 2);
        Boot();
        Assert.Equal("开始", TextOf("BeginButton/PlayText"));
        Click("Setup_O");
        Click("LanguageButton");
        Click("LanguageButton");
        Assert.Equal("音乐", TextOf("Music"));
        Click("LanguageButton");
        Assert.Equal("Music", TextOf("Music"));
        Assert.Equal("Play", TextOf("BeginButton/PlayText"));
    }

    [Fact]
    public void ANameIsCutToItsBudgetWhereChineseCountsTwoAndSavedButAnEmptyOneIsNot()
    {
        Boot();
        InputField field = Find("InputName").GetComponent<InputField>();
        // Worked cuts, with a budget of 8 units and 2 units for a Chinese character: 小明和小 is 8
        // units, and ab小明和 is 2 plus 6. abcdefg stops at 7 because the next character needs 2, and
        // the Latin name keeps 8 letters. Clearing the field must leave the saved Name unchanged,
        // and that name is shown again after a restart.
        field.text = "小明和小红";
        Assert.Equal("小明和小", field.text);
        field.text = "ab小明和小红";
        Assert.Equal("ab小明和", field.text);
        field.text = "abcdefg小";
        Assert.Equal("abcdefg", field.text);
        field.text = "Alexander the Great";
        Assert.Equal("Alexande", field.text);
        field.text = "";
        Assert.Equal("Alexande", PlayerPrefs.GetString("Name"));
        Restart();
        Boot();
        Assert.Equal("Alexande", Find("InputName").GetComponent<InputField>().text);
    }

    [Fact]
    public void TheRankFollowsTheSavedKills()
    {
        // With 60 kills saved, the menu must show 60/100, rank Fighter and two star children.
        PlayerPrefs.SetInt("Frag", 60);
        Boot();
        Assert.Equal("60/100", TextOf("FragText"));
        Assert.Equal("Fighter", TextOf("LevelText"));
        Assert.Equal(2, Find("Stars").transform.childCount);
    }

    [Fact]
    public void AnUpgradeSpendsCoinsRaisesTheLevelAndIsSaved()
    {
        // Worked numbers: 150 coins minus 100 for the first upgrade leaves 50, the level becomes 2
        // and the next price reads 125. The level reaches the JSON within 4 s. A second click with
        // only 50 coins changes neither the level nor the balance.
        PlayerPrefs.SetString("Coin", "150");
        Boot();
        Click("Aggressivity");
        Assert.Equal("50", TextOf("CoinText"));
        Assert.Equal("Lv.2", TextOf("Aggressivity/Level_Text"));
        Assert.Equal("125", TextOf("Aggressivity/Coin_Text"));
        Host.RunSeconds(4f);
        Assert.Contains("\"Leve_Aggressivity\":2", File.ReadAllText(Path.Combine(data, "PlayerAttributesData.json")));
        Assert.Equal("50", PlayerPrefs.GetString("Coin"));
        Click("Aggressivity");
        Assert.Equal(2, Attributes.Leve_Aggressivity);
        Assert.Equal(50, DataManger.coin);
    }

    /// <summary>
    /// Reads material slot 1 of the mesh renderer. Colours are compared through Unity's
    /// Color.ToString, which rounds each component, so tiny float differences do not fail the
    /// checks.
    /// </summary>
    static Color Body { get { return Find("Player/mesh").GetComponent<Renderer>().materials[1].color; } }

    [Fact]
    public void ConfirmedColoursAreKeptAtTheNextStart()
    {
        Boot();
        Click("CustomColorButton_O");
        Click("CustomColorButton_T");
        Host.RunSeconds(0.5f);
        Restart();
        Boot();
        // Confirming without changes must keep the body colour H 0.72677, S 0.498, V 0.44 across a
        // restart.
        Assert.Equal(Color.HSVToRGB(0.72677f, 0.498f, 0.44f).ToString(), Body.ToString());
        Click("CustomColorButton_O");
        Click("BodyButton");
        // After BodyButton, only the Body picker is open.
        Assert.Equal(new[] { false, false, true }, new[] { "Face_In", "Face_Out", "Body" }.Select(a => Find(a) != null));
        // A random pick must show at once from the Body ColorStruct's H, S and L values. It is
        // saved as Body_H on confirm, closes the panel within 0.5 s and survives a restart.
        Click("RandomColorButton");
        ColorStruct body = UIManager._UIManager.Body.GetComponent<ColorStruct>();
        Color picked = Color.HSVToRGB(body.Color_H, body.Color_S, body.Color_L);
        Assert.Equal(picked.ToString(), Body.ToString());
        Click("CustomColorButton_T");
        Assert.Equal(body.Color_H, PlayerPrefs.GetFloat("Body_H"));
        Host.RunSeconds(0.5f);
        Assert.Null(Find("CustomColorPlane"));
        Restart();
        Boot();
        Assert.Equal(picked.ToString(), Body.ToString());
    }

    [Fact]
    public void DraggingTurnsTheModelAndItSpinsOnItsOwnOtherwise()
    {
        Boot();
        Transform model = Find("Player").transform;
        float start = model.eulerAngles.y;
        // A drag of -40 turns the model by +20 degrees, half the distance with the sign flipped;
        // the following frame adds 1 degree of idle spin.
        Host.Drag(Find("RoleTouchArea"), -40f);
        Assert.Equal(start + 20f, model.eulerAngles.y, 2);
        Host.Frame();
        Assert.Equal(start + 21f, model.eulerAngles.y, 2);
    }

    [Fact]
    public void SettingsOpenAndCloseTheRankBoardShowsAndTheCommentLinkOpens()
    {
        Boot();
        Click("Setup_O");
        // The comment button must print an open-url line and the empty rank board must print its
        // notice. Closing settings removes SetUpPlane within 0.5 s.
        Click("CommentButton");
        Click("Setup_C");
        Host.RunSeconds(0.5f);
        Assert.Null(Find("SetUpPlane"));
        Click("RankButton_O");
        Assert.Contains("[leaderboard] no scores yet", Printed);
        Assert.Contains("[open url] https://play.google.com/store/apps/details?id=YOUR_APP_ID", Printed);
    }

    [Fact]
    public void ARewardedAdDoublesTheCoinsFor15MinutesAcrossRoundsAndAFailedOneShowsTheDelayPanel()
    {
        Boot();
        Click("CoinDoubleButton_O");
        // With NoFill set, the ad fails: the delay panel shows, the multiplier stays 1, and the
        // panel is gone 1.7 s after the click.
        AudienceNetwork.AdService.NoFill = true;
        Click("CoinDoubleButton");
        Host.RunSeconds(0.2f);
        Assert.NotNull(Find("ADSLoadingDelayPanle"));
        Assert.Equal(1, DataManger.CoinMultiples);
        Host.RunSeconds(1.5f);
        Assert.Null(Find("ADSLoadingDelayPanle"));
        AudienceNetwork.AdService.NoFill = false;
        // A filled ad doubles coins and starts a 15-minute countdown that reads 14:59 after 0.2 s.
        Click("CoinDoubleButton");
        Host.RunSeconds(0.2f);
        Assert.Equal(2, DataManger.CoinMultiples);
        Assert.Equal("14:59", TextOf("ADSCountDown"));
        Click("CoinDoubleButton_C");
        Host.RunSeconds(1f);
        Click("BeginButton");
        Host.RunSeconds(1f);
        // The doubling survives a round: the victory panel shows x2, and back in the menu the
        // countdown still starts with 14: and the multiplier is still 2.
        Host.PressKey(KeyCode.A);
        Host.RunSeconds(2f);
        Assert.Equal("x2", TextOf("Victory_Plane/金币数量显示/底图/倍数显示"));
        Click("Victory_Plane/继续按钮");
        Host.RunSeconds(1.5f);
        Assert.StartsWith("14:", TextOf("ADSCountDown"));
        Assert.Equal(2, DataManger.CoinMultiples);
        // AddFiveTimesTime with the current time must end the doubling on the next frame, setting
        // the multiplier back to 1 and stopping the countdown. A new ad can then double the coins
        // again.
        ADSCountDown._ADSCountDown.AddFiveTimesTime(DateTime.Now);
        Host.Frame();
        Assert.Equal(1, DataManger.CoinMultiples);
        Assert.False(ADSCountDown._ADSCountDown.is_CutDowning);
        Click("CoinDoubleButton_O");
        Click("CoinDoubleButton");
        Host.RunSeconds(0.2f);
        Assert.Equal(2, DataManger.CoinMultiples);
    }

    [Fact]
    public void BeginClosesTheMaskAndLoadsTheLevelOfTheSavedProgress()
    {
        // Saved index 4 must load Level5. The mask's _MaskValue is part-way at 0.3 s, and the
        // level is running with a startLevel event by 0.7 s.
        PlayerPrefs.SetInt("Scene_Index", 4);
        Boot();
        Click("BeginButton");
        Material mask = UIManager._UIManager.StartPlayMask.material;
        Host.RunSeconds(0.3f);
        Assert.InRange(mask.GetFloat("_MaskValue"), 0.01f, 0.99f);
        Host.RunSeconds(0.4f);
        Assert.Equal("Level5", SceneManager.GetActiveScene().name);
        Assert.Equal(EPlayerState.EPS_Gaming, GameManager._GameManager.PlayerState);
        Assert.Contains("[umeng] startLevel Level5", Printed);
    }
}
