using UnityEngine;

public class CloseSubKCScript : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	/// <summary>
	/// Calls setOut on the static SubKCScript.mSub, which must be set before any click.
	/// </summary>
	void OnClick () {
		SubKCScript.mSub.setOut();
	}
}
