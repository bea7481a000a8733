/*
 * Button handler that slides the order board out, then calls setChuyen.
 */
using UnityEngine;

public class ChuyenHangScript : MonoBehaviour {

	void Start () {
	
	}
	
	void Update () {
	
	}

	void OnClick() {
		BoardOrderScript.mBoard.setBoardOut ();
		BoardOrderScript.mBoard.setChuyen ();
	}
}
