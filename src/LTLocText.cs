/*
 * Holds the game's translatable UI strings and copies them onto Unity UI Text components. Start
 * creates one plain string-holder object per screen and calls UpdateLocData, which first fills the
 * holders by looking up numeric keys through LTLocalization.GetText and then writes the holders'
 * strings into the assigned Text fields. Each screen's write-out method checks one of its Text
 * references for null and skips that whole screen when it is missing, so a scene can carry only
 * some of the screens. Calling UpdateLocData again re-reads every key and rewrites all assigned
 * text.
 */
using UnityEngine.UI;
using UnityEngine;
using UnityEngine.SceneManagement;

//游戏语言类
public class GameLanguage
{
    public string CNText = "中文简体";
    public string ENText = "English";
    public string JPText = "日本語";
    public string FRText = "Français";
    public string GEText = "Deutsch";
    public string ITText = "In Italiano";
    public string KRText = "한국어";
    public string RUText = "русский";
    public string SPText = "Elespañol";
    public string CTText = "中文繁体";
}

//换装界面
public class CustomColorPanel
{
    /// <summary>
    /// These initializers are only starting values; InitCustomColorPanel overwrites every field in
    /// this class with a GetText result.
    /// </summary>
    public string FaceColorStr = "脸部颜色";
    public string BodyColorStr = "身体颜色";
    public string ConfirmStr = "确认";
    public string ColorTipStr = "颜色";
    public string HueStr= "色調";
    public string SaturationStr = "飽和度";
    public string BrightnessStr = "亮度";

}

//设置界面
public class SetUpPlane
{
    public string MusicStr = "音乐";
    public string SoundStr = "音效";
    public string GlodTimesStr = "5倍金币";
    public string RestoreStr = "恢复购买";
    public string NoAdsStr = "去广告";
    public string NoAdsNotesStr = "删除填充广告";
    public string CommentStr = "喜欢吗？";
    public string ExplainStr1 = "双倍收益";
    public string ExplainStr2 = "觀看廣告，在15分鐘內將金币收益加倍";
    public string ExplainButtonStr = "变得更大";
}

//开始界面
public class BeginPanel
{
    public string PlayStr = "开始";
    public string KillStr = "杀人数";
    public string UpStr = "升级";

}

//结算界面
public class GameOverPanel
{
    public string KillStr = "杀人数";
    public string BonusStr = "奖励";
    public string ContinueStr = "继续";
    public string FreeUpStr = "免费升级";
    public string DobuleBonusStr = "双倍奖励";
    public string DobuleStr = "双倍";
    public string RestartStr = "重新开始";
    public string FreeEnhance1Str = "免费增强";
    public string FreeEnhance2Str = "免费增强";
    public string FreeEnhanceButStr = "免费增强";
    public string MoveTipsStr = "拖到移动";
    public string FreeGetStr = "免费获取";


}
//广告
public class GameAd
{
    public string AdLoadTipStr1 = "播放視頻廣告失敗";
    public string AdLoadTipStr2 = "廣告正在加載.請等待";

}

//按返回键出现的界面
public class ExitePanel
{
    /// <summary>
    /// No initializers, so these stay null until something assigns them.
    /// </summary>
    public string VaExiteconfirmText;
    public string VaExitecancelText;
    public string VaExitecontentText;
}

//本地化类
public class LTGameText : MonoBehaviour
{
    /// <summary>
    /// Assigned in Start, so it is null before this component's Start has run.
    /// </summary>
    public static LTGameText LTGameTextInstance;//实例化本地化文本类的实例

    /// <summary>
    /// Each holder is created in Start; calling UpdateLocData or any Init method before Start runs
    /// would dereference a null holder.
    /// </summary>
    public GameLanguage gGameLanguage; //声明游戏语言类的实例
    public SetUpPlane gSetUpPlane;
    public CustomColorPanel gCustomColorPanel;
    public BeginPanel gBeginPanel;
    public GameOverPanel gGameOverPanel;
    public GameAd gGameAd;
    public ExitePanel gExitePanel;


    public Font font;

    /// <summary>
    /// Any group of these Text references may be left unassigned, since each Update method returns
    /// early when its guard field is null.
    /// </summary>
    [Header("换装界面")]
    public Text ConfirmText;
    public Text ColorText;
    public Text HueText_FI;
    public Text SaturationText_FI;
    public Text BrightnessStr_FI;
    public Text HueText_FO;
    public Text SaturationText_FO;
    public Text BrightnessStr_FO;
    public Text HueText_B;
    public Text SaturationText_B;
    public Text BrightnessStr_B;

    [Header("设置界面")]
    public Text Music;
    public Text Sound;
    public Text NoAdsText;
    public Text NoAdsNotesText;
    public Text RestoreText;
    public Text GlodTimesText;
    public Text CommentText;
    public Text ExplainText1;
    public Text ExplainText2;

