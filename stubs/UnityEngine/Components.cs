// Stand-in for the Unity engine (not Unity): the built-in components the scripts use. Nothing is drawn or played:
// renderers, sprites and audio keep their values, and audio logs what it plays.
using System.Collections.Generic;

namespace UnityEngine
{
	public sealed class Sprite : Object
	{
		public Sprite(string name) { this.name = name; }
	}

	public class Renderer : Component
	{
		public string sortingLayerName = "Default";
		public int sortingOrder;
	}
	public class SpriteRenderer : Renderer
	{
		public Sprite sprite;
	}
	public class MeshRenderer : Renderer { }

	public class TextMesh : Component
	{
		public string text = "";
	}

	public class Collider2D : Behaviour
	{
		public Vector2 size = new Vector2(1, 1);
		public Vector2 offset;

		internal bool Bounds(out Vector2 min, out Vector2 max)
		{
			Vector3 s = transform.lossyScale, c = transform.position;
			float w = System.Math.Abs(size.x * s.x) / 2, h = System.Math.Abs(size.y * s.y) / 2;
			float cx = c.x + offset.x * s.x, cy = c.y + offset.y * s.y;
			min = new Vector2(cx - w, cy - h);
			max = new Vector2(cx + w, cy + h);
			return w > 0 && h > 0;
		}
		internal bool Contains(Vector2 p)
		{
			Vector2 min, max;
			return Bounds(out min, out max) && p.x >= min.x && p.x <= max.x && p.y >= min.y && p.y <= max.y;
		}
	}
	public class BoxCollider2D : Collider2D { }

	public class Animator : Behaviour
	{
		Dictionary<string, object> parameters = new Dictionary<string, object>();
		// An animation event, as a clip would fire it: when `parameter` takes `value`, `method` is sent to the object after `delay` seconds.
		public List<AnimationEventStandIn> events = new List<AnimationEventStandIn>();

		public void AddEvent(string parameter, object value, string method, float delay)
		{
			events.Add(new AnimationEventStandIn { parameter = parameter, value = value, method = method, delay = delay });
		}
		// As a transition would, an event fires only when the value changes.
		void Set(string n, object v)
		{
			object old;
			bool changed = !parameters.TryGetValue(n, out old) || !Equals(old, v);
			parameters[n] = v;
			if (!changed) return;
			// a transition leaves the old clip: its events that have not fired yet are dropped
			foreach (var e in events)
				if (e.parameter == n && Equals(e.value, old)) Engine.Unschedule(gameObject, e.method);
			if (!gameObject.activeInHierarchy) return;
			foreach (var e in events)
				if (e.parameter == n && Equals(e.value, v)) Engine.Schedule(null, gameObject, e.method, e.delay);
		}
		public void SetBool(string n, bool v) { Set(n, v); }
		public void SetInteger(string n, int v) { Set(n, v); }
		public int GetInteger(string n) { object v; return parameters.TryGetValue(n, out v) && v is int ? (int)v : 0; }
	}
	public sealed class AnimationEventStandIn
	{
		public string parameter, method;
		public object value;
		public float delay;
	}

	public sealed class AudioClip : Object
	{
		public AudioClip(string name) { this.name = name; }
	}
	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool loop, playOnAwake;
		public bool isPlaying { get; private set; }
		public void Play()
		{
			isPlaying = loop;
			Debug.Log("[audio] play " + (clip != null ? clip.name : "(none)") + " on " + name);
		}
		public void Stop()
		{
			isPlaying = false;
			Debug.Log("[audio] stop " + name);
		}
	}

	public static class Screen
	{
		public static int width = 800, height = 480;
	}

	public class Camera : Behaviour
	{
		public float orthographicSize = 5;
		public float aspect { get { return (float)Screen.width / Screen.height; } }

		public static Camera main
		{
			get
			{
				foreach (var go in Engine.objects)
					if (go.tag == "MainCamera" && go.activeInHierarchy && !go.destroyed)
					{
						var c = go.GetComponent<Camera>();
						if (c != null) return c;
					}
				return null;
			}
		}
		public Vector3 ScreenToWorldPoint(Vector3 p)
		{
			Vector3 c = transform.position;
			float h = orthographicSize * 2, w = h * aspect;
			return new Vector3(c.x + (p.x / Screen.width - 0.5f) * w, c.y + (p.y / Screen.height - 0.5f) * h, c.z + p.z);
		}
		public Vector3 WorldToScreenPoint(Vector3 p)
		{
			Vector3 c = transform.position;
			float h = orthographicSize * 2, w = h * aspect;
			return new Vector3(((p.x - c.x) / w + 0.5f) * Screen.width, ((p.y - c.y) / h + 0.5f) * Screen.height, p.z - c.z);
		}
	}
}
