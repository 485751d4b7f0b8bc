// Stand-ins for the NGUI widgets that the game's scripts use, not NGUI: plain components holding what
// the scripts set, with nothing drawn.
using UnityEngine;

public class UILabel : MonoBehaviour
{
	public string text = "";
	public Color color;
}

public class UIButton : MonoBehaviour
{
	public bool isEnabled = true;
}

public class UISlider : MonoBehaviour
{
	public float value;
}

public class UIScrollView : MonoBehaviour
{
	public float scrollWheelFactor = 0.25f;
}

public class UI2DSprite : MonoBehaviour
{
	public Sprite sprite2D;
}

public class UIEventListener : MonoBehaviour
{
	public delegate void VoidDelegate(GameObject go);

	public VoidDelegate onClick;

	public static UIEventListener Get(GameObject go)
	{
		return go.GetComponent<UIEventListener>() ?? go.AddComponent<UIEventListener>();
	}
}

public static class UICamera
{
	/// <summary>
	/// A click on a shown object fires its onClick; a disabled button takes no clicks.
	/// </summary>
	public static void Click(GameObject go)
	{
		UIButton button = go.GetComponent<UIButton>();
		UIEventListener listener = go.GetComponent<UIEventListener>();
		if (go.activeInHierarchy && (button == null || button.isEnabled) && listener != null && listener.onClick != null)
			listener.onClick(go);
	}
}

public static class NGUITools
{
	public static void SetActive(GameObject go, bool state)
	{
		go.SetActive(state);
	}
}
