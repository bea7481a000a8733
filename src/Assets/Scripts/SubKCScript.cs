/*
 * Runs a pop-up panel, animated in and out through the Animator integer "mState" (1 in, 2 out).
 * setSub puts it in warning mode: item1 shows the target's sprite, and btnSub (a SubRubiScript) is
 * set up to clear the target for a gem cost. setNangCapKho1 and setNangCapKho2 put it in upgrade
 * mode for one of two storages. Each storage needs NUMK units of three goods (VatPhams 3, 5, 7 or
 * 8, 9, 10), and any missing unit costs 8 gems. The check methods store the gem cost in kc and the
 * amounts to consume in sitem1..sitem3, and subKho1 and subKho2 spend them.
 */
using UnityEngine;

public class SubKCScript : MonoBehaviour {
	/// <summary>
	/// Set in Awake. Start then deactivates the panel, so callers must activate it before setIn.
	/// </summary>
	public static SubKCScript mSub = null;
	public GameObject item1, item2, item3, tbNangCap,Name, btnSub, btnNangCap;
	private int kc = 0;
	private Animator mAni;
	/// <summary>
	/// Keeps the last gem cost given to setSub.
	/// </summary>
	public static int SL = 0;
	private int sitem1 = 0, sitem2 = 0, sitem3 = 0;
	void Awake(){
		mSub = this;
	}
	// Use this for initialization
	void Start () {
		mAni = GetComponent<Animator> ();
		this.gameObject.SetActive (false);
	}

	/// <summary>
	/// Blocks world clicks while the panel animates in.
	/// </summary>
	public void setIn(){
		MainCameraScript.isClick = false;
		mAni.SetInteger ("mState", 1);
	}

	public void setSub(GameObject obj, int sl, int type){
		btnNangCap.SetActive (false);
		btnSub.SetActive (true);
		item2.SetActive (false);
		item3.SetActive (false);
		tbNangCap.SetActive (false);
		// Type 0 shows the target's own SpriteRenderer sprite; any other type looks up
		// ThuHoachSprites by the target's DatScript ID.
		if(type == 0){
			this.item1.GetComponent<ItemKhoScript>().setValue(obj.GetComponent<SpriteRenderer>().sprite, "1");
		}else{
			this.item1.GetComponent<ItemKhoScript>().setValue(ThuHoachScript.ListThuHoach.ThuHoachSprites[obj.GetComponent<DatScript>().getID()], "1");
		}
		SL = sl;
		Name.GetComponent<UILabel> ().text = "Warning";
		btnSub.GetComponent<SubRubiScript>().setValue(obj, sl, type);
		// The button label shows the gem cost that SubRubiScript will charge.
		btnSub.GetComponent<UILabel>().text = ""+sl;
	}

	public void setNangCapKho1(){
		checkKho1 ();
		Name.GetComponent<UILabel> ().text = "Granary";
		btnNangCap.SetActive (true);
		btnNangCap.GetComponent<NangCapScript> ().setType (2);
		btnSub.SetActive (false);
		item2.SetActive (true);
		item3.SetActive (true);
		tbNangCap.SetActive (true);
		this.item1.GetComponent<ItemKhoScript>().setValue(ThuHoachScript.ListThuHoach.VatPhamSprites[3], KhoScript.mKho.VatPhams[3]+"/"+MainCameraScript.Instance.NUMK1);
		this.item2.GetComponent<ItemKhoScript>().setValue(ThuHoachScript.ListThuHoach.VatPhamSprites[5], KhoScript.mKho.VatPhams[5]+"/"+MainCameraScript.Instance.NUMK1);
		this.item3.GetComponent<ItemKhoScript>().setValue(ThuHoachScript.ListThuHoach.VatPhamSprites[7], KhoScript.mKho.VatPhams[7]+"/"+MainCameraScript.Instance.NUMK1);
		// Shows the next capacity, (NUMK1 + 1) * 100: with NUMK1 at 3 it reads 400, plus the gem
		// cost when checkKho1 found a shortfall.
		tbNangCap.GetComponent<UILabel> ().text = "Enlarge capacity to " + ((MainCameraScript.Instance.NUMK1 + 1) * 100);
		if (this.kc > 0) {
			tbNangCap.GetComponent<UILabel> ().text = "Enlarge capacity to " + ((MainCameraScript.Instance.NUMK1 + 1) * 100) + " with " + kc + " Gems";
		}
	}

	/// <summary>
	/// Relies on the kc and sitem values left by the latest checkKho1, which setNangCapKho1 runs
	/// before showing the panel.
	/// </summary>
	public void subKho1(){
		print ("KC=" + kc);
		// An exact gem balance is enough, and when kc is 0 only the goods are consumed.
		if (MainCameraScript.Instance.RUBI >= kc) {
			MainCameraScript.Instance.NUMK1 ++;
			KhoScript.mKho.VatPhams[3] -= sitem1;
			KhoScript.mKho.VatPhams[5] -= sitem2;
			KhoScript.mKho.VatPhams[7] -= sitem3;
			MainCameraScript.Instance.RUBI -= kc;
			// Stars are based on the level after the increment: going from NUMK1 3 to 4 gives 10 *
			// 3 = 30 stars.
			AnimationThuHoachScript.mAniTH.setStar (transform.position, 10 * (MainCameraScript.Instance.NUMK1 - 1));
			MainCameraScript.Instance.STAR += 10 * (MainCameraScript.Instance.NUMK1 - 1);
			barScript.mBar.updateValue ();
			ThongBaoSuccessScript.mThongBao.setRun ("Upgrade successful!");
		} else {
			ThongBaoScript.mThongBao.setRun ("You don't have enough Gems");
		}
	}

