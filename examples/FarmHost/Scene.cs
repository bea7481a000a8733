// The host's part of the scene: small builders for objects, placeholder art, prefabs, colliders and the stand-in
// of an animation clip. The farm scene itself is in FarmScene*.cs.
using System.Collections.Generic;
using UnityEngine;

public static partial class FarmScene
{
	static readonly Dictionary<string, Sprite> sprites = new Dictionary<string, Sprite>();
	public static Transform UIRoot;

	// A blank placeholder sprite.
	public static Sprite Blank(string name)
	{
		Sprite s;
		if (!sprites.TryGetValue(name, out s)) sprites[name] = s = new Sprite(name);
		return s;
	}
	public static Sprite[] Blanks(string prefix, int count)
	{
		var a = new Sprite[count];
		for (int i = 0; i < count; i++) a[i] = Blank(prefix + i);
		return a;
	}

	public static GameObject Obj(string name, Transform parent = null, float x = 0, float y = 0, float z = 0)
	{
		var go = new GameObject(name);
		if (parent != null)
		{
			go.transform.SetParent(parent, false);
			go.layer = parent.gameObject.layer;
		}
		go.transform.localPosition = new Vector3(x, y, z);
		return go;
	}
	// A world object drawn with a blank sprite.
	public static GameObject Spr(string name, Transform parent = null, float x = 0, float y = 0, float z = 0)
	{
		var go = Obj(name, parent, x, y, z);
		go.AddComponent<SpriteRenderer>().sprite = Blank(name);
		return go;
	}
	public static T Add<T>(GameObject go) where T : Component, new() { return go.AddComponent<T>(); }
	public static GameObject Box(GameObject go, float w, float h, float ox = 0, float oy = 0)
	{
		var c = go.AddComponent<BoxCollider2D>();
		c.size = new Vector2(w, h);
		c.offset = new Vector2(ox, oy);
		return go;
	}
	public static GameObject Tagged(GameObject go, string tag)
	{
		go.tag = tag;
		return go;
	}
	// An NGUI widget under the UI root, placed in screen pixels; with a size it can be clicked.
	public static GameObject Ui(string name, Transform parent, float x, float y, float w = 0, float h = 0)
	{
		var go = Obj(name, parent ?? UIRoot, x, y);
		go.layer = Engine.UILayer;
		if (w > 0) Box(go, w, h);
		return go;
	}
	public static UILabel Label(string name, Transform parent, float x, float y, string text = "")
	{
		var l = Ui(name, parent, x, y).AddComponent<UILabel>();
		l.text = text;
		return l;
	}
	public static TextMesh Text(string name, Transform parent, float x, float y)
	{
		return Obj(name, parent, x, y, -0.1f).AddComponent<TextMesh>();
	}
	// A prefab: out of the scene, only instantiated.
	public static GameObject Prefab(GameObject go)
	{
		Engine.MarkAsset(go);
		return go;
	}
	// An animator whose clips fire the given events: (parameter, value, method, delay).
	public static Animator Anim(GameObject go, params (string parameter, object value, string method, float delay)[] events)
	{
		var a = go.AddComponent<Animator>();
		foreach (var e in events) a.AddEvent(e.parameter, e.value, e.method, e.delay);
		return a;
	}
}

// Stands in for what an animation clip does to its object: ClipShow and ClipHide (named as events) move it on and
// off the screen; with a life, the clip ends by removing its object (a popup).
public class ClipStandIn : MonoBehaviour
{
	public Vector3 shown, hidden;
	public float life;
	void Start() { if (life > 0) Destroy(gameObject, life); }
	void ClipShow() { transform.localPosition = shown; }
	void ClipHide() { transform.localPosition = hidden; }
}
