using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 升级按钮: the four upgrade buttons are this object's children named after their stat, each with a
/// "Level_Text" and a "Coin_Text".
/// </summary>
public class ButtonControl : MonoBehaviour
{
    public static ButtonControl _ButtonControl = null;

    void Awake()
    {
        _ButtonControl = this;
    }

    void Start()
    {
        Gradedisplay("Aggressivity");
        Gradedisplay("Defenses");
        Gradedisplay("Speed");
        Gradedisplay("DropCoin");
    }

    /// <summary>
    /// 升级消耗: the coins that raising a stat standing at this level costs, 100 at level 1 and a quarter
    /// more at each level after.
    /// </summary>
    public int ConsumptionCoins(int level)
    {
        return Mathf.CeilToInt(100 * Mathf.Pow(1.25f, level - 1));
    }

    /// <summary>
    /// 等级显示: the stat's level and the price of its next level, on its button.
    /// </summary>
    public void Gradedisplay(string name)
    {
        PlayerAttributesData data = ReadPlayerAttributes.gPlayerAttributes.gPlayerAttributes[0];
        int level = name == "Aggressivity" ? data.Leve_Aggressivity : name == "Defenses" ? data.Leve_Defense : name == "Speed" ? data.Leve_Speed : data.Leve_Coin;
        Transform button = transform.Find(name);
        button.Find("Level_Text").GetComponent<Text>().text = "Lv." + level;
        button.Find("Coin_Text").GetComponent<Text>().text = DataManger.UnitConversion(ConsumptionCoins(level));
    }
}
