/*
 * Draggable inventory icon whose role is set by strTag and id through setVatCan or a setValue
 * method, which also load its sprite and stock count. While it is held, its trigger contacts plant
 * or harvest soil, touch or feed animals, or record an overlapped machine in strCol and colObj. On
 * release it snaps back to its slot, and a goods icon hands id to the recorded machine's AddItem.
 * Stock lives in KhoScript.mKho, and subItem adds star rewards to MainCameraScript.Instance.STAR.
 */
using UnityEngine;
using System.Collections.Generic;

public class VatPhamScript : MonoBehaviour {

	/// <summary>
	/// Holds the tag of the machine currently overlapped, or "kovacham" when there is none.
	/// OnMouseUp switches on this value to choose the AddItem target.
	/// </summary>
	public string strCol = "kovacham";

	/// <summary>
	/// Sub is the prefab spawned as a SubScript cost badge. Chil is shown only while a "nuoc" icon
	/// is held with watering enabled.
	/// </summary>
	public GameObject Sub;
	public GameObject Chil;

	GameObject VatCan;

	Transform parent;
	Transform Trans;
	Transform chil;

	public string strTag;
	public int id;

	public bool canPlant;

	Vector3 oldPos;
	Vector3 newPos;
	Vector3 stPos;

	SpriteRenderer mRenderer;
	TextMesh mText;
	Collider2D colObj;
	static Dictionary<string, int> bk;

	/// <summary>
	/// sortingOrder saved on press and restored on release, because pressing raises it to 100 so
	/// the held icon draws on top.
	/// </summary>
	int layer;

	void Awake(){
		mRenderer = GetComponent<SpriteRenderer>();
		mText = GetComponentInChildren<TextMesh>();
		Trans = transform;
		parent = Trans.parent;
	}

	// Use this for initialization
	void Start () {
		stPos=Trans.localPosition;
		canPlant=false;
	}

	/// <summary>
	/// Leaving the matching machine resets strCol, so a release made elsewhere adds nothing. colObj
	/// keeps the old machine, but OnMouseUp ignores it while strCol is "kovacham".
	/// </summary>
	void OnTriggerExit2D(Collider2D col){
		if(strTag=="duong" && col.transform.tag=="maylamduong"){
			strCol="kovacham";
		}else if(strTag=="bo" && col.transform.tag=="maylambo"){
			strCol="kovacham";
		}else if(strTag=="maydet" && col.transform.tag=="maydet"){
			strCol="kovacham";
		}else if(strTag=="thucan" && col.transform.tag=="maytronTA"){
			strCol="kovacham";
		}else if(strTag=="banhmi" && col.transform.tag=="lobanhmi"){
			strCol="kovacham";
		}else if(strTag=="banhngot" && col.transform.tag=="lonuongbanh"){
			strCol="kovacham";
		}else if(strTag=="baprang" && col.transform.tag=="xebaprang"){
			strCol="kovacham";
		}
	}