	public void subKho2(){
		// Same as subKho1, using goods 8, 9, 10 and NUMK2; stars are also based on the level after
		// the increment.
		if (MainCameraScript.Instance.RUBI >= kc) {
			KhoScript.mKho.VatPhams[8] -= sitem1;
			KhoScript.mKho.VatPhams[9] -= sitem2;
			KhoScript.mKho.VatPhams[10] -= sitem3;
			MainCameraScript.Instance.RUBI -= kc;
			MainCameraScript.Instance.NUMK2 ++;
			AnimationThuHoachScript.mAniTH.setStar (transform.position, 10 * (MainCameraScript.Instance.NUMK2 - 1));
			MainCameraScript.Instance.STAR += 10 * (MainCameraScript.Instance.NUMK2 - 1);
			barScript.mBar.updateValue ();
			ThongBaoSuccessScript.mThongBao.setRun ("Upgrade successful!");
		} else {
			ThongBaoScript.mThongBao.setRun ("You don't have enough Gems");
		}
	}

	/// <summary>
	/// Each good needs NUMK1 units; anything short is charged 8 gems per unit and only what is held
	/// is consumed. Example: NUMK1 = 3 with stocks 1, 3, 0 gives kc = 2*8 + 3*8 = 40 and sitem
	/// values 1, 3, 0.
	/// </summary>
	public void checkKho1(){
		kc = 0;
		sitem1 = MainCameraScript.Instance.NUMK1;
		sitem2 = MainCameraScript.Instance.NUMK1;
		sitem3 = MainCameraScript.Instance.NUMK1;
		if (KhoScript.mKho.VatPhams [3] < MainCameraScript.Instance.NUMK1) {
			kc += (MainCameraScript.Instance.NUMK1 - KhoScript.mKho.VatPhams [3]) * 8;
			sitem1 = KhoScript.mKho.VatPhams[3];
		}
		if (KhoScript.mKho.VatPhams [5] < MainCameraScript.Instance.NUMK1) {
			kc += (MainCameraScript.Instance.NUMK1 - KhoScript.mKho.VatPhams [5]) * 8;
			sitem2 = KhoScript.mKho.VatPhams[5];
		}
		if (KhoScript.mKho.VatPhams [7] < MainCameraScript.Instance.NUMK1) {
			kc += (MainCameraScript.Instance.NUMK1 - KhoScript.mKho.VatPhams [7]) * 8;
			sitem3 = KhoScript.mKho.VatPhams[7];
		}
	}

	/// <summary>
	/// Same calculation as checkKho1, for goods 8, 9, 10 against NUMK2.
	/// </summary>
	public void checkKho2(){
		kc = 0;
		sitem1 = MainCameraScript.Instance.NUMK2;
		sitem2 = MainCameraScript.Instance.NUMK2;
		sitem3 = MainCameraScript.Instance.NUMK2;
		if (KhoScript.mKho.VatPhams [8] < MainCameraScript.Instance.NUMK2) {
			kc += (MainCameraScript.Instance.NUMK2 - KhoScript.mKho.VatPhams [8]) * 8;
			sitem1 = KhoScript.mKho.VatPhams[8];
		}
		if (KhoScript.mKho.VatPhams [9] < MainCameraScript.Instance.NUMK2) {
			kc += (MainCameraScript.Instance.NUMK2 - KhoScript.mKho.VatPhams [9]) * 8;
			sitem2 = KhoScript.mKho.VatPhams[9];
		}
		if (KhoScript.mKho.VatPhams [10] < MainCameraScript.Instance.NUMK2) {
			kc += (MainCameraScript.Instance.NUMK2 - KhoScript.mKho.VatPhams [10]) * 8;
			sitem3 = KhoScript.mKho.VatPhams [10];
		}
	}

	public void setNangCapKho2(){
		checkKho2 ();
		Name.GetComponent<UILabel> ().text = "Storage";
		btnNangCap.GetComponent<NangCapScript> ().setType (3);
		btnNangCap.SetActive (true);
		btnSub.SetActive (false);
		item2.SetActive (true);
		item3.SetActive (true);
		tbNangCap.SetActive (true);
		this.item1.GetComponent<ItemKhoScript>().setValue(ThuHoachScript.ListThuHoach.VatPhamSprites[8], KhoScript.mKho.VatPhams[8]+"/"+MainCameraScript.Instance.NUMK2);
		this.item2.GetComponent<ItemKhoScript>().setValue(ThuHoachScript.ListThuHoach.VatPhamSprites[9], KhoScript.mKho.VatPhams[9]+"/"+MainCameraScript.Instance.NUMK2);
		this.item3.GetComponent<ItemKhoScript>().setValue(ThuHoachScript.ListThuHoach.VatPhamSprites[10], KhoScript.mKho.VatPhams[10]+"/"+MainCameraScript.Instance.NUMK2);
		tbNangCap.GetComponent<UILabel> ().text = "Enlarge capacity to "+((MainCameraScript.Instance.NUMK2 + 1) * 100);
		if (this.kc > 0) {
			tbNangCap.GetComponent<UILabel> ().text = "Enlarge capacity to "+((MainCameraScript.Instance.NUMK2 + 1) * 100) + " with " + kc +" Gems";
		}
	}

	/// <summary>
	/// Restores world clicks and clears isAddNew as the panel starts its out animation.
	/// </summary>
	public void setOut(){
		mAni.SetInteger ("mState", 2);
		MainCameraScript.isClick = true;
		MainCameraScript.isAddNew = false;
	}

	/// <summary>
	/// Hides the panel; the Animator is kept, so the next show can call setIn again.
	/// </summary>
	public void EndOut(){
		this.gameObject.SetActive (false);
	}
}
