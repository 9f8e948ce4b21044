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
    private DateTime EndTime;

    void Awake()
    {
        _ADSCountDown = this;
    }

    public void AddFiveTimesTime(DateTime end)
    {
        EndTime = end;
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
            return;
        }
        DataManger.CoinMultiples = 1;
        is_CutDowning = false;
        CountDownText.text = string.Empty;
    }
}
