/*
 * Drives the end-of-round UI for a level. Update watches GameManager's player state and, once per
 * scene, opens a defeat or victory panel after a short delay, filling in kill and coin counts from
 * DataManger and updating the play, win and defeat counters. From those panels the player can
 * start rewarded-video actions: attribute upgrades, a coin gift, a coin multiplier, a restart and
 * a pre-round growth boost. Each goes through SDKobj.PlayVideoAds, or straight to its callback
 * with code 2 when DataManger.bRemoveAD is set; the callbacks apply the reward and log a
 * VideoAdsComplete event, or on failure show a delay panel that closes itself after one animation
 * length. The flags is_FristClick, is_ClickGrowthIng and is_ClickRestart block repeat clicks while
 * an ad is pending and are cleared again on failure, and a restart fades a shader mask with iTween
 * before reloading the active scene.
 */
using GenerateChineseWords;
using Invector.vCharacterController;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using static Switchlight;


public class ScenceUIControl : MonoBehaviour 
{
    /// <summary>
    /// Static reference to the most recently awakened instance, set in Awake; a second instance in
    /// the scene would overwrite it.
    /// </summary>
    public static ScenceUIControl _ScenceUIControl;

    public Text AllCoin;
    //游戏金币数量


    public Text NowFrag;
    //游戏中杀人数


    public GameObject CoinPlane;
    //金币面板


    public GameObject FragPlane;
    //杀人数面板


    public GameObject Defeated_Plane;
    //失败面板


    public GameObject Victory_Plane;
    //胜利面板


    public GameObject All_AI;
    //储存场景中所有AI


    public GameObject Player;
    //玩家


    public GameObject Player_Model;
    //玩家模型


    public GameObject Camera;
    //玩家相机


    public GameObject Player_Image;
    //玩家缩略图


    public GameObject JumpMask;
    //当点击下一局按钮时出现的遮罩板 本身是占用点击时间的


    public Text DoubleCointext;
    //双倍金币 金币数量显示text


    private bool is_Frist = true;
    //仅检测一次条件是否满足


    public GameObject GameOverMask;
    //所有按钮的遮罩板 防止播放动画过程中点击按钮


    public GameObject UpEffect;
    //按钮升级特效


    public GameObject StartGrowthPanel;
    /// <summary>
    /// Bound in Start to StartGrowth_T, which grants the growth boost through a rewarded video.
    /// </summary>
    public Button StartGrowthButton_T;
    /// <summary>
    /// Bound in Start to StartGrowth_C, which closes the growth panel and starts the canvas
    /// animation without an ad or boost.
    /// </summary>
    public Button StartGrowthButton_C;


    [Header("摇杆-游戏结束后，关闭摇杆")]
    public GameObject Rocker;


    public GameObject ADSLoadingPanle;

    public GameObject ADSLoadingDelayPanle;

    /// <summary>
    /// Guards Upgrade so only one ad-backed reward can be requested; it goes back to true only when
    /// UpAttributeInterface receives a failure code.
    /// </summary>
    bool is_FristClick = true;

    /// <summary>
    /// Child object named 转场紫色遮罩, looked up in Awake; its material's _MaskValue is tweened to 0
    /// during a restart.
    /// </summary>
    private GameObject mask;

    /// <summary>
    /// Starting _MaskValue, read just before the restart tween begins.
    /// </summary>
    private float tempValue;

    /// <summary>
    /// True while a growth ad is pending or after it has succeeded, so StartGrowth_T ignores later
    /// clicks; only a failed ad resets it.
    /// </summary>
    public bool is_ClickGrowthIng;

    /// <summary>
    /// True while a restart ad is pending or after it has succeeded; a failed ad resets it so the
    /// button works again.
    /// </summary>
    public bool is_ClickRestart;

    /// <summary>
    /// Runs before Start, so the singleton and mask exist before any button or ad callback uses
    /// them; transform.Find returns null for a missing child, and the .gameObject access would then
    /// throw.
    /// </summary>
    void Awake()
    {
        _ScenceUIControl = this;

        mask = transform.Find("转场紫色遮罩").gameObject;
    }

    /// <summary>
    /// Shows the saved coin total and current kill count, wires both growth buttons, hides both
    /// result panels and recolors Player_Model from colour values saved in PlayerPrefs, where
    /// GetFloat yields 0 for a key never saved.
    /// </summary>
    void Start()
    {
        CoinUIDisPlay();

        DragUIDisPlay();

        StartGrowthButton_T.GetComponent<Button>().onClick.AddListener(StartGrowth_T);

        StartGrowthButton_C.GetComponent<Button>().onClick.AddListener(StartGrowth_C);

        Victory_Plane.SetActive(false);

        Defeated_Plane.SetActive(false);

        ColorStruct face_In = new ColorStruct();

        face_In.Color_H = PlayerPrefs.GetFloat("Face_In_H");

        face_In.Color_S = PlayerPrefs.GetFloat("Face_In_S");

        ReadColor.SwitchColor(Player_Model, 0, face_In);

        ColorStruct face_Out = new ColorStruct();

        face_Out.Color_H = PlayerPrefs.GetFloat("Face_Out_H");

        face_Out.Color_S = PlayerPrefs.GetFloat("Face_Out_S");

        face_Out.Color_L = PlayerPrefs.GetFloat("Face_Out_L");

        ReadColor.SwitchColor(Player_Model, 2, face_Out);

        ColorStruct body = new ColorStruct();

        body.Color_H = PlayerPrefs.GetFloat("Body_H");

        body.Color_S = PlayerPrefs.GetFloat("Body_S");

        body.Color_L = PlayerPrefs.GetFloat("Body_L");

        ReadColor.SwitchColor(Player_Model, 1, body);
    }

