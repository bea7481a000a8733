/*
 * On start, if the CallWindowsPhone.HienQuangCaoThoat callback is set, it is called with Hien and
 * 0.
 */
using UnityEngine;

public class ShowQuangCaoFull : MonoBehaviour {
	public bool Hien;
	// Use this for initialization
	void Start () {
		if (CallWindowsPhone.HienQuangCaoThoat != null) {
			CallWindowsPhone.HienQuangCaoThoat(this.Hien,0);
		}
	}
}
