/*
 * Relays a color button's name to each Color_ChangeButtonState method on this object and its
 * children.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class ColorButtonControl : MonoBehaviour {

	public void ReceiveColorChangeButton(string ButtonName)
    {
        BroadcastMessage("Color_ChangeButtonState", ButtonName);
    }
}
