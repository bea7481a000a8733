using System;
using UnityEngine;

/// <summary>
/// Data only: Type, Index and IsMatched carry no logic here.
/// </summary>
public class Item : MonoBehaviour
{
    public int Type;
    public int Index;
    public bool IsMatched;
    public GameObject ItemChild;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
