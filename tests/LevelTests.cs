/*
 * Drives level scenes through the GameTest host. Each test starts a round with Play, advances
 * simulated time with Host.RunSeconds or Host.Frame, and acts through clicks, collisions, key
 * presses or SendMessage. It then checks scene objects, PlayerPrefs, the attributes JSON in the
 * data folder and the Printed log. State is shared through static singletons such as
 * GameManager._GameManager, LevelConfigures._LevelConfigures and DataManger, so each assertion
 * depends on the calls made earlier in the same test.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class LevelTests : GameTest
{
    /// <summary>
    /// Looks the object up on every read, so it follows a newly loaded scene; once the player has
    /// been removed, Find gives null and reading this fails.
    /// </summary>
    static Transform Player { get { return Find("Player").transform; } }

    /// <summary>
    /// Sets the defeated state directly instead of playing out a knock-back. It then waits the same
    /// 0.8 seconds after which the knock-back test finds Defeated_Plane, so callers can use that
    /// panel's buttons.
    /// </summary>
    static void Defeat()
    {
        GameManager._GameManager.PlayerState = EPlayerState.EPS_Defeated;
        Host.RunSeconds(0.8f);
    }

    [Fact]
    public void TheJoystickSteersAndThePlayerRunsForwardOnceTheStartClipEnds()
    {
        Play();
        Click("StartGrowthButton_C");
        // Movement control is still off right after the closing click and on within one second.
        // Half a second later the player has run forward to about z = 1.
        Assert.False(LevelConfigures._LevelConfigures.PlayerMoveControl);
        Host.RunSeconds(1f);
        Assert.True(LevelConfigures._LevelConfigures.PlayerMoveControl);
        Host.RunSeconds(0.5f);
        Assert.Equal(1f, Player.position.z, 1);
        for (int i = 0; i < 20; i++)
        {
            // Holding the joystick along +x for 20 frames must turn the player to a yaw of about
            // 90 degrees and move it to positive x.
            Find("New Joystick").GetComponent<ETCJoystick>().Hold(1f, 0f);
            Host.Frame();
        }
        Assert.Equal(90f, Player.eulerAngles.y, 0);
        Assert.True(Player.position.x > 0.1f);
    }

    [Fact]
    public void TheSkillBurstsToTenThenSlowsAndRecoversToTwo()
    {
        Play();
        PlayerControll player = Find("Player").GetComponent<PlayerControll>();
        Find("Player").SendMessage("OnPlaySkill");
        // The skill sets the speed to 10 at once. Within half a second it has dropped to 0.8 or
        // below, and 1.7 seconds after the skill it is exactly 2 again.
        Assert.Equal(10f, player.MoveSpeed);
        Host.RunSeconds(0.5f);
        Assert.True(player.MoveSpeed <= 0.8f);
        Host.RunSeconds(1.2f);
        Assert.Equal(2f, player.MoveSpeed);
    }

    [Fact]
    public void AHitFromTheSideTiltsTheModelThatWayAndItSettlesBack()
    {
        Play();
        Host.Collide(Find("Player"), Find("Enemy2"));
        Host.RunSeconds(0.12f);
        // Read 0.12 s after the side hit, the mesh's local z angle must be between 5 and 29
        // degrees; 0.4 s later it must be back near 0.
        float tilt = Find("Player/mesh").transform.localEulerAngles.z;
        Assert.InRange(tilt, 5f, 29f);
        Host.RunSeconds(0.4f);
        Assert.Equal(0f, Find("Player/mesh").transform.localEulerAngles.z, 1);
    }

    [Fact]
    public void EachEnemyGetsAFlagAndAName()
    {
        Play();
        TextMesh[] names = Find("HeadInfoRoot").transform.GetComponentsInChildren<TextMesh>();
        // Three distinct name texts are expected under HeadInfoRoot, and every flag sprite must be
        // named by a number from 1 to 10.
        Assert.Equal(3, names.Select(n => n.text).Distinct().Count());
        Assert.All(Find("HeadInfoRoot").transform.GetComponentsInChildren<SpriteRenderer>(), flag => Assert.InRange(int.Parse(flag.sprite.name), 1, 10));
        // After ResetName, four calls of GetNameBy(1) must give four different names.
        GenerateChineseWords.CreatEnemyName.ResetName();
        Assert.Equal(4, Enumerable.Range(0, 4).Select(i => GenerateChineseWords.CreatEnemyName.GetNameBy(1)).Distinct().Count());
    }

    [Fact]
    public void CoinAndKillPopUpsShowAndGo()
    {
        Play();
        Find("Player").SendMessage("CreateCoinUI", 25);
        Find("Player").SendMessage("CreateKillUI", 1);
        Find("Player").SendMessage("CreateKillUI", 7);
        // Kill pop-ups for 1 and 7 are both sent, yet exactly one CountContent_Text is expected
        // under EvenKillRoot, and it reads Penta Kill. All the pop-ups, including the coin one,
        // are gone 1.6 s later.
        Assert.Equal("+25", TextOf("CoinNumberRoot/GetCoinNumber"));
        Assert.Equal("Penta Kill", TextOf("背景图/CountContent_Text"));
        Assert.Equal("KILL", TextOf("背景图/KillContent_Text"));
        Assert.Single(Find("EvenKillRoot").transform.GetComponentsInChildren<UnityEngine.UI.Text>(), t => t.name == "CountContent_Text");
        Host.RunSeconds(1.6f);
        Assert.Null(Find("GetCoinNumber"));
        Assert.Null(Find("连杀弹窗"));
    }

    [Fact]
    public void AKnockBackEndsInDefeatOnlyWhenThePlayerComesToRestOffTheStage()
    {
        Play();
        // The first hit, from Enemy2, leaves the player near x = -4 and still in play. The second
        // hit, from Enemy1, throws it beyond radius 6, but the state turns to defeated only after
        // it comes to rest, between 0.5 and 3 s after that hit.
        Host.Collide(Find("Player"), Find("Enemy2"));
        Host.RunSeconds(3f);
        Assert.Equal(-4f, Player.position.x, 0);
        Assert.Equal(EPlayerState.EPS_Gaming, GameManager._GameManager.PlayerState);
        Host.Collide(Find("Player"), Find("Enemy1"));
        Host.RunSeconds(0.5f);
        Assert.True(Player.position.magnitude > 6f);
        Assert.Equal(EPlayerState.EPS_Gaming, GameManager._GameManager.PlayerState);
        Host.RunSeconds(2.5f);
        Assert.Equal(EPlayerState.EPS_Defeated, GameManager._GameManager.PlayerState);
        Host.RunSeconds(0.8f);
        Assert.NotNull(Find("Defeated_Plane"));
        Assert.Null(Find("Player"));
        // Defeat must also print the water-drop sound and a failLevel event for Level1.
        Assert.Contains("plays EffectSound_PlayerDropInWater", Printed);
        Assert.Contains("[umeng] failLevel Level1", Printed);
    }

    [Fact]
    public void VictoryShowsItsPanelAndSavesTheProgress()
    {
        Play();
        // Key A ends the round in victory. After 1.6 s the panel with its double-coin button is
        // up, and Scene_Index, VictoryTimes and PlayCount are each 1.
        Host.PressKey(KeyCode.A);
        Host.RunSeconds(1.6f);
        Assert.NotNull(Find("Victory_Plane/广告按钮/双倍金币礼包"));
        Assert.Equal(1, PlayerPrefs.GetInt("Scene_Index"));
        Assert.Equal(1, PlayerPrefs.GetInt("VictoryTimes"));
        Assert.Equal(1, DataManger.PlayCount);
        Assert.Contains("[umeng] finishLevel Level1", Printed);
    }

    [Fact]
    public void AnAdOnTheDefeatPanelRaisesTheAttributeOnce()
    {
        Play();
        Defeat();
        // The upgrade is sent twice, yet the level must rise only once, ending at 2, and the new
        // level must be written to PlayerAttributesData.json.
        Find("ScenceUIControl").SendMessage("Upgrade", "Aggressivity");
        Host.RunSeconds(0.1f);
        Find("ScenceUIControl").SendMessage("Upgrade", "Aggressivity");
        Host.RunSeconds(0.1f);
        Assert.Equal(2, Attributes.Leve_Aggressivity);
        Assert.Equal("Level Up!", TextOf("等级提升表现/文字"));
        Assert.Contains("\"Leve_Aggressivity\":2", File.ReadAllText(Path.Combine(data, "PlayerAttributesData.json")));
    }

    [Fact]
    public void TheVictoryDoubleCoinTriplesTheRoundsCoinsAndTheDefeatGiftPaysGrowUpCoinTimesItsCount()
    {
        Play();
        Host.PressKey(KeyCode.A);
        Host.RunSeconds(1.6f);
        long before = DataManger.coin;
        // Worked numbers: 100 coins are credited for the round. The double-coin gift then makes
        // the round total 300, while the balance grows by 400 in all, 100 from the round plus 300
        // from the gift.
        DataManger.CalculationCoinData(100);
        Click("Victory_Plane/广告按钮/双倍金币礼包");
        Host.RunSeconds(2f);
        Assert.Equal(300, DataManger.NowCoin);
        Assert.Equal(before + 400, DataManger.coin);
        Assert.Equal("300", TextOf("双倍金币数量_Text"));
        Play();
        Defeat();
        before = DataManger.coin;
        Find("ScenceUIControl").SendMessage("Upgrade", "FailedCoin");
        Host.RunSeconds(0.1f);
        // The defeat gift must be a whole multiple of GrowUpCoin(5), between 11 and 19 times it,
        // and its label must show the amount through UnitConversion.
        long gift = DataManger.coin - before, unit = DataManger.GrowUpCoin(5);
        Assert.Equal(0, gift % unit);
        Assert.InRange(gift / unit, 11, 19);
        Assert.Equal(DataManger.UnitConversion(gift), TextOf("礼包/失败金币礼包得到后特果"));
    }

    [Fact]
    public void StartGrowthByAdGrowsThePlayerAndStartsTheRound()
    {
        Play();
        // Growth by ad sets Volume to 3 and the uniform scale to its cube root, about 1.442. It
        // closes the growth panel, and movement control follows within another second.
        Click("StartGrowthButton_T");
        Host.RunSeconds(0.1f);
        Assert.Equal(3, Find("Player").GetComponent<RolesAtrribute>().Volume);
        Assert.Equal(Mathf.Pow(3f, 1f / 3f), Player.localScale.x, 3);
        Assert.Null(Find("StartGrowthPanel"));
        Host.RunSeconds(1f);
        Assert.True(LevelConfigures._LevelConfigures.PlayerMoveControl);
    }

    [Fact]
    public void ASpecialLevelComesFromTheFourthPlayAndRestartsByAdIntoTheSameLevel()
    {
        // Seed 1 draws below 0.3, so a third play would already pick a special level if it could.
        string level = null;
        // Each play count gets a fresh boot with the same seed. At 3 plays the level must stay
        // Level1; at 4 a special level is chosen, and choosing it resets PlayCount to 0.
        foreach (int plays in new[] { 3, 4 })
        {
            Restart();
            Boot();
            DataManger.PlayCount = plays;
            Random.InitState(1);
            Click("BeginButton");
            Host.RunSeconds(1f);
            level = SceneManager.GetActiveScene().name;
            if (plays == 3) Assert.Equal("Level1", level);
        }
        Assert.Contains(level, new[] { "GrindPattern", "BeenGrindPattern" });
        Assert.Equal(0, DataManger.PlayCount);
        Defeat();
        ScenceUIControl before = ScenceUIControl._ScenceUIControl;
        // Restarting by ad must reload the same special level with a new ScenceUIControl instance,
        // back in the gaming state and without the defeat panel.
        Click("广告随机按钮/再来一局");
        Host.RunSeconds(1f);
        Assert.Equal(level, SceneManager.GetActiveScene().name);
        Assert.NotSame(before, ScenceUIControl._ScenceUIControl);
        Assert.Equal(EPlayerState.EPS_Gaming, GameManager._GameManager.PlayerState);
        Assert.Null(Find("Defeated_Plane"));
    }

    [Fact]
    public void ContinuePostsTheKillsAndGoesBackToTheMenu()
    {
        // Frag is saved before the round, so the leaderboard line printed after Continue must
        // carry 12.
        PlayerPrefs.SetInt("Frag", 12);
        Play();
        Host.PressKey(KeyCode.A);
        Host.RunSeconds(1.6f);
        Click("Victory_Plane/继续按钮");
        Host.RunSeconds(1f);
        Assert.Equal("Loading", SceneManager.GetActiveScene().name);
        Social.ShowLeaderboardUI();
        Assert.Contains("[leaderboard] LEADERBOARD_ID_PLACEHOLDER: 12", Printed);
    }
}