    //玩家身上金币UI显示
    public void CoinUIDisPlay()
    {
        // Shows the persistent coin total; the result panels show this round's NowCoin instead.
        AllCoin.text = DataManger.UnitConversion(DataManger.coin);
    }

    //玩家杀人数UI显示
    public void DragUIDisPlay()
    {
        NowFrag.text = DataManger.NowFrag.ToString();
    }

    void Update()
    {
        // Pressing A forces the victory state, and the victory branch below then runs exactly as
        // it would for a real win.
        if (Input.GetKeyDown(KeyCode.A))
        {
            GameManager._GameManager.PlayerState = EPlayerState.EPS_Victory;
        }

        // is_Frist lets only the first outcome check ever fire in this scene instance, so panel
        // setup, counters and SDK reports run once even though Update polls every frame.
        if (GameManager._GameManager.PlayerState == EPlayerState.EPS_Defeated && is_Frist)
        {
            is_Frist = false;
            Camera.SetActive(true);
            Player_Model.SetActive(true);
            // Invoke calls by method name after a delay, letting the defeat (0.7 s) or victory
            // (1.5 s) moment play before the panel opens; renaming FailureInterface or
            // VictoryInterface would silently break these calls.
            Invoke("FailureInterface", 0.7f);
        }

        if (GameManager._GameManager.PlayerState == EPlayerState.EPS_Victory && is_Frist)
        {
            is_Frist = false;
            Camera.SetActive(true);
            Player_Model.SetActive(true);
            Invoke("VictoryInterface", 1.5f);
        }
    }

    //失败界面表现
    public void FailureInterface()
    {
        // Builds the defeat screen: reports the failed level to the SDK, disables the joystick,
        // shows the panel with GameOverMask over the buttons while the Failed animation plays,
        // then fills in this round's kills and coins.
        Debug.Log(" FailLevel = " + SceneManager.GetActiveScene().name);

        SDKobj.instance.FailLevel(SceneManager.GetActiveScene().name);

        EffectSoundManager._EffectSoundManager.PlayOneEffectSound(EffectSoundType.EffectSound_GameFailed, false);

        Rocker.SetActive(false);

        Defeated_Plane.SetActive(true);


        GameOverMask.SetActive(true);

        GetComponent<Animator>().Play("Failed", 0, 0f);

        // These Find paths must match the panel hierarchy exactly; a missing child makes
        // GetComponent fail on null.
        Defeated_Plane.transform.Find("杀人数显示/杀人数量显示_Text").GetComponent<Text>().text = DataManger.NowFrag.ToString();

        Defeated_Plane.transform.Find("金币数量显示/金币数量显示_Text").GetComponent<Text>().text = DataManger.UnitConversion(DataManger.NowCoin);



        // In SpecialMode 0 one ad button, picked by RandomButtonRules, is revealed under the
        // panel's fourth child, so children 0 to 4 of that container must line up with the indexes
        // RandomButtonRules returns; any other mode shows child 5, the restart button, instead.
        if (LevelConfigures._LevelConfigures.SpecialMode == 0)
        {
            int index = RandomButtonRules();

            Defeated_Plane.transform.GetChild(3).transform.GetChild(index).gameObject.SetActive(true);


            // Each case labels the revealed button from localization keys; index 4 is the only one
            // with a different description key.
            switch (index)
            {
                case 0:
                    Defeated_Plane.transform.GetChild(3).transform.GetChild(index).Find("按钮描述_Text").GetComponent<Text>().text = LTLocalization.GetText("1112");
                    Defeated_Plane.transform.GetChild(3).transform.GetChild(index).Find("功能描述_Text").GetComponent<Text>().text = LTLocalization.GetText("1132");
                    break;
                case 1:
                    Defeated_Plane.transform.GetChild(3).transform.GetChild(index).Find("按钮描述_Text").GetComponent<Text>().text = LTLocalization.GetText("1111");
                    Defeated_Plane.transform.GetChild(3).transform.GetChild(index).Find("功能描述_Text").GetComponent<Text>().text = LTLocalization.GetText("1132");
                    break;
                case 2:
                    Defeated_Plane.transform.GetChild(3).transform.GetChild(index).Find("按钮描述_Text").GetComponent<Text>().text = LTLocalization.GetText("1113");
                    Defeated_Plane.transform.GetChild(3).transform.GetChild(index).Find("功能描述_Text").GetComponent<Text>().text = LTLocalization.GetText("1132");
                    break;
                case 3:
                    Defeated_Plane.transform.GetChild(3).transform.GetChild(index).Find("按钮描述_Text").GetComponent<Text>().text = LTLocalization.GetText("1114");
                    Defeated_Plane.transform.GetChild(3).transform.GetChild(index).Find("功能描述_Text").GetComponent<Text>().text = LTLocalization.GetText("1132");
                    break;
                case 4:
                    Defeated_Plane.transform.GetChild(3).transform.GetChild(index).Find("按钮描述_Text").GetComponent<Text>().text = LTLocalization.GetText("1116");
                    Defeated_Plane.transform.GetChild(3).transform.GetChild(index).Find("功能描述_Text").GetComponent<Text>().text = LTLocalization.GetText("1152");
                    break;
            }


        }
        else
        {
            //游戏结果更改为胜利 但未完成比赛 不延续游戏时间  金币回归 规则差异化
            Defeated_Plane.transform.Find("结算底图/云纹").GetComponent<Image>().sprite = Resources.Load<Sprite>("SettlementUI/07成功1");

            // AddListener stacks one more handler each time this runs, so FailureInterface must
            // not run twice on the same panel.
            Defeated_Plane.transform.GetChild(3).transform.GetChild(5).gameObject.SetActive(true);

            Defeated_Plane.transform.GetChild(3).transform.GetChild(5).GetComponent<Button>().onClick.AddListener(ReStart);
        }


        Player_Image.SetActive(true);



        // Sets the thumbnail model's defeat face before the live player object is turned off.
        PlayerModelControl(false);



        Player.SetActive(false);

        // PlayCount is reset in SpecialMode 1 and grows by one in every other mode, on defeats and
        // victories alike.
        if (LevelConfigures._LevelConfigures.SpecialMode == 1)
        {
            DataManger.PlayCount = 0;

        }
        else
        {
            DataManger.PlayCount++;
        }



        // The multiplier badge appears only when CoinMultiples is above 1; a value of 3 displays
        // as x3.
        if (DataManger.CoinMultiples > 1)
        {
            Defeated_Plane.transform.Find("金币数量显示/底图/倍数显示").gameObject.SetActive(true);

            Defeated_Plane.transform.Find("金币数量显示/底图/倍数显示").GetComponent<Text>().text = "x" + DataManger.CoinMultiples;
        }


        // Repeated_defeats counts consecutive losses: it grows here and VictoryInterface sets it
        // back to 0.
        DataManger.Repeated_defeats++;

    }

