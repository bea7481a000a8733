// Starts the farm as FarmHost does, on fresh PlayerPrefs and fresh static state, and drives it with host commands.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each Game points PlayerPrefs at its own temp file and puts every script's static field back to
/// its first-seen value, so a test sees only what it sets itself. These statics are shared by all
/// tests, which is why parallel runs are turned off.
/// </summary>
public class Game
{
	public readonly Host Host;
	public readonly string Prefs;

	public Game(string prefsJson = null, string scene = "farm")
	{
		Prefs = Path.Combine(Path.GetTempPath(), "farm-test-" + Guid.NewGuid().ToString("N") + ".json");
		if (prefsJson != null) File.WriteAllText(Prefs, prefsJson);
		PlayerPrefs.FilePath = Prefs;
		Engine.Reset();
		Engine.LogSink = null;
		// Copied again on every reset, so a test that writes into a restored array or list leaves
		// the snapshot untouched.
		foreach (var f in Statics()) f.Key.SetValue(null, Copy(f.Value));
		Host = new Host(scene) { RealTime = false };
	}

	static Dictionary<FieldInfo, object> pristine;

	// The scripts' static fields as they were before any test ran.
	static Dictionary<FieldInfo, object> Statics()
	{
		// Taken once, on the first Game, before any Host has run.
		if (pristine != null) return pristine;
		pristine = new Dictionary<FieldInfo, object>();
		foreach (var asm in new[] { typeof(MainCameraScript).Assembly, typeof(AdsController).Assembly })
			foreach (var t in asm.GetTypes())
				if (!t.ContainsGenericParameters)
					foreach (var f in t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
						if (!f.IsLiteral && !f.IsInitOnly) pristine[f] = Copy(f.GetValue(null));
		return pristine;
	}

	/// <summary>
	/// Shallow copy. Arrays are cloned and generic lists are rebuilt, but their elements are
	/// shared. Any other reference comes back as the same object, so changes made inside it carry
	/// over to the next test.
	/// </summary>
	static object Copy(object v)
	{
		if (v is Array) return ((Array)v).Clone();
		if (v is IList && v.GetType().IsGenericType) return Activator.CreateInstance(v.GetType(), v);
		return v;
	}

	// Past the tutorial; with a level and coins, as saved in MAINVALUE (the shop's machines unlock at its start).
	public static string Started(int level = 1, int coin = 2000)
	{
		// Started(16, 5000) gives "5000:0:20:1:1:0:0:16".
		return "{\"First\":1,\"MAINVALUE\":\"" + coin + ":0:20:1:1:0:0:" + level + "\"}";
	}

	public Game Do(params string[] commands)
	{
		foreach (var c in commands) Host.Run(c);
		return this;
	}

	public T Find<T>(string name) where T : Component
	{
		// Returns the first object with that name that carries a T, or null when there is none.
		foreach (var go in Engine.Objects) if (go.name == name && go.GetComponent<T>() != null) return go.GetComponent<T>();
		return null;
	}

	// Puts n of every good in the warehouse.
	public void Fill(int n)
	{
		foreach (var a in new[] { Kho.ThuHoachs, Kho.ThucAns, Kho.SPGiaSucs, Kho.CayLauNams, Kho.Duongs, Kho.BapRangs, Kho.BanhMis, Kho.Bos, Kho.BanhNgots, Kho.AoLens })
			for (int i = 0; i < a.Length; i++) a[i] = n;
	}

	public MainCameraScript Main { get { return MainCameraScript.Instance; } }
	public KhoScript Kho { get { return KhoScript.mKho; } }
	public string Screen { get { return Host.Show(); } }
	public string Log { get { return string.Join("\n", Engine.LogLines); } }

	public void NoExceptions()
	{
		Assert.DoesNotContain("[exception]", Log);
	}
}
