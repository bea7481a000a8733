/*
 * Each click toggles the CaiDat panel and keeps MainCameraScript.isCD in step; the panel starts
 * hidden, and on a first run the button hides itself.
 */
using UnityEngine;

public class btnCaiDatScript : MonoBehaviour {
	public static btnCaiDatScript mCaiDat;
	public GameObject CaiDat;

	void Awake(){
		mCaiDat = this;
	}

	void Start(){
		CaiDat.SetActive (false);
		if (MainCameraScript.IsFirst) {
			this.gameObject.SetActive (false);
		}
	}

	void OnClick(){
		SetCaiDat (!MainCameraScript.isCD);
	}

	public void SetCaiDat(bool isShow){
		MainCameraScript.isCD = isShow;
		CaiDat.SetActive (isShow);
	}
}
