/*
 * Drives the main menu screen. Start wires the buttons to handlers and restores the stored name,
 * shard rank, coin label and model colours. The handlers play panel animations, write preferences
 * and report analytics events. Colours move from the editable ColorStruct components into
 * PlayerPrefs in ColorStorage, and back to the model through InitPlayColor or to the editors
 * through InitSlider. Starting a game saves progress, closes a mask material by tween and, when
 * the tween ends, loads either a special level or the current one. The coin-doubling button runs
 * an ad or, with ads removed, grants the reward at once, guarded by a static flag.
 */
using UnityEngine;
using System.Collections;
using System;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using System.Collections.Generic;

/// <summary>
/// Holds an index paired with a level value; the constructor copies both arguments as given.
/// </summary>
public class SortLevel
{
    public int index;
    public int Level;
    public SortLevel(int dex, int lv)
    {
        index = dex;
        Level = lv;
    }
}
public class UIManager : MonoBehaviour
{
    /// <summary>
    /// Set in Awake to the latest instance, so other scripts reach this menu through it once Awake
    /// has run; a second instance would replace the first.
    /// </summary>
    public static UIManager _UIManager = null;

    public Button CustomColorButton_O;//自定义颜色面板的 开 按钮
    public Button CustomColorButton_T;//自定义颜色面板的 关 按钮
    public Button RandomColorButton;//随机颜色按钮
    public GameObject CustomColorPlane;
    public Button BeginButton;//开始游戏按钮
    public Button Setup_O;
    public Button Setup_C;
    public GameObject SetUpPlane;
    public Button RankButton_O;
    public Button CoinDoubleButton_O;
    public Button CoinDoubleButton_C;
    public Button CoinDoubleButton;
    public GameObject CoinDoublePanel;
    public Text CoinText;//金币消耗文字
    public Text FragText;
    public Text LevelText;
    public InputField InputName;//输入名字
    public GameObject UPEffect;//属性升级的特效预制体
    public Transform UPEffect_Parent;
    public Button CommentButton;
    public GameObject Face_In;
    public GameObject Face_Out;
    public GameObject Body;
    public GameObject ADSLoadingPanle;
    public GameObject ADSLoadingDelayPanle;
    public Transform Start_Parent;
    public GameObject Start1;
    public Image StartPlayMask;
    /// <summary>
    /// Star icons spawned by AchievementUI, kept so the next call can destroy them before it builds
    /// a new row.
    /// </summary>
    private List<GameObject> StartList = new List<GameObject>();
    /// <summary>
    /// Mask value read in Begin as the starting point of the closing tween.
    /// </summary>
    private float tempValue;



    public void Awake()
    {
        _UIManager = this;

    }
    // Use this for initialization
    public void Start()
    {
        CustomColorButton_O.GetComponent<Button>().onClick.AddListener(OpenCustomColor);
        CustomColorButton_T.GetComponent<Button>().onClick.AddListener(ConfirmCustomColor);

        Setup_O.GetComponent<Button>().onClick.AddListener(OpenSetUp);
        Setup_C.GetComponent<Button>().onClick.AddListener(CloseSetUp);

        RankButton_O.GetComponent<Button>().onClick.AddListener(OpenRank);

        CoinDoubleButton.GetComponent<Button>().onClick.AddListener(CoinDouble);
        CoinDoubleButton_O.GetComponent<Button>().onClick.AddListener(OpenCoinDoublePanel);
        CoinDoubleButton_C.GetComponent<Button>().onClick.AddListener(CloseCoinDoublePanel);

        RandomColorButton.GetComponent<Button>().onClick.AddListener(RandomColor);//调用随机颜色的方法
        CommentButton.GetComponent<Button>().onClick.AddListener(Comment);
        BeginButton.GetComponent<Button>().onClick.AddListener(Begin);
        InputName.onValueChanged.AddListener(GetName);
        // Name, shard rank, coin label and colours load after the listeners are in place;
        // InitPlayColor uses UI_RoleControl's singleton, which that script's Awake sets before any
        // Start runs.
        InitName();
        AppraisalAchiveMentLevel();
        CoinText.text = DataManger.UnitConversion(DataManger.coin);//实例化金币文本
        InitPlayColor();
    }