    //胜利界面表现
    public void VictoryInterface()
    {
        // Builds the victory screen; level progress is advanced and saved before any panel work
        // starts.
        Debug.Log(" FinishLevel = " + SceneManager.GetActiveScene().name);

        SDKobj.instance.FinishLevel(SceneManager.GetActiveScene().name);

        EffectSoundManager._EffectSoundManager.PlayOneEffectSound(EffectSoundType.EffectSound_GameVictory, false);



        //更新进度 与 赛局次数 并储存
        DataManger.Scene_Index += 1;

        // VictoryTimes and the advanced Scene_Index are persisted together by SaveWarInformation.
        DataManger.VictoryTimes++;

        DataManger.SaveWarInformation();


        // Scene_Index wraps to 0 only once it passes Level_Number: with Level_Number 10, an index
        // of 9 becomes 10 and is kept, while 10 becomes 11 and is reset to 0.
        if (DataManger.Scene_Index > DataManger.Level_Number)
        {
            DataManger.Scene_Index = 0;
        }



        Rocker.SetActive(false);

        Victory_Plane.SetActive(true);

        GameOverMask.SetActive(true);

        GetComponent<Animator>().Play("Victory", 0, 0f);

        // index stays 0, so the victory panel always reveals the first child of its fourth child
        // rather than a random button.
        int index = 0;

        Victory_Plane.transform.Find("杀人数显示/杀人数量显示_Text").GetComponent<Text>().text = DataManger.NowFrag.ToString();

        Victory_Plane.transform.Find("金币数量显示/金币数量显示_Text").GetComponent<Text>().text = DataManger.UnitConversion(DataManger.NowCoin);



        Victory_Plane.transform.GetChild(3).transform.GetChild(index).gameObject.SetActive(true);



        Player_Image.SetActive(true);



        // Sets the thumbnail model's victory face.
        PlayerModelControl(true);



        Player.SetActive(false);


        // SpecialMode 1 also wires that first button to ReStart and resets PlayCount; when
        // CheckpointType is 0 the round's NowCoin is credited through CalculationCoinData, while
        // other checkpoint types credit nothing here.
        if (LevelConfigures._LevelConfigures.SpecialMode == 1)
        {
            Victory_Plane.transform.GetChild(3).transform.GetChild(0).gameObject.SetActive(true);

            DataManger.PlayCount = 0;

            //再来一局按钮绑定点击事件
            Victory_Plane.transform.GetChild(3).transform.GetChild(0).GetComponent<Button>().onClick.AddListener(ReStart);

            if (LevelConfigures._LevelConfigures.CheckpointType == 0)
            {
                DataManger.CalculationCoinData(DataManger.NowCoin, true);

            }
            else
            {
                //关数类型的
            }
        }
        else
        {
            DataManger.PlayCount++;
        }


        if (DataManger.CoinMultiples > 1)
        {
            Victory_Plane.transform.Find("金币数量显示/底图/倍数显示").gameObject.SetActive(true);

            Victory_Plane.transform.Find("金币数量显示/底图/倍数显示").GetComponent<Text>().text = "x" + DataManger.CoinMultiples;
        }


        // A win ends the defeat streak counted in FailureInterface.
        DataManger.Repeated_defeats = 0;

    }

