/*
 * Button handler that calls setOut on the shared RuongRBScript.mRuong instance.
 */
using UnityEngine;

public class CloseRuongScript : MonoBehaviour {
	
	void Start () {
	
	}
	
	void Update () {
	
	}

	void OnClick() {
		RuongRBScript.mRuong.setOut ();
	}
}