    public void OpenCustomColor()
    {
        EffectSoundManager._EffectSoundManager.PlayOneEffectSound(EffectSoundType.EffectSound_GeneralButton);
        // The panel is shown first, and then the clip is restarted at normalized time zero so the
        // opening animation plays from its first frame.
        CustomColorPlane.SetActive(true);
        this.GetComponent<Animator>().Play("CustomColor", 0, 0f);
        // Auto-spin stops and the model's first child turns to a local y of 10 degrees over half a
        // second, ignoring time scale, so the preview holds a fixed angle while colours are
        // edited.
        this.GetComponent<UI_RoleControl>().IsAutomaticRotate = false;
        Hashtable hashtable = new Hashtable();
        hashtable.Add("rotation", new Vector3(0, 10, 0));
        hashtable.Add("time", 0.5f);
        hashtable.Add("islocal", true);
        hashtable.Add("easetype", iTween.EaseType.linear);
        hashtable.Add("ignoretimescale", true);
        iTween.RotateTo(GameObject.FindGameObjectWithTag("Player").transform.GetChild(0).gameObject, hashtable);
    }
    public void CloseCustomColor()
    {
        this.GetComponent<UI_RoleControl>().IsAutomaticRotate = true;
    }
    //确定玩家自定义颜色的储存方法
    public void ConfirmCustomColor()
    {
        EffectSoundManager._EffectSoundManager.PlayOneEffectSound(EffectSoundType.EffectSound_GeneralButton);
        // ColorStorage reads the ColorStruct values on Face_In, Face_Out and Body, and then the
        // first-play flag is set so that later starts load these values in InitPlayColor instead
        // of writing defaults.
        this.GetComponent<Animator>().Play("CustomColorReverse", 0, 0f);
        ColorStorage();
        PlayerPrefs.SetInt("IsFirstPlayTheGame", 1);
        // The analytics event sends the face and body IDs held by UI_RoleControl as strings.
        Dictionary<string, string> dic = new Dictionary<string, string>();
        dic.Add("FaceColor", UI_RoleControl._UI_RoleControl.Face_ID.ToString());
        dic.Add("BodyColor", UI_RoleControl._UI_RoleControl.Body_ID.ToString());
        SDKobj.instance.LogEvent("ChangeSkin", dic);
        CloseCustomColor();
    }
    //随机颜色
    public void RandomColor()
    {    
        EffectSoundManager._EffectSoundManager.PlayOneEffectSound(EffectSoundType.EffectSound_GeneralButton);
        ColorSelectAreaManager._ColorSelectAreaManager.RandomColor();
    }
    //游戏开始按钮
    public void Begin()
    {
        EffectSoundManager._EffectSoundManager.PlayOneEffectSound(EffectSoundType.EffectSound_GeneralButton);
        // The state is switched and attributes and coins are saved before the scene change that
        // OnITWeenOver triggers.
        GameManager._GameManager.PlayerState = EPlayerState.EPS_Gaming;//将玩家状态改为游戏中
        ReadPlayerAttributes._ReadPlayerAttributes.SavePuzzleData();//储存玩家属性数值
        DataManger.SaveCoinData();//储存玩家金币信息
        // The mask is shown and made a raycast target so that further menu clicks are blocked
        // while it closes.
        StartPlayMask.gameObject.SetActive(true);
        StartPlayMask.GetComponent<Image>().raycastTarget = true;
        // The tween runs from the current _MaskValue down to 0 over 0.65 s, ignoring time scale.
        // iTween finds OnValueChanged and OnITWeenOver by name on this GameObject, calling the
        // first with each interpolated value and the second at the end.
        tempValue = StartPlayMask.material.GetFloat("_MaskValue");
        EffectSoundManager._EffectSoundManager.PlayOneEffectSound(EffectSoundType.EffectSound_CloseMask);
        Hashtable hashtable = new Hashtable();
        hashtable.Add("from", tempValue);
        hashtable.Add("to", 0);
        hashtable.Add("time", 0.65f);
        hashtable.Add("easetype", iTween.EaseType.linear);
        hashtable.Add("onupdate", "OnValueChanged");
        hashtable.Add("onupdatetarget", this.gameObject);
        hashtable.Add("onupdateparams", tempValue);
        hashtable.Add("oncomplete", "OnITWeenOver");
        hashtable.Add("ignoretimescale", true);
        iTween.ValueTo(this.gameObject, hashtable);
        // Drag rotation is disabled, and the model turns to local y −30 over half a second
        // alongside the mask tween.
        this.GetComponent<UI_RoleControl>().IsAllowRotate = false;
        Hashtable hashtable1 = new Hashtable();
        hashtable1.Add("rotation", new Vector3(0, -30, 0));
        hashtable1.Add("time", 0.5f);
        hashtable1.Add("islocal", true);
        hashtable1.Add("easetype", iTween.EaseType.linear);
        hashtable1.Add("ignoretimescale", true);
        iTween.RotateTo(GameObject.FindGameObjectWithTag("Player").transform.GetChild(0).gameObject, hashtable1);
        GenerateChineseWords.CreatEnemyName.ResetName();

    }

