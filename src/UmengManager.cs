/*
 * Keeps its object across scene loads and forwards application pause, resume and quit events to
 * Umeng analytics.
 */
using UnityEngine;
using Umeng;
public class UmengManager : MonoBehaviour
{
	// Use this for initialization
	void Awake () 
	{
		DontDestroyOnLoad (this.transform.gameObject);
	}
	
	void OnApplicationPause (bool isPause)
	{
		if (isPause) 
		{
			Analytics.onPause ();
		} 
		else 
		{
			Analytics.onResume ();
		}
	}
	
	void OnApplicationQuit ()
	{
		Analytics.onKillProcess ();
	}
}
