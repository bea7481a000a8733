// The host program's loop: runs frames and turns typed commands into the mouse, key, touch and platform messages
// that Unity would deliver to the scene FarmScene builds.
using System;
using System.Globalization;
using System.Text;
using System.Threading;
using UnityEngine;

public class Host
{
	public const float FrameTime = 1f / 30f;
	// Real time: wait sleeps between frames, so the game's clock (DateTime.UtcNow) moves as well.
	public bool RealTime = true;

	public static string Help =
		"commands: click|press TARGET, drag TARGET [steps], release, key KEYCODE, wait SECONDS, frames N,\n" +
		"  pinch AMOUNT, pause, resume, send OBJECT METHOD [ARG], type TEXT, show, tree NAME, scene NAME, help, quit\n" +
		"  TARGET is an object's name (or Parent/Child path) or a world point \"x y\"";

	public Host(string scene)
	{
		Engine.LevelLoader = FarmScene.Load;
		FarmScene.Load(scene);
		Frames(2);
	}

	public void Frames(int n)
	{
		for (int i = 0; i < n; i++) Engine.Frame(FrameTime);
	}

	public void Wait(float seconds)
	{
		int n = Math.Max(1, (int)(seconds / FrameTime));
		for (int i = 0; i < n; i++)
		{
			Engine.Frame(FrameTime);
			if (RealTime) Thread.Sleep((int)(FrameTime * 1000));
		}
	}

	// An object by name or Parent/Child path, the active one first; NAME#k is the k-th active one of that name.
	static GameObject Named(string name)
	{
		int k = 0, hash = name.LastIndexOf('#');
		if (hash > 0 && int.TryParse(name.Substring(hash + 1), out k)) name = name.Substring(0, hash);
		string[] parts = name.Split('/');
		GameObject found = null;
		foreach (var go in Engine.Objects)
		{
			if (go.name != parts[parts.Length - 1]) continue;
			Transform t = go.transform;
			bool ok = true;
			for (int i = parts.Length - 2; i >= 0 && ok; i--) ok = (t = t.parent) != null && t.name == parts[i];
			if (!ok) continue;
			if (go.activeInHierarchy && k-- == 0) return go;
			found = found ?? go;
		}
		return found;
	}

	// Where a target is on the screen, and what is hit there: the world object and the NGUI widget.
	bool Target(string[] a, int at, out Vector3 screen, out GameObject world, out GameObject ui)
	{
		world = ui = null;
		screen = Vector3.zero;
		float x, y;
		if (a.Length > at + 1 && float.TryParse(a[at], NumberStyles.Float, CultureInfo.InvariantCulture, out x)
			&& float.TryParse(a[at + 1], NumberStyles.Float, CultureInfo.InvariantCulture, out y))
		{
			screen = Camera.main.WorldToScreenPoint(new Vector3(x, y, 0));
			world = Engine.Hit(screen, false);
		}
		else
		{
			string name = string.Join(" ", a, at, a.Length - at);
			GameObject go = Named(name);
			if (go == null) { Console.WriteLine("no object " + name); return false; }
			screen = go.layer == Engine.UILayer ? go.transform.position : Camera.main.WorldToScreenPoint(go.transform.position);
			if (OffScreen(screen)) { Console.WriteLine(name + " is off the screen"); return false; }
			if (go.layer == Engine.UILayer) { ui = go; return true; }
			world = go;
		}
		ui = Engine.Hit(screen, true);
		return true;
	}

