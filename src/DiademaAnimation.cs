/*
 * Plays a pop-in each time the object is enabled. It scales from zero to full size after a short
 * delay, then iTween's completion callback shrinks it to 0.8 to settle.
 */
using System.Collections;
using UnityEngine;

public class DiademaAnimation : MonoBehaviour
{
    // Use this for initialization
    void Start()
    {

    }
    // Update is called once per frame
    void Update()
    {

    }
    void OnEnable()
    {
        // Resetting to zero on every enable makes the pop replay each time the object is
        // activated.
        transform.localScale = Vector3.zero;
        Hashtable LargeValue = new Hashtable();
        LargeValue.Add("scale", new Vector3(1f, 1f, 1f));
        LargeValue.Add("time", 0.2f);
        LargeValue.Add("delay", 0.1f);
        LargeValue.Add("easetype", iTween.EaseType.linear);
        LargeValue.Add("oncomplete", "OnScaleLargeOver");
        // Points the callback back at this object so that iTween invokes OnScaleLargeOver here by
        // name.
        LargeValue.Add("oncompletetarget", gameObject);
        iTween.ScaleTo(gameObject, LargeValue);
    }

    void OnScaleLargeOver()
    {
        Hashtable ShowValue = new Hashtable();
        ShowValue.Add("scale", new Vector3(0.8f, 0.8f, 0.8f));
        ShowValue.Add("time", 0.1f);
        ShowValue.Add("easetype", iTween.EaseType.linear);
        iTween.ScaleTo(gameObject, ShowValue);
    }
}