	void OnTriggerStay2D(Collider2D col){
	
		// This runs on every physics step of contact. A seed held over soil calls AddCay on each
		// step while canPlant is true, and the count text is refreshed from stock.
		if(strTag=="thuhoach" && col.transform.tag=="soil" && canPlant){
			col.GetComponent<DatScript>().AddCay(id);
			gameObject.GetComponentInChildren<TextMesh>().text = KhoScript.mKho.ThuHoachs[id].ToString();
		}else if(strTag=="duong" && col.transform.tag=="maylamduong"){
			strCol = col.transform.tag;
			colObj = col;
		}else if(strTag=="bo" && col.transform.tag=="maylambo"){
			strCol = col.transform.tag;
			colObj = col;
		}else if(strTag=="maydet" && col.transform.tag=="maydet"){
			strCol = col.transform.tag;
			colObj = col;
		}else if(strTag=="thucan" && col.transform.tag=="maytronTA"  && parent != null && parent.gameObject.tag!="boardAnimal"){
			strCol = col.transform.tag;
			colObj = col;
		}else if(strTag=="banhmi" && col.transform.tag=="lobanhmi"){
			strCol = col.transform.tag;
			colObj = col;
		}else if(strTag=="banhngot" && col.transform.tag=="lonuongbanh"){
			strCol = col.transform.tag;
			colObj = col;
		}else if(strTag=="baprang" && col.transform.tag=="xebaprang"){
			strCol = col.transform.tag;
			colObj = col;
		}else if(strTag=="gio" && col.transform.tag=="soil" && canPlant){
			col.GetComponent<DatScript>().ThCay();
		}else if(strTag=="bantay" && col.transform.tag=="animal"){
			col.GetComponent<AnimalScript>().ThAnimal();
		}else if(canPlant && strTag=="thucan" && col.transform.tag=="animal" && parent!=null && parent.gameObject.tag=="boardAnimal" && col.GetComponent<AnimalScript>().ID==id && col.GetComponent<AnimalScript>().isHungry){
			colObj = col;
			// If stock remains, one food is spent and a "-1" badge is spawned. If stock is 0,
			// SubKCScript opens with RubiAnimal[id] passed to setSub.
			if(KhoScript.mKho.ThucAns[id]>0){
				subItem();
				GameObject g =Instantiate(Sub,Trans.position ,Quaternion.identity) as GameObject;
				g.GetComponent<SubScript>().SubThucAn(id,1);
				KhoScript.mKho.ThucAns[id]--;
				gameObject.GetComponentInChildren<TextMesh>().text = KhoScript.mKho.ThucAns[id].ToString();
			}else{
				SubKCScript.mSub.gameObject.SetActive(true);
				SubKCScript.mSub.setIn();
				SubKCScript.mSub.setSub(Trans.gameObject,ThuHoachScript.ListThuHoach.RubiAnimal[id],0);
			}
			// When feeding happens with the tutorial arrow hidden, IsFirst is cleared, First = 1
			// is saved, and the BtnOpenShopScript, btnSapXepScript and btnCaiDatScript buttons
			// appear. The second check runs only while IsFirst is still set, and it hides the
			// arrow.
			if(MainCameraScript.IsFirst && ArrowScript.mArrow.gameObject.activeInHierarchy==false){
				MainCameraScript.IsFirst=false;
				PlayerPrefs.SetInt("First",1);
				MainCameraScript.Instance.SaveData();
				BtnOpenShopScript.mBtn.gameObject.SetActive(true);
				btnSapXepScript.mBtn.gameObject.SetActive(true);
				btnCaiDatScript.mCaiDat.gameObject.SetActive(true);
			}
			if(MainCameraScript.IsFirst){
				ArrowScript.mArrow.gameObject.SetActive(false);
			}
		}
	}



	/// <summary>
	/// Applies the reward after an item is used. For "thucan" it marks colObj's animal as fed; for
	/// any other role VatCan must already have been set by setVatCan.
	/// </summary>
	public void subItem(){
		if(strTag=="thucan"){
			colObj.GetComponent<AnimalScript>().setHungry(false);
		}else if(VatCan.tag=="vatcan"){
			if(id==6){
				VatCan.GetComponent<CayToScript>().setCuaRun();
				AnimationThuHoachScript.mAniTH.setStar(transform.position,8);
				MainCameraScript.Instance.STAR+=8;
				barScript.mBar.updateValue();
				KhoScript.mKho.VatPhams[8]++;
				AnimationThuHoachScript.mAniTH.setTH(transform.position,ThuHoachScript.ListThuHoach.VatPhamSprites[8],1,1);
			}else if(id==2){
				VatCan.GetComponent<CayNhoScript>().setRiuRun();
				AnimationThuHoachScript.mAniTH.setStar(transform.position,4);
				MainCameraScript.Instance.STAR+=4;
				barScript.mBar.updateValue();
				KhoScript.mKho.VatPhams[7]++;
				AnimationThuHoachScript.mAniTH.setTH(transform.position,ThuHoachScript.ListThuHoach.VatPhamSprites[7],1,1);
			}else {
				if(id==1){
					AnimationThuHoachScript.mAniTH.setStar(transform.position,8);
					MainCameraScript.Instance.STAR+=8;
					barScript.mBar.updateValue();
				}else{
					AnimationThuHoachScript.mAniTH.setStar(transform.position,4);
					MainCameraScript.Instance.STAR+=4;
					barScript.mBar.updateValue();
				}
				MainCameraScript.isAddNew = false;
				VatCan.SetActive(false);
			}
		}else{
			// For any other target, every id ends with the target hidden and removed from
			// ListCayLNScript.ListCayLN. For example, id 6 gives 8 stars and then reaches the hide
			// and removal below.
			if(id==6){
				AnimationThuHoachScript.mAniTH.setStar(transform.position,8);
				MainCameraScript.Instance.STAR+=8;
				barScript.mBar.updateValue();
			}else if(id==2){
				AnimationThuHoachScript.mAniTH.setStar(transform.position,4);
				MainCameraScript.Instance.STAR+=4;
				barScript.mBar.updateValue();
			}else {
				if(id==1){
					AnimationThuHoachScript.mAniTH.setStar(transform.position,8);
					MainCameraScript.Instance.STAR+=8;
					barScript.mBar.updateValue();
				}else{
					AnimationThuHoachScript.mAniTH.setStar(transform.position,4);
					MainCameraScript.Instance.STAR+=4;
					barScript.mBar.updateValue();
				}
				MainCameraScript.isAddNew = false;
				VatCan.SetActive(false);
			}
			MainCameraScript.isAddNew = false;
			VatCan.SetActive(false);
			ListCayLNScript.ListCayLN.Remove(VatCan);
		}
	}