    //升级处理 name=升级属性-广告类型
    public void Upgrade(string name)
    {
        // Only the first click on any upgrade button is honoured until an ad failure re-enables
        // it, so two rewards cannot be requested at once.
        if (!is_FristClick) return;

        is_FristClick = false;

        EffectSoundManager._EffectSoundManager.PlayOneEffectSound(EffectSoundType.EffectSound_GeneralButton, false);

        // Maps the button name to an analytics label for the VideoAds event; an unrecognised name
        // is logged as None but still goes on to the ad.
        string type = "None";

        switch (name)
        {
            case "Aggressivity":
                type = LogToServer.UpgradeType.AttackUpgrade.ToString();
                break;
            case "Defenses":
                type = LogToServer.UpgradeType.DefenseUpgrade.ToString();
                break;
            case "Speed":
                type = LogToServer.UpgradeType.SpeedUpgrade.ToString();
                break;
            case "Coin":
                type = LogToServer.UpgradeType.CoinDropRate.ToString();
                break;
            case "FailedCoin":
                type = LogToServer.UpgradeType.DefeatedCoin.ToString();
                break;
            case "DoubleCoin":
                type = LogToServer.UpgradeType.VictoryCoin.ToString();
                break;
            default:
                break;
        }

        Dictionary<string, string> paramList = new Dictionary<string, string>
        {
            { "Type", type }
        };

        SDKobj.instance.LogEvent("VideoAds", paramList);

        // The loading panel stays up until UpAttributeInterface hides it on either outcome.
        ADSLoadingPanle.SetActive(true);

        // With ads removed the reward is granted at once by calling the callback with code 2, the
        // success code UpAttributeInterface checks for.
        if (DataManger.bRemoveAD)
        {
            UpAttributeInterface(2, name);

            return;
        }

        // UpAttributeInterface is registered as the completion callback and grants a reward only
        // when the code it receives is 2.
        SDKobj.instance.PlayVideoAds(name, new SDKobj.VideoAdsCallback(UpAttributeInterface));

    }



    //玩家缩略图下的外观显示
    public void PlayerModelControl(bool is_Victory)
    {
        if (is_Victory)
        {
            ReplacementSkin._ReplacementSkin.ReplacementFace(Player_Model.transform.Find("mesh").gameObject, 3, 10);
        }
        else
        {
            ReplacementSkin._ReplacementSkin.ReplacementFace(Player_Model.transform.Find("mesh").gameObject, 3, 9);
        }
    }


    //失败界面继续按钮绑定点击事件
    public void ContinueButton()
    {
        // Handles the defeat panel's continue button: submits the overall Frag score, gives the
        // model a random face while the Continue animation plays, clears enemy names and per-round
        // data, then raises JumpMask so no further button can be pressed.
        SDKobj.instance.PostScore(DataManger.Frag);

        EffectSoundManager._EffectSoundManager.PlayOneEffectSound(EffectSoundType.EffectSound_GeneralButton, false);
        //重播动画表现 随机替换表情
        ReplacementSkin._ReplacementSkin.ReplacementFace(Player_Model.transform.Find("mesh").gameObject, 3, ReadColor.RandomFaceIndex);



        GetComponent<Animator>().Play("Continue", 0, 0f);


        Player_Image.SetActive(true);

        // Moving the thumbnail to the last sibling makes it render above the other UI under the
        // same parent.
        Player_Image.transform.SetAsLastSibling();

        UI_Main.Instance.ClearName();

        //重置常规数据
        DataManger.InitBureauData();

        //开启遮罩防止连锁点击
        JumpMask.SetActive(true);

        // SpecialMode 1 zeroes PlayCount again, matching what both result screens do for that
        // mode.
        if (LevelConfigures._LevelConfigures.SpecialMode == 1)
        {

            DataManger.PlayCount = 0;
        }
    }


    //开始绽放点击事件 
    public void StartGrowth_T()
    {

        // Ignores clicks while an earlier growth ad is pending or after one has succeeded.
        if (is_ClickGrowthIng) return;

        is_ClickGrowthIng = true;

        Dictionary<string, string> paramList = new Dictionary<string, string>
        {
            { "Type", LogToServer.UpgradeType.TempEnhance.ToString() }
        };

        SDKobj.instance.LogEvent("VideoAds", paramList);


        // With ads removed the boost is applied immediately through the success path, and the
        // loading panel is never shown.
        if (DataManger.bRemoveAD)
        {
            PlayADS_StartGrowth_TComplete(2, "none");

            return;
        }

        SDKobj.instance.PlayVideoAds("None", new SDKobj.VideoAdsCallback(PlayADS_StartGrowth_TComplete));

        // The loading panel is raised after the ad request; the callback hides it on either
        // outcome.
        ADSLoadingPanle.SetActive(true);

    }