	// Runs one command; returns false on quit.
	public bool Run(string line)
	{
		string[] a = line.Trim().Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
		if (a.Length == 0 || a[0].StartsWith("#")) return true;
		Vector3 screen;
		GameObject world, ui;
		switch (a[0])
		{
			case "quit": return false;
			case "help": Console.WriteLine(Help); break;
			case "press":
			case "click":
				if (!Target(a, 1, out screen, out world, out ui)) break;
				Engine.Press(screen, world, ui);
				Frames(1);
				if (a[0] == "click") { Engine.Release(); Frames(2); }
				break;
			case "drag":
				if (!Target(a, 1, out screen, out world, out ui)) break;
				Vector3 from = Input.mousePosition;
				for (int i = 1; i <= 10; i++)
				{
					Engine.MoveTo(from + (screen - from) * (i / 10f));
					Frames(1);
				}
				Frames(2);
				break;
			case "release": Engine.Release(); Frames(2); break;
			case "key":
				Engine.PressKey((KeyCode)Enum.Parse(typeof(KeyCode), a[1], true));
				Frames(2);
				break;
			case "wait": Wait(float.Parse(a[1], CultureInfo.InvariantCulture)); break;
			case "frames": Frames(int.Parse(a[1])); break;
			case "pinch":
				// two fingers 400 px apart move AMOUNT px apart (negative: together)
				float amount = Math.Max(-390, float.Parse(a[1], CultureInfo.InvariantCulture)) / 2;
				var t0 = new Touch { fingerId = 0, position = new Vector2(200 - amount, 240), deltaPosition = new Vector2(-amount, 0), phase = TouchPhase.Moved };
				var t1 = new Touch { fingerId = 1, position = new Vector2(600 + amount, 240), deltaPosition = new Vector2(amount, 0), phase = TouchPhase.Moved };
				Engine.SetTouches(t0, t1);
				Frames(1);
				// the fingers lift: one frame with both touches ended
				t0.phase = t1.phase = TouchPhase.Ended;
				t0.deltaPosition = t1.deltaPosition = Vector2.zero;
				Engine.SetTouches(t0, t1);
				Frames(1);
				Engine.SetTouches();
				Frames(1);
				break;
			case "pause": Engine.Broadcast("OnApplicationPause", true); Frames(1); break;
			case "resume": Engine.Broadcast("OnApplicationPause", false); Frames(1); break;
			case "send":
				GameObject target = Named(a[1]);
				if (target == null) { Console.WriteLine("no object " + a[1]); break; }
				if (a.Length > 3) target.SendMessage(a[2], string.Join(" ", a, 3, a.Length - 3));
				else target.SendMessage(a[2]);
				Frames(2);
				break;
			case "type":
				foreach (var go in Engine.Objects)
					if (go.activeInHierarchy && go.GetComponent<UIInput>() != null)
					{
						go.GetComponent<UIInput>().value = string.Join(" ", a, 1, a.Length - 1);
						break;
					}
				break;
			case "show": Console.Write(Show()); break;
			case "tree":
				GameObject root = Named(string.Join(" ", a, 1, a.Length - 1));
				if (root != null) Console.Write(Tree(root.transform, ""));
				break;
			case "scene": Application.LoadLevel(a[1]); Frames(2); break;
			default: Console.WriteLine("unknown command; " + Help); break;
		}
		return true;
	}

	static bool OffScreen(Vector3 p)
	{
		return p.x < 0 || p.y < 0 || p.x > Screen.width || p.y > Screen.height;
	}

	// An object and its children, with what is hidden.
	public static string Tree(Transform t, string indent)
	{
		var sb = new StringBuilder(indent + t.name + (t.gameObject.activeSelf ? "" : " (hidden)") + "\n");
		foreach (Transform c in t) sb.Append(Tree(c, indent + "  "));
		return sb.ToString();
	}

	// What the screen would show: the texts of active labels on the screen and of world texts in the camera's view.
	public static string Show()
	{
		var sb = new StringBuilder();
		Camera cam = Camera.main;
		if (cam != null) sb.AppendLine("Camera: " + cam.transform.position + " size " + cam.orthographicSize.ToString("0.00"));
		foreach (var go in Engine.Objects)
		{
			if (!go.activeInHierarchy) continue;
			string text = go.GetComponent<UILabel>()?.text ?? go.GetComponent<TextMesh>()?.text;
			if (string.IsNullOrEmpty(text)) continue;
			Vector3 p = go.layer == Engine.UILayer || cam == null ? go.transform.position : cam.WorldToScreenPoint(go.transform.position);
			if (OffScreen(p)) continue;
			string path = go.name;
			for (Transform t = go.transform.parent; t != null && t != FarmScene.UIRoot; t = t.parent) path = t.name + "/" + path;
			sb.AppendLine(path + ": " + text);
		}
		return sb.ToString();
	}
}
