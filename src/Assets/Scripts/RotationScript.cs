using UnityEngine;

public class RotationScript : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
    /// <summary>
    /// Unity calls this only for objects with a collider; mBoard must already be set.
    /// </summary>
    void OnMouseDown()
    {
        BoardTrangTriScript.mBoard.ClickRotation();
    }
}
