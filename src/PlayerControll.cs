/*
 * Drives the player: each frame it moves the object along its local forward axis at
 * MoveSpeedEndChanged while the level allows movement, and turns the rigidbody toward the stick
 * direction whenever joystick events or ETCInput presses fire. MoveSpeed is the target speed; the
 * block at the top of Update copies it into the two changed speeds, while the knockback stop in
 * FixedUpdate, the skill burst and its timed slow-down and recovery all work by changing MoveSpeed
 * and flags. Start first builds a RolesAtrribute from the loaded attribute data and applies saved
 * colors. The rest spawns coin and kill-streak popups on the UI.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// 角色控制
/// </summary>
public class PlayerControll : MonoBehaviour {

    /// <summary>
    /// Working speed for the recovery block in Update; zeroed when a knockback stop begins and
    /// reset to MoveSpeed when the recovery branch runs.
    /// </summary>
    public float MoveSpeedStartChanged ;
    /// <summary>
    /// The speed transform.Translate actually applies each frame; set from MoveSpeed by the
    /// recovery block and to zero when a stop begins.
    /// </summary>
    public float MoveSpeedEndChanged ;

    /// <summary>
    /// Set 0.2 seconds after OnPlaySkill; while true Update eases MoveSpeed down toward 0.5.
    /// </summary>
    private bool IsSlowMoveSpeed;       //开始变慢
    /// <summary>
    /// Set one second after the slow-down ends; while true Update puts MoveSpeed back to 2.
    /// </summary>
    private bool IsRecoverMoveSpeed;    //开始恢复

    /// <summary>
    /// Acceleration and time step for the ramp in Update's recovery branch: 0.6 * 0.2 adds 0.12,
    /// before that branch sets both speeds to MoveSpeed.
    /// </summary>
    public float MoveSpeedChange_a = 0.6f;
    public float MoveSpeedChange_t = 0.2f;

    /// <summary>
    /// Target forward speed; the skill raises it to 10, the slow-down eases it under 0.8 and
    /// recovery returns it to 2.
    /// </summary>
    public float MoveSpeed = 2;
    public float RotateSpeed = 20f;

    /// <summary>
    /// MoveSpeed to restore once a knockback stop settles, captured from RolesAtrribute.Speed when
    /// the stop begins.
    /// </summary>
    private float OldSpeed = 2;

    private Rigidbody M_rigidbody;          //Rigidbody组件
    /// <summary>
    /// Starting true lets the first frame take the recovery branch: with both changed speeds at 0
    /// and MoveSpeed 2, frame one sets them to 2 if IsDorpd is false, and the next frame, seeing 2
    /// &gt;= 2, clears this flag.
    /// </summary>
    public bool IsBeenHit = true;

    public Vector3 BoomStartPos = Vector3.zero ;

    /// <summary>
    /// Assigned in the Inspector; its four direction events and its axis values drive steering.
    /// </summary>
    [SerializeField]
    private ETCJoystick joystick;
    /// <summary>
    /// Gates the speed-recovery block at the top of Update; while false the applied speed is left
    /// as it is.
    /// </summary>
    public bool is_OpenMove =true;
    /// <summary>
    /// While true the recovery branch does not restore speed after a hit, so a finished stop keeps
    /// the player at zero.
    /// </summary>
    public bool IsDorpd;
    public GameObject Kill;
    void Start()
    {
        InitPlayerAttribute();
        M_rigidbody = GetComponent<Rigidbody>();    //获取rigidbody组件
        // Any of the four joystick events re-aims the player from the current stick axes.
        joystick.OnPressUp.AddListener(() => { JoystickHandlerMoving(); });
        joystick.OnPressDown.AddListener(() => { JoystickHandlerMoving(); });
        joystick.OnDownLeft.AddListener(() => { JoystickHandlerMoving(); });
        joystick.OnDownRight.AddListener(() => { JoystickHandlerMoving(); });

        // Random.Range with int arguments excludes the upper bound, so this picks 0, 1 or 2 and
        // the default case is not reached; it uses the RolesAtrribute that InitPlayerAttribute
        // adds above.
        switch (Random.Range(0, 3))
        {
            case 0:
                GetComponent<RolesAtrribute>().SwitchingExpression(RolesAtrribute.eFaceState.EFS_Idle1);
                break;
            case 1:
                GetComponent<RolesAtrribute>().SwitchingExpression(RolesAtrribute.eFaceState.EFS_Idle2);
                break;
            case 2:
                GetComponent<RolesAtrribute>().SwitchingExpression(RolesAtrribute.eFaceState.EFS_Idle3);
                break;
            default:
                break;
        }
    }

    // Update is called once per frame
    void Update()
    {

        #region  速度恢复值
        // The first branch keeps the applied speed equal to MoveSpeed once the working speed has
        // caught up and no stop is in progress; the second snaps both speeds to MoveSpeed after a
        // hit unless IsDorpd is set.
        if (is_OpenMove)
        {
            if (MoveSpeedStartChanged >= MoveSpeed && !m_is_Shake)
            {
                MoveSpeedEndChanged = MoveSpeed;
                IsBeenHit = false;
            }
            else if (IsBeenHit && !IsDorpd)
            {
                MoveSpeedStartChanged = MoveSpeedStartChanged + MoveSpeedChange_a * MoveSpeedChange_t;
                MoveSpeedEndChanged = MoveSpeedStartChanged;
                MoveSpeedStartChanged = MoveSpeed;
                MoveSpeedEndChanged = MoveSpeed;
            }
        }
        #endregion

        // Translate works in local space by default, so this moves along the player's facing;
        // multiplying by Time.deltaTime makes the speed per second, independent of frame rate.
        if (LevelConfigures._LevelConfigures.PlayerMoveControl)
        {
            transform.Translate(0, 0, MoveSpeedEndChanged * Time.deltaTime);
        }


        //左右摇杆监听

        #region 打开左右摇杆   和   关闭 / 打开 小菜单
        if (ETCInput.GetAxisPressedUp("Vertical"))
        {
            // The same four presses are also polled through ETCInput, so steering updates from
            // axis presses as well as from the joystick events.
            JoystickHandlerMoving();
        }
        if (ETCInput.GetAxisPressedDown("Vertical"))
        {
            JoystickHandlerMoving();
        }
        if(ETCInput.GetAxisPressedLeft("Horizontal"))
        {
            JoystickHandlerMoving();
        }
        if (ETCInput.GetAxisPressedRight("Horizontal"))
        {
            JoystickHandlerMoving();
        }
        #endregion
        //移动速度变慢
        if (IsSlowMoveSpeed)
        {
            // Eases 30% of the way to 0.5 each frame, so it never reaches 0.5 and needs the 0.8
            // cut-off: from 10 it goes 7.15, 5.16, 3.76 and so on, passing 0.8 on the tenth frame.
            MoveSpeed = Mathf.Lerp(MoveSpeed, 0.5f, 0.3f);
            if (MoveSpeed <= 0.8f)
            {
                // Stops easing and schedules RecoverMoveSpeed by name through Invoke, one second
                // later.
                IsSlowMoveSpeed = false;
                //恢复速度
                Invoke("RecoverMoveSpeed", 1.0f);
            }
        }

        //移动速度恢复
        if(IsRecoverMoveSpeed)
        {
            Debug.Log("recover");
            // Mathf.Lerp with t = 1 returns the target, so MoveSpeed becomes 2 at once and the
            // flag is cleared in the same frame.
            MoveSpeed = Mathf.Lerp(MoveSpeed, 2, 1.0f);
            if (MoveSpeed >= 2f)
            {
                IsRecoverMoveSpeed = false;
            }
        }

    }


    #region 碰撞面卡住
    /// <summary>
    /// Setting this true starts a knockback stop: Update's first recovery branch is skipped and
    /// FixedUpdate waits until the body stops sliding.
    /// </summary>
    public bool m_is_Shake = false;
    /// <summary>
    /// One-shot companion of m_is_Shake; on the first physics step of a stop it saves the speed and
    /// zeroes both changed speeds, then clears itself.
    /// </summary>
    public bool m_is_Shake_1 = false;
    private void FixedUpdate()
    {
        if(m_is_Shake)
        {
            if(m_is_Shake_1)
            {
                OldSpeed = GetComponent<RolesAtrribute>().Speed;
                MoveSpeedEndChanged = 0;
                MoveSpeedStartChanged = 0;
                m_is_Shake_1 = false;
            }
            // Only x and z are tested, each within 0.1 units per second, so vertical velocity from
            // falling does not hold the stop open.
            if (Mathf.Abs(transform.GetComponent<Rigidbody>().velocity.x) <= 0.1)
            {
                if (Mathf.Abs(transform.GetComponent<Rigidbody>().velocity.z) <= 0.1)
                {
                    m_is_Shake = false;
                    // Restores the saved speed and sets IsBeenHit so the next Update snaps both
                    // changed speeds back to MoveSpeed.
                    MoveSpeed = OldSpeed;
                    IsBeenHit = true;
                    // Clears whatever slide is left so the body does not keep drifting.
                    transform.GetComponent<Rigidbody>().velocity = new Vector3(0f,0f,0f);

                    // An idle face is picked only while the game is in its gaming state, with the
                    // same 0 to 2 draw as Start.
                    if(GameManager._GameManager.PlayerState == EPlayerState.EPS_Gaming)
                    {
                        switch (Random.Range(0, 3))
                        {
                            case 0:
                                GetComponent<RolesAtrribute>().SwitchingExpression(RolesAtrribute.eFaceState.EFS_Idle1);
                                break;
                            case 1:
                                GetComponent<RolesAtrribute>().SwitchingExpression(RolesAtrribute.eFaceState.EFS_Idle2);
                                break;
                            case 2:
                                GetComponent<RolesAtrribute>().SwitchingExpression(RolesAtrribute.eFaceState.EFS_Idle3);
                                break;
                            default:
                                break;
                        }
                    }

                    // DropDetection is optional on this object; when present it checks for death
                    // once the body has settled.
                    if (this.GetComponent<DropDetection>() != null)
                    {
                        this.GetComponent<DropDetection>().DeathDetection();
                    }
                }
            }
        }
    }
    #endregion

    /// <summary>
    /// 摇杆事件控制
    /// </summary>
    private void JoystickHandlerMoving()
    {
        // If the assigned joystick has any name other than New Joystick, steering does nothing.
        if (joystick.name != "New Joystick")
        {
            return;
        }

        float horizontal = joystick.axisX.axisValue;
        float vertical = joystick.axisY.axisValue;

        Rotating(horizontal, vertical);
    }

    /// <summary>
    /// 旋转角色
    /// </summary>
    /// <param name="horizontal">横轴</param>
    /// <param name="vertical">纵轴</param>
    private void Rotating(float horizontal, float vertical)
    {
        // Stick x maps to world x and stick y to world z, so pushing the stick up faces the player
        // toward +z.
        Vector3 targetDirection = new Vector3(horizontal, 0, vertical); //计算出方向
        Quaternion quaternion = Quaternion.LookRotation(targetDirection, Vector3.up);   //得到目标角度的四元数
        //角色不能瞬间转向，需要有角度过度
        Quaternion newquate = Quaternion.Lerp(M_rigidbody.rotation, quaternion
      , RotateSpeed * Time.deltaTime);

        //角色旋转
        M_rigidbody.MoveRotation(newquate);
    }

    /// <summary>
    /// 使用技能
    /// </summary>
    public void OnPlaySkill()
    {
        // Skill burst: MoveSpeed jumps to 10, the slow-down starts 0.2 seconds later, and recovery
        // follows a second after it drops under 0.8.
        MoveSpeed = 10;
        Invoke("MoveSpeedSlowDown",   0.2f);
    }

    /// <summary>
    /// 移动速度变慢
    /// </summary>
    void  MoveSpeedSlowDown()
    {
        IsSlowMoveSpeed = true;
    }
    /// <summary>
    /// 恢复移动速度
    /// </summary>
    void RecoverMoveSpeed()
    {
        IsRecoverMoveSpeed = true;
    }
    /// <summary>
    /// 初始化玩家属性
    /// </summary>
    void InitPlayerAttribute()
    {
        // Without loaded data no RolesAtrribute is added and the saved colors are not applied.
        if (ReadPlayerAttributes.gPlayerAttributes == null)
        {
            Debug.Log("玩家属性为空 - GameControl -145");
            return;
        }
            
        // Adds a fresh component on each call and fills it from the first list entry only.
        RolesAtrribute rolesAtrribute = gameObject.AddComponent<RolesAtrribute>();
        rolesAtrribute.Aggressivity = ReadPlayerAttributes.gPlayerAttributes.gPlayerAttributes[0].PlayerAggressivity;
        rolesAtrribute.AggressivityWeight = ReadPlayerAttributes.gPlayerAttributes.gPlayerAttributes[0].PlayerAggressivityWeight;
        rolesAtrribute.Defenses = ReadPlayerAttributes.gPlayerAttributes.gPlayerAttributes[0].PlayerDefenses;
        rolesAtrribute.DefensesWeight = ReadPlayerAttributes.gPlayerAttributes.gPlayerAttributes[0].PlayerDefensesWeight;
        rolesAtrribute.Speed = ReadPlayerAttributes.gPlayerAttributes.gPlayerAttributes[0].PlayerSpeed;
        rolesAtrribute.SpeedWeight = ReadPlayerAttributes.gPlayerAttributes.gPlayerAttributes[0].PlayerSpeedWeight;
        rolesAtrribute.Volume = ReadPlayerAttributes.gPlayerAttributes.gPlayerAttributes[0].PlayerVolume;
        rolesAtrribute.VolumeWeight = ReadPlayerAttributes.gPlayerAttributes.gPlayerAttributes[0].PlayerVolumeWeight;
        rolesAtrribute.TempRepelDistance = ReadPlayerAttributes.gPlayerAttributes.gPlayerAttributes[0].RepelDistance;
        rolesAtrribute.RepelDistanceWeight = ReadPlayerAttributes.gPlayerAttributes.gPlayerAttributes[0].RepelDistanceWeight;
        rolesAtrribute.TempSideDistance = ReadPlayerAttributes.gPlayerAttributes.gPlayerAttributes[0].SideDistance;
        rolesAtrribute.SideDistanceWeight = ReadPlayerAttributes.gPlayerAttributes.gPlayerAttributes[0].SideDistanceWeight;
        rolesAtrribute.WeaknessDistance = ReadPlayerAttributes.gPlayerAttributes.gPlayerAttributes[0].WeaknessDistance;
        rolesAtrribute.WeaknessDistanceWeight = ReadPlayerAttributes.gPlayerAttributes.gPlayerAttributes[0].WeaknessDistanceWeight;
        // Colors are applied only on the path where attribute data was found.
        InitPlayColor();
    }

    public void InitPlayColor()
    {
        Debug.Log("初始化角色颜色");
        // Each part reads hue, saturation and, except the inner face, lightness from PlayerPrefs,
        // which returns 0 for a missing key; the inner face, outer face and body pass 0, 2 and 1
        // as the index to ReadColor.SwitchColor.
        ColorStruct colorStruct = new ColorStruct();
        colorStruct.Color_H = PlayerPrefs.GetFloat("Face_In_H");
        colorStruct.Color_S = PlayerPrefs.GetFloat("Face_In_S");
        ReadColor.SwitchColor(gameObject, 0, colorStruct);

        ColorStruct colorStruct2 = new ColorStruct();
        colorStruct2.Color_H = PlayerPrefs.GetFloat("Face_Out_H");
        colorStruct2.Color_S = PlayerPrefs.GetFloat("Face_Out_S");
        colorStruct2.Color_L = PlayerPrefs.GetFloat("Face_Out_L");
        ReadColor.SwitchColor(gameObject, 2, colorStruct2);

        ColorStruct colorStruct3 = new ColorStruct();
        colorStruct3.Color_H = PlayerPrefs.GetFloat("Body_H");
        colorStruct3.Color_S = PlayerPrefs.GetFloat("Body_S");
        colorStruct3.Color_L = PlayerPrefs.GetFloat("Body_L");
        ReadColor.SwitchColor(gameObject, 1, colorStruct3);
    }
    #region  获得角色生成金币
    public Transform Kill_Parent;
    /// <summary>
    /// Spawns a +amount label above the player under the coin root; LateUpdate keeps it following
    /// the player until it is destroyed 0.8 seconds later. A new call starts tracking the new label
    /// while an older one still expires on its own timer.
    /// </summary>
    public void CreateCoinUI(int number)
    {
        m_CoinUI = null;
        m_CoinUI = Instantiate(Resources.Load<GameObject>("Preafab/GetCoinNumber"));
        var pos = CalcUIPos(0);
        // SetParent keeps the world position, so local position and scale are set afterwards to
        // put the label at the head point.
        m_CoinUI.transform.SetParent(UI_Main.Instance.CoinNumberRoot);
        m_CoinUI.transform.localPosition = new Vector3(pos.x, pos.y, 0f);
        m_CoinUI.transform.localScale = Vector3.one;
        m_CoinUI.GetComponent<UnityEngine.UI.Text>().text = "+" + DataManger.UnitConversion(number);
        DestroysCoinUI();
    }
    /// <summary>
    /// Streaks under 2 show nothing and anything from 5 up uses the 5 text; for example 7 is
    /// clamped to 5 and shows text key 1128.
    /// </summary>
    public void CreateKillUI(int number)
    {
        if (number < 2)
        {
            return;
        }

        if (number >= 5)
        {
            number = 5;
        }
        
        // Removes any previous popup at once so only one streak popup is on screen.
        Destroy(m_KillUI);
        m_KillUI = null;
        m_KillUI = Instantiate(Resources.Load<GameObject>("Preafab/连杀弹窗"));
        m_KillUI.SetActive(true);
        m_KillUI.transform.SetParent(Kill_Parent);
        m_KillUI.transform.localScale = Vector3.one;
        m_KillUI.transform.localPosition = new Vector3(0f, 0f, 0f);
        m_KillUI.transform.localRotation = new Quaternion(0f, 0f, 0f,1);
        // EventSkill also writes the KILL label on m_KillUI, so it has to run after m_KillUI is
        // assigned.
        m_KillUI.transform.Find("背景图/CountContent_Text").GetComponent<UnityEngine.UI.Text>().text =  EventSkill(number);
        DestroysEventKillUI(m_KillUI);

    }

    /// <summary>
    /// Converts a world point to local coordinates in a UI rect: world to screen through
    /// Camera.main, then screen to rect-local through the UI camera; a null rect falls back to the
    /// main canvas, and z is set to 0.
    /// </summary>
    public static Vector3 WordPointToUI(Vector3 worldPoint, RectTransform uiTransform)
    {
        if (uiTransform == null)
        { uiTransform = UI_Main.Instance.uiCanvas.transform as RectTransform; }

        Vector2 temp = RectTransformUtility.WorldToScreenPoint(Camera.main, worldPoint);

        Vector2 pos2D;
        RectTransformUtility.ScreenPointToLocalPointInRectangle(uiTransform, temp, UI_Main.Instance.UICamera, out pos2D);
        Vector3 pos = new Vector3(pos2D.x, pos2D.y, 0);
        return pos;
    }
    private GameObject m_CoinUI;
    private GameObject m_KillUI;

    /// <summary>
    /// Index 0 is a point 5 units above and 1 unit along world z from the player; any other index
    /// converts Vector3.one. The result is in HeadInfoRoot space, and the Vector2 return drops z.
    /// </summary>
    protected Vector2 CalcUIPos(int index = 0 )
    {
        var pos = Vector3.one;
        switch (index)
        { 
            case 0:
                pos = transform.position + new Vector3(0f, 5.0f, 1f);
                break;
        }
        var _pos = WordPointToUI(pos,  UI_Main.Instance.HeadInfoRoot);
        return _pos;
    }

    /// <summary>
    /// Runs after Update has moved the player and moves the coin label half the remaining distance
    /// to the current head point each frame, so it trails smoothly; a destroyed label compares
    /// equal to null and ends this.
    /// </summary>
    protected void LateUpdate()
    {
        if (m_CoinUI == null)
        { return; }
        uiPos = CalcUIPos(0);
        m_CoinUI.transform.localPosition = Vector3.Lerp(m_CoinUI.transform.localPosition, new Vector3(uiPos.x, uiPos.y, 0f), 0.5f);
    }
    private Vector2 uiPos;
    List<GameObject> AllCoinUI = new List<GameObject>() ;

    /// <summary>
    /// Shows the KILL label for language index 0, which is also what GetInt returns for a missing
    /// key, and blanks it otherwise; then returns the localized text for streaks 2 to 5 and null
    /// for anything else.
    /// </summary>
    public string EventSkill(int number)
    {
        if (PlayerPrefs.GetInt("LanguageIndex") == 0)
        {
            m_KillUI.transform.Find("背景图/KillContent_Text").GetComponent<UnityEngine.UI.Text>().text = "KILL";
        }
        else
        {
            m_KillUI.transform.Find("背景图/KillContent_Text").GetComponent<UnityEngine.UI.Text>().text = string.Empty;
        }
           
        switch (number)
        { 
            case 2:
                return LTLocalization.GetText("1125");
            case 3:
                return LTLocalization.GetText("1126");
            case 4:
                return LTLocalization.GetText("1127");
            case 5:
                return LTLocalization.GetText("1128");
        }

        return null;
    }

    /// <summary>
    /// Destroy with a delay returns at once; the label lives 0.8 seconds.
    /// </summary>
    public void DestroysCoinUI()
    {
        Destroy(m_CoinUI,0.8f);
    }

    /// <summary>
    /// The popup is removed 1.5 seconds after it appears unless a newer streak destroys it first.
    /// </summary>
    public void DestroysEventKillUI(GameObject KillUI)
    {
        
        if (KillUI != null)
        {
            Destroy(KillUI , 1.5f);
        }
        
    }
#endregion
}
