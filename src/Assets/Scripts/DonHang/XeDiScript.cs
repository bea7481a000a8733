/*
 * The outgoing truck: hidden at start, setIn shows it and runs its "isRun" animation; endRun hides
 * it and starts XeVeScript's return run.
 */
using UnityEngine;

public class XeDiScript : MonoBehaviour {
	public static XeDiScript mXeDi;
	private Animator mAni;

	void Awake(){
		mXeDi = this;
		mAni = GetComponent<Animator> ();
	}

	void Start(){
		gameObject.SetActive (false);
	}

	public void setIn(){
		gameObject.SetActive (true);
		mAni.SetBool ("isRun", true);
	}

	public void endRun(){
		mAni.SetBool ("isRun", false);
		gameObject.SetActive (false);
		XeVeScript.mXeVe.setIn ();
	}
}