    void OnValueChanged(float value)
    {
        // Writes each tweened value into the mask material; the method name must match the
        // onupdate string set in Begin.
        StartPlayMask.material.SetFloat("_MaskValue", value);

    }
    void OnITWeenOver()//动画播放完成的ITween回调
    {
        // From the fourth play on, a special level is chosen with probability PlayCount / 10. At
        // PlayCount 6 a roll below 0.6 succeeds, and from 10 up nearly every roll does.
        if (DataManger.PlayCount >= 4)
        {
            float randomValue = UnityEngine.Random.Range(0f, 1f);
            if (DataManger.PlayCount / 10f > randomValue)
            {
                // temp, which is 0 or 1, selects both the analytics key and Levels[temp] of the
                // first level configuration. PlayCount then resets to 0 so the odds start over.
                int temp = UnityEngine.Random.Range(0, 2);
                switch (temp)
                {
                    case 0:
                        {
                            Dictionary<string, string> dic = new Dictionary<string, string>();
                            dic.Add("GrindPattern", "1");
                            SDKobj.instance.LogEvent("SpecialPattern", dic);
                        }
                        break;
                    default:
                        {
                            Dictionary<string, string> dic = new Dictionary<string, string>();
                            dic.Add("BeenGrindPattern", "1");
                            SDKobj.instance.LogEvent("SpecialPattern", dic);
                        }
                        break;
                }
                SceneManager.LoadScene(ReaLevelConfigure.gLevelConfigure.gLevelConfigure[0].Levels[temp].Level_ID);//加载新场景
                DataManger.PlayCount = 0;
                return;
            }
        }
        // Otherwise the scene from SelectNowScene loads. LoadScene takes effect at the end of the
        // frame, so the StartLevel report below still runs.
        SceneManager.LoadScene(ReadLevelLoadData.SelectNowScene());//加载新场景

        SDKobj.instance.StartLevel(ReadLevelLoadData.SelectNowScene());
    }

    //功能按钮界面
    public void OpenSetUp()
    {
        EffectSoundManager._EffectSoundManager.PlayOneEffectSound(EffectSoundType.EffectSound_GeneralButton);
        this.SetUpPlane.SetActive(true);
        this.GetComponent<Animator>().Play("Setting", 0, 0f);
    }
    public void CloseSetUp()
    {
        EffectSoundManager._EffectSoundManager.PlayOneEffectSound(EffectSoundType.EffectSound_GeneralButton);
        // Closing only plays the reverse clip and leaves SetUpPlane active.
        this.GetComponent<Animator>().Play("SettingReverse", 0, 0f);
    }
    public void OpenRank()
    {
        EffectSoundManager._EffectSoundManager.PlayOneEffectSound(EffectSoundType.EffectSound_GeneralButton);
        SDKobj.instance.ShowLeaderboard();
        Debug.Log("打开排行榜");
    }
    public void OpenCoinDoublePanel()
    {
        CoinDoublePanel.SetActive(true);
        EffectSoundManager._EffectSoundManager.PlayOneEffectSound(EffectSoundType.EffectSound_GeneralButton);
        this.GetComponent<Animator>().Play("5GoldCoin", 0, 0f);
    }
    public void CloseCoinDoublePanel()
    {
        EffectSoundManager._EffectSoundManager.PlayOneEffectSound(EffectSoundType.EffectSound_GeneralButton);
        // As with the settings panel, closing only plays the reverse clip and leaves
        // CoinDoublePanel active.
        this.GetComponent<Animator>().Play("5GoldCoinReverse", 0, 0f);
    }

