/*
 * Clicking triggers Ruong's RuongScript, spends 3 gems, refreshes the bar and closes the
 * RuongRBScript panel.
 */
using UnityEngine;

public class SubRuongScript : MonoBehaviour {
	public GameObject Ruong;
	void OnClick(){
		Ruong.GetComponent<RuongScript> ().onClick ();
		MainCameraScript.Instance.RUBI -= 3;
		barScript.mBar.updateValue ();
		RuongRBScript.mRuong.setOut ();
	}
}
