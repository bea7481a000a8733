/*
 * Button used by SubKCScript's warning mode: setValue stores the target object, its gem cost and
 * its type. On click, the panel is closed first. Then, if RUBI covers the cost, the target's
 * subItem is called, the gems are deducted and the bar is refreshed; otherwise a notice appears.
 */
using UnityEngine;

public class SubRubiScript : MonoBehaviour {
	private GameObject mObj;
	private int soluong;
	private int type;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void setValue(GameObject obj, int sl, int t){
		mObj = obj;
		soluong = sl;
		type = t;
	}

	void OnClick(){
			SubKCScript.mSub.setOut ();
			if (MainCameraScript.Instance.RUBI >= soluong) {
				// Type 0 targets carry a VatPhamScript; any other type is treated as a DatScript.
				if (type == 0) {
					mObj.GetComponent<VatPhamScript> ().subItem ();
				} else {
					mObj.GetComponent<DatScript> ().subItem ();
				}
				MainCameraScript.Instance.RUBI -= soluong;
				barScript.mBar.updateValue ();
			} else {
				ThongBaoScript.mThongBao.setRun ("You don't have enough Gems");
			}
}
}
