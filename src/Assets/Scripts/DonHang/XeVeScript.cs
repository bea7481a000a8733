/*
 * The returning truck: hidden at start, it gathers coins and stars, then endRun pays them into
 * MainCameraScript, refreshes the bar and shows the parked truck.
 */
using UnityEngine;

public class XeVeScript : MonoBehaviour {
	public static XeVeScript mXeVe;
	private Animator mAni;
	private int coin, star;

	void Awake(){
		mXeVe = this;
		mAni = GetComponent<Animator> ();
	}

	void Start(){
		gameObject.SetActive (false);
	}

	/// <summary>
	/// Adds rather than replaces, so several calls before endRun add up; endRun clears the totals.
	/// </summary>
	public void setCoin(int coin, int star){
		this.coin += coin;
		this.star += star;
	}

	public void setIn(){
		gameObject.SetActive (true);
		mAni.SetBool ("isRun", true);
	}

	public void endRun(){
		mAni.SetBool ("isRun", false);
		MainCameraScript.Instance.COIN += coin;
		MainCameraScript.Instance.STAR += star;
		coin = 0;
		star = 0;
		barScript.mBar.updateValue ();
		gameObject.SetActive (false);
		XeScript.mXe.gameObject.SetActive (true);
	}
}
