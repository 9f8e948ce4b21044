using UnityEngine;

/// <summary>
/// 角色颜色与表情
/// </summary>
public class ReadColor
{
    /// <summary>
    /// A random face expression among ReadMaterial's face materials.
    /// </summary>
    public static int RandomFaceIndex
    {
        get { return Random.Range(0, ReadMaterial._ReadMaterial.FaceExpression_P.Length); }
    }

    /// <summary>
    /// Colours material slot 0 (inner face), 1 (body) or 2 (outer face) of the renderer in the object or
    /// its children, shown or not.
    /// </summary>
    public static void SwitchColor(GameObject Obj, int MaterialID, ColorStruct color)
    {
        Renderer renderer = Obj.GetComponentInChildren<Renderer>(true);
        renderer.materials[MaterialID].color = Color.HSVToRGB(color.Color_H, color.Color_S, color.Color_L);
    }
}
