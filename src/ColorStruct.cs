using UnityEngine;

/// <summary>
/// 颜色: hue, saturation and brightness, each 0 to 1. The inner face stores no brightness, so it shows at
/// the full brightness this starts with.
/// </summary>
public class ColorStruct : MonoBehaviour
{
    public float Color_H;
    public float Color_S;
    public float Color_L = 1f;
}
