/*
 * Shows one slot of the selected order. An empty slot (-1) is hidden. Otherwise the category picks
 * the sprite list and stock array, the label shows stock over needed, and a check mark appears
 * when stock covers the amount. A slot that falls short clears ListItemOrderScript.mList.isEnough.
 * The flag is only cleared here and never set, so setting it true is left to whoever fills these
 * slots.
 */
using UnityEngine;

public class ItemOrderScript : MonoBehaviour
{
	public GameObject soluong;
	public GameObject image, check;
	public int v;

	// Use this for initialization
	void Start ()
	{
	
	}

	// Update is called once per frame
	void Update ()
	{
	
	}

	public void setValue (int[] v)
	{
		// The parameter hides the field, hence this.v; only the category is kept.
		this.v = v [0];
		if (v [0] == -1) {
			gameObject.SetActive (false);
		} else {
			gameObject.SetActive (true);
			switch (v [0]) {
				case 0:
					
					image.GetComponent<UI2DSprite> ().sprite2D = ThuHoachScript.ListThuHoach.ThuHoachSprites [v [1]];
					// For example, 3 in stock against 5 needed shows "3/5" and hides the check.
					soluong.GetComponent<UILabel> ().text = KhoScript.mKho.ThuHoachs [v [1]].ToString () + "/" + v [2].ToString ();
					if (KhoScript.mKho.ThuHoachs [v [1]] >= v [2]) {
						check.SetActive (true);
					} else {
						check.SetActive (false);
						ListItemOrderScript.mList.isEnough = false;
					}
					break;
				case 1:
					
					image.GetComponent<UI2DSprite> ().sprite2D = ThuHoachScript.ListThuHoach.SPGiaSucSprites [v [1]];
					soluong.GetComponent<UILabel> ().text = KhoScript.mKho.SPGiaSucs [v [1]].ToString () + "/" + v [2].ToString ();
					if (KhoScript.mKho.SPGiaSucs [v [1]] >= v [2]) {
						check.SetActive (true);
					} else {
						check.SetActive (false);
						ListItemOrderScript.mList.isEnough = false;
					}
					break;
				case 2:
					
					// For category 2 the sprite list and the stock array share the name
					// CayLauNams.
					image.GetComponent<UI2DSprite> ().sprite2D = ThuHoachScript.ListThuHoach.CayLauNams [v [1]];
					soluong.GetComponent<UILabel> ().text = KhoScript.mKho.CayLauNams [v [1]].ToString () + "/" + v [2].ToString ();
					if (KhoScript.mKho.CayLauNams [v [1]] >= v [2]) {
						check.SetActive (true);
					} else {
						check.SetActive (false);
						ListItemOrderScript.mList.isEnough = false;
					}
					break;
				case 4:
					image.GetComponent<UI2DSprite> ().sprite2D = ThuHoachScript.ListThuHoach.BanhMiSprites [v [1]];
					soluong.GetComponent<UILabel> ().text = KhoScript.mKho.BanhMis [v [1]].ToString () + "/" + v [2].ToString ();
					if (KhoScript.mKho.BanhMis [v [1]] >= v [2]) {
						check.SetActive (true);
					} else {
						check.SetActive (false);
						ListItemOrderScript.mList.isEnough = false;
					}
					break;
				case 5:
					image.GetComponent<UI2DSprite> ().sprite2D = ThuHoachScript.ListThuHoach.BoSprites [v [1]];
					soluong.GetComponent<UILabel> ().text = KhoScript.mKho.Bos [v [1]].ToString () + "/" + v [2].ToString ();
					if (KhoScript.mKho.Bos [v [1]] >= v [2]) {
						check.SetActive (true);
					} else {
						check.SetActive (false);
						ListItemOrderScript.mList.isEnough = false;
					}
					break;
				case 6:
					image.GetComponent<UI2DSprite> ().sprite2D = ThuHoachScript.ListThuHoach.DuongSprites [v [1]];
					soluong.GetComponent<UILabel> ().text = KhoScript.mKho.Duongs [v [1]].ToString () + "/" + v [2].ToString ();
					if (KhoScript.mKho.Duongs [v [1]] >= v [2]) {
						check.SetActive (true);
					} else {
						check.SetActive (false);
						ListItemOrderScript.mList.isEnough = false;
					}
					break;
				case 7:
					image.GetComponent<UI2DSprite> ().sprite2D = ThuHoachScript.ListThuHoach.BanhNgotSprites [v [1]];
					soluong.GetComponent<UILabel> ().text = KhoScript.mKho.BanhNgots [v [1]].ToString () + "/" + v [2].ToString ();
					if (KhoScript.mKho.BanhNgots [v [1]] >= v [2]) {
						check.SetActive (true);
					} else {
						check.SetActive (false);
						ListItemOrderScript.mList.isEnough = false;
					}
					break;
				case 8:
					image.GetComponent<UI2DSprite> ().sprite2D = ThuHoachScript.ListThuHoach.BapRangSprites [v [1]];
					soluong.GetComponent<UILabel> ().text = KhoScript.mKho.BapRangs [v [1]].ToString () + "/" + v [2].ToString ();
					if (KhoScript.mKho.BapRangs [v [1]] >= v [2]) {
						check.SetActive (true);
					} else {
						check.SetActive (false);
						ListItemOrderScript.mList.isEnough = false;
					}
					break;
				case 9:
					image.GetComponent<UI2DSprite> ().sprite2D = ThuHoachScript.ListThuHoach.AoLenSprites [v [1]];
					soluong.GetComponent<UILabel> ().text = KhoScript.mKho.AoLens [v [1]].ToString () + "/" + v [2].ToString ();
					if (KhoScript.mKho.AoLens [v [1]] >= v [2]) {
						check.SetActive (true);
					} else {
						check.SetActive (false);
						ListItemOrderScript.mList.isEnough = false;
					}
					break;
				// Category 3 and any other unlisted value leave the slot active with its old
				// image, label and check.
				default:
					break;
			}
		}
	}
}
