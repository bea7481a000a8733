/*
 * A soil plot that holds at most one crop object as a child. SetData and GetData convert its
 * position and crop state to and from a '#'-separated string. AddCay plants a seed taken from
 * KhoScript.mKho's stock, TuoiNuoc speeds growth once per planting, and ThCay harvests into the
 * granary. Click chooses the popup to show from the plot's state: the planting board for an empty
 * plot, the harvest board for a ripe crop, and otherwise watering and the countdown timer.
 */
using UnityEngine;

public class DatScript : MonoBehaviour {
	public GameObject Crop;
	public GameObject Sub;
	[HideInInspector]
	public int idCrop = -1;
	private Vector3 newPos;
	public bool isAdd;
	private float widthkc;
	private float heightkc;
	[HideInInspector]
	public bool isPlant = false;
	[HideInInspector]
	public bool isWater = false;
	/// <summary>
	/// Expects the GetData format "x:y:z#1#id:plantTime", or "x:y:z#0" for an empty plot. A null or
	/// empty string instead plants crop 0 with a planting time 10800 seconds (3 × 60 × 60) before
	/// now.
	/// </summary>
	public void SetData(string t) {
		if (t != null && t != string .Empty) {
			GetComponent<ChuongScript>().isAddNew = false;
			string[] _s = t.Split(new char[]{'#'});
			string[] _ds = _s[0].Split(new char[]{':'});
			transform.localPosition = new Vector3(float.Parse(_ds[0]),float.Parse(_ds[1]),float.Parse(_ds[2]));
			if (_s[1] == "1"){
				isPlant = true;
				_ds = _s[2].Split(new char[]{':'});
				
				idCrop = int.Parse(_ds[0]);
				// The tiny negative z puts the crop just in front of the soil, and parenting it
				// makes it move with the plot.
				GameObject _c = Instantiate(ListCropScript.ListCrop.Crops[idCrop], transform.position + new Vector3(0, 0,-0.00001f), Quaternion.identity) as GameObject;
				_c.GetComponent<CropScript>().setTimePlant(double.Parse(_ds[1]));
				
				Crop = _c;
				Crop.GetComponent<Renderer>().sortingLayerName = "background";
				Crop.GetComponent<Renderer>().sortingOrder =  2;
				_c.transform.parent = transform;
			}
		} else {
			isPlant = true;
			idCrop = 0;
			GameObject _c = Instantiate (ListCropScript.ListCrop.Crops [idCrop], transform.position + new Vector3 (0, 0, -0.00001f), Quaternion.identity) as GameObject;
			_c.GetComponent<CropScript>().setTimePlant((System.DateTime.UtcNow - MainCameraScript.Jan1st1970).TotalSeconds - 3 * 60 * 60);
			Crop = _c;
			Crop.GetComponent<Renderer>().sortingLayerName = "background";
			Crop.GetComponent<Renderer>().sortingOrder =  2;
			_c.transform.parent = transform;
		}
	}
	/// <summary>
	/// Example output: a plot at (1.5, 2, 0) growing crop 3 gives "1.5:2:0#1#3:" followed by its
	/// TimePlant.
	/// </summary>
	public string GetData () {
		string _s = string .Empty;
		_s += transform.localPosition.x + ":" + transform.localPosition.y + ":" + transform.localPosition.z  + "#";
		if (isPlant) {
			_s += "1#" + Crop.GetComponent<CropScript> ().IdCrop + ":" + Crop.GetComponent<CropScript> ().TimePlant;
		}else {
			_s += "0";
		}
		return _s;
	}
	public int getID() {
		return idCrop;
	}
	public void subItem() {
		isPlant = true;
		GameObject _c = Instantiate (ListCropScript.ListCrop.Crops [idCrop], transform.position + new Vector3 (0, 0, -0.00001f), Quaternion.identity) as GameObject;
		_c.GetComponent<CropScript>().setTimePlant((System.DateTime.UtcNow - MainCameraScript.Jan1st1970).TotalSeconds );
		Crop = _c;
		Crop.GetComponent<Renderer>().sortingLayerName = "background";
		Crop.GetComponent<Renderer>().sortingOrder =  2;
		_c.transform.parent = transform;
	}
	/// <summary>
	/// Does nothing on a planted plot. With stock of the seed, it plants it now, shows a minus-one
	/// animation and lowers both that item's count and the SLK1 total. Without stock, it opens the
	/// SubKC panel for this plot.
	/// </summary>
	public void AddCay(int id) {
		if (!isPlant ) {
			idCrop = id;
			if(KhoScript.mKho.ThuHoachs[id] > 0){
				subItem ();
				GameObject sub = Instantiate (Sub, transform.position, Quaternion.identity) as GameObject;
				sub.GetComponent<SubScript> ().SubThuHoach (id, 1, 0);
				KhoScript.mKho.ThuHoachs [id]--;
				MainCameraScript.Instance.SLK1 --;
			}else {
				SubKCScript.mSub.gameObject.SetActive(true);
				SubKCScript.mSub.setIn();
				SubKCScript.mSub.setSub(gameObject,2,1);
			}
		}
	}
	public void ThCay () {
		if (Crop != null && isPlant && Crop.GetComponent<CropScript> ().isHarv) {	
			// The granary holds NUMK1 × 100 items. With NUMK1 2 and SLK1 199, adding 2 would
			// exceed 200, so the harvest is refused and the notice is shown.
			if (2+MainCameraScript.Instance.SLK1 <= MainCameraScript.Instance.NUMK1 * 100) {
				isPlant = false;
				isWater = false;
			
				// A harvest yields 2 items and 1 star, destroys the crop, and resets the watered
				// state so the plot can be replanted.
				AnimationThuHoachScript.mAniTH.setTH (transform.position, ThuHoachScript.ListThuHoach.ThuHoachSprites [idCrop], 2, 0);
				KhoScript.mKho.ThuHoachs [idCrop] += 2;
				MainCameraScript.Instance.SLK1 += 2;
				KhoScript.mKho.CheckK1();
				AnimationThuHoachScript.mAniTH.setStar (transform.position, 1);
				MainCameraScript.Instance.STAR ++;
				Destroy (Crop);		
				Crop = null;
				barScript.mBar.updateValue ();
			}else {
				ThongBaoScript.mThongBao.setRun("Granary is full!");
			}
		}
	}
	/// <summary>
	/// Works only on a growing, unripe crop that has not been watered since planting; isWater is
	/// cleared only by harvesting.
	/// </summary>
	public void TuoiNuoc () {
		if (Crop != null && isPlant && !Crop.GetComponent<CropScript> ().isHarv && !isWater) {	
			Crop.GetComponent<CropScript> ().setTimeWater ();
			isWater = true;
		}
	}
	/// <summary>
	/// Completes placing a new plot: charges PriceCote[0] coins, refreshes the bar and registers
	/// the plot with ListSoilScript.
	/// </summary>
	public void setAdd () {
		isAdd = false;
		MainCameraScript.Instance.COIN -= ThuHoachScript.ListThuHoach.PriceCote [0];
		barScript.mBar.updateValue ();
		ListSoilScript.ListSoil.Add (gameObject);
	}
	public void Click() {
		if (!isAdd) {
			if (!isPlant) {
				// During the IsFirst guide with HDSoil set, the arrow is moved to point at the
				// board about to open.
				if(MainCameraScript.IsFirst && MainCameraScript.HDSoil){
					ArrowScript.mArrow.SetPos(transform.position +new Vector3(-1.57f,1.28f,0));
				}
				MainCameraScript.isBoardSX = false;
				
				Vector3 _tt = Camera.main.ScreenToWorldPoint(Input.mousePosition);
				BoardSXScript.mBoardSXScript.gameObject.SetActive(true);
				BoardSXScript.mBoardSXScript.PlantCrop();
				BoardSXScript.mBoardSXScript.type = 0;
				BoardSXScript.mBoardSXScript.gameObject.SetActive(true);
				BoardSXScript.mBoardSXScript.transform.localPosition = transform.localPosition + new Vector3(5, -1.5f,-1);
			} else {
				if (Crop != null && Crop.GetComponent<CropScript> ().isHarv) {
					if(MainCameraScript.IsFirst && MainCameraScript.HDSoil){
						ArrowScript.mArrow.SetPos(transform.position - new Vector3(0.83f ,-1.74f ,0));
					}
					BoardTHScript.mBoardTH.gameObject.SetActive(true);
					BoardTHScript.mBoardTH.transform.localPosition = transform.localPosition + new Vector3(-0.7f, 0,0) ;

					BoardTHScript.mBoardTH.THCay(gameObject);

				} else if (Crop != null) {
					// The watering board appears only outside the IsFirst guide and when
					// MainCameraScript.isWater is set, but the countdown timer shows the remaining
					// seconds either way.
					if (!MainCameraScript.IsFirst && MainCameraScript.isWater){
						BoardTHScript.mBoardTH.gameObject.SetActive(true);
						BoardTHScript.mBoardTH.transform.localPosition = transform.localPosition + new Vector3(-0.7f, 0,0) ;
						
						BoardTHScript.mBoardTH.Water();
					}
					print ("Click");
					TimerScript.mTime.gameObject.SetActive(true);
					TimerScript.mTime.setText(transform.position, Crop.GetComponent<CropScript>().tCL);
				}
				
			}
		}
	}
	void OnMouseDown(){
	}
}
