// Stand-in for the NGUI widgets that src/ uses. Not NGUI: the widgets hold their values, and a
// UIButtonMessage sends its functionName to its target when the host presses or releases its button.
using System.Collections.Generic;
using UnityEngine;

public class UILabel : MonoBehaviour
{
	public string text = string.Empty;
}

public class UISprite : MonoBehaviour
{
	public string spriteName = string.Empty;
}

public class UISlider : MonoBehaviour
{
	public float value = 1f;
}

public class UIPopupList : MonoBehaviour
{
	public List<string> items = new List<string>();
	public string value = string.Empty;
}

public class UIImageButton : MonoBehaviour
{
	public string normalSprite = string.Empty;
	public string hoverSprite = string.Empty;
}

/// <summary> Every root that is enabled is in list. </summary>
public class UIRoot : MonoBehaviour
{
	public static List<UIRoot> list = new List<UIRoot>();
	void OnEnable() { list.Add(this); }
	void OnDisable() { list.Remove(this); }
}

public class UIButtonMessage : MonoBehaviour
{
	public enum Trigger { OnClick, OnPress, OnRelease }

	public GameObject target;
	public string functionName;
	public Trigger trigger = Trigger.OnClick;

	static readonly List<KeyValuePair<string, bool>> presses = new List<KeyValuePair<string, bool>>();

	/// <summary> The host presses (true) or releases (false) the button: in the next frame, once its touches are read, every live object of that name that can be seen (not at zero scale) gets OnPress. </summary>
	public static void Press(string buttonName, bool pressed) { presses.Add(new KeyValuePair<string, bool>(buttonName, pressed)); }

	internal static void SendPresses()
	{
		KeyValuePair<string, bool>[] list = presses.ToArray();
		presses.Clear();
		foreach (KeyValuePair<string, bool> p in list)
			foreach (GameObject g in Host.Objects)
				if (g.name == p.Key && g.transform.lossyScale.x != 0 && g.transform.lossyScale.y != 0) g.SendMessage("OnPress", p.Value);
	}
	internal static void Reset() { presses.Clear(); }

	void OnPress(bool isPressed)
	{
		if (enabled && (isPressed ? trigger == Trigger.OnPress : trigger == Trigger.OnRelease)) Send();
	}

	void Send()
	{
		if (string.IsNullOrEmpty(functionName)) return;
		GameObject to = target != null ? target : gameObject;
		to.SendMessage(functionName, gameObject);
	}
}
