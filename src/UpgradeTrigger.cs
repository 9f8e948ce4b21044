/*
 * Buys one level of an attribute. ReceiveMessenge stores which attribute, and Upgrade prices it
 * from the current level through ButtonControl.ConsumptionCoins, then charges it through
 * DataManger.CalculationCoinData, stopping if that returns false. A successful purchase raises the
 * level in the first player attribute record and spawns a textured level-up effect under
 * UIManager's effect parent. It then refreshes the coin label, logs an analytics event and updates
 * ButtonControl's display. Sounds follow, and a delayed save is scheduled that restarts on each
 * purchase.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using System.Collections.Generic;

public class UpgradeTrigger : MonoBehaviour
{
    public string name;
    public Texture2D AggressivityTexture;
    public Texture2D DefensesTexture;
    public Texture2D SpeedTexture;
    public Texture2D DropCoinTexture;

    //sprite发送信息给 按钮
    public void ReceiveMessenge(string m_name)
    {
        // Upgrade compares this value with the keys Aggressivity, Defenses, Speed and DropCoin;
        // any other value buys nothing.
        name = m_name;
    }
    public void Upgrade()
    {
        int temp = 0;
        //攻击增加
        if (name.Equals("Aggressivity"))
        {
            // The price uses the level before the increment: at level 3 the cost is
            // ConsumptionCoins(3), and the level becomes 4 only after the charge succeeds.
            temp = ReadPlayerAttributes.gPlayerAttributes.gPlayerAttributes[0].Leve_Aggressivity;
            //消耗值不足，返回
            if (!DataManger.CalculationCoinData(ButtonControl._ButtonControl.ConsumptionCoins(temp), false))
            {
                Debug.Log("金币不足");
                return;
            }
            // The effect is a copy of UIManager's template, shown and placed at a fixed local
            // offset and scale under its parent.
            GameObject g = Instantiate(UIManager._UIManager.UPEffect);
            g.SetActive(true);
            g.transform.SetParent(UIManager._UIManager.UPEffect_Parent);
            g.transform.localPosition = new Vector3(-3.9f, 0, 0);
            g.transform.localScale = new Vector3(4f, 4f, 4f);
            // Each effect gets its own copy of the material, so effects already on screen keep
            // their texture.
            g.GetComponent<Image>().material = new Material(g.GetComponent<Image>().material);
            g.GetComponent<Image>().material.SetTexture("_Texture", AggressivityTexture);
            // The label is refreshed after the charge, reading whatever DataManger.coin now holds.
            UIManager._UIManager.CoinText.text = DataManger.UnitConversion(DataManger.coin);
            ReadPlayerAttributes.gPlayerAttributes.gPlayerAttributes[0].Leve_Aggressivity += 1;
            Dictionary<string, string> dic = new Dictionary<string, string>();
            // The event carries the new level, read after the increment.
            dic.Add("Attack", ReadPlayerAttributes.gPlayerAttributes.gPlayerAttributes[0].Leve_Aggressivity.ToString());
            SDKobj.instance.LogEvent("AttributeLevelUp", dic);

            ButtonControl._ButtonControl.Gradedisplay("Aggressivity");
        }
        //防御增加
        if (name.Equals("Defenses"))
        {
            // Defense, speed and coin drop follow the same steps as attack and differ only in the
            // level field, texture, event key and display name; in these branches the level is
            // raised before the effect is spawned.
            temp = ReadPlayerAttributes.gPlayerAttributes.gPlayerAttributes[0].Leve_Defense;

            //消耗值不足，返回
            if (!DataManger.CalculationCoinData(ButtonControl._ButtonControl.ConsumptionCoins(temp), false))
            {
                Debug.Log("金币不足");
                return;
            }
            UIManager._UIManager.CoinText.text = DataManger.UnitConversion(DataManger.coin);
            ReadPlayerAttributes.gPlayerAttributes.gPlayerAttributes[0].Leve_Defense += 1;
            GameObject g = Instantiate(UIManager._UIManager.UPEffect);
            g.SetActive(true);
            g.transform.SetParent(UIManager._UIManager.UPEffect_Parent);
            g.transform.localPosition = new Vector3(-3.9f, 0, 0);
            g.transform.localScale = new Vector3(4f, 4f, 4f);
            g.GetComponent<Image>().material = new Material(g.GetComponent<Image>().material);
            g.GetComponent<Image>().material.SetTexture("_Texture", DefensesTexture);
            Dictionary<string, string> dic = new Dictionary<string, string>();
            dic.Add("Defense", ReadPlayerAttributes.gPlayerAttributes.gPlayerAttributes[0].Leve_Defense.ToString());
            SDKobj.instance.LogEvent("AttributeLevelUp", dic);

            ButtonControl._ButtonControl.Gradedisplay("Defenses");
        }
        //速度增加
        if (name.Equals("Speed"))
        {
            temp = ReadPlayerAttributes.gPlayerAttributes.gPlayerAttributes[0].Leve_Speed;
            //消耗值不足，返回
            if (!DataManger.CalculationCoinData(ButtonControl._ButtonControl.ConsumptionCoins(temp), false))
            {
                Debug.Log("金币不足");
                return;
            }
            UIManager._UIManager.CoinText.text = DataManger.UnitConversion(DataManger.coin);
            ReadPlayerAttributes.gPlayerAttributes.gPlayerAttributes[0].Leve_Speed += 1;
            GameObject g = Instantiate(UIManager._UIManager.UPEffect);
            g.SetActive(true);
            g.transform.SetParent(UIManager._UIManager.UPEffect_Parent);
            g.transform.localPosition = new Vector3(-3.9f, 0, 0);
            g.transform.localScale = new Vector3(4f, 4f, 4f);
            g.GetComponent<Image>().material = new Material(g.GetComponent<Image>().material);
            g.GetComponent<Image>().material.SetTexture("_Texture", SpeedTexture);
            Dictionary<string, string> dic = new Dictionary<string, string>();
            dic.Add("MoveSpeed", ReadPlayerAttributes.gPlayerAttributes.gPlayerAttributes[0].Leve_Speed.ToString());
            SDKobj.instance.LogEvent("AttributeLevelUp", dic);

            ButtonControl._ButtonControl.Gradedisplay("Speed");
        }
        //尸体掉金币增加
        if (name.Equals("DropCoin"))
        {
            temp = ReadPlayerAttributes.gPlayerAttributes.gPlayerAttributes[0].Leve_Coin;

            //消耗值不足，返回
            if (!DataManger.CalculationCoinData(ButtonControl._ButtonControl.ConsumptionCoins(temp), false))
            {
                Debug.Log("金币不足");
                return;
            }
            UIManager._UIManager.CoinText.text = DataManger.UnitConversion(DataManger.coin);
            ReadPlayerAttributes.gPlayerAttributes.gPlayerAttributes[0].Leve_Coin += 1;
            GameObject g = Instantiate(UIManager._UIManager.UPEffect);
            g.SetActive(true);
            g.transform.SetParent(UIManager._UIManager.UPEffect_Parent);
            g.transform.localPosition = new Vector3(-3.9f, 0, 0);
            g.transform.localScale = new Vector3(4f, 4f, 4f);
            g.GetComponent<Image>().material = new Material(g.GetComponent<Image>().material);
            g.GetComponent<Image>().material.SetTexture("_Texture", DropCoinTexture);
            Dictionary<string, string> dic = new Dictionary<string, string>();
            dic.Add("CoinDropRate", ReadPlayerAttributes.gPlayerAttributes.gPlayerAttributes[0].Leve_Coin.ToString());
            SDKobj.instance.LogEvent("AttributeLevelUp", dic);

            ButtonControl._ButtonControl.Gradedisplay("DropCoin");
        }

        // Sounds play after whichever branch ran; an early return for too few coins skips them and
        // the save. One of two voice lines is picked with even odds.
        EffectSoundManager._EffectSoundManager.PlayOneEffectSound(EffectSoundType.EffectSound_levelUp);
        if (UnityEngine.Random.Range(0, 2) == 0)
        {
            EffectSoundManager._EffectSoundManager.PlayOneEffectSound(EffectSoundType.EffectSound_LevelUpHumanSound1);
        }
        else
        {
            EffectSoundManager._EffectSoundManager.PlayOneEffectSound(EffectSoundType.EffectSound_LevelUpHumanSound2);
        }

        // StopAllCoroutines cancels a save that is still waiting, so quick purchases are saved
        // once, four seconds after the last: buys at 0 s, 1 s and 2 s are saved at 6 s.
        StopAllCoroutines();
        StartCoroutine(AsynSaveData());
    }

    IEnumerator AsynSaveData()
    {
        // If this component's object is disabled or destroyed during the wait, Unity stops the
        // coroutine and no save happens.
        yield return new WaitForSeconds(4f);
        Debug.Log("升级数据保存成功");
        ReadPlayerAttributes._ReadPlayerAttributes.SavePuzzleData();//储存玩家属性数值
                                                                    //储存数据
        DataManger.SaveCoinData();
    }
}
