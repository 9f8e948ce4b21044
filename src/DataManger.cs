/*
 * Holds the player's saved progress and current-battle totals in static fields that any script can
 * read, loading them from PlayerPrefs when this component wakes. Coin and kill changes go through
 * the calculation methods, which also update the current battle's totals and refresh the scene UI.
 * Nothing is written to disk until the matching save method is called. InitBureauData saves coins
 * and then resets the battle totals and multiplier. The class also provides a coin growth formula
 * driven by a player attribute level and a formatter that shortens large numbers with K, M, B or T
 * suffixes.
 */
using UnityEngine;

/// <summary>
/// 数据管理
/// </summary>
public class DataManger : MonoBehaviour
{
    /// <summary>
    /// 判断玩家的设备是否购买过去除广告
    /// </summary>
    public static bool bRemoveAD ;

    /// <summary>
    ///玩家拥的金币
    /// </summary>
    public static long coin;
    //玩家拥的数量
    public static int Frag;


    /// <summary>
    /// 玩家的游戏昵称
    /// </summary>
    public static string PlayerName;

    /// <summary>
    /// 当前战役杀的敌人数量
    /// </summary>
    public static int NowFrag ;
    /// <summary>
    /// 当前战役金币的数量
    /// </summary>
    public static int NowCoin;

    //当前战役所在的场景
    public static int Scene_Index;

    //当前战役玩的次数
    public static int PlayCount;

    //当前战役失败的次数
    public static int Repeated_defeats;

    //当前战役胜利的次数
    public static int VictoryTimes;

    //声音大小
    public static float SoundVolume;

    //音效大小
    public static float EffectVolume;

    /// <summary>
    /// 金钱猛涨变量数
    /// </summary>
    public static int CoinMultiples = 1;


    public static int Level_Number = 12;


    public void Awake()
    {
        // Volumes are stored inverted, so an unset key, which PlayerPrefs.GetFloat reads as 0,
        // loads as full volume 1.0.
        SoundVolume = 1.0f- PlayerPrefs.GetFloat("SoundVolume");
        EffectVolume = 1.0f-PlayerPrefs.GetFloat("EffectVolume");
        VictoryTimes = PlayerPrefs.GetInt("VictoryTimes");
        Scene_Index = PlayerPrefs.GetInt("Scene_Index");
        PlayerName = PlayerPrefs.GetString("Name");
        // Coins are kept as a string so the long value can be stored; a missing key reads as empty
        // and starts the balance at 0.
        if (PlayerPrefs.GetString("Coin").Equals(string.Empty))
            coin = 0;
        else
            coin = long.Parse(PlayerPrefs.GetString("Coin"));
        Frag = PlayerPrefs.GetInt("Frag");
    }
    // Use this for initialization
    void Start()
    {

    }
    // Update is called once per frame
    void Update()
    {

    }
    /// <summary>
    /// 存储玩家金币的数据
    /// </summary>
    public static void SaveCoinData()
    {
        // A negative balance is never written; spending down to exactly 0 is saved as 0.
        if (coin>=0) { 
        PlayerPrefs.SetString("Coin", coin.ToString());
        }
        Debug.Log("金币存储成功");
    }
    /// <summary>
    /// 计算金币的算法公司
    /// </summary>
    public static bool CalculationCoinData(int m_coin ,bool is_add = true)
    {
        //判断是否增加金币
        if (is_add)
        {
                // Only additions are multiplied by CoinMultiples and counted in NowCoin: m_coin 10
                // with a multiplier of 3 adds 30 to both. Spending is never multiplied.
                coin += m_coin * CoinMultiples;
            NowCoin += m_coin * CoinMultiples;
            //更新UI
            ScenceUIControl._ScenceUIControl.CoinUIDisPlay();
            return true;
        }
        else
        {
            // When the balance is too small, this returns false and leaves coin unchanged.
            // Spending exactly the balance leaves 0. Neither branch saves, so SaveCoinData must
            // follow.
            if (m_coin <= coin)
            {
                coin -= m_coin;
                return true;
            }
            else
            {
                return false;
            }

        }

    }