	//move cay
	void OnMouseDown () {
		// canPlant enables planting, harvesting, feeding and dragging until release. isAddNew is
		// raised here, and OnMouseUp lowers it for every role except watering.
		canPlant=true;
		MainCameraScript.isAddNew = true;
		Trans.localScale = new Vector3 (1.3f, 1.3f, 1f);
		oldPos = Camera.main.ScreenToWorldPoint (Input.mousePosition);
		layer = Trans.gameObject.GetComponent<SpriteRenderer>().sortingOrder;
		Trans.gameObject.GetComponent<SpriteRenderer>().sortingOrder = 100;
		// Captured before any detach, so the release and the animal-board checks both see the slot
		// parent.
		parent = Trans.parent;
		BoardTHScript.mBoardTH.gameObject.SetActive(false);
		// Roles that move freely are detached, which makes localPosition equal world position
		// during the drag. "nuoc" is detached only while MainCameraScript.isWater is set.
		if(strTag=="thuhoach"){
			Trans.parent=null;
		}else if(strTag=="gio"){
			Trans.localScale=new Vector3(0.8f,0.8f,1f);
			Trans.parent=null;
		}else if(strTag=="nuoc" && MainCameraScript.isWater){
			Trans.localScale=new Vector3(1f,1f,1f);
			Trans.localRotation=new Quaternion(0f,0f,65f,90f);
			Chil.SetActive(true);
			Trans.parent=null;
		}else if(strTag=="bantay"){
			Trans.localScale=new Vector3(0.8f,0.8f,1f);
			Trans.parent=null;
		}else if(strTag=="vatpham"){
			if(KhoScript.mKho.VatPhams[id]>0){
				GameObject g =Instantiate(Sub,VatCan.transform.position ,Quaternion.identity) as GameObject;
				g.GetComponent<SubScript>().SubVatPham(id,1);
				KhoScript.mKho.VatPhams[id]--;
				subItem();
			}else{
				SubKCScript.mSub.gameObject.SetActive(true);
				SubKCScript.mSub.setIn();
				SubKCScript.mSub.setSub(gameObject,3,0);
			}
		}else{
			Trans.parent=null;
		}
	}
	/// <summary>
	/// Moves the icon by the pointer's world delta. For example, a pointer moving from (1, 2) to
	/// (1.5, 2) shifts the icon 0.5 on x, and this equals world units when the icon is detached.
	/// </summary>
	void OnMouseDrag () {
		if(canPlant){
			newPos = Camera.main.ScreenToWorldPoint (Input.mousePosition);
			Trans.localPosition += (newPos - oldPos);
			oldPos = newPos;
		}
	}