    [Header("Begin界面")]
    public Text PlayText;
    public Text KillText;
    public Text UpText;
 

    [Header("GameOver界面")]
    public Text KillText_G_V;
    public Text KillText_G_F;
    public Text BonusText_V;
    public Text BonusText_F;
    public Text ContinueText_V;
    public Text ContinueText_F;
    public Text DobuleBonusText;
    public Text DobuleText;
    public Text RestartText_F;
    public Text RestartText_V;
    public Text FreeEnhance1Text;
    public Text FreeEnhance2Text;
    public Text FreeEnhanceButtonText;
    public Text MoveTipsText;


  

    [Header("游戏广告")]
    public Text AdLoadTipText1;
    public Text AdLoadTipText2;

  


    void Start()
    {
        LTGameTextInstance = this;
        gGameLanguage = new GameLanguage();
        gSetUpPlane = new SetUpPlane();
        gCustomColorPanel = new CustomColorPanel();
        gBeginPanel = new BeginPanel();
        gGameOverPanel = new GameOverPanel();
        gGameAd = new GameAd();
        gExitePanel = new ExitePanel();
        // Must come after the holders are created above, because UpdateLocData writes into those
        // objects.
        UpdateLocData();
    }

    //更新本地化文本
    public void UpdateLocData()
    {
        // All Init calls run first so every holder is filled before any Text is written; each
        // Update method then reads only its own holder.
        InitCustomColorPanel();
        InitSetUpPlane();
        InitBeginPanel();
        InitGameOverPanel();
        initgGameAd();
        UPdateCustomColorPanel();
        UpdateSetUpPlane();
        UpDateBeginPanel();
        UpdateGameOverPanel();
        UpdategGameAd();
    }
    //初始化换装界面文字
    public void InitCustomColorPanel()
    {
        //换装界面
        //首先读取excel中的数据到我们实例化的换装界面类中
        gCustomColorPanel.FaceColorStr = LTLocalization.GetText("1108");
        gCustomColorPanel.BodyColorStr = LTLocalization.GetText("1107");
        gCustomColorPanel.ConfirmStr = LTLocalization.GetText("1106");
        gCustomColorPanel.ColorTipStr = LTLocalization.GetText("1148");
        gCustomColorPanel.HueStr= LTLocalization.GetText("1149");
        gCustomColorPanel.BrightnessStr= LTLocalization.GetText("1151");
        gCustomColorPanel.SaturationStr = LTLocalization.GetText("1150");
    
    }
    //把换装界面文字更新到界面上
    public void UPdateCustomColorPanel()
    {
        // Only ConfirmText is checked: when it is assigned, every other Text in this group must be
        // assigned too, or the writes below throw NullReferenceException.
        if (ConfirmText == null)
            return;
        //然后把数据刷到换装界面UI上
        ConfirmText.text = gCustomColorPanel.ConfirmStr;
        ColorText.text= gCustomColorPanel.ColorTipStr;
        // The same hue, brightness and saturation strings are written to three separate groups of
        // controls.
        HueText_FI.text = gCustomColorPanel.HueStr;
        BrightnessStr_FI.text = gCustomColorPanel.BrightnessStr;
        SaturationText_FI.text = gCustomColorPanel.SaturationStr;
        HueText_FO.text = gCustomColorPanel.HueStr;
        BrightnessStr_FO.text = gCustomColorPanel.BrightnessStr;
        SaturationText_FO.text = gCustomColorPanel.SaturationStr;
        HueText_B.text = gCustomColorPanel.HueStr;
        BrightnessStr_B.text = gCustomColorPanel.BrightnessStr;
        SaturationText_B.text = gCustomColorPanel.SaturationStr;
    }

    //初始化设置界面文字
    public void InitSetUpPlane()
    {
        //设置界面
        //首先读取excel中的数据到我们实例化的设置界面类中
        gSetUpPlane.MusicStr = LTLocalization.GetText("1109");
        gSetUpPlane.SoundStr = LTLocalization.GetText("1110");
       
        gSetUpPlane.NoAdsStr = LTLocalization.GetText("1121");
        gSetUpPlane.NoAdsNotesStr= LTLocalization.GetText("1122");
        gSetUpPlane.RestoreStr = LTLocalization.GetText("1120");
        gSetUpPlane.GlodTimesStr= LTLocalization.GetText("1119");
        gSetUpPlane.CommentStr = LTLocalization.GetText("1134");
        gSetUpPlane.ExplainStr1 = LTLocalization.GetText("1139");
        gSetUpPlane.ExplainStr2 = LTLocalization.GetText("1140");
        
    }