    /// <summary>
    /// 存储玩家杀的敌人数据
    /// </summary>
    public static void SaveFragData()
    {
        PlayerPrefs.SetInt("Frag", Frag);
        Debug.Log("杀人数存储成功");
    }
    /// <summary>
    /// 计算杀的人数的算法公司
    /// </summary>
    public static void CalculationFragData(int m_Frag )
    {

        // Adds to both the lifetime and current-battle kill counts, but the lifetime count is only
        // written by SaveFragData.
        Frag += m_Frag;
        NowFrag += m_Frag;
        ScenceUIControl._ScenceUIControl.DragUIDisPlay();
    }
    //存储玩家的昵称
    public static void SavaName()
    {
        PlayerPrefs.SetString("Name", PlayerName);
    }



    /// <summary>
    /// 计算金币成长的算法公式
    /// </summary>
    public static int GrowUpCoin(int CoinBase = 5)
    {
        //默认规则是：当玩家等级所在的参数大于零时，玩家的基础金币换算规则
        float CoinBaseFinal = (float)CoinBase;
        // Compounds the base once per level of Leve_Coin on the first attribute entry, so level 0
        // returns the base unchanged. For base 5 at level 1: 5 × (1 + 60/130) ≈ 7.31, which ceils
        // to 8. At level 2: 7.31 × (1 + 60/140) ≈ 10.44, which ceils to 11.
        for (int i = 0; i < ReadPlayerAttributes.gPlayerAttributes.gPlayerAttributes[0].Leve_Coin; i++)
        {
            CoinBaseFinal = CoinBaseFinal * (1 + 60.0f / ((i + 1) * 10 + 120));
        }
        return Mathf.CeilToInt(CoinBaseFinal);
    }

    public static void SaveWarInformation()
    {
        PlayerPrefs.SetInt("VictoryTimes", VictoryTimes);
        // An index above Level_Number wraps to 0 before saving, but an index equal to 12 is kept.
        if (Scene_Index> Level_Number)
        {
            Scene_Index = 0;
        }
        PlayerPrefs.SetInt("Scene_Index", Scene_Index);
    }


    /// <summary>
    /// Coins are persisted before the battle totals and multiplier are cleared; kills are not saved
    /// here.
    /// </summary>
    public static void InitBureauData()
    {
        SaveCoinData();
        NowFrag = 0;
        NowCoin = 0;
        CoinMultiples = 1;
    }

    /// <summary>
    /// 数字的单位转换
    /// </summary>
    public static string UnitConversion(float number)
    {
        string value = string.Empty;
        // The four thresholds are 10^3, 10^6, 10^9 and 10^12 in that order.
        float TenThousand = Mathf.Pow(10, 3);
        float TenMillion = Mathf.Pow(10, 6);
        float TenOneBillion = Mathf.Pow(10, 9);
        float TenTrillion = Mathf.Pow(10, 12);
        // Values up to and including 1000 are returned unformatted, so 1000 gives "1000" while
        // 1500 gives "1.5K".
        if (number <= TenThousand)
        {
            return number.ToString();
        }
        else if (number >= TenThousand && number < TenMillion)
        {
            value = (number / TenThousand).ToString();
            if (value.Length > 5)
            {
                value = value.Substring(0, 5);
            }
            return value + "K";
        }
        else if (number >= TenMillion && number < TenOneBillion)
        {
            // The quotient text is cut to at most 5 characters: 1234567 / 10^6 = 1.234567, which
            // becomes "1.234M".
            value = (number / TenMillion).ToString();
            if (value.Length > 5)
            {
                value = value.Substring(0, 5);
            }
            return value + "M";
        }
        else if (number >= TenOneBillion && number < TenTrillion)
        {
            value = (number / TenOneBillion).ToString();
            if (value.Length > 5)
            {
                value = value.Substring(0, 5);
            }
            return value + "B";
        }
        else
        {
            // Every value from 10^12 upward uses T, since no larger unit exists.
            value = (number / TenTrillion).ToString();
            if (value.Length > 5)
            {
                value = value.Substring(0, 5);
            }
            return value + "T";
        }
    }
}
