using UnityEngine;

public class KhoCloseScript : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    /// <summary>
    /// NGUI click handler that starts the storage panel's close animation.
    /// </summary>
    void OnClick()
    {
        KhoScript.mKho.setKhoOut();
    }
}
