/*
 * Exposes the most recently awakened instance statically, giving other scripts the canvas camera
 * and the roots for overhead info, floating coins and kill icons.
 */
using UnityEngine;

public class UI_Main : MonoBehaviour
{


    public Canvas uiCanvas;

    //头顶信息根节点
    public RectTransform HeadInfoRoot;

    //头顶飘行的金币数量
    public RectTransform CoinNumberRoot;

    //吃鸡图标提示
    public RectTransform EvenKillRoot;

    public static UI_Main Instance = null;

    public Camera UICamera
    {
        // Returns null when no canvas is assigned.
        get { return uiCanvas ? uiCanvas.worldCamera : null; }
    }


    public void Awake()
    {
        UI_Main.Instance = this;
    }

    //清理头顶的血条信息
    public void ClearName()
    {
        //获取所有头顶血条信息根节点名字
        Transform[] infos = HeadInfoRoot.GetComponentsInChildren<Transform>();
        // GetComponentsInChildren also returns the root itself, so the name check skips it; any
        // child with that same name is kept as well.
        for (int i = 0; i < infos.Length; i++)
        {
            if (infos[i].name.Equals("HeadInfoRoot"))
            {
                continue;
            }
            else
            {
                if (infos[i].gameObject)
                {
                    Destroy(infos[i].gameObject);
                }
            }
        }
    }

}
