/// <summary>
/// 统计上报
/// </summary>
public class LogToServer
{
    /// <summary>
    /// The names reported with the ad and upgrade events.
    /// </summary>
    public enum UpgradeType
    {
        AttackUpgrade,
        DefenseUpgrade,
        SpeedUpgrade,
        CoinDropRate,
        DefeatedCoin,
        VictoryCoin,
        TempEnhance,
        SpecialLevelReStart,
        Aggressivity,
        Defenses,
        Speed,
        FailedCoin,
        DoubleCoin,
    }
}
