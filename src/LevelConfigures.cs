using UnityEngine;

/// <summary>
/// 关卡配置: the settings each level scene holds.
/// </summary>
public class LevelConfigures : MonoBehaviour
{
    public static LevelConfigures _LevelConfigures = null;

    public bool PlayerMoveControl;  //玩家能否前进, turned on by the canvas's start clip
    public int SpecialMode;         //0 常规关卡, 1 特殊关卡
    public int CheckpointType;      //0 金币类型, 其他 关数类型
    public Animator CanvasAnimator; //画布动画机, paused while the growth panel is up

    void Awake()
    {
        // Each level scene's Awake replaces the instance left by the scene before.
        _LevelConfigures = this;
    }
}
