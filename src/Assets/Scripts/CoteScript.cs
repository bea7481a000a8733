using UnityEngine;

public class CoteScript : MonoBehaviour {
	/// <summary>
	/// Sprite set filled in the Inspector; nothing in this class reads it.
	/// </summary>
	public Sprite[] Sprites;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
