using System;
using UnityEngine;
/// <summary>
/// Pairs a sound type with its clip so the pair can be set in the Inspector.
/// </summary>
[Serializable]
public struct EffectAudioStuct
{
    [SerializeField]
    public EffectSoundType ClipType;//音效的类型

    [SerializeField]
    public AudioClip audioClip;//音效文件
}

/// <summary>
/// Unity serializes enums as integers. Reordering or inserting members changes which type saved
/// data refers to. None = 0 is the default value.
/// </summary>
public enum EffectSoundType
{
    None = 0,
    EffectSound_GeneralButton,//按钮点击音效
    EffectSound_LabelButton,//Tag切换音效
    EffectSound_BigCollision,//大的碰撞音效
    EffectSound_SmallCollision,//小的碰撞音效
    EffectSound_SmallDorp,//小的掉落音效
    EffectSound_BigDorp,//大的掉落音效
    EffectSound_PlayerDropInWater,//落水音效(掉落游戏界面的水面)
    EffectSound_WaterSpot,//落水音效（无尽模式的水面柱子）
    EffectSound_BigGold, //吃大金币的时候
    EffectSound_SmallGold, //吃小金币的时候
    EffectSound_OpenMask, //面具打开的时候
    EffectSound_CloseMask,//面具关闭的时候
    EffectSound_levelUp,//关卡模式冲关胜利时
    EffectSound_GeneralOpenPanle,//弹出界面音效
    EffectSound_ADSOpenPanle,//广告奖励弹出界面的音效
    EffectSound_TimesGold, //广告奖励界面x10的时候
    EffectSound_GameVictory,//胜利音效
    EffectSound_GameFailed, //失败音效
    EffectSound_CollisionHumanSound1,//碰撞会吐舌头的人的音效1
    EffectSound_CollisionHumanSound2,//碰撞会吐舌头的人的音效2
    EffectSound_LevelUpHumanSound1,//升级的时候会吐舌头的人的音效1
    EffectSound_LevelUpHumanSound2,//升级的时候会吐舌头的人的音效2
    EffectSound_Surprised,//惊讶的表情
}

/// <summary>
/// 音效管理: plays the clip set for each sound type on this object's AudioSource, at the effect volume.
/// </summary>
[RequireComponent(typeof(AudioSource))]
public class EffectSoundManager : MonoBehaviour
{
    public static EffectSoundManager _EffectSoundManager = null;

    public EffectAudioStuct[] EffectAudios;     //音效列表

    void Awake()
    {
        _EffectSoundManager = this;
    }

    /// <summary>
    /// is_Overlay plays it over what sounds; false first stops what the source plays.
    /// </summary>
    public void PlayOneEffectSound(EffectSoundType type, bool is_Overlay = true)
    {
        AudioSource source = GetComponent<AudioSource>();
        AudioClip clip = Array.Find(EffectAudios, e => e.ClipType == type).audioClip;
        if (is_Overlay)
        {
            source.PlayOneShot(clip, DataManger.EffectVolume);
            return;
        }
        source.Stop();
        source.clip = clip;
        source.volume = DataManger.EffectVolume;
        source.Play();
    }
}
