// Stand-in for the Unity engine (not Unity): input fed by the host, the application and platform calls (logged),
// PlayerPrefs kept in a file, WWW doing real HTTP, and Android classes that are never reached off Android.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using System.Text.Json;

namespace UnityEngine
{
	public enum KeyCode { Space, Escape }
	public enum TouchPhase { Moved, Ended, Canceled }
	public enum RuntimePlatform { LinuxPlayer, Android }

	public struct Touch
	{
		public int fingerId;
		public Vector2 position;
		public Vector2 deltaPosition;
		public TouchPhase phase;
	}

	public static class Input
	{
		public static Vector3 mousePosition;
		internal static HashSet<KeyCode> keysDown = new HashSet<KeyCode>();
		internal static Touch[] touchList = new Touch[0];
		internal static bool mouseHeld;

		public static bool GetKeyDown(KeyCode key) { return keysDown.Contains(key); }
		public static int touchCount { get { return touchList.Length; } }
		public static Touch GetTouch(int index) { return touchList[index]; }
	}

	public static class Debug
	{
		public static void Log(object message) { Engine.Log(message == null ? "Null" : message.ToString()); }
	}

	public static class Application
	{
		public static RuntimePlatform platform = RuntimePlatform.LinuxPlayer;
		public static void LoadLevel(string name) { Engine.LoadLevel(name); }
		public static void OpenURL(string url) { Debug.Log("[platform] OpenURL " + url); }
		public static void Quit() { Debug.Log("[platform] Quit"); }
	}

	// Kept in a JSON file: the path is PlayerPrefs.FilePath, set from the PLAYERPREFS_FILE environment variable
	// (default: PlayerPrefs.json in the working folder). Each Set writes the file, so a saved farm survives a restart.
	public static class PlayerPrefs
	{
		static string loadedFrom;
		static Dictionary<string, JsonElement> values = new Dictionary<string, JsonElement>();
		public static string FilePath = Environment.GetEnvironmentVariable("PLAYERPREFS_FILE") ?? "PlayerPrefs.json";

		static Dictionary<string, JsonElement> Values
		{
			get
			{
				if (loadedFrom != FilePath)
				{
					loadedFrom = FilePath;
					values = File.Exists(FilePath)
						? JsonSerializer.Deserialize<Dictionary<string, JsonElement>>(File.ReadAllText(FilePath)) ?? new Dictionary<string, JsonElement>()
						: new Dictionary<string, JsonElement>();
				}
				return values;
			}
		}
		static void Set(string key, object value)
		{
			Values[key] = JsonSerializer.SerializeToElement(value);
			Save();
		}
		static void Save() { File.WriteAllText(FilePath, JsonSerializer.Serialize(Values)); }
		public static void SetInt(string key, int value) { Set(key, value); }
		public static void SetString(string key, string value) { Set(key, value); }
		public static int GetInt(string key, int defaultValue = 0)
		{
			JsonElement v;
			return Values.TryGetValue(key, out v) && v.ValueKind == JsonValueKind.Number && v.TryGetInt32(out int i) ? i : defaultValue;
		}
		public static string GetString(string key, string defaultValue = "")
		{
			JsonElement v;
			return Values.TryGetValue(key, out v) && v.ValueKind == JsonValueKind.String ? v.GetString() : defaultValue;
		}
	}

	public sealed class WWWForm
	{
		internal List<KeyValuePair<string, string>> fields = new List<KeyValuePair<string, string>>();
		public void AddField(string fieldName, string value) { fields.Add(new KeyValuePair<string, string>(fieldName, value)); }
	}

	// Real HTTP. The WWW_SERVER environment variable (e.g. http://127.0.0.1:8089) sends every request to that server
	// instead of the URL's own scheme, host and port, path and query kept; the standard http_proxy variable works too.
	public sealed class WWW
	{
		static readonly HttpClient client = new HttpClient { Timeout = TimeSpan.FromSeconds(10) };
		readonly System.Threading.Tasks.Task task;
		public string error { get; private set; }
		public string text { get; private set; }
		public bool isDone { get { return task.IsCompleted; } }
		public string url { get; private set; }

		public WWW(string url) : this(url, null) { }
		public WWW(string url, WWWForm form)
		{
			this.url = Redirect(url);
			task = Run(form);
		}

		static string Redirect(string url)
		{
			string server = Environment.GetEnvironmentVariable("WWW_SERVER");
			if (string.IsNullOrEmpty(server)) return url;
			var u = new Uri(url);
			return server.TrimEnd('/') + u.PathAndQuery;
		}

		async System.Threading.Tasks.Task Run(WWWForm form)
		{
			try
			{
				HttpResponseMessage r = form == null
					? await client.GetAsync(url)
					: await client.PostAsync(url, new FormUrlEncodedContent(form.fields));
				text = await r.Content.ReadAsStringAsync();
				if (!r.IsSuccessStatusCode) error = (int)r.StatusCode + " " + r.ReasonPhrase;
			}
			catch (Exception e)
			{
				error = e.Message;
				text = "";
			}
		}

		public static string EscapeURL(string s) { return Uri.EscapeDataString(s).Replace("%20", "+"); }
	}

	public class AndroidJavaObject
	{
		public AndroidJavaObject(string className) { throw new NotSupportedException("AndroidJavaObject needs Android: " + className); }
		public T GetStatic<T>(string fieldName) { throw new NotSupportedException(); }
		public void CallStatic(string methodName, params object[] args) { throw new NotSupportedException(); }
	}
	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass(string className) : base(className) { }
	}
}

namespace UnityEngine.UI
{
	// The scripts import this namespace; nothing in it is used.
	internal static class UsedNamespace { }
}

namespace UnityEngine.SceneManagement
{
	// The scripts import this namespace; nothing in it is used.
	internal static class UsedNamespace { }
}
