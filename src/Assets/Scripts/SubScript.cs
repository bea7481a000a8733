/*
 * Shows up to three cost badges, each a sprite with a "-N" text, for the items a recipe uses. Each
 * Sub* recipe method picks a fixed list of (sprite index, amount, slot) entries by its id and
 * passes them to the slot writers. The slot writers read sprites from the shared
 * ThuHoachScript.ListThuHoach arrays. Slots 1 and 2 are shown or hidden through the parent of
 * item1 and item2, so a recipe must write its slots in ascending order.
 */
using UnityEngine;

public class SubScript : MonoBehaviour {
	
	public GameObject item;
	public GameObject text;
	
	public GameObject item1;
	public GameObject text1;
	
	public GameObject item2;
	public GameObject text2;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	public void SubTA(int id){
		switch (id) {
		case 0:
			// Only case 0 checks stock. With fewer than 2 of ThuHoachs[0] or fewer than 1 of
			// ThuHoachs[1], no badge changes. Case 1 shows the same two badges without any check.
			if(KhoScript.mKho.ThuHoachs[0]>=2 && KhoScript.mKho.ThuHoachs[1]>=1){
				SubThuHoach(0,2,0);
				SubThuHoach(1,1,1);
			}else{
				
			}
			break;
		case 1:
			SubThuHoach(0,2,0);
			SubThuHoach(1,1,1);
			break;
		case 2:
			SubThuHoach(4,2,0);
			SubThuHoach(1,1,1);
			break;
		case 3:
			SubThuHoach(5,2,0);
			SubThuHoach(4,1,1);
			break;
		case 4:
			SubThuHoach(2,3,0);
			SubThuHoach(4,1,1);
			break;
		// Slot 0 hides slots 1 and 2, slot 1 shows slot 1 again and slot 2 shows slot 2 again, so
		// all three badges end up visible.
		case 5:
			SubThuHoach(0,2,0);
			SubThuHoach(4,2,1);
			SubThuHoach(5,1,2);
			break;
		default:
			break;
		}
	}
	
	public void SubDuong(int id){
		switch (id) {
		case 0:
			SubThuHoach(3,3,0);
			break;
		case 1:
			SubThuHoach(3,3,0);
			break;
		case 2:
			SubThuHoach(3,4,0);
			break;
		default:
			break;
		}
	}
	
	public void SubBanhMi(int id){
		switch (id) {
		case 0:
			SubThuHoach(0,3,0);
			break;
		case 1:
				SubThuHoach(1,2,0);
				SubSPGiaSuc(1,1,1);
			break;
		case 2:
				// SubSPDuong writes slot 0 without calling setVisible. The following slot 1 call
				// hides slot 2 before the slot 2 call shows it again.
				SubSPDuong(1,1);
				SubThuHoach(0,2,1);
				SubSPGiaSuc(1,2,2);
			break;
		default:
			break;
		}
	}
	
	public void SubBapRang(int id){
		switch (id) {
		case 0:
			// Only slot 1 is written here: slot 2 is hidden and slot 0 keeps whatever it showed
			// before.
			SubThuHoach(1,2,1);
			break;
		case 1:
			SubSPBo(1,2);
			SubThuHoach(1,3,1);
			break;
		default:
			break;
		}
	}
	
	public void SubBanhNgot(int id){
		switch (id) {
		case 0:
			SubThuHoach(0,2,0);
			SubThuHoach(7,1,1);
			SubSPGiaSuc(0,1,2);
			break;
		case 1:
			SubThuHoach(0,2,0);
			SubThuHoach(5,3,1);
			SubSPGiaSuc(0,1,2);
			break;
		case 2:
			SubThuHoach(0,2,0);
			SubSPGiaSuc(2,3,1);
			SubSPGiaSuc(0,1,2);
			break;
		default:
			break;
		}
	}
	
