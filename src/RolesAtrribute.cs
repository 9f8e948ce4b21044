using UnityEngine;

/// <summary>
/// 角色属性, set by PlayerControll.InitPlayerAttribute.
/// </summary>
public class RolesAtrribute : MonoBehaviour
{
    /// <summary>
    /// The idle faces are the face expressions 0 to 2.
    /// </summary>
    public enum eFaceState
    {
        EFS_Idle1 = 0,
        EFS_Idle2,
        EFS_Idle3,
    }

    public float Aggressivity;          //攻击力
    public int AggressivityWeight;      //攻击力权重
    public float Defenses;              //防御力
    public int DefensesWeight;          //防御力权重
    public float Speed;                 //速度
    public int SpeedWeight;             //速度权重
    public int Volume;                  //体积
    public int VolumeWeight;            //体积权重
    public int TempRepelDistance;       //击退距离  --正面
    public int RepelDistanceWeight;     //击退权重
    public int TempSideDistance;        //击退距离  --侧面
    public int SideDistanceWeight;      //击退侧面权重
    public int WeaknessDistance;        //击退距离  --背面
    public int WeaknessDistanceWeight;  //击退背面权重

    //切换表情
    public void SwitchingExpression(eFaceState faceState)
    {
        ReplacementSkin._ReplacementSkin.ReplacementFace(transform.Find("mesh").gameObject, 3, (int)faceState);
    }

    /// <summary>
    /// Grows the volume and scales the character to it: its size goes with the cube root of the volume.
    /// </summary>
    public void CalculationVolume(int volume)
    {
        Volume += volume;
        transform.localScale = Vector3.one * Mathf.Pow(Volume, 1f / 3f);
    }

    /// <summary>
    /// A body tagged Player or Enemy pushes this one away from it, by the front, side or back distance as
    /// BoomRotate sorts the hit, and starts the knock-back that PlayerControll.FixedUpdate ends at rest.
    /// </summary>
    void OnCollisionEnter(Collision colli)
    {
        if (colli.collider.tag != "Player" && colli.collider.tag != "Enemy")
        {
            return;
        }
        BoomRotate.HitSide side = BoomRotate.SortHit(transform, colli.collider.transform);
        int distance = side == BoomRotate.HitSide.Front ? TempRepelDistance : side == BoomRotate.HitSide.Behind ? WeaknessDistance : TempSideDistance;
        Vector3 away = transform.position - colli.collider.transform.position;
        away.y = 0;
        GetComponent<Rigidbody>().AddForce(away.normalized * distance);
        GetComponent<PlayerControll>().m_is_Shake = true;
        GetComponent<PlayerControll>().m_is_Shake_1 = true;
    }
}
