/*
 * A planted object that, once placed, grows in real time, measured as Unix seconds since
 * TimePlant. While isAdd is set it only follows drags. Update shows one of four sprites from
 * listSprite: 0 before half of time, 1 from half, 2 when ready (isHarv), and 3 once num harvests
 * reach numTH (isDie). Clicking a ready plant harvests 3 items if the granary has room and
 * restarts the clock. Clicking a dead plant opens the BoardTHScript panel, and clicking a growing
 * one shows the time left. GetData and setData save and restore the state as a '#'-separated
 * string.
 */
using UnityEngine;
using System;

public class CayLauNamScript : MonoBehaviour {

	public GameObject Bottom;
	[HideInInspector]
	public double TimePlant = 999999999;
	public Sprite[] listSprite;	
	public int numTH;				//so vat pham thu hoach
	public int time;
	public int ID;
	[HideInInspector]
	public bool isHarv = false;		//cho biet da thu hoach
	[HideInInspector]
	public bool  isDie = false;      //cho biet da chesc
	[HideInInspector]
	public double tCL;				      //thoi gian con lai
	[HideInInspector]
	public int num = 0;				//so lan thu hoach
	public bool isAdd = true;
	private Vector3 oldPos;	
	private Vector3 newPos;
	private Vector3 parPos;	
	private float widthkc;
	private float heightkc;
	private float tl_w;
	private float tl_h;

	// Update is called once per frame
	void Update () {

		// A plant still being placed neither grows nor changes sprite.
		if (isAdd) {
			return;
		}

		if(!isDie)
		{
			if(!isHarv)
			{
				// Seconds since planting; for example, with time 600 and 350 seconds passed, h is
				// at least 600/2 = 300, so sprite 1 shows and tCL becomes 250.
				double h = (DateTime.UtcNow - MainCameraScript.Jan1st1970).TotalSeconds - TimePlant;
				if(h >= time)
				{
					isHarv = true;
					GetComponent<SpriteRenderer>().sprite=listSprite[2];
				}
				else if(h >= time/2){
					GetComponent<SpriteRenderer> ().sprite = listSprite [1];
				}
				else {
					GetComponent<SpriteRenderer> ().sprite = listSprite [0];
				}
				tCL = time - h;
			}
			else GetComponent<SpriteRenderer>().sprite=listSprite[2];
			
			// Runs after the growth step in the same frame, so sprite 3 replaces whatever that
			// step set once num reaches numTH.
			if(num >= numTH)
			{
				isDie = true;
				GetComponent<SpriteRenderer>().sprite=listSprite[3];
			}
		}
	}

	public string GetData(){
		string s = string.Empty;
		// For example, ID 2 at (1, 2, 0), harvested once, planted at 1000 and ready, gives
		// "2#1:2:0#1#1000#1".
		s += ID + "#" + this.transform.position.x + ":" + this.transform.position.y + ":" + this.transform.position.z + "#" + num + "#" + TimePlant + "#";
		if (isHarv)
			s += "1";
		else s += "0";
		return s;
	}
	//format: ID#X:Y:Z#NUM#TIMEPLANT#ISHARV
	public void setData(string item){
		// A loaded plant is already placed, so it leaves add mode and clears isAddNew on the
		// Bottom object's ChuongScript.
		isAdd = false;
		Bottom.GetComponent<ChuongScript> ().isAddNew = false;
		string[] items = item.Split ('#');
		// The ID in items[0] is not read here; ID keeps the value set on the object.
		string[] position = items [1].Split (':');
		transform.position = new Vector3 (float.Parse (position [0]), float.Parse (position [1]), float.Parse (position [2]));
		num = Convert.ToInt32 (items [2]);
		TimePlant = double.Parse(items [3]);
		// Any value other than "1" leaves isHarv as it was.
		if (items [4] == "1")
			isHarv = true;
	}

	/// <summary>
	/// Confirms placement: charges PriceTree[ID] coins, starts the growth clock now and registers
	/// the object in ListCayLNScript.ListCayLN.
	/// </summary>
	public void setAdd(){
		isAdd = false;
		MainCameraScript.Instance.COIN = MainCameraScript.Instance.COIN - ThuHoachScript.ListThuHoach.PriceTree [ID];
		barScript.mBar.updateValue ();
		TimePlant = (DateTime.UtcNow - MainCameraScript.Jan1st1970).TotalSeconds;
		ListCayLNScript.ListCayLN.Add(this.gameObject);
	}

