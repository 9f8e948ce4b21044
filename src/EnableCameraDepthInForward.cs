// Forces the main camera to generate a depth map.
using UnityEngine;

[RequireComponent(typeof(Camera))]
public class EnableCameraDepthInForward :MonoBehaviour 
{
	/// <summary>
	/// Depth is enabled only when no depth mode is set. Any existing mode is left as it is.
	/// </summary>
	void Start()
	{
		Set ();
	}
    void Set()
    {
        if (GetComponent<Camera>().depthTextureMode == DepthTextureMode.None)
        {
            GetComponent<Camera>().depthTextureMode |= DepthTextureMode.Depth;
        }
    }
}
