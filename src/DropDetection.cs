using UnityEngine;

/// <summary>
/// 落水检测: whether a knocked-back character came to rest off the round stage.
/// </summary>
public class DropDetection : MonoBehaviour
{
    public Transform StageCenter;   //舞台中心
    public float StageRadius;       //舞台半径

    public void DeathDetection()
    {
        Vector3 offset = transform.position - StageCenter.position;
        offset.y = 0;
        if (offset.magnitude <= StageRadius)
        {
            return;
        }
        GetComponent<PlayerControll>().IsDorpd = true;
        EffectSoundManager._EffectSoundManager.PlayOneEffectSound(EffectSoundType.EffectSound_PlayerDropInWater);
        GameManager._GameManager.PlayerState = EPlayerState.EPS_Defeated;
    }
}