	void OnMouseUp () {
		// canPlant is cleared first so that trigger contacts stop acting. Then the icon returns to
		// its slot parent, start position and draw order.
		canPlant=false;
		Trans.parent=parent;
		Trans.localPosition=stPos;
		Trans.GetComponent<SpriteRenderer> ().sortingOrder = layer;
		if(strTag=="thuhoach"){
			// During the first run, each seed release moves the tutorial arrow and adds 2 to both
			// ThuHoachs[1] and SLK1.
			if(MainCameraScript.IsFirst){
				ArrowScript.mArrow.setPos(3);
				MainCameraScript.HDSoil=false;
				MainCameraScript.HDShop=true;
				BtnOpenShopScript.mBtn.gameObject.SetActive(true);
				KhoScript.mKho.ThuHoachs[1]+=2;
				MainCameraScript.Instance.SLK1+=2;
			}
			MainCameraScript.isAddNew =false;
			Trans.localScale = new Vector3 (1f, 1f, 1f);
		}else if(strTag=="vatpham"){
			MainCameraScript.isAddNew =false;
			Trans.localScale = new Vector3 (1f, 1f, 1f);
		}else if(strTag=="gio"){
			if(MainCameraScript.IsFirst){
				ArrowScript.mArrow.setPos(1);
			}
			MainCameraScript.isAddNew = false;
			Trans.localScale=new Vector3(0.6f,0.6f,1f);
		}else if(strTag=="nuoc"  && MainCameraScript.isWater){
			Trans.localScale=new Vector3(0.8f,0.8f,1f);
			Trans.rotation=new Quaternion(0f,0f,0f,90f);
			Chil.SetActive(false);
		}else if(strTag=="bantay"){
			if(MainCameraScript.IsFirst){
				ArrowScript.mArrow.setPos(8);
			}
			MainCameraScript.isAddNew = false;
			Trans.localScale=new Vector3(0.5f,0.5f,1f);
			Trans.localPosition=stPos;
		}else{
			MainCameraScript.isAddNew = false;
			Trans.localScale = new Vector3 (1f, 1f, 1f);
			switch (strCol) {
			case "maytronTA":
				colObj.GetComponent<MayTronTAScript>().AddItem(id);
				break;
			case "lobanhmi":
				colObj.GetComponent<MaySXBanhMyScript>().AddItem(id);
				break;
			case "maylamduong":
				colObj.GetComponent<MaySXDuong>().AddItem(id);
				break;
			case "maylambo":
				colObj.GetComponent<MaySXBoScript>().AddItem(id);
				break;
			case "lonuongbanh":
				colObj.GetComponent<MaySXBanhNgotScript>().AddItem(id);
				break;
			case "xebaprang":
				colObj.GetComponent<MaySXBapRangScript>().AddItem(id);
				break;
			case "maydet":
				colObj.GetComponent<MaySXAoLenScript>().AddItem(id);
				break;
			default:
				break;
			}
		}
	}

	/// <summary>
	/// Binds the icon to a target object. Awake must already have set mRenderer and mText, and id
	/// must index both VatPhamSprites and VatPhams.
	/// </summary>
	public void setVatCan(GameObject obj,string tag,int i){
		strTag= tag;
		id = i;
		mRenderer.sprite = ThuHoachScript.ListThuHoach.VatPhamSprites [id];
		mText.text = KhoScript.mKho.VatPhams [id].ToString ();
		VatCan= obj;
	}
	public void setValueTH(int i){
		strTag= "thuhoach";
		id=i;
		mRenderer.sprite=ThuHoachScript.ListThuHoach.ThuHoachSprites[id];
		mText.text = KhoScript.mKho.ThuHoachs [id].ToString ();
	}
	public void setValueBapRang(int i){
		strTag="baprang";
		id=i;
		mRenderer.sprite=ThuHoachScript.ListThuHoach.BapRangSprites[id];
		mText.text = KhoScript.mKho.BapRangs [id].ToString ();
	}
	public void setValueBanhMi(int i){
		strTag="banhmi";
		id=i;
		mRenderer.sprite=ThuHoachScript.ListThuHoach.BanhMiSprites[id];
		mText.text = KhoScript.mKho.BanhMis [id].ToString ();
	}
	public void setValueBanhNgot(int i){
		strTag="banhngot";
		id=i;
		mRenderer.sprite=ThuHoachScript.ListThuHoach.BanhNgotSprites[id];
		mText.text = KhoScript.mKho.BanhNgots [id].ToString ();
	}
	public void setValueDuong(int i){
		strTag="duong";
		id=i;
		mRenderer.sprite=ThuHoachScript.ListThuHoach.DuongSprites[id];
		mText.text = KhoScript.mKho.Duongs [id].ToString ();
	}

	public void setValueBo(int i){
		strTag="bo";
		id=i;
		mRenderer.sprite=ThuHoachScript.ListThuHoach.BoSprites[id];
		mText.text = KhoScript.mKho.Bos [id].ToString ();
	}
	/// <summary>
	/// Uses the tag "maydet", the same tag that the trigger methods compare against the maydet
	/// machine.
	/// </summary>
	public void setValueAoLen(int i){
		strTag="maydet";
		id=i;
		mRenderer.sprite=ThuHoachScript.ListThuHoach.AoLenSprites[id];
		mText.text = KhoScript.mKho.AoLens [id].ToString ();
	}

	public void setValueThucAn(int i){
		strTag="thucan";
		id=i;
		mRenderer.sprite=ThuHoachScript.ListThuHoach.ThucAnSprites[id];
		mText.text = KhoScript.mKho.ThucAns [id].ToString ();
	}
}
