using UnityEngine;

/// <summary>
/// 游戏管理: the player's state, kept across scene loads.
/// </summary>
public class GameManager : MonoBehaviour
{
    public static GameManager _GameManager = null;

    public EPlayerState PlayerState;    //玩家状态

    void Awake()
    {
        _GameManager = this;
        DontDestroyOnLoad(gameObject);
    }
}
