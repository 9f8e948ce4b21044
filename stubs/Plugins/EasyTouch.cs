// Stand-in for the Easy Touch Controls joystick plugin: ETCJoystick with its press events and axes, and
// ETCInput, which answers from the joysticks' state. The host holds the stick where a touch would.
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;

public class ETCAxis
{
    public string name;
    public float axisValue;
    internal bool vertical;
}

public class ETCJoystick : MonoBehaviour
{
    internal static readonly List<ETCJoystick> joysticks = new List<ETCJoystick>();

    public UnityEvent OnPressUp = new UnityEvent();
    public UnityEvent OnPressDown = new UnityEvent();
    public UnityEvent OnDownLeft = new UnityEvent();
    public UnityEvent OnDownRight = new UnityEvent();
    public ETCAxis axisX = new ETCAxis { name = "Horizontal" };
    public ETCAxis axisY = new ETCAxis { name = "Vertical", vertical = true };

    /// <summary>Host: the touch holds the stick at x, y (each -1 to 1) for the next frame.</summary>
    public void Hold(float x, float y)
    {
        axisX.axisValue = x;
        axisY.axisValue = y;
    }

    void OnEnable() { joysticks.Add(this); }

    void OnDisable() { joysticks.Remove(this); }

    /// <summary>Each frame the stick is held, fires the press event of each direction it leans to.</summary>
    void Update()
    {
        if (axisY.axisValue > 0) OnPressUp.Invoke();
        if (axisY.axisValue < 0) OnPressDown.Invoke();
        if (axisX.axisValue < 0) OnDownLeft.Invoke();
        if (axisX.axisValue > 0) OnDownRight.Invoke();
    }

    /// <summary>The touch lets go at the end of the frame.</summary>
    void LateUpdate()
    {
        axisX.axisValue = 0;
        axisY.axisValue = 0;
    }
}

public static class ETCInput
{
    /// <summary>A vertical axis answers up and down, a horizontal one left and right.</summary>
    static bool Pressed(string axisName, bool vertical, int sign)
    {
        foreach (ETCJoystick j in ETCJoystick.joysticks)
            foreach (ETCAxis axis in new[] { j.axisX, j.axisY })
                if (axis.name == axisName && axis.vertical == vertical && axis.axisValue * sign > 0) return true;
        return false;
    }

    public static bool GetAxisPressedUp(string axisName) { return Pressed(axisName, true, 1); }
    public static bool GetAxisPressedDown(string axisName) { return Pressed(axisName, true, -1); }
    public static bool GetAxisPressedLeft(string axisName) { return Pressed(axisName, false, -1); }
    public static bool GetAxisPressedRight(string axisName) { return Pressed(axisName, false, 1); }
}
