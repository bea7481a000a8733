/*
 * Displays one high-score row by copying a DuLieuDiemCao's name and score into two labels.
 */
using UnityEngine;

public class ItemDiemCaoScripts : MonoBehaviour {

	public UILabel Ten;
	public UILabel Diem;

	// Use this for initialization
	void Start () {
	}
	public void KhoiTao(DuLieuDiemCao diemcao) {
		Ten.text = diemcao.Name;
		Diem.text = diemcao.Score;
	}
}