    //开始绽放-播放广告之后的回调
    public void PlayADS_StartGrowth_TComplete(int code, string attribute)
    {
        // Any code other than 1 counts as success here, whereas OnADSReStartComplete and
        // UpAttributeInterface require exactly 2.
        if (code == 1)
        {
            //发生意外的回调
            is_ClickGrowthIng = false;

            ADSLoadingPanle.SetActive(false);

            ADSLoadingDelayPanle.SetActive(true);

            // The delay panel is closed after the length of its Animator's current state on layer
            // 0, so it stays up for one play of that clip.
            Invoke("CloseADSDelayPanle", ADSLoadingDelayPanle.GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).length);

            Debug.LogError("广告播放失败!");

        }
        else
        {
            //成功播放
            ADSLoadingPanle.SetActive(false);

            // Stays true after success, so the boost can be bought only once per scene.
            is_ClickGrowthIng = true;

            Dictionary<string, string> paramList = new Dictionary<string, string>
            {
                { "Type", LogToServer.UpgradeType.TempEnhance.ToString() }
            };

            SDKobj.instance.LogEvent("VideoAdsComplete", paramList);

            // CalculationVolume(2) applies the boost on the player's RolesAtrribute before the
            // panel closes and the canvas animator is turned on.
            Player.GetComponent<RolesAtrribute>().CalculationVolume(2);

            StartGrowthPanel.SetActive(false);

            //更改画布动画机状态
            EffectSoundManager._EffectSoundManager.PlayOneEffectSound(EffectSoundType.EffectSound_levelUp, false);

            LevelConfigures._LevelConfigures.CanvasAnimator.enabled = true;

        }





    }


    //开始绽放 暂不需要按钮界面
    public void StartGrowth_C()
    {


        // Same end state as a successful growth ad, but without the boost or an ad.
        LevelConfigures._LevelConfigures.CanvasAnimator.enabled = true;

        StartGrowthPanel.SetActive(false);
    }






    //失败界面接通关模式 再来一次按钮 点击后继续游戏
    public void ReStart()
    {
        ADSLoadingPanle.SetActive(true);

        // Only one restart request may be in flight; a failed ad clears the flag so the button
        // works again.
        if (is_ClickRestart) return;

        is_ClickRestart = true;


        Dictionary<string, string> paramList = new Dictionary<string, string>
        {
            { "Type", LogToServer.UpgradeType.SpecialLevelReStart.ToString() }
        };

        SDKobj.instance.LogEvent("VideoAds", paramList);

        // With ads removed the restart skips the ad and goes straight to the success path with
        // code 2.
        if (DataManger.bRemoveAD)
        {
            OnADSReStartComplete(2, "none");

            return;
        }

        SDKobj.instance.PlayVideoAds("none", new SDKobj.VideoAdsCallback(OnADSReStartComplete));
    }

    IEnumerator adsCompleteTest()
    {
        yield return new WaitForSeconds(5);

        OnADSReStartComplete(1, "none");
    }

    void OnADSReStartComplete(int code,string attribute)
    {

        // Only code 2 counts as success: the loading panel is hidden, the transition mask is shown
        // and its _MaskValue is tweened from its current value down to 0 over 0.65 s.
        if (code == 2)
        {
            Dictionary<string, string> paramList = new Dictionary<string, string>
            {
                { "Type", LogToServer.UpgradeType.SpecialLevelReStart.ToString() }
            };

            SDKobj.instance.LogEvent("VideoAdsComplete", paramList);


            ADSLoadingPanle.SetActive(false);

            mask.SetActive(true);

            tempValue = mask.GetComponent<Image>().material.GetFloat("_MaskValue");

            // iTween reads these keys: it calls OnValueChanged on this object with each
            // interpolated value and OnITWeenOver at the end, and ignoretimescale keeps the fade
            // running even when Time.timeScale is 0.
            Hashtable ht = new Hashtable();

            ht.Add("from", tempValue);

            ht.Add("to", 0);

            ht.Add("time", 0.65f);

            ht.Add("easetype", iTween.EaseType.linear);

            ht.Add("onupdate", "OnValueChanged");

            ht.Add("onupdatetarget", gameObject);

            ht.Add("onupdateparams", tempValue);

            ht.Add("oncomplete", "OnITWeenOver");

            ht.Add("ignoretimescale", true);

            iTween.ValueTo(gameObject, ht);

            // Enemy names are reset now, before the scene reload that OnITWeenOver triggers.
            CreatEnemyName.ResetName();

            return;
        }
        else
        {
            // Failure re-enables the restart button and shows the delay panel for one animation
            // length.
            is_ClickRestart = false;

            //发生意外的回调
            Debug.LogError("广告播放失败");

            ADSLoadingPanle.SetActive(false);

            ADSLoadingDelayPanle.SetActive(true);

            Invoke("CloseADSDelayPanle", ADSLoadingDelayPanle.GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).length);
        }
    }

    /// <summary>
    /// Receives each interpolated value from the iTween ValueTo and writes it to the mask material;
    /// the method name must match the onupdate key.
    /// </summary>
    void OnValueChanged(float value)
    {
        mask.GetComponent<Image>().material.SetFloat("_MaskValue", value);
    }

    /// <summary>
    /// Runs when the fade finishes: clears names and per-round data, sets the state back to
    /// EPS_Gaming, then reloads the active scene by name.
    /// </summary>
    void OnITWeenOver()
    {
        EffectSoundManager._EffectSoundManager.PlayOneEffectSound(EffectSoundType.EffectSound_GeneralButton, false);

        UI_Main.Instance.ClearName();

        //重置常规数据
        DataManger.InitBureauData();

        GameManager._GameManager.PlayerState = EPlayerState.EPS_Gaming;

        SceneManager.LoadScene(SceneManager.GetActiveScene().name);
    }





    //双倍金币
    private int Coin_Length;

    //变化 金币数量显示
    public void DoubleCoinUI()
    {
        // Called every 0.04 s by InvokeRepeating to show a rolling number: it builds Coin_Length
        // random digits 0 to 9, capped at 6, so a NowCoin of 1500 gives four random digits on each
        // tick.
        string CoinNumber = string.Empty;

        if (Coin_Length >= 6)
        {
            Coin_Length = 6;
        }

        for (int i = 0; i < Coin_Length; i++)
        {
            CoinNumber += UnityEngine.Random.Range(0, 10).ToString();
        }

        DoubleCointext.text = CoinNumber;
    }

    //增加 金币数量
    IEnumerator CloseDoubleCoinUI()
    {
        // After 1.5 s the rolling display ends: the looping clip stops, CancelInvoke cancels every
        // pending Invoke on this component including the DoubleCoinUI repeat, and the real NowCoin
        // replaces the random digits.
        yield return new WaitForSeconds(1.5f);

        EffectSoundManager._EffectSoundManager.PlayOneEffectSound(EffectSoundType.EffectSound_levelUp, false);

        GetComponent<AudioSource>().Stop();

        CancelInvoke();

        DoubleCointext.text = DataManger.UnitConversion(DataManger.NowCoin);
    }


    //设置 展示广告是否娶到奖励的 展示效果
    IEnumerator ADSCompleteCallBackTest(int code, string attritube)
    {
        yield return new WaitForSeconds(3);

        UpAttributeInterface(code, attritube);
    }


    //升级处理 失败与胜利界面 体现升级表现-动画自带控制逻辑
    public void UpAttributeInterface(int Callback, string name)
    {
        // Handles the result of an upgrade ad: code 2 grants the reward named by name, and any
        // other code re-enables the buttons and shows the delay panel; the loading panel is hidden
        // first either way.
        ADSLoadingPanle.SetActive(false);

        if (Callback == 2)
        {

            // The four attribute cases share one pattern: level-up sound, thumbnail hidden, Update
            // animation, level-up text and attribute picture shown, that level of
            // gPlayerAttributes[0] raised by one, the button's icon swapped, and the new level
            // logged.
            if (name.Equals("Aggressivity"))
            {
                EffectSoundManager._EffectSoundManager.PlayOneEffectSound(EffectSoundType.EffectSound_levelUp, false);

                Player_Image.SetActive(false);

                GetComponent<Animator>().Play("Update", 0, 0f);

                Defeated_Plane.transform.Find("等级提升表现").gameObject.SetActive(true);

                Defeated_Plane.transform.Find("等级提升表现/文字").GetComponent<Text>().text = LTLocalization.GetText("1115");

                Defeated_Plane.transform.Find("底图").gameObject.SetActive(true);

                Defeated_Plane.transform.Find("底图").GetComponent<Image>().sprite = Resources.Load<Sprite>("SettlementUI/攻击");

                ReadPlayerAttributes.gPlayerAttributes.gPlayerAttributes[0].Leve_Aggressivity += 1;

                Defeated_Plane.transform.Find("广告随机按钮/攻击力").GetComponent<Image>().sprite = Resources.Load<Sprite>("SettlementUI/广告");



                Dictionary<string, string> paramList = new Dictionary<string, string>
                {
                    { LogToServer.UpgradeType.AttackUpgrade.ToString(), ReadPlayerAttributes.gPlayerAttributes.gPlayerAttributes[0].Leve_Aggressivity.ToString() },
                    { "Type", LogToServer.UpgradeType.Aggressivity.ToString() }
                };

                SDKobj.instance.LogEvent("VideoAdsComplete", paramList);

            }


            if (name.Equals("Defenses"))
            {

                EffectSoundManager._EffectSoundManager.PlayOneEffectSound(EffectSoundType.EffectSound_levelUp, false);
                Player_Image.SetActive(false);

                GetComponent<Animator>().Play("Update", 0, 0f);

                Defeated_Plane.transform.Find("等级提升表现").gameObject.SetActive(true);

                Defeated_Plane.transform.Find("等级提升表现/文字").GetComponent<Text>().text = LTLocalization.GetText("1115");

                Defeated_Plane.transform.Find("底图").gameObject.SetActive(true);

                Defeated_Plane.transform.Find("底图").GetComponent<Image>().sprite = Resources.Load<Sprite>("SettlementUI/防御");

                ReadPlayerAttributes.gPlayerAttributes.gPlayerAttributes[0].Leve_Defense += 1;

                Defeated_Plane.transform.Find("广告随机按钮/防御力").GetComponent<Image>().sprite = Resources.Load<Sprite>("SettlementUI/广告");

                Dictionary<string, string> paramList = new Dictionary<string, string>
                {
                    { LogToServer.UpgradeType.DefenseUpgrade.ToString(), ReadPlayerAttributes.gPlayerAttributes.gPlayerAttributes[0].Leve_Defense.ToString() },
                    { "Type", LogToServer.UpgradeType.Defenses.ToString() }
                };

                SDKobj.instance.LogEvent("VideoAdsComplete", paramList);
            }

            if (name.Equals("Speed"))
            {

                EffectSoundManager._EffectSoundManager.PlayOneEffectSound(EffectSoundType.EffectSound_levelUp, false);
                Player_Image.SetActive(false);

                GetComponent<Animator>().Play("Update", 0, 0f);

                Defeated_Plane.transform.Find("等级提升表现").gameObject.SetActive(true);

                Defeated_Plane.transform.Find("等级提升表现/文字").GetComponent<Text>().text = LTLocalization.GetText("1115");
                Defeated_Plane.transform.Find("底图").gameObject.SetActive(true);

                Defeated_Plane.transform.Find("底图").GetComponent<Image>().sprite = Resources.Load<Sprite>("SettlementUI/速度");

                ReadPlayerAttributes.gPlayerAttributes.gPlayerAttributes[0].Leve_Speed += 1;

                Defeated_Plane.transform.Find("广告随机按钮/移动速度").GetComponent<Image>().sprite = Resources.Load<Sprite>("SettlementUI/广告");

                Dictionary<string, string> paramList = new Dictionary<string, string>
                {
                    { LogToServer.UpgradeType.SpeedUpgrade.ToString(), ReadPlayerAttributes.gPlayerAttributes.gPlayerAttributes[0].Leve_Speed.ToString() },
                    { "Type", LogToServer.UpgradeType.Speed.ToString() }
                };

                SDKobj.instance.LogEvent("VideoAdsComplete", paramList);


            }


            if (name.Equals("Coin"))
            {

                EffectSoundManager._EffectSoundManager.PlayOneEffectSound(EffectSoundType.EffectSound_levelUp, false);
                Player_Image.SetActive(false);

                GetComponent<Animator>().Play("Update", 0, 0f);

                Defeated_Plane.transform.Find("等级提升表现").gameObject.SetActive(true);

                Defeated_Plane.transform.Find("等级提升表现/文字").GetComponent<Text>().text = LTLocalization.GetText("1115");
                Defeated_Plane.transform.Find("底图").gameObject.SetActive(true);

                Defeated_Plane.transform.Find("底图").GetComponent<Image>().sprite = Resources.Load<Sprite>("SettlementUI/金币");

                ReadPlayerAttributes.gPlayerAttributes.gPlayerAttributes[0].Leve_Coin += 1;

                Defeated_Plane.transform.Find("广告随机按钮/掉落金币等级").GetComponent<Image>().sprite = Resources.Load<Sprite>("SettlementUI/广告");


                Dictionary<string, string> paramList = new Dictionary<string, string>
                {
                    { LogToServer.UpgradeType.CoinDropRate.ToString(), ReadPlayerAttributes.gPlayerAttributes.gPlayerAttributes[0].Leve_Coin.ToString() },
                    { "Type", LogToServer.UpgradeType.CoinDropRate.ToString() }
                };

                SDKobj.instance.LogEvent("VideoAdsComplete", paramList);
            }

            // The coin gift pays GrowUpCoin(5) times a random 11 to 19, since Random.Range(12, 21)
            // on ints yields 12 to 20; if GrowUpCoin(5) were 50 and UnitCount 15, the label and
            // the credit would both be 700.
            if (name.Equals("FailedCoin"))
            {
                EffectSoundManager._EffectSoundManager.PlayOneEffectSound(EffectSoundType.EffectSound_levelUp, false);

                Player_Image.SetActive(false);

                Defeated_Plane.transform.Find("等级提升表现").gameObject.SetActive(true);

                Defeated_Plane.transform.Find("等级提升表现/文字").GetComponent<Text>().text = LTLocalization.GetText("1116");

                Defeated_Plane.transform.Find("礼包").gameObject.SetActive(true);

                GetComponent<Animator>().Play("Gift", 0, 0f);

                int UnitCount = UnityEngine.Random.Range(12, 21);

                Defeated_Plane.transform.Find("广告随机按钮/失败金币礼包").GetComponent<Image>().sprite = Resources.Load<Sprite>("SettlementUI/广告");

                Defeated_Plane.transform.Find("礼包/失败金币礼包得到后特果").GetComponent<Text>().text = DataManger.UnitConversion((DataManger.GrowUpCoin(5)) * (UnitCount - 1));

                //发钱

                DataManger.CalculationCoinData(DataManger.GrowUpCoin(5) * (UnitCount - 1), true);

                Dictionary<string, string> paramList = new Dictionary<string, string>
                {
                    { LogToServer.UpgradeType.DefeatedCoin.ToString(), ReadPlayerAttributes.gPlayerAttributes.gPlayerAttributes[0].Leve_Coin.ToString() },
                    { "Type", LogToServer.UpgradeType.FailedCoin.ToString() }
                };

                SDKobj.instance.LogEvent("VideoAdsComplete", paramList);

                Debug.Log("失败金币礼包");

            }

            // The coin multiplier works on the victory panel: a looping clip from AnimtionEevent
            // plays while DoubleCoinUI rolls digits, and CloseDoubleCoinUI settles the display
            // after 1.5 s.
            if (name.Equals("DoubleCoin"))
            {
                //加载音乐

                GetComponent<AudioSource>().volume = DataManger.EffectVolume;

                GetComponent<AudioSource>().clip = GetComponent<AnimtionEevent>().Dobule;

                GetComponent<AudioSource>().loop = true;

                GetComponent<AudioSource>().Play();

                GetComponent<Animator>().Play("Double", 0, 0f);

                Color _color;

                ColorUtility.TryParseHtmlString("#FFA400FF", out _color);

                DoubleCointext.color = _color;

                DoubleCointext.transform.GetComponent<Outline>().enabled = true;


                // NowCoin becomes three times itself and that new total is added to coin; with
                // NowCoin 100 the round shows 300 and coin gains 300.
                DataManger.NowCoin += DataManger.NowCoin * 2;

                DataManger.coin += DataManger.NowCoin;

                // The digit count of the new NowCoin sets the width of the rolling display; 300
                // gives 3.
                Coin_Length = DataManger.NowCoin.ToString().Length;


                InvokeRepeating("DoubleCoinUI", 0f, 0.04f);

                StartCoroutine(CloseDoubleCoinUI());


                Victory_Plane.transform.Find("金币数量显示/双倍金币UI").gameObject.SetActive(true);


                Victory_Plane.transform.Find("广告按钮/双倍金币礼包").GetComponent<Image>().sprite = Resources.Load<Sprite>("SettlementUI/广告");


                Dictionary<string, string> paramList = new Dictionary<string, string>
                {
                    { LogToServer.UpgradeType.VictoryCoin.ToString(), ReadPlayerAttributes.gPlayerAttributes.gPlayerAttributes[0].Leve_Coin.ToString() },
                    { "Type", LogToServer.UpgradeType.DoubleCoin.ToString() }
                };

                SDKobj.instance.LogEvent("VideoAdsComplete", paramList);

                Debug.Log("失败金币礼包");
            }





            // Stays false after a success, so only one upgrade can be taken per result screen.
            is_FristClick = false;
        }
        else
        {
            //发生意外的回调
            is_FristClick = true;

            Debug.LogError("展示广告失败");

            ADSLoadingDelayPanle.SetActive(true);

            Invoke("CloseADSDelayPanle", ADSLoadingDelayPanle.GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).length);
        }

        // Runs on success and failure alike, persisting any attribute level changed above.
        ReadPlayerAttributes._ReadPlayerAttributes.SavePuzzleData();
    }


    public void CloseADSDelayPanle()
    {
        // Called by name through Invoke once the delay panel's animation length has passed.
        ADSLoadingDelayPanle.SetActive(false);
    }


    //添加随机规则 优先展示级别内较低的属性
    //随机选择大小
    private List<SortLevel> Player_Level = new List<SortLevel>();

    //重新定义升级按钮的规则

    public int RandomButtonRules()
    {
        //一计算是否显示领取失败金币礼包
        float count = UnityEngine.Random.Range(0f, 1f);

        // About 40% of the time (count above 0.6) index 4, the coin gift button, is chosen
        // outright; otherwise an attribute button is picked with a bias toward low levels.
        if (count > 0.6f)
        {
            return 4;
        }
        else
        {
            Player_Level.Add(new SortLevel(0, ReadPlayerAttributes.gPlayerAttributes.gPlayerAttributes[0].Leve_Aggressivity));

            Player_Level.Add(new SortLevel(1, ReadPlayerAttributes.gPlayerAttributes.gPlayerAttributes[0].Leve_Defense));

            Player_Level.Add(new SortLevel(2, ReadPlayerAttributes.gPlayerAttributes.gPlayerAttributes[0].Leve_Speed));

            Player_Level.Add(new SortLevel(3, ReadPlayerAttributes.gPlayerAttributes.gPlayerAttributes[0].Leve_Coin));

            // OrderBy sorts in ascending order and keeps ties in insertion order, so position 0
            // holds the lowest level.
            Player_Level = Player_Level.OrderBy(s => s.Level).ToList();

            // A second roll picks a position: above 0.6 (about 40%) the lowest, 0.3 to 0.6 (30%)
            // the next, 0.1 to 0.3 (20%) the third, else (10%) the fourth; with levels attack 3,
            // defense 1, speed 2 and coin 5 the order is defense, speed, attack, coin, so a roll
            // of 0.45 returns 2, speed.
            float RandomCount = UnityEngine.Random.Range(0f, 1f);

            //int 取值
            if (RandomCount > 0.6f)
            {
                return Player_Level[0].index;
            }
            else if (RandomCount <= 0.6f && RandomCount > 0.3f)
            {
                return Player_Level[1].index;
            }
            else if (RandomCount <= 0.3f && RandomCount > 0.1f)
            {
                return Player_Level[2].index;
            }
            else
            {
                return Player_Level[3].index;
            }

        }
    }

}
