// Stand-in for NGUI (not NGUI): the widgets the scripts use, keeping their values; UIGrid lays its children out in cells,
// TweenPosition moves an object over time, UIEventListener hands OnClick to a delegate.
using System.Collections.Generic;
using UnityEngine;

public class UILabel : MonoBehaviour
{
	public string text = "";
}

public class UI2DSprite : MonoBehaviour
{
	public Sprite sprite2D;
}

public class UIScrollBar : MonoBehaviour
{
	/// <summary>
	/// In this stub it only stores the number. In NGUI, setting value also moves the bar and
	/// notifies listeners.
	/// </summary>
	public float value;
}

public class UIGrid : MonoBehaviour
{
	public float cellWidth = 200f, cellHeight = 200f;
	public int maxPerLine;
	public bool vertical;

	public List<Transform> GetChildList()
	{
		var list = new List<Transform>();
		foreach (Transform t in transform) if (t.gameObject.activeSelf) list.Add(t);
		return list;
	}

	public void Reposition()
	{
		int i = 0;
		foreach (Transform t in GetChildList())
		{
			int line = maxPerLine > 0 ? i / maxPerLine : 0, cell = maxPerLine > 0 ? i % maxPerLine : i;
			t.localPosition = vertical ? new Vector3(line * cellWidth, -cell * cellHeight, 0) : new Vector3(cell * cellWidth, -line * cellHeight, 0);
			i++;
		}
	}
}

public static class NGUITools
{
	public static GameObject AddChild(GameObject parent, GameObject prefab)
	{
		var go = (GameObject)Object.Instantiate(prefab);
		go.transform.SetParent(parent.transform, false);
		go.transform.localPosition = Vector3.zero;
		go.transform.localScale = Vector3.one;
		go.layer = parent.layer;
		return go;
	}

	// Detaches at once, then destroys at the end of the frame.
	public static void Destroy(Object obj)
	{
		var go = obj as GameObject;
		if (go != null) go.transform.SetParent(null, false);
		Object.Destroy(obj);
	}
}

public class UIEventListener : MonoBehaviour
{
	public delegate void VoidDelegate(GameObject go);
	public VoidDelegate onClick;

	public static UIEventListener Get(GameObject go)
	{
		return go.GetComponent<UIEventListener>() ?? go.AddComponent<UIEventListener>();
	}

	void OnClick()
	{
		if (onClick != null) onClick(gameObject);
	}
}

public class TweenPosition : MonoBehaviour
{
	public Vector3 from, to;
	public float duration, elapsed;

	public static TweenPosition Begin(GameObject go, float duration, Vector3 pos)
	{
		var tw = go.GetComponent<TweenPosition>() ?? go.AddComponent<TweenPosition>();
		tw.from = go.transform.localPosition;
		tw.to = pos;
		tw.duration = duration;
		tw.elapsed = 0;
		tw.enabled = true;
		return tw;
	}

	void Update()
	{
		elapsed += Time.deltaTime;
		transform.localPosition = Vector3.Lerp(from, to, duration <= 0 ? 1 : elapsed / duration);
		if (elapsed >= duration) enabled = false;
	}
}

// Holds what the user typed; the host types into it.
public class UIInput : MonoBehaviour
{
	public string value = "";
}
