using UnityEngine;

/// <summary>
/// 颜色选择区域: UIManager's Face_In, Face_Out and Body, one area a part, each holding its ColorStruct.
/// </summary>
public class ColorSelectAreaManager : MonoBehaviour
{
    public static ColorSelectAreaManager _ColorSelectAreaManager = null;

    void Awake()
    {
        _ColorSelectAreaManager = this;
    }

    /// <summary>
    /// Each time the colour panel opens, the areas start from the colours saved last.
    /// </summary>
    void OnEnable()
    {
        UIManager._UIManager.InitSlider();
    }

    /// <summary>
    /// Random colours for the inner face (slot 0), the body (1) and the outer face (2), shown on the model;
    /// the inner face keeps its brightness, which is not stored.
    /// </summary>
    public void RandomColor()
    {
        GameObject[] areas = { UIManager._UIManager.Face_In, UIManager._UIManager.Body, UIManager._UIManager.Face_Out };
        for (int i = 0; i < areas.Length; i++)
        {
            ColorStruct color = areas[i].GetComponent<ColorStruct>();
            color.Color_H = Random.Range(0f, 1f);
            color.Color_S = Random.Range(0f, 1f);
            if (i > 0)
            {
                color.Color_L = Random.Range(0f, 1f);
            }
            ReadColor.SwitchColor(UI_RoleControl._UI_RoleControl.Player_ColorObj, i, color);
        }
    }

    /// <summary>
    /// Shows the area named like the button and hides the other two.
    /// </summary>
    void Color_ChangeButtonState(string ButtonName)
    {
        foreach (GameObject area in new[] { UIManager._UIManager.Face_In, UIManager._UIManager.Face_Out, UIManager._UIManager.Body })
        {
            area.SetActive(area.name == ButtonName);
        }
    }
}
