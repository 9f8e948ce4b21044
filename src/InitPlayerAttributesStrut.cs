/*
 * Holds the player's default attributes, weights and levels on a static instance, and loads the
 * next scene once both the animation flag and the data flag are true. ReadPlayerAttributes copies
 * these fields when it has to create the attribute file, and sets is_DataEnd once data is in
 * memory.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class InitPlayerAttributesStrut : MonoBehaviour {
    /// <summary>
    /// Set in Awake; ReadPlayerAttributes.Start reads it, so this object must be in the scene when
    /// that Start runs.
    /// </summary>
    public static InitPlayerAttributesStrut _InitPlayerAttributesStrut = null;
    /// <summary>
    /// 主角属性
    /// </summary>
    public int PlayerVolume = 1;            //t体积
    /// <summary>
    /// These defaults are written to the attribute file only when it does not yet exist; later runs
    /// load the file instead.
    /// </summary>
    public int PlayerVolumeWeight = 1;      //体积权重

    public int PlayerAggressivity = 20;     //攻击力
    public int PlayerAggressivityWeight = 2;//攻击力攻击

    public int PlayerDefenses = 20;         //防御力
    public int PlayerDefensesWeight = 1;    //防御力权重

    public int PlayerSpeed = 14;            //速度
    public int PlayerSpeedWeight = 1;       //速度权重

    public int RepelDistance = 800;         //击退距离  --正面
    public int RepelDistanceWeight = 2;     //击退权重

    public int SideDistance = 400;          //击退距离  --侧面
    public int SideDistanceWeight = 2;      //击退侧面权重

    public int WeaknessDistance = 1200;      //击退距离  --背面
    public int WeaknessDistanceWeight = 1;  //击退背面权重
    /// <summary>
    /// 角色等级
    /// </summary>
    public int Leve_Aggressivity = 1;       //攻击等级
    public int Leve_Defense = 1;            //体积等级
    public int Leve_Speed = 1;              //速度等级
    public int Leve_Coin = 1;               //金币等级


    public bool is_AnimEnd = false;
    public bool is_DataEnd = false;

    /// <summary>
    /// Scene name passed to SceneManager.LoadScene once both flags are set.
    /// </summary>
    public string scene = "Loading";
    private void Awake()
    {
        _InitPlayerAttributesStrut = this;
    }
   
    void Update () {

        // Both flags are cleared right after the call, so the load is requested once and not again
        // on every later frame.
        if (is_AnimEnd && is_DataEnd)
        {
            SceneManager.LoadScene(scene);
            is_AnimEnd = false;
            is_DataEnd = false;
        }
	}
            
}
