// Stand-in for the iTween tweening plugin: ScaleTo, RotateTo and ValueTo with the Hashtable keys the
// game passes (scale, rotation, islocal, from, to, time, delay, easetype, oncomplete(target),
// onupdate(target), onupdateparams, ignoretimescale). Each tween is an iTween component on its object
// that advances in the player loop; callbacks go by SendMessage to their target object.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
    /// <summary>Linear is the only easing the game uses.</summary>
    public enum EaseType { linear }

    enum Kind { Scale, Rotate, Value }

    Kind kind;
    Hashtable args;
    float duration = 1f, wait, elapsed;
    bool begun;
    Vector3 fromScale, toScale;
    Quaternion fromRotation, toRotation;
    float fromValue, toValue;

    public static void ScaleTo(GameObject target, Hashtable args) { Launch(target, Kind.Scale, args); }

    public static void RotateTo(GameObject target, Hashtable args) { Launch(target, Kind.Rotate, args); }

    /// <summary>Sends each step's value from "from" to "to" to the onupdate method.</summary>
    public static void ValueTo(GameObject target, Hashtable args) { Launch(target, Kind.Value, args); }

    static void Launch(GameObject target, Kind kind, Hashtable args)
    {
        iTween tween = target.AddComponent<iTween>();
        tween.kind = kind;
        tween.args = args;
        if (args.Contains("time")) tween.duration = Convert.ToSingle(args["time"]);
        if (args.Contains("delay")) tween.wait = Convert.ToSingle(args["delay"]);
    }

    bool Local { get { return args.Contains("islocal") && (bool)args["islocal"]; } }

    void Begin()
    {
        begun = true;
        switch (kind)
        {
            case Kind.Scale:
                fromScale = transform.localScale;
                toScale = (Vector3)args["scale"];
                break;
            case Kind.Rotate:
                fromRotation = Local ? transform.localRotation : transform.rotation;
                toRotation = Quaternion.Euler((Vector3)args["rotation"]);
                break;
            default:
                fromValue = Convert.ToSingle(args["from"]);
                toValue = Convert.ToSingle(args["to"]);
                break;
        }
    }

    void Update()
    {
        if (wait > 0)
        {
            wait -= Time.deltaTime;
            return;
        }
        if (!begun) Begin();
        elapsed += Time.deltaTime;
        float t = duration <= 0 ? 1f : Mathf.Clamp01(elapsed / duration);
        switch (kind)
        {
            case Kind.Scale:
                transform.localScale = Vector3.Lerp(fromScale, toScale, t);
                break;
            case Kind.Rotate:
                if (Local) transform.localRotation = Quaternion.Lerp(fromRotation, toRotation, t);
                else transform.rotation = Quaternion.Lerp(fromRotation, toRotation, t);
                break;
            default:
                Callback("onupdate", fromValue + (toValue - fromValue) * t);
                break;
        }
        if (t < 1f) return;
        Destroy(this);
        Callback("oncomplete", args["oncompleteparams"]);
    }

    void Callback(string key, object value)
    {
        string method = args[key] as string;
        if (method == null) return;
        GameObject target = args[key + "target"] as GameObject ?? gameObject;
        target.SendMessage(method, value);
    }
}
