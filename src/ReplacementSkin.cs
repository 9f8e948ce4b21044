/*
 * Swaps the fourth material of an object's renderer for a face expression from ReadMaterial,
 * keeping the first three; only MaterialID 3 does anything.
 */
using UnityEngine;

public class ReplacementSkin : MonoBehaviour {
    public static ReplacementSkin _ReplacementSkin = null;
    private Material[] material = new Material[4];
    private void Awake()
    {
        _ReplacementSkin = this;
    }
    public void  ReplacementFace(GameObject Obj,int  MaterialID = 0, int Id =0)
    {
        if (Obj == null)
        {
            Debug.Log("更换材质对象为空--ReplacementSkin");
            return;
        }

        Renderer renderer = Obj.GetComponent<Renderer>();
        // Needs at least three materials on the renderer and Id within FaceExpression_P; the
        // shared four-slot array is refilled on each call.
        if (MaterialID == 3)
        {
            material[0] = renderer.materials[0];
            material[1] = renderer.materials[1];
            material[2] = renderer.materials[2];
            material[3] = ReadMaterial._ReadMaterial.FaceExpression_P[Id];
            renderer.materials = material;
        }
    }
}
