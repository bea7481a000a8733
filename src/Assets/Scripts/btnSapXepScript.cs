/*
 * Each click flips MainCameraScript.isMove; on a first run (IsFirst) the button hides itself at
 * Start.
 */
using UnityEngine;

public class btnSapXepScript : MonoBehaviour {
	public static btnSapXepScript mBtn;

	void Awake(){
		mBtn = this;
	}

	void Start(){
		if (MainCameraScript.IsFirst) {
			this.gameObject.SetActive (false);
		}
	}

	void OnClick(){
		MainCameraScript.isMove = !MainCameraScript.isMove;
	}
}
