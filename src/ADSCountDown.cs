using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 金币加倍倒计时: shows the time left of the doubled coins, and ends them at the end time.
/// </summary>
public class ADSCountDown : MonoBehaviour
{
    public static ADSCountDown _ADSCountDown = null;

    public bool is_CutDowning;      //是否在倒计时
    public Text CountDownText;      //倒计时文字
    // Static, so the countdown and its multiplier outlive the menu scene.
    private static DateTime EndTime;
    private static int Multiples = 1;

    void Awake()
    {
        _ADSCountDown = this;
        is_CutDowning = EndTime > DateTime.Now;
    }

    public void AddFiveTimesTime(DateTime end)
    {
        EndTime = end;
        Multiples = DataManger.CoinMultiples;
        is_CutDowning = true;
    }

    void Update()
    {
        if (!is_CutDowning)
        {
            return;
        }
        TimeSpan left = EndTime - DateTime.Now;
        if (left > TimeSpan.Zero)
        {
            CountDownText.text = left.ToString(@"mm\:ss");
            DataManger.CoinMultiples = Multiples;
            return;
        }
        DataManger.CoinMultiples = 1;
        is_CutDowning = false;
        UIManager.is_Clicking = false;
        CountDownText.text = string.Empty;
    }
}
