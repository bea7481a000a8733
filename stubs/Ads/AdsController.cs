// Stand-in for the ad service's AdsController (not the real ad plugin): shows no ad; it logs and remembers what was asked.
using System.Collections.Generic;
using UnityEngine;

public class AdsController
{
	static AdsController instance;
	public static AdsController Instance { get { return instance ?? (instance = new AdsController()); } }

	public readonly List<string> Asked = new List<string>();

	void Ask(string what)
	{
		Asked.Add(what);
		Debug.Log("[ads] " + what);
	}
	public void ShowFull() { Ask("ShowFull"); }
	public void ShowBanner() { Ask("ShowBanner"); }
	public void HideBanner() { Ask("HideBanner"); }
	public void ShareLink() { Ask("ShareLink"); }
}