    /// <summary>
    /// Static, so the guard against double taps lives across scene reloads; a failed ad clears it, and
    /// so does the end of the doubling a watched one granted.
    /// </summary>
    public static bool is_Clicking;
    public void CoinDouble()
    {
        // A second tap while a request is pending returns here without logging or starting another
        // ad.
        if (is_Clicking)
        {
            return;
        }

        is_Clicking = true;
        Dictionary<string, string> dic = new Dictionary<string, string>();
        dic.Add("Type", "ContinuedGains");
        SDKobj.instance.LogEvent("VideoAds", dic);

        // With ads removed, the reward is granted at once through the same callback with success
        // code 2.
        if (DataManger.bRemoveAD)
        {
            OnCoinDoubleComplete(2, "none");
            return;
        }
        // The loading panel stays up until OnCoinDoubleComplete hides it.
        ADSLoadingPanle.SetActive(true);
        SDKobj.instance.PlayVideoAds("none", OnCoinDoubleComplete);

    }
    IEnumerator CallBackTest(int code, string Attribute)
    {
        yield return new WaitForSeconds(5f);
        OnCoinDoubleComplete(code, Attribute);
    }

    public void OnCoinDoubleComplete(int code, string attribute)//金币加倍的回调接口
    {
        // Code 1 is the failure path: the guard is cleared so the button works again, and the
        // delay panel is hidden after the length of its animator's current state, read at this
        // moment. Codes other than 1 and 2 change nothing.
        if (code == 1)
        {
            is_Clicking = false;
            ADSLoadingPanle.SetActive(false);
            ADSLoadingDelayPanle.SetActive(true);
            Invoke("CloseADSDelayPanle", ADSLoadingDelayPanle.GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).length);
            Debug.LogError("视频SDK播放失败");
        }
        else if (code == 2)
        {
            // The completion event is logged even when a countdown is already running; in that
            // case the method returns with the multiplier and timer left as they are.
            Dictionary<string, string> dic = new Dictionary<string, string>();
            dic.Add("Type", "ContinuedGains");
            SDKobj.instance.LogEvent("VideoAdsComplete", dic);

            if (ADSCountDown._ADSCountDown.is_CutDowning)
            {
                return;
            }
            else
            {
                // Coins are doubled, and a deadline fifteen minutes from now is handed to
                // ADSCountDown.
                DataManger.CoinMultiples = 2;
                //计时器
                ADSCountDown._ADSCountDown.AddFiveTimesTime(DateTime.Now.AddMinutes(15));

                Debug.Log("金币加倍接口");
                ADSLoadingPanle.SetActive(false);
            }

        }
    }
    public void CloseADSDelayPanle()
    {
        ADSLoadingDelayPanle.SetActive(false);
    }
    public void Comment()
    {
        Application.OpenURL("https://play.google.com/store/apps/details?id=YOUR_APP_ID");
    }

    /// <summary>
    /// Caps the name at a weight of 8, counting characters in 0x4E00–0x9FA5 as 2 and characters up
    /// to 0xFF as 1, then stores the field's text as the player name.
    /// </summary>
    public void GetName(string value)
    {
        // An empty value returns before saving, so clearing the field leaves the stored name
        // unchanged.
        if (string.IsNullOrEmpty(value))
        {
            return;
        }
        else
        {
            int temp = 0;
            string str = string.Empty;
            // Walks the text and builds str from the characters that fit; once a character would
            // pass the cap, the field is set to str. For example, "abcdefghi" reaches weight 8 at
            // h, so i makes the field "abcdefgh". Characters in neither range add no weight and
            // are not copied into str.
            foreach (char c in InputName.text.ToCharArray())
            {
                if (c >= 0x4E00 && c <= 0x9FA5)//中文字符是常用的二个字节
                {
                    // A wide character is taken only while the weight is at most 6, so it never
                    // pushes the total past 8.
                    if (temp <= 6)
                    {
                        temp += 2;
                        str += c;
                    }
                    else
                    {
                        InputName.text = str;
                    }
                }
                if (c >= 0 && c <= 0xFF)//英文字符是一个字节
                {
                    if (temp <= 7)
                    {
                        temp++;
                        str += c;
                    }
                    else
                    {
                        InputName.text = str;
                    }
                }
            }
        }
        DataManger.PlayerName = InputName.text;
        DataManger.SavaName();
    }
    public void InitName()
    {
        InputName.text = PlayerPrefs.GetString("Name");
    }

    //姓名成就UI
    public void AchievementUI(int Level_ID, int Number = 1)//等级，数量
    {
        // Earlier stars are destroyed and the list is cleared, so the row is rebuilt from scratch
        // on each call.
        for (int i = 0; i < StartList.Count; i++)
        {
            Destroy(StartList[i]);
        }
        StartList.Clear();
        // The level label is the localized text keyed by the level ID as a string.
        LevelText.text = LTLocalization.GetText(Level_ID.ToString());
        for (int i = 0; i < Number; i++)
        {
            GameObject star = Instantiate(Start1);
            // SetParent keeps the world transform by default, so scale and position are reset to
            // local values afterwards.
            star.transform.SetParent(Start_Parent);
            star.transform.localScale = Vector3.one;
            star.transform.localPosition = new Vector3(0f, 0f, 0f);
            star.SetActive(true);
            star.name = "aa" + i;
            star.GetComponent<Image>().sprite = Resources.Load<Sprite>("AchievementUI/" + "666");
            // The child image loads its sprite from Resources under AchievementUI, named by the
            // level ID.
            star.transform.GetChild(0).GetComponent<Image>().sprite = Resources.Load<Sprite>("AchievementUI/" + Level_ID);
            StartList.Add(star);
        }
    }
    //碎片成就评定
    public void AppraisalAchiveMentLevel()
    {
        // Ranks the shard count against the entries' Level_Condition thresholds and shows that
        // rank's stars; when the achievement data is not loaded, the method returns without
        // changing anything.
        int temp = DataManger.Frag;
        int Current_Level = 0;
        if (ReadAchievementData.gAchievementData == null)
        {
            return;
        }
        // At or above the last threshold the top rank is shown with the bare shard count, because
        // no next goal exists.
        if (temp >= ReadAchievementData.gAchievementData.gAchievementData[ReadAchievementData.gAchievementData.gAchievementData.Count - 1].Level_Condition)
        {
            Current_Level = ReadAchievementData.gAchievementData.gAchievementData.Count - 1;
            FragText.text = DataManger.Frag.ToString();
            AchievementUI(ReadAchievementData.gAchievementData.gAchievementData[Current_Level].Level_ID, ReadAchievementData.gAchievementData.gAchievementData[Current_Level].Level_Count);
        }
        else
        {
            // Below the top threshold, the first entry whose Level_Condition exceeds the count is
            // the next goal, and the entry before it is the current rank. For example, thresholds
            // 0, 10 and 50 with 30 shards stop at index 2, giving rank 1 and the text "30/50".
            for (int i = 0; i < ReadAchievementData.gAchievementData.gAchievementData.Count; i++)
            {
                if (ReadAchievementData.gAchievementData.gAchievementData[i].Level_Condition > temp)
                {
                    // If even the first threshold is above the count, no rank is reached, and the
                    // label and stars stay as they were.
                    if (i <= 0)
                    {
                        return;
                    }
                    Current_Level = i - 1;
                    break;
                }
            }
            FragText.text = DataManger.Frag + "/" + ReadAchievementData.gAchievementData.gAchievementData[Current_Level + 1].Level_Condition;
            AchievementUI(ReadAchievementData.gAchievementData.gAchievementData[Current_Level].Level_ID, ReadAchievementData.gAchievementData.gAchievementData[Current_Level].Level_Count);
        }
    }

    //颜色储存
    public void ColorStorage()
    {
        // Face_In stores only hue and saturation, while Face_Out and Body also store lightness;
        // InitPlayColor and InitSlider read the same eight keys.
        PlayerPrefs.SetFloat("Face_In_H", Face_In.GetComponent<ColorStruct>().Color_H);
        PlayerPrefs.SetFloat("Face_In_S", Face_In.GetComponent<ColorStruct>().Color_S);
        PlayerPrefs.SetFloat("Face_Out_H", Face_Out.GetComponent<ColorStruct>().Color_H);
        PlayerPrefs.SetFloat("Face_Out_L", Face_Out.GetComponent<ColorStruct>().Color_L);
        PlayerPrefs.SetFloat("Face_Out_S", Face_Out.GetComponent<ColorStruct>().Color_S);
        PlayerPrefs.SetFloat("Body_H", Body.GetComponent<ColorStruct>().Color_H);
        PlayerPrefs.SetFloat("Body_L", Body.GetComponent<ColorStruct>().Color_L);
        PlayerPrefs.SetFloat("Body_S", Body.GetComponent<ColorStruct>().Color_S);


    }
    //颜色初始化
    public void InitPlayColor()
    {
        // ConfirmCustomColor sets this flag. Until then the defaults below are applied and also
        // written to the same keys, so InitSlider finds values even before the first confirm.
        if (PlayerPrefs.GetInt("IsFirstPlayTheGame") == 1)   //判断是否为第一次游玩游戏
        {
            ColorStruct temp_CS;
            //脸部里面冒泡泡颜色
            temp_CS = new ColorStruct();
            temp_CS.Color_H = PlayerPrefs.GetFloat("Face_In_H");
            temp_CS.Color_S = PlayerPrefs.GetFloat("Face_In_S");
            // SwitchColor's second argument selects the part: 0 for the inner face, 2 for the
            // outer face ring and 1 for the body.
            ReadColor.SwitchColor(UI_RoleControl._UI_RoleControl.Player_ColorObj, 0, temp_CS);
            //脸部外面外圈颜色
            temp_CS = new ColorStruct();
            temp_CS.Color_H = PlayerPrefs.GetFloat("Face_Out_H");
            temp_CS.Color_S = PlayerPrefs.GetFloat("Face_Out_S");
            temp_CS.Color_L = PlayerPrefs.GetFloat("Face_Out_L");
            ReadColor.SwitchColor(UI_RoleControl._UI_RoleControl.Player_ColorObj, 2, temp_CS);

            //身体颜色
            temp_CS = new ColorStruct();
            temp_CS.Color_H = PlayerPrefs.GetFloat("Body_H");
            temp_CS.Color_S = PlayerPrefs.GetFloat("Body_S");
            temp_CS.Color_L = PlayerPrefs.GetFloat("Body_L");
            ReadColor.SwitchColor(UI_RoleControl._UI_RoleControl.Player_ColorObj, 1, temp_CS);
        }
        else
        {
            ColorStruct temp_CS;
            //脸部冒泡泡对象颜色
            temp_CS = new ColorStruct();
            temp_CS.Color_H = 0.0225f;
            temp_CS.Color_S = 0.5079f;
            PlayerPrefs.SetFloat("Face_In_H", temp_CS.Color_H);
            PlayerPrefs.SetFloat("Face_In_S", temp_CS.Color_S);
            ReadColor.SwitchColor(UI_RoleControl._UI_RoleControl.Player_ColorObj, 0, temp_CS);
            //脸部外面外圈颜色
            temp_CS = new ColorStruct();
            temp_CS.Color_H = 0f;
            temp_CS.Color_S = 0f;
            temp_CS.Color_L = 1f;
            PlayerPrefs.SetFloat("Face_Out_H", temp_CS.Color_H);
            PlayerPrefs.SetFloat("Face_Out_L", temp_CS.Color_L);
            PlayerPrefs.SetFloat("Face_Out_S", temp_CS.Color_S);
            ReadColor.SwitchColor(UI_RoleControl._UI_RoleControl.Player_ColorObj, 2, temp_CS);
            //身体颜色
            temp_CS = new ColorStruct();
            temp_CS.Color_H = 0.72677f;
            temp_CS.Color_S = 0.498f;
            temp_CS.Color_L = 0.44f;
            PlayerPrefs.SetFloat("Body_H", temp_CS.Color_H);
            PlayerPrefs.SetFloat("Body_L", temp_CS.Color_L);
            PlayerPrefs.SetFloat("Body_S", temp_CS.Color_S);
            ReadColor.SwitchColor(UI_RoleControl._UI_RoleControl.Player_ColorObj, 1, temp_CS);

        }


    }
    /// <summary>
    /// 初始化玩家颜色自定义滑动条位置
    /// </summary>
    public void InitSlider()
    {
        // Copies the stored values back into the ColorStruct components, the reverse of
        // ColorStorage, so the editors start from the saved colours.
        Face_In.GetComponent<ColorStruct>().Color_H = PlayerPrefs.GetFloat("Face_In_H");
        Face_In.GetComponent<ColorStruct>().Color_S = PlayerPrefs.GetFloat("Face_In_S");
        Face_Out.GetComponent<ColorStruct>().Color_H = PlayerPrefs.GetFloat("Face_Out_H");
        Face_Out.GetComponent<ColorStruct>().Color_L = PlayerPrefs.GetFloat("Face_Out_L");
        Face_Out.GetComponent<ColorStruct>().Color_S = PlayerPrefs.GetFloat("Face_Out_S");
        Body.GetComponent<ColorStruct>().Color_H = PlayerPrefs.GetFloat("Body_H");
        Body.GetComponent<ColorStruct>().Color_L = PlayerPrefs.GetFloat("Body_L");
        Body.GetComponent<ColorStruct>().Color_S = PlayerPrefs.GetFloat("Body_S");
    }
}