	public void SubBo(int id){
		switch (id) {
		case 0:
			SubSPGiaSuc(1,1,0);
			break;
		case 1:
			SubSPGiaSuc(1,2,0);
			break;
		case 2:
			SubSPGiaSuc(1,3,0);
			break;
		default:
			break;
		}
	}
	
	public void SubMayDet(int id){
		switch (id) {
		case 0:
			SubSPGiaSuc(4,3,0);
			break;
		case 1:
			SubSPGiaSuc(4,2,0);
			break;
		case 2:
			SubSPGiaSuc(4,1,0);
			break;
		default:
			break;
		}
	}
	
	/// <summary>
	/// pos is the slot about to be written, and every slot above it is hidden. For example, pos 0
	/// hides slots 1 and 2, pos 1 hides slot 2, and pos 2 hides neither.
	/// </summary>
	void setVisible(int pos = 0){
		if(pos<1) item1.transform.parent.gameObject.SetActive(false);
		if(pos<2) item2.transform.parent.gameObject.SetActive(false);
	}
	//thu hoach
	public void SubThuHoach(int id,int sl,int pos){
		setVisible(pos);
		if(pos==0){
			item.GetComponent<SpriteRenderer>().sprite = ThuHoachScript.ListThuHoach.ThuHoachSprites[id];
			text.GetComponent<TextMesh>().text = "-"+sl;
		}else if(pos==1){
			item1.transform.parent.gameObject.SetActive(true);
			item1.GetComponent<SpriteRenderer>().sprite = ThuHoachScript.ListThuHoach.ThuHoachSprites[id];
			text1.GetComponent<TextMesh>().text = "-"+sl;
		}else{
			item2.transform.parent.gameObject.SetActive(true);
			item2.GetComponent<SpriteRenderer>().sprite = ThuHoachScript.ListThuHoach.ThuHoachSprites[id];
			text2.GetComponent<TextMesh>().text = "-"+sl;
		}
	}
	//vat pham
	public void SubVatPham(int id,int sl){
		setVisible();
		item.GetComponent<SpriteRenderer>().sprite = ThuHoachScript.ListThuHoach.VatPhamSprites[id];
		text.GetComponent<TextMesh>().text = "-"+sl;
	}
	
	// duong
	public void SubSPDuong(int id,int sl){
		item.GetComponent<SpriteRenderer>().sprite = ThuHoachScript.ListThuHoach.DuongSprites[id];
		text.GetComponent<TextMesh>().text = "-"+sl;
	}
	
	//bo
	public void SubSPBo(int id,int sl){
		item.GetComponent<SpriteRenderer>().sprite = ThuHoachScript.ListThuHoach.BoSprites[id];
		text.GetComponent<TextMesh>().text = "-"+sl;
	}
	//gia suc
	public void SubSPGiaSuc(int id,int sl,int pos){
		setVisible(pos);
		if(pos==0){
			item.GetComponent<SpriteRenderer>().sprite = ThuHoachScript.ListThuHoach.SPGiaSucSprites[id];
			text.GetComponent<TextMesh>().text = "-"+sl;
		}else if(pos==1){
			item1.transform.parent.gameObject.SetActive(true);
			item1.GetComponent<SpriteRenderer>().sprite = ThuHoachScript.ListThuHoach.SPGiaSucSprites[id];
			text1.GetComponent<TextMesh>().text = "-"+sl;
		}else{
			item2.transform.parent.gameObject.SetActive(true);
			item2.GetComponent<SpriteRenderer>().sprite = ThuHoachScript.ListThuHoach.SPGiaSucSprites[id];
			text2.GetComponent<TextMesh>().text = "-"+sl;
		}
	}
	
	
	//thuc an
	public void SubThucAn(int id,int sl){
		setVisible();
		item.GetComponent<SpriteRenderer>().sprite = ThuHoachScript.ListThuHoach.ThucAnSprites[id];
		text.GetComponent<TextMesh>().text = "-"+sl;
	}
}
