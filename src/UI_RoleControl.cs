/*
 * Turns the preview model about its y axis from OnGUI events. While the pointer is over the area,
 * horizontal drags rotate it; otherwise it spins on its own when IsAutomaticRotate is set.
 * UIManager switches both flags during colour editing and game start.
 */
using UnityEngine;

//脚本控制玩家旋转与颜色更新
public class UI_RoleControl : MonoBehaviour
{
    public static UI_RoleControl _UI_RoleControl;//单例
    public Transform Player;//玩家
    private bool is_Rate;
    private Vector2 touchFirst = Vector2.zero;
    private Vector2 touchSecond = Vector2.zero;
    public bool IsAutomaticRotate = true;//是否开启自动旋转
    public bool IsAllowRotate = true;
    public int Face_ID;
    public int Body_ID;
    public GameObject Face_Parent;
    public GameObject Body_Parent;
    public GameObject Player_ColorObj;
    void Awake()
    {
        _UI_RoleControl = this;//初始化单例对象
    }
    // Use this for initialization
    void Start()
    {
    }

    public void PointerEnter()
    {
        is_Rate = true;
    }
    public void PointerExit()
    {
        is_Rate = false;
        // Clearing touchFirst makes the next drag start fresh instead of jumping from an old
        // point.
        touchFirst = Vector2.zero;
    }

    void OnGUI()
    {
        if(Player == null)
        {
            return;
        }
        if (!IsAllowRotate)
        {
            return;
        }
        //OnGUI转换为鼠标或者触控接受信息
        if (is_Rate)
        {
            if (Event.current.type == EventType.MouseDrag)
            {
                touchSecond = Event.current.mousePosition;
                float output = 0;
                // Vector2.zero marks that there is no previous point, so the first drag event only
                // records its position. Each later event turns the model by half the x movement:
                // dragging from x 300 to x 260 turns it 20 degrees.
                if (touchFirst.Equals(Vector2.zero))
                {
                    touchFirst = touchSecond;
                }
                else
                {
                    output = touchFirst.x - touchSecond.x;
                    Player.transform.Rotate(0, output / 2, 0);//修改旋转的传值，这样旋转显示有点强硬
                    touchFirst = touchSecond;
                }
            }
            else if (Event.current.type == EventType.MouseUp)
            {
                touchFirst = Vector2.zero;
                touchSecond = Vector2.zero;
            }
        }
        else
        {
            if (IsAutomaticRotate)//修改此情况下的旋转
            {
                // OnGUI can run several times per frame, once per GUI event, so this spin rate
                // depends on the event count rather than on time.
                Player.transform.Rotate(0, 0.5f, 0);
            }
        }
    }
}
