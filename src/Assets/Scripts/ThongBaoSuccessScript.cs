using UnityEngine;

public class ThongBaoSuccessScript : MonoBehaviour {
	
	public static ThongBaoSuccessScript mThongBao;
	
	private Animator mAni;
	
	void Awake(){
		// Callers reach the instance through this static field; the last one to wake replaces any
		// earlier one.
		mThongBao=this;
	}
	// Use this for initialization
	void Start () {
		mAni = GetComponent<Animator>();
	}
	
	public void setRun(string t){
		mAni.SetBool ("isRun",true);
		GetComponent<UILabel> ().text = t;
	}
	public void endRun(){
		mAni.SetBool ("isRun",false);
	}

	// Update is called once per frame
	void Update () {
	
	}
}