	void OnMouseDown()
	{
		// Branches are tried in order: placing or move mode, dead, ready, then growing.
		if (MainCameraScript.isClick) {
			if(isAdd || MainCameraScript.isMove)
			{
				MainCameraScript.MoveItem=true;
				// Stores the world point under the cursor so OnMouseDrag can move the plant by the
				// difference.
				oldPos = Camera.main.ScreenToWorldPoint (Input.mousePosition);
				this.GetComponentInChildren<ChuongScript> ().setClick ();
			}

			else if (isDie) {
				MainCameraScript.isBoardTH = false;
				if(BoardTHScript.mBoardTH != null){
					BoardTHScript.mBoardTH.gameObject.SetActive(true);
					BoardTHScript.mBoardTH.transform.localPosition=this.transform.localPosition+new Vector3(-0.7f,-0.2f,0);
				}
				// IDs 1 and 2 call PhaCayNho; every other ID calls PhaCayTo.
				if(this.ID!=1 && this.ID!=2)
				BoardTHScript.mBoardTH.PhaCayTo(this.gameObject);
				else 
				BoardTHScript.mBoardTH.PhaCayNho(this.gameObject);
			}

			//thu hoach
			else if (isHarv) {
				// Harvests only if the granary stays within NUMK1*100 after adding 3: with NUMK1
				// at 1 and SLK1 at 97, 100 ≤ 100 passes, while SLK1 at 98 is refused.
				if(3 + MainCameraScript.Instance.SLK1 <= MainCameraScript.Instance.NUMK1*100){
				AnimationThuHoachScript.mAniTH.setTH(this.transform.position, ThuHoachScript.ListThuHoach.CayLauNams[ID], 3, 0);
				KhoScript.mKho.CayLauNams[ID]+=3;
				MainCameraScript.Instance.SLK1+=3;
				KhoScript.mKho.CheckK1();
				AnimationThuHoachScript.mAniTH.setStar(this.transform.position, 5);
				MainCameraScript.Instance.STAR+=15;
				barScript.mBar.updateValue();
				// Restarting the clock and counting the harvest lets Update regrow the plant, or
				// mark it dead once num reaches numTH.
				TimePlant = (DateTime.UtcNow - MainCameraScript.Jan1st1970).TotalSeconds;
				isHarv = false;
				num++;
				}else {
					ThongBaoScript.mThongBao.setRun("Granary is full!");
				}
			}

			//thong bao
			else {
					TimerScript.mTime.gameObject.SetActive(true);
					TimerScript.mTime.setText(this.transform.position, tCL);
			}
		}
	}

	void OnMouseUp(){
		if(isAdd || MainCameraScript.isMove)
		{
			// On release, z becomes y divided by MainCameraScript._x, so with _x 10 and y 3 the
			// plant ends at z 0.3.
			float z = this.transform.position.y / MainCameraScript._x;
			this.transform.position+=new Vector3(0, 0, z-this.transform.position.z);
			this.GetComponentInChildren<ChuongScript>().CayLauNamUp();
			MainCameraScript.MoveItem=false;
			isAdd=false;
		}
	}

	void OnMouseDrag(){
		//keo map
		tl_w = 1.68f * (MainCameraScript._x - Camera.main.orthographicSize);
		tl_h = MainCameraScript._x - Camera.main.orthographicSize;
		if (isAdd || MainCameraScript.isMove) {
			newPos = Camera.main.ScreenToWorldPoint (Input.mousePosition);
			// Moves by the cursor change since the last event. When the plant nears a view edge,
			// the camera shifts 0.05, clamped to ±tl_w or ±tl_h; only the first matching edge is
			// handled per event.
			transform.localPosition += newPos - oldPos;
			oldPos = newPos;
			float size = Camera.main.orthographicSize;
			float width = size * Camera.main.aspect;
			if (transform.localPosition.x - widthkc < Camera.main.transform.localPosition.x - width) {
				Camera.main.transform.localPosition = new Vector3 (Camera.main.transform.localPosition.x - 0.05f, 
				                                                   Camera.main.transform.localPosition.y, 
				                                                   Camera.main.transform.localPosition.z);
				if (Camera.main.transform.localPosition.x < -tl_w) {
					Camera.main.transform.localPosition = new Vector3 (-tl_w, 
					                                                   Camera.main.transform.localPosition.y, 
					                                                   Camera.main.transform.localPosition.z);		
				}			
			} else if (transform.localPosition.x + widthkc > Camera.main.transform.localPosition.x + width) {
				Camera.main.transform.localPosition = new Vector3 (Camera.main.transform.localPosition.x + 0.05f, 
				                                                   Camera.main.transform.localPosition.y, 
				                                                   Camera.main.transform.localPosition.z);				
				if (Camera.main.transform.localPosition.x > tl_w) {
					Camera.main.transform.localPosition = new Vector3 (tl_w, 
					                                                   Camera.main.transform.localPosition.y, 
					                                                   Camera.main.transform.localPosition.z);
				}
			} else if (transform.localPosition.y < Camera.main.transform.localPosition.y - size) {
				Camera.main.transform.localPosition = new Vector3 (Camera.main.transform.localPosition.x, 
				                                                   Camera.main.transform.localPosition.y - 0.05f, 
				                                                   Camera.main.transform.localPosition.z);
				if (Camera.main.transform.localPosition.y < -tl_h) {
					Camera.main.transform.localPosition = new Vector3 (Camera.main.transform.localPosition.x, 
					                                                   -tl_h, 
					                                                   Camera.main.transform.localPosition.z);
				}
			} else if (transform.localPosition.y + 2*heightkc > Camera.main.transform.localPosition.y + size) {
				Camera.main.transform.localPosition = new Vector3 (Camera.main.transform.localPosition.x, 
				                                                   Camera.main.transform.localPosition.y + 0.05f, 
				                                                   Camera.main.transform.localPosition.z);
				if (Camera.main.transform.localPosition.y > tl_h) {
					Camera.main.transform.localPosition = new Vector3 (Camera.main.transform.localPosition.x, 
					                                                   tl_h, 
					                                                   Camera.main.transform.localPosition.z);
				}
			}
		}
	}
}
