// Stand-in for the Unity engine (not Unity): the player loop. The host builds a scene, then calls Frame();
// Awake, Start, Update, coroutines, Invoke, 2D triggers, mouse and NGUI pointer messages and Destroy run here
// as Unity runs them, the messages found by reflection. An exception in one callback is logged and the frame goes on.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		internal static List<GameObject> objects = new List<GameObject>();
		static List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
		static List<Coroutine> coroutines = new List<Coroutine>();
		static List<Scheduled> scheduled = new List<Scheduled>();
		static List<Object> toDestroy = new List<Object>();
		static Dictionary<(Collider2D, Collider2D), bool> touching = new Dictionary<(Collider2D, Collider2D), bool>();
		static Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
		static GameObject pressWorld, pressUi;
		static bool pendingDown, pendingUp;
		static Vector2 pendingDelta;
		static float dragDistance;
		static string pendingLevel;

		// While true (the host building a scene), Awake waits for EndLoading.
		public static bool Loading;
		public static Action<string> LogSink = Console.WriteLine;
		public static List<string> LogLines = new List<string>();
		// Called with the level name that Application.LoadLevel asked for, after the old scene is cleared.
		public static Action<string> LevelLoader;
		// The layer whose colliders are NGUI widgets: hit in screen pixels, sent OnClick/OnDrag.
		public const int UILayer = 5;

		sealed class Scheduled
		{
			public MonoBehaviour behaviour;
			public GameObject target;
			public Object destroy;
			public string method;
			public float at;
		}

		public static void Log(string line)
		{
			LogLines.Add(line);
			LogSink?.Invoke(line);
		}

		public static void Reset()
		{
			foreach (var go in objects.ToArray()) go.destroyed = true;
			objects.Clear(); behaviours.Clear(); coroutines.Clear(); scheduled.Clear(); toDestroy.Clear(); touching.Clear();
			LogLines.Clear();
			Loading = false; pendingLevel = null; LevelLoader = null;
			pressWorld = pressUi = null; pendingDown = pendingUp = false; dragDistance = 0; pendingDelta = Vector2.zero;
			Time.time = 0; Time.deltaTime = 0;
			Input.keysDown.Clear(); Input.touchList = new Touch[0]; Input.mouseHeld = false;
		}

		internal static void Register(GameObject go) { objects.Add(go); }

		internal static void Added(Component c)
		{
			var b = c as MonoBehaviour;
			if (b == null) return;
			behaviours.Add(b);
			if (!Loading && c.gameObject.activeInHierarchy) Awaken(b);
		}

		static void Awaken(MonoBehaviour b)
		{
			if (b.awoken) return;
			b.awoken = true;
			Call(b, "Awake", null);
		}

		internal static void AwakeTree(GameObject go)
		{
			if (Loading || !go.activeInHierarchy) return;
			foreach (var c in go.components.ToArray())
				if (c is MonoBehaviour && !((MonoBehaviour)c).awoken && go.activeInHierarchy) Awaken((MonoBehaviour)c);
			foreach (var t in go.transform.children.ToArray())
				if (t.gameObject.activeSelf) AwakeTree(t.gameObject);
		}

		public static void EndLoading()
		{
			Loading = false;
			foreach (var go in objects.ToArray())
				if (go.activeInHierarchy)
					foreach (var c in go.components.ToArray())
						if (c is MonoBehaviour && go.activeInHierarchy) Awaken((MonoBehaviour)c);
		}

		// A prefab: kept as an asset, out of the scene (never awake, updated, hit or touched), only instantiated.
		public static void MarkAsset(GameObject go)
		{
			go.isAsset = true;
			objects.Remove(go);
			foreach (var c in go.components) if (c is MonoBehaviour) behaviours.Remove((MonoBehaviour)c);
			foreach (var t in go.transform.children) MarkAsset(t.gameObject);
		}

		public static IEnumerable<GameObject> Objects { get { return objects.ToArray(); } }

		// ---- messages ----
		// The method a message calls: instance or static, the overload taking the message's argument first.
		static MethodInfo Method(Type type, string name, int args)
		{
			MethodInfo m;
			if (methods.TryGetValue((type, name + args), out m)) return m;
			for (Type t = type; t != null && t != typeof(MonoBehaviour); t = t.BaseType)
				foreach (var mi in t.GetMethods(BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					int n = mi.GetParameters().Length;
					if (mi.Name != name || n > 1 || (n != args && m != null)) continue;
					m = mi;
					if (n == args) goto found;
				}
			found:
			methods[(type, name + args)] = m;
			return m;
		}

		static object Call(MonoBehaviour b, string name, object[] args)
		{
			MethodInfo m = Method(b.GetType(), name, args == null ? 0 : 1);
			if (m == null) return null;
			try
			{
				object r = m.Invoke(m.IsStatic ? null : b, m.GetParameters().Length == 0 ? null : args ?? new object[] { null });
				if (r is IEnumerator) StartCoroutine(b, (IEnumerator)r);
				return r;
			}
			catch (TargetInvocationException e)
			{
				LogException(b.GetType().Name + "." + name, e.InnerException);
			}
			return null;
		}

		static void LogException(string where, Exception e)
		{
			string top = e.StackTrace == null ? "" : e.StackTrace.Split('\n')[0].Trim();
			Log("[exception] " + where + ": " + e.GetType().Name + ": " + e.Message + " " + top);
		}

		internal static void Send(GameObject go, string method, object value, bool hasValue)
		{
			if (go == null || !go.activeInHierarchy) return;
			foreach (var c in go.components.ToArray())
				if (c is MonoBehaviour && !c.destroyed) Call((MonoBehaviour)c, method, hasValue ? new[] { value } : null);
		}

		public static void Broadcast(string method, object value)
		{
			foreach (var go in objects.ToArray()) if (go.activeInHierarchy) Send(go, method, value, true);
		}

		// ---- coroutines and Invoke ----
		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
		{
			var co = new Coroutine { owner = owner };
			co.stack.Push(routine);
			Step(co);
			if (!co.done) coroutines.Add(co);
			return co;
		}

		static void Step(Coroutine co)
		{
			co.www = null; co.waitFor = null; co.waitUntil = 0;
			while (co.stack.Count > 0)
			{
				IEnumerator top = co.stack.Peek();
				bool more;
				try { more = top.MoveNext(); }
				catch (Exception e)
				{
					LogException(co.owner.GetType().Name + " coroutine", e);
					co.done = true;
					return;
				}
				if (!more) { co.stack.Pop(); continue; }
				object y = top.Current;
				if (y is IEnumerator) { co.stack.Push((IEnumerator)y); continue; }
				if (y is WaitForSeconds) co.waitUntil = Time.time + ((WaitForSeconds)y).seconds;
				else if (y is WWW) co.www = (WWW)y;
				else if (y is Coroutine) co.waitFor = (Coroutine)y;
				return;
			}
			co.done = true;
		}

		static void RunCoroutines()
		{
			foreach (var co in coroutines.ToArray())
			{
				if (co.done) continue;
				if (co.owner.destroyed || !co.owner.gameObject.activeInHierarchy) { co.done = true; continue; }
				if (co.www != null && !co.www.isDone) continue;
				if (co.waitFor != null && !co.waitFor.done) continue;
				if (co.waitUntil > Time.time) continue;
				Step(co);
			}
			coroutines.RemoveAll(c => c.done);
		}

		internal static void Schedule(MonoBehaviour b, GameObject target, string method, float delay)
		{
			scheduled.Add(new Scheduled { behaviour = b, target = target, method = method, at = Time.time + delay });
		}

		internal static void Unschedule(GameObject target, string method)
		{
			scheduled.RemoveAll(s => s.behaviour == null && s.target == target && s.method == method);
		}

		static void RunScheduled()
		{
			foreach (var s in scheduled.ToArray())
			{
				if (s.at > Time.time) continue;
				scheduled.Remove(s);
				if (s.destroy != null) { if (!toDestroy.Contains(s.destroy)) toDestroy.Add(s.destroy); }
				else if (s.behaviour != null) { if (!s.behaviour.destroyed) Call(s.behaviour, s.method, null); }
				else if (s.target != null && !s.target.destroyed) Send(s.target, s.method, null, false);
			}
		}

		// ---- Instantiate and Destroy ----
		internal static Object Clone(Object original, Vector3? position, Quaternion? rotation, Transform parent)
		{
			GameObject src = original as GameObject ?? ((Component)original).gameObject;
			var map = new Dictionary<Object, Object>();
			bool wasLoading = Loading;
			Loading = true;
			GameObject copy = CopyTree(src, map);
			copy.name = src.name + "(Clone)";
			foreach (var pair in map)
				if (pair.Key is Component && !(pair.Key is Transform)) CopyFields((Component)pair.Key, (Component)pair.Value, map);
			if (parent != null) copy.transform.SetParent(parent, false);
			if (position.HasValue) copy.transform.position = position.Value;
			if (rotation.HasValue) copy.transform.localRotation = rotation.Value;
			Loading = wasLoading;
			AwakeTree(copy);
			return original is GameObject ? copy : map[original];
		}

		static GameObject CopyTree(GameObject src, Dictionary<Object, Object> map)
		{
			var go = new GameObject(src.name) { tag = src.tag, layer = src.layer };
			go.activeSelfValue = src.activeSelfValue;
			map[src] = go;
			map[src.transform] = go.transform;
			go.transform.localPosition = src.transform.localPosition;
			go.transform.localScale = src.transform.localScale;
			go.transform.localRotation = src.transform.localRotation;
			foreach (var c in src.components)
			{
				if (c is Transform || c.destroyed) continue;
				var n = (Component)Activator.CreateInstance(c.GetType(), true);
				go.Attach(n);
				Added(n);
				map[c] = n;
			}
			foreach (var t in src.transform.children)
			{
				GameObject child = CopyTree(t.gameObject, map);
				child.transform.parentTransform = go.transform;
				go.transform.children.Add(child.transform);
			}
			return go;
		}

		static bool IsEngineType(Type t)
		{
			return t.Assembly == typeof(Engine).Assembly || t.Assembly.GetName().Name == "NGUI";
		}

		static void CopyFields(Component src, Component dst, Dictionary<Object, Object> map)
		{
			// For script types, only public, writable fields without NonSerialized are copied, so
			// a private SerializeField field keeps its default in the clone, unlike Unity. A field
			// holding a plain class instance is shared with the original, where Unity's serializer
			// gives the clone its own copy of a Serializable class. Engine and NGUI types copy
			// every non-delegate field.
			for (Type t = src.GetType(); t != typeof(Component) && t != typeof(MonoBehaviour); t = t.BaseType)
			{
				bool engine = IsEngineType(t);
				foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if (typeof(Delegate).IsAssignableFrom(f.FieldType)) continue;
					bool serialized = engine || (f.IsPublic && !f.IsInitOnly && !f.IsDefined(typeof(NonSerializedAttribute), false));
					if (!serialized || (!engine && typeof(IDictionary).IsAssignableFrom(f.FieldType))) continue;
					f.SetValue(dst, Remap(f.GetValue(src), map));
				}
			}
		}

		static object Remap(object v, Dictionary<Object, Object> map)
		{
			if (v == null) return null;
			if (v is Object)
			{
				Object o;
				return map.TryGetValue((Object)v, out o) ? o : v;
			}
			if (v is Array)
			{
				var a = (Array)v;
				var n = Array.CreateInstance(a.GetType().GetElementType(), a.Length);
				for (int i = 0; i < a.Length; i++) n.SetValue(Remap(a.GetValue(i), map), i);
				return n;
			}
			if (v is IList && v.GetType().IsGenericType)
			{
				var n = (IList)Activator.CreateInstance(v.GetType());
				foreach (var e in (IList)v) n.Add(Remap(e, map));
				return n;
			}
			if (v is IDictionary)
			{
				var n = (IDictionary)Activator.CreateInstance(v.GetType());
				foreach (DictionaryEntry e in (IDictionary)v) n[e.Key] = e.Value;
				return n;
			}
			return v;
		}

		internal static void Destroy(Object obj, float delay)
		{
			if (ReferenceEquals(obj, null)) return;
			if (delay > 0) scheduled.Add(new Scheduled { destroy = obj, at = Time.time + delay });
			else if (!toDestroy.Contains(obj)) toDestroy.Add(obj);
		}

		static void DestroyNow(Object obj)
		{
			if (obj.destroyed) return;
			var go = obj as GameObject;
			if (go == null)
			{
				var c = (Component)obj;
				c.gameObject.components.Remove(c);
				c.destroyed = true;
				if (c is MonoBehaviour) behaviours.Remove((MonoBehaviour)c);
				return;
			}
			foreach (var t in go.transform.children.ToArray()) DestroyNow(t.gameObject);
			foreach (var c in go.components)
			{
				c.destroyed = true;
				if (c is MonoBehaviour) behaviours.Remove((MonoBehaviour)c);
			}
			go.destroyed = true;
			if (go.transform.parentTransform != null) go.transform.parentTransform.children.Remove(go.transform);
			go.transform.parentTransform = null;
			objects.Remove(go);
		}

		internal static void LoadLevel(string name)
		{
			Log("[scene] LoadLevel " + name);
			pendingLevel = name;
		}

		// ---- the host's input ----
		public static void Press(Vector3 screen, GameObject world, GameObject ui)
		{
			Input.mousePosition = screen;
			Input.mouseHeld = true;
			pressWorld = world; pressUi = ui;
			pendingDown = true; pendingUp = false;
			pendingDelta = Vector2.zero; dragDistance = 0;
		}
		public static void MoveTo(Vector3 screen)
		{
			Vector2 d = (Vector2)(screen - Input.mousePosition);
			pendingDelta += d;
			dragDistance += d.magnitude;
			Input.mousePosition = screen;
		}
		public static void Release() { pendingUp = true; }
		public static void PressKey(KeyCode key) { Input.keysDown.Add(key); }
		public static void SetTouches(params Touch[] touches) { Input.touchList = touches; }

		// The front collider (lowest z) under a screen point: world objects through Camera.main, NGUI widgets in pixels.
		public static GameObject Hit(Vector3 screen, bool ui)
		{
			Camera cam = Camera.main;
			Vector2 p = ui || cam == null ? (Vector2)screen : (Vector2)cam.ScreenToWorldPoint(screen);
			GameObject best = null;
			foreach (var go in objects)
			{
				if ((go.layer == UILayer) != ui || !go.activeInHierarchy) continue;
				var col = go.GetComponent<Collider2D>();
				if (col == null || !col.enabled || !col.Contains(p)) continue;
				if (best == null || go.transform.position.z <= best.transform.position.z) best = go;
			}
			return best;
		}

		static void RunPointer()
		{
			// World objects only get OnMouseDown, OnMouseDrag and OnMouseUp here; Unity also sends
			// OnMouseEnter, OnMouseOver, OnMouseExit and OnMouseUpAsButton, which this loop never
			// sends.
			if (pendingDown)
			{
				pendingDown = false;
				Send(pressWorld, "OnMouseDown", null, false);
				if (pressUi != pressWorld) Send(pressUi, "OnMouseDown", null, false);
			}
			else if (Input.mouseHeld && !pendingUp)
			{
				Send(pressWorld, "OnMouseDrag", null, false);
				if (pressUi != pressWorld) Send(pressUi, "OnMouseDrag", null, false);
			}
			if (pendingDelta != Vector2.zero)
			{
				Send(pressUi, "OnDrag", pendingDelta, true);
				pendingDelta = Vector2.zero;
			}
			if (pendingUp)
			{
				pendingUp = false;
				Input.mouseHeld = false;
				Send(pressWorld, "OnMouseUp", null, false);
				if (pressUi != pressWorld) Send(pressUi, "OnMouseUp", null, false);
				if (dragDistance < 10) Send(pressUi, "OnClick", null, false);
				pressWorld = pressUi = null;
			}
		}

		// ---- 2D triggers ----
		static void RunTriggers()
		{
			// Overlapping axis-aligned bounds give OnTriggerStay2D each frame and OnTriggerExit2D
			// once they part, with no Rigidbody2D or isTrigger check; no OnTriggerEnter2D is ever
			// sent, unlike Unity, which sends it on the first frame of contact.
			var cols = new List<Collider2D>();
			foreach (var go in objects)
				if (go.layer != UILayer && go.activeInHierarchy)
					foreach (var c in go.components)
						if (c is Collider2D && ((Collider2D)c).enabled) cols.Add((Collider2D)c);
			var now = new Dictionary<(Collider2D, Collider2D), bool>();
			var boxes = new (Vector2 min, Vector2 max)[cols.Count];
			for (int i = 0; i < cols.Count; i++) cols[i].Bounds(out boxes[i].min, out boxes[i].max);
			for (int i = 0; i < cols.Count; i++)
				for (int j = i + 1; j < cols.Count; j++)
				{
					// colliders of one body (one root object) do not touch each other
					if (cols[i].transform.root == cols[j].transform.root) continue;
					var a = boxes[i]; var b = boxes[j];
					if (a.min.x < b.max.x && b.min.x < a.max.x && a.min.y < b.max.y && b.min.y < a.max.y)
						now[(cols[i], cols[j])] = true;
				}
			foreach (var pair in now.Keys)
			{
				if (pair.Item1.destroyed || pair.Item2.destroyed) continue;
				Send(pair.Item1.gameObject, "OnTriggerStay2D", pair.Item2, true);
				if (pair.Item1.destroyed || pair.Item2.destroyed) continue;
				Send(pair.Item2.gameObject, "OnTriggerStay2D", pair.Item1, true);
			}
			// parted, or one side destroyed or deactivated
			foreach (var pair in touching.Keys)
			{
				if (now.ContainsKey(pair)) continue;
				Send(pair.Item1.gameObject, "OnTriggerExit2D", pair.Item2, true);
				Send(pair.Item2.gameObject, "OnTriggerExit2D", pair.Item1, true);
			}
			touching = now;
		}

		// ---- the frame ----
		public static void Frame(float deltaTime)
		{
			// The loop never calls FixedUpdate, LateUpdate, OnEnable, OnDisable or OnDestroy, all
			// of which Unity calls; destroys happen only after Update, coroutines and Invoke, and
			// a requested level loads at the end of the frame once every unkept root has been
			// destroyed.
			Time.deltaTime = deltaTime;
			Time.time += deltaTime;
			// Start, also of what other Starts create, before the first physics and Update
			for (bool any = true; any; )
			{
				any = false;
				foreach (var b in behaviours.ToArray())
					if (b.awoken && !b.started && b.enabled && !b.destroyed && b.gameObject.activeInHierarchy)
					{
						b.started = any = true;
						Call(b, "Start", null);
					}
			}
			RunTriggers();
			RunPointer();
			foreach (var b in behaviours.ToArray())
				if (b.started && b.enabled && !b.destroyed && b.gameObject.activeInHierarchy) Call(b, "Update", null);
			RunCoroutines();
			RunScheduled();
			foreach (var o in toDestroy.ToArray()) DestroyNow(o);
			toDestroy.Clear();
			Input.keysDown.Clear();
			if (pendingLevel != null)
			{
				string level = pendingLevel;
				pendingLevel = null;
				foreach (var go in objects.ToArray())
					if (go.transform.parent == null && !go.keep) DestroyNow(go);
				if (LevelLoader != null) LevelLoader(level);
			}
		}
	}
}