    //把设置界面文字更新到界面上
    public void UpdateSetUpPlane()
    {
        // Guard on Music alone; the other eight Text fields of this screen must then be assigned.
        if (Music == null)
            return;
        //然后把数据刷到设置界面UI上
        Music.text = gSetUpPlane.MusicStr;
        Sound.text = gSetUpPlane.SoundStr;
        NoAdsText.text = gSetUpPlane.NoAdsStr;
        NoAdsNotesText.text = gSetUpPlane.NoAdsNotesStr;
        RestoreText.text = gSetUpPlane.RestoreStr;
        GlodTimesText.text = gSetUpPlane.GlodTimesStr;
        CommentText.text = gSetUpPlane.CommentStr;
        ExplainText1.text = gSetUpPlane.ExplainStr1;
        ExplainText2.text = gSetUpPlane.ExplainStr2;
    }
   


    //初始化Begin界面文字
    public void InitBeginPanel()
    {
        //Begin界面
        //首先读取excel中的数据到我们实例化的Begin界面类中
        gBeginPanel.PlayStr = LTLocalization.GetText("1117");
        // Key 1129 is also used for the GameOver kill label, so both screens show the same text.
        gBeginPanel.KillStr = LTLocalization.GetText("1129");
        gBeginPanel.UpStr = LTLocalization.GetText("1118");

    }

    //把Begin界面文字更新到界面上
    public void UpDateBeginPanel()
    {
        // Guard on PlayText alone; KillText and UpText must be assigned whenever it is.
        if (PlayText == null)
            return;
        //然后把数据刷到Begin界面UI上
        PlayText.text = gBeginPanel.PlayStr;
        KillText.text = gBeginPanel.KillStr;
        UpText.text= gBeginPanel.UpStr;
    }




    //初始化GameOver界面文字
    public void InitGameOverPanel()
    {
        //GameOver界面
        //首先读取excel中的数据到我们实例化的GameOver界面类中
        gGameOverPanel.BonusStr= LTLocalization.GetText("1130");
        gGameOverPanel.ContinueStr = LTLocalization.GetText("1133");
        gGameOverPanel.DobuleBonusStr = LTLocalization.GetText("1131");
        gGameOverPanel.DobuleStr = LTLocalization.GetText("1124");
        gGameOverPanel.FreeUpStr= LTLocalization.GetText("1132");
        gGameOverPanel.KillStr= LTLocalization.GetText("1129");
        gGameOverPanel.RestartStr = LTLocalization.GetText("1141");
        gGameOverPanel.FreeEnhance1Str = LTLocalization.GetText("1142");
        gGameOverPanel.FreeEnhance2Str = LTLocalization.GetText("1143");
        gGameOverPanel.FreeEnhanceButStr = LTLocalization.GetText("1144");
        gGameOverPanel.MoveTipsStr = LTLocalization.GetText("1145");
        gGameOverPanel.FreeGetStr = LTLocalization.GetText("1152");

    }
    public void UpdateGameOverPanel()
    {
        // DobuleText guards the whole screen; DobuleBonusText and the restart pair get their own
        // checks below, so they are the only Text fields here that may be missing when DobuleText
        // is set.
        if (DobuleText == null)
            return;
        //然后把数据刷到GameOver界面UI上
        DobuleText.text = gGameOverPanel.DobuleStr;
        // Each _V and _F pair receives the identical string.
        KillText_G_V.text = gGameOverPanel.KillStr;
        KillText_G_F.text = gGameOverPanel.KillStr;
        BonusText_F.text = gGameOverPanel.BonusStr;
        BonusText_V.text = gGameOverPanel.BonusStr;
        ContinueText_F.text = gGameOverPanel.ContinueStr;
        ContinueText_V.text = gGameOverPanel.ContinueStr;
        FreeEnhance1Text.text = gGameOverPanel.FreeEnhance1Str;
        FreeEnhance2Text.text = gGameOverPanel.FreeEnhance2Str;
        FreeEnhanceButtonText.text = gGameOverPanel.FreeEnhanceButStr;
        MoveTipsText.text = gGameOverPanel.MoveTipsStr;
        if (DobuleBonusText != null)
        { DobuleBonusText.text = gGameOverPanel.DobuleBonusStr; }

        // Only RestartText_F is checked; RestartText_V must be assigned whenever it is.
        if (RestartText_F != null)
        {
            RestartText_F.text = gGameOverPanel.RestartStr;
            RestartText_V.text = gGameOverPanel.RestartStr;
        }
        
    }



    /// <summary>
    /// Private, unlike the other Init methods, so other classes refresh the ad strings only through
    /// UpdateLocData.
    /// </summary>
    void initgGameAd()
    {
        gGameAd.AdLoadTipStr1 = LTLocalization.GetText("1146");
        gGameAd.AdLoadTipStr2 = LTLocalization.GetText("1147");
    }

    public void UpdategGameAd()
    {
        // Guard on AdLoadTipText1; AdLoadTipText2 must be assigned whenever it is.
        if (AdLoadTipText1 == null)
            return;

        AdLoadTipText1.text = gGameAd.AdLoadTipStr1;
        AdLoadTipText2.text = gGameAd.AdLoadTipStr2;
    }




}
