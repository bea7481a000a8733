/*
 * Links a tool animation to its tree: the run methods set isRun on the first child Animator,
 * endCua calls the CayToScript two levels up, endRiu calls the CayNhoScript one level up, and
 * endThan hides the parent.
 */
using UnityEngine;

public class ChatCayToScript : MonoBehaviour {
	private Animator aniCua;
	// Use this for initialization
	void Start () {
		aniCua = this.transform.GetComponentInChildren<Animator> ();
	}
	
	public void setCuaRun(){
		aniCua.SetBool ("isRun", true);
	}
	public void endCua(){
		//cay
		transform.parent.parent.GetComponent<CayToScript>().endCua();
	}

	public void setRiuRun (){
		this.aniCua.SetBool ("isRun", true);
	}

	public void endRiu (){

		transform.parent.GetComponent<CayNhoScript>().endRiu();
	}

	public void endThan(){
		this.transform.parent.gameObject.SetActive (false);
	}
}
