/*
 * Loads every Material in the FaceExpressionMateial1 Resources folder in Start into
 * FaceExpression_P, which ReplacementSkin indexes through the static _ReadMaterial set in Awake.
 */
using UnityEngine;

public class ReadMaterial : MonoBehaviour {
    public static ReadMaterial _ReadMaterial = null;
    static Material[] FaceExpression1;
    public Material[] FaceExpression_P ;
	public Material[] FaceColor_P ;
	public Material[] Body_P ;
    // Use this for initialization
    public void Awake()
    {
        _ReadMaterial = this;
    }
	void Start () {
		FaceExpression1 = Resources.LoadAll<Material>("FaceExpressionMateial1");
		FaceExpression_P = FaceExpression1;
    }
}
