/*
 * Runs one timed production machine: a single running recipe (idRun) plus a three-slot wait queue
 * (idWait), timed in Unix seconds from timeBg against the per-recipe durations in timesx. Each
 * frame, Update measures the elapsed time, and check() credits one finished unit to thuhoach,
 * shows its item sprite and moves the next queued recipe into the run slot. AddItem takes
 * ingredients from the KhoScript storage through Check, Check1, Check2 or Check3, depending on
 * which slot is free. Click collects finished output into storage and opens the shared
 * BoardSXScript panel bound to this machine. SetData and GetData turn this state into a
 * '#'-separated string and back.
 */
using UnityEngine;
using System;
using UnityEngine.UI;

public class MayTronTAScript : MonoBehaviour {

	/// <summary>
	/// Object whose Animator plays the running animation; its "isRun" bool is switched on when work
	/// starts and off when the queue empties.
	/// </summary>
	public GameObject image;
	/// <summary>
	/// item1 to item6 are shown by setThuHoach when the matching thuhoach count, index 0 to 5, is
	/// above zero.
	/// </summary>
	public GameObject item1;
	public GameObject item2;
	public GameObject item3;
	public GameObject item4;
	public GameObject item5;
	public GameObject item6;
	public GameObject Sub;
	public GameObject Bottom;
	[HideInInspector]
	public bool isFull;
	[HideInInspector]
	public bool isRun;
	/// <summary>
	/// Click does nothing while this is true; SetData and setAdd clear it.
	/// </summary>
	public bool isAdd;
	[HideInInspector]
	public double timeBg;
	[HideInInspector]
	public double tCL;
	/// <summary>
	/// Production time in seconds for each recipe index, so recipe 4 takes 3600 s and recipe 0
	/// takes 300 s.
	/// </summary>
	private int[] timesx = {300, 600, 1200, 1800, 3600,1800};
	[HideInInspector]
	public int[] thuhoach = new int[6];
	/// <summary>
	/// Stars granted for each recipe index when its output is collected, once per collection
	/// whatever the amount.
	/// </summary>
	private int[] star = {2,2,2,3,3,3};
	[HideInInspector]
	public int idRun = -1;
	[HideInInspector]
	public int[] idWait = {-1, -2, -2};
	private Animator mAni;
	[HideInInspector]
	public bool isClick;
	private Transform _transform;
	/// <summary>
	/// Counts tutorial clicks in Click; the first one always moves the arrow.
	/// </summary>
	private int n;
	public bool getClick(){
		return isClick;
	}

	public void setClick(bool c){
		isClick = c;
	}

	/// <summary>
	/// Gives each instance fresh arrays, replacing any values Unity may have serialized into these
	/// public fields.
	/// </summary>
	void Awake(){
		_transform = transform;
		thuhoach = new int[6];
		idWait = new int[]{ -1, -2, -2 };
	}

	// Use this for initialization
	void Start () {

		mAni = image.GetComponent<Animator>();
	}

	/// <summary>
	/// Restores state from a string in GetData's format: idRun#w0:w1:w2#timeBg#t0:...:t5#x:y:z. A
	/// null or empty string leaves the defaults in place.
	/// </summary>
	public void SetData(string t){
		if (t != null && t != string.Empty) {
			// A restored machine counts as already placed, so it and its parent's ChuongScript
			// leave adding mode.
			isAdd = false;
			Bottom.GetComponent<ChuongScript>().isAddNew = false;
			string[]  tach = t.Split ('#');
			idRun = int.Parse (tach [0]);
			if (idRun >= 0) {
				// The Animator is fetched here as well because this may run before Start has set
				// mAni.
				mAni = image.GetComponent<Animator> ();
				mAni.SetBool ("isRun", true);
				isRun = true;
			}
			string[] tach1 = tach [1].Split (':');
			idWait [0] = int.Parse (tach1 [0]);
			idWait [1] = int.Parse (tach1 [1]);
			idWait [2] = int.Parse (tach1 [2]);
			timeBg = double.Parse (tach [2]);
			tach1 = tach [3].Split (':');
			// Fills as many thuhoach entries as the field lists, then refreshes the item sprites
			// to match.
			for (int i = 0; i < tach1.Length; i++) {
				thuhoach [i] = int.Parse (tach1 [i]);
			}
			setThuHoach ();
			tach1 = tach [4].Split (':');
			_transform.position = new Vector3 (float.Parse (tach1 [0]), float.Parse (tach1 [1]), float.Parse (tach1 [2]));
		}
	}

	/// <summary>
	/// Builds the string SetData reads. For example, idRun 2, idWait {0,-1,-2}, timeBg 1500, one
	/// unit of recipe 1 and position (1,2,0) give "2#0:-1:-2#1500#0:1:0:0:0:0#1:2:0".
	/// </summary>
	public string GetData(){
		string t = string.Empty;
		t += idRun + "#";
		for (int i = 0; i < idWait.Length; i++) {
			t += idWait [i] + ":";
		}
		// Drops the trailing ':' left by the loop before adding the field separator.
		t = t.Substring (0, t.Length - 1) + "#";
		t += timeBg + "#";
		for (int i = 0; i < thuhoach.Length; i++) {
			t += thuhoach [i] + ":";
		}
		t = t.Substring (0, t.Length - 1);
		t += "#" + _transform.position.x + ":" + _transform.position.y + ":" + _transform.position.z;
		return t;
	}

	/// <summary>
	/// Shows each item sprite only while its recipe has uncollected output, so the sprites always
	/// reflect thuhoach.
	/// </summary>
	void setThuHoach(){
		if (thuhoach [0] > 0){
			item1.SetActive (true);
		}
		else {
			item1.SetActive (false);
		}

		if (thuhoach [1] > 0) {
			item2.SetActive (true);
		}
		else {
			item2.SetActive (false);
		}

		if (thuhoach [2] > 0) {
			item3.SetActive (true);
		}
		else {
			item3.SetActive (false);
		}

		if (thuhoach [3] > 0) {
			item4.SetActive (true);
		}
		else {
			item4.SetActive (false);
		}

		if (thuhoach [4] > 0) {
			item5.SetActive (true);
		}
		else {
			item5.SetActive (false);
		}

		if (thuhoach [5] > 0) {
			item6.SetActive (true);
		}
		else {
			item6.SetActive (false);
		}
	}

	// Update is called once per frame
	void Update () {
		// tCL is the time left: with idRun 0 (300 s) started 120 s ago, tCL is 300 - 120 = 180.
		if (idRun >= 0) {
			tCL = timesx [idRun] - (DateTime.UtcNow - MainCameraScript.Jan1st1970).TotalSeconds + timeBg;
			// Once the elapsed time reaches the recipe's duration, check runs. It advances at most
			// one recipe per frame, so if the next recipe is already due it completes on the
			// following frame.
			if (((DateTime.UtcNow - MainCameraScript.Jan1st1970).TotalSeconds - timeBg) >= timesx [idRun]) {
				check ();
			}
		} else {
			tCL = 0f;
		}
	}

	/// <summary>
	/// Opens queue slot pos by setting it to -1, then redraws the board's queue if the board is
	/// showing this machine type.
	/// </summary>
	public void updateWait(int pos){
		idWait [pos] = -1;
		if (BoardSXScript.mBoardSXScript.type == 1) {
			BoardSXScript.mBoardSXScript.SXQueue (idRun, idWait, 0);
		}
	}

	/// <summary>
	/// Moves the machine and all six item sprites to the "Default" sorting layer; setBegin moves
	/// them back to "background".
	/// </summary>
	public void setDefault(){
		image.GetComponent<Renderer> ().sortingLayerName = "Default";
		item1.GetComponent<Renderer> ().sortingLayerName = "Default";
		item2.GetComponent<Renderer> ().sortingLayerName = "Default";
		item3.GetComponent<Renderer> ().sortingLayerName = "Default";
		item4.GetComponent<Renderer> ().sortingLayerName = "Default";
		item5.GetComponent<Renderer> ().sortingLayerName = "Default";
		item6.GetComponent<Renderer> ().sortingLayerName = "Default";
	}

	public void setBegin(){
		image.GetComponent<Renderer> ().sortingLayerName = "background";
		item1.GetComponent<Renderer> ().sortingLayerName = "background";
		item2.GetComponent<Renderer> ().sortingLayerName = "background";
		item3.GetComponent<Renderer> ().sortingLayerName = "background";
		item4.GetComponent<Renderer> ().sortingLayerName = "background";
		item5.GetComponent<Renderer> ().sortingLayerName = "background";
		item6.GetComponent<Renderer> ().sortingLayerName = "background";
	}

	/// <summary>
	/// Completes the running recipe. The tutorial arrow is pointed at the machine, one unit is
	/// credited, and the queue shifts forward. Locked (-2) slots keep their place, and the slot
	/// freed at the back becomes -1.
	/// </summary>
	public void check(){
		if(MainCameraScript.IsFirst == true){
			if(MainCameraScript.HDShop == true){
				ArrowScript.mArrow.SetPos(_transform.position + new Vector3(0f, 0.74f, 0f));
			}
		}
		// The credit and the later timeBg step both use the old idRun, so they must run before
		// idRun is replaced.
		thuhoach [idRun]++;
		setThuHoach ();
		if (idWait [0] >= 0) {
			// The next recipe starts when the previous one ended, not now, so time spent away
			// carries over. With timeBg 1000, a 300 s recipe and now at 1900, the new timeBg is
			// 1300. Min keeps it from passing the current time.
			timeBg = Math.Min (timeBg + timesx [idRun], (DateTime.UtcNow - MainCameraScript.Jan1st1970).TotalSeconds);
			idRun = idWait [0];
			if (idWait [1] >= 0) {
				// Moves slot 1 into slot 0 and slot 2 into slot 1, then marks slot 2 as free. If a
				// slot behind is negative, the emptied slot becomes -1 and the negative value
				// stays put.
				idWait [0] = idWait [1];
				if (idWait [2] >= 0) {
					idWait [1] = idWait [2];
					idWait [2] = -1;
				} else {
					idWait [1] = -1;
				}
			} else {
				idWait [0] = -1;
			}
		} else {
			// Nothing is waiting, so the machine goes idle and its animation stops.
			idRun = -1;
			isRun = false;
			mAni.SetBool ("isRun", false);
		}
		// Redraws the board's queue only when the board is in machine mode (type 1), which Click
		// sets.
		if (BoardSXScript.mBoardSXScript.type == 1) {
			BoardSXScript.mBoardSXScript.SXQueue (idRun, idWait, 0);
		}
	}

	/// <summary>
	/// Queues recipe id only after a Click. An idle machine starts it at once through Check.
	/// Otherwise the first -1 slot from the front takes it through Check1, 2 or 3. A -2 slot found
	/// before any -1 reports a full queue. The board queue is redrawn in every case.
	/// </summary>
	public void AddItem(int id){
		if (isClick == true) {
			if (idRun == -1) {
				Check (id);
			}
			else {
				if (idWait [0] == -2) {
					ThongBaoScript.mThongBao.setRun ("The queue is full.");
				} else if (idWait [0] == -1) {
					Check1 (id);
				} else if (idWait [1] == -2) {
					ThongBaoScript.mThongBao.setRun ("The queue is full.");
				} else if (idWait [1] == -1) {
					Check2 (id);
				} else if (idWait [2] == -2) {
					ThongBaoScript.mThongBao.setRun ("The queue is full.");
				} else if (idWait [2] == -1) {
					Check3 (id);
				}
			}
			BoardSXScript.mBoardSXScript.SXQueue (idRun, idWait, 0);
		}
	}

	/// <summary>
	/// Puts recipe id into wait slot 2 if storage holds its ingredients; otherwise it shows a
	/// shortage message and changes nothing. Check1 and Check2 follow the same recipe table for
	/// slots 0 and 1.
	/// </summary>
	public void Check3(int id){
		switch (id) {
		case 0:
			if (KhoScript.mKho.ThuHoachs [0] >= 2 && KhoScript.mKho.ThuHoachs[1] >= 1) {
				idWait [2] = id;
				// Spawns a Sub object at the machine and passes it each ingredient index and
				// amount used, in order.
				GameObject g = Instantiate (Sub, _transform.position, Quaternion.identity) as GameObject;
				g.GetComponent<SubScript> ().SubThuHoach (0, 2, 0);
				g.GetComponent<SubScript> ().SubThuHoach (1, 1, 1);
				KhoScript.mKho.ThuHoachs [0] -= 2;
				KhoScript.mKho.ThuHoachs [1]--;
				// SLK1 goes down by the total units taken: 2 + 1 = 3 here, 3 + 1 = 4 for recipe 3,
				// 2 + 2 + 1 = 5 for recipe 4 and 1 + 3 = 4 for recipe 5.
				MainCameraScript.Instance.SLK1 -= 3;
				// Starts the animation only if the machine is not already running and isFull is
				// false. Queuing alone does not restart the timer; timeBg is left to check.
				if (isFull == false && isRun == false) {
					mAni.SetBool ("isRun", true);
					isRun = true;
				}
			} else {
				ThongBaoScript.mThongBao.setRun("You don't have enough resource.");
			}
			break;
		case 1:
			if (KhoScript.mKho.ThuHoachs [4] >= 2 && KhoScript.mKho.ThuHoachs[1] >= 1) {
				idWait [2] = id;
				GameObject g = Instantiate (Sub, _transform.position, Quaternion.identity) as GameObject;
				g.GetComponent<SubScript> ().SubThuHoach (4, 2, 0);
				g.GetComponent<SubScript> ().SubThuHoach (1, 1, 1);
				KhoScript.mKho.ThuHoachs [4] -= 2;
				KhoScript.mKho.ThuHoachs [1]--;
				MainCameraScript.Instance.SLK1 -= 3;
				if (isFull == false && isRun == false) {
					mAni.SetBool ("isRun", true);
					isRun = true;
				}
			} else {
				ThongBaoScript.mThongBao.setRun("You don't have enough resource.");
			}
			break;
		case 2:
			if (KhoScript.mKho.ThuHoachs [5] >= 2 && KhoScript.mKho.ThuHoachs[4] >= 1) {
				idWait [2] = id;
				GameObject g = Instantiate (Sub, _transform.position, Quaternion.identity) as GameObject;
				g.GetComponent<SubScript> ().SubThuHoach (5, 2, 0);
				g.GetComponent<SubScript> ().SubThuHoach (4, 1, 1);
				KhoScript.mKho.ThuHoachs [5] -= 2;
				KhoScript.mKho.ThuHoachs [4]--;
				MainCameraScript.Instance.SLK1 -= 3;
				if (isFull == false && isRun == false) {
					mAni.SetBool ("isRun", true);
					isRun = true;
				}
			} else {
				ThongBaoScript.mThongBao.setRun("You don't have enough resource.");
			}
			break;
		case 3:
			if (KhoScript.mKho.ThuHoachs [2] >= 3 && KhoScript.mKho.ThuHoachs[4] >= 1) {
				idWait [2] = id;
				GameObject g = Instantiate (Sub, _transform.position, Quaternion.identity) as GameObject;
				g.GetComponent<SubScript> ().SubThuHoach (2, 3, 0);
				g.GetComponent<SubScript> ().SubThuHoach (4, 1, 1);
				KhoScript.mKho.ThuHoachs [2] -= 3;
				KhoScript.mKho.ThuHoachs [4]--;
				MainCameraScript.Instance.SLK1 -= 4;
				if (isFull == false && isRun == false) {
					mAni.SetBool ("isRun", true);
					isRun = true;
				}
			} else {
				ThongBaoScript.mThongBao.setRun("You don't have enough resource.");
			}
			break;
		case 4:
			if (KhoScript.mKho.ThuHoachs [0] >= 2 && KhoScript.mKho.ThuHoachs[4] >= 2 && KhoScript.mKho.ThuHoachs[5] >= 1) {
				idWait [2] = id;
				GameObject g = Instantiate (Sub, _transform.position, Quaternion.identity) as GameObject;
				g.GetComponent<SubScript> ().SubThuHoach (0, 2, 0);
				g.GetComponent<SubScript> ().SubThuHoach (4, 2, 1);
				g.GetComponent<SubScript> ().SubThuHoach (5, 1, 2);
				KhoScript.mKho.ThuHoachs [0] -= 2;
				KhoScript.mKho.ThuHoachs [4] -= 2;
				KhoScript.mKho.ThuHoachs [5]--;
				MainCameraScript.Instance.SLK1 -= 5;
				if (isFull == false && isRun == false) {
					mAni.SetBool ("isRun", true);
					isRun = true;
				}
			} else {
				ThongBaoScript.mThongBao.setRun("You don't have enough resource.");
			}
			break;
		case 5:
			if (KhoScript.mKho.ThuHoachs [4] >= 1 && KhoScript.mKho.ThuHoachs[5] >= 3) {
				idWait [2] = id;
				GameObject g = Instantiate (Sub, _transform.position, Quaternion.identity) as GameObject;
				g.GetComponent<SubScript> ().SubThuHoach (4, 1, 1);
				g.GetComponent<SubScript> ().SubThuHoach (5, 3, 2);
				KhoScript.mKho.ThuHoachs [5] -= 3;
				KhoScript.mKho.ThuHoachs [4] --;
				MainCameraScript.Instance.SLK1 -= 4;
				if (isFull == false && isRun == false) {
					mAni.SetBool ("isRun", true);
					isRun = true;
				}
			} else {
				ThongBaoScript.mThongBao.setRun("You don't have enough resource.");
			}
			break;
		}
	}

	/// <summary>
	/// Same recipe table and costs as Check3, but the recipe goes into wait slot 1.
	/// </summary>
	public void Check2(int id){
		switch (id) {
		case 0:
			if (KhoScript.mKho.ThuHoachs [0] >= 2 && KhoScript.mKho.ThuHoachs[1] >= 1) {
				idWait [1] = id;
				GameObject g = Instantiate (Sub, _transform.position, Quaternion.identity) as GameObject;
				g.GetComponent<SubScript> ().SubThuHoach (0, 2, 0);
				g.GetComponent<SubScript> ().SubThuHoach (1, 1, 1);
				KhoScript.mKho.ThuHoachs [0] -= 2;
				KhoScript.mKho.ThuHoachs [1]--;
				MainCameraScript.Instance.SLK1 -= 3;
				if (isFull == false && isRun == false) {
					mAni.SetBool ("isRun", true);
					isRun = true;
				}
			} else {
				ThongBaoScript.mThongBao.setRun("You don't have enough resource.");
			}
			break;
		case 1:
			if (KhoScript.mKho.ThuHoachs [4] >= 2 && KhoScript.mKho.ThuHoachs[1] >= 1) {
				idWait [1] = id;
				GameObject g = Instantiate (Sub, _transform.position, Quaternion.identity) as GameObject;
				g.GetComponent<SubScript> ().SubThuHoach (4, 2, 0);
				g.GetComponent<SubScript> ().SubThuHoach (1, 1, 1);
				KhoScript.mKho.ThuHoachs [4] -= 2;
				KhoScript.mKho.ThuHoachs [1]--;
				MainCameraScript.Instance.SLK1 -= 3;
				if (isFull == false && isRun == false) {
					mAni.SetBool ("isRun", true);
					isRun = true;
				}
			} else {
				ThongBaoScript.mThongBao.setRun("You don't have enough resource.");
			}
			break;
		case 2:
			if (KhoScript.mKho.ThuHoachs [5] >= 2 && KhoScript.mKho.ThuHoachs[4] >= 1) {
				idWait [1] = id;
				GameObject g = Instantiate (Sub, _transform.position, Quaternion.identity) as GameObject;
				g.GetComponent<SubScript> ().SubThuHoach (5, 2, 0);
				g.GetComponent<SubScript> ().SubThuHoach (4, 1, 1);
				KhoScript.mKho.ThuHoachs [5] -= 2;
				KhoScript.mKho.ThuHoachs [4]--;
				MainCameraScript.Instance.SLK1 -= 3;
				if (isFull == false && isRun == false) {
					mAni.SetBool ("isRun", true);
					isRun = true;
				}
			} else {
				ThongBaoScript.mThongBao.setRun("You don't have enough resource.");
			}
			break;
		case 3:
			if (KhoScript.mKho.ThuHoachs [2] >= 3 && KhoScript.mKho.ThuHoachs[4] >= 1) {
				idWait [1] = id;
				GameObject g = Instantiate (Sub, _transform.position, Quaternion.identity) as GameObject;
				g.GetComponent<SubScript> ().SubThuHoach (2, 3, 0);
				g.GetComponent<SubScript> ().SubThuHoach (4, 1, 1);
				KhoScript.mKho.ThuHoachs [2] -= 3;
				KhoScript.mKho.ThuHoachs [4]--;
				MainCameraScript.Instance.SLK1 -= 4;
				if (isFull == false && isRun == false) {
					mAni.SetBool ("isRun", true);
					isRun = true;
				}
			} else {
				ThongBaoScript.mThongBao.setRun("You don't have enough resource.");
			}
			break;
		case 4:
			if (KhoScript.mKho.ThuHoachs [0] >= 2 && KhoScript.mKho.ThuHoachs[4] >= 2 && KhoScript.mKho.ThuHoachs[5] >= 1) {
				idWait [1] = id;
				GameObject g = Instantiate (Sub, _transform.position, Quaternion.identity) as GameObject;
				g.GetComponent<SubScript> ().SubThuHoach (0, 2, 0);
				g.GetComponent<SubScript> ().SubThuHoach (4, 2, 1);
				g.GetComponent<SubScript> ().SubThuHoach (5, 1, 2);
				KhoScript.mKho.ThuHoachs [0] -= 2;
				KhoScript.mKho.ThuHoachs [4] -= 2;
				KhoScript.mKho.ThuHoachs [5]--;
				MainCameraScript.Instance.SLK1 -= 5;
				if (isFull == false && isRun == false) {
					mAni.SetBool ("isRun", true);
					isRun = true;
				}
			} else {
				ThongBaoScript.mThongBao.setRun("You don't have enough resource.");
			}
			break;
		case 5:
			if (KhoScript.mKho.ThuHoachs [4] >= 1 && KhoScript.mKho.ThuHoachs[5] >= 3) {
				idWait [1] = id;
				GameObject g = Instantiate (Sub, _transform.position, Quaternion.identity) as GameObject;
				g.GetComponent<SubScript> ().SubThuHoach (4, 1, 1);
				g.GetComponent<SubScript> ().SubThuHoach (5, 3, 2);
				KhoScript.mKho.ThuHoachs [5] -= 3;
				KhoScript.mKho.ThuHoachs [4] --;
				MainCameraScript.Instance.SLK1 -= 4;
				if (isFull == false && isRun == false) {
					mAni.SetBool ("isRun", true);
					isRun = true;
				}
			} else {
				ThongBaoScript.mThongBao.setRun("You don't have enough resource.");
			}
			break;
		}
	}

	/// <summary>
	/// Same recipe table and costs as Check3, but the recipe goes into wait slot 0, the next one
	/// check promotes.
	/// </summary>
	public void Check1 (int id){
		switch (id) {
		case 0:
			if (KhoScript.mKho.ThuHoachs [0] >= 2 && KhoScript.mKho.ThuHoachs[1] >= 1) {
				idWait [0] = id;
				GameObject g = Instantiate (Sub, _transform.position, Quaternion.identity) as GameObject;
				g.GetComponent<SubScript> ().SubThuHoach (0, 2, 0);
				g.GetComponent<SubScript> ().SubThuHoach (1, 1, 1);
				KhoScript.mKho.ThuHoachs [0] -= 2;
				KhoScript.mKho.ThuHoachs [1]--;
				MainCameraScript.Instance.SLK1 -= 3;
				if (isFull == false && isRun == false) {
					mAni.SetBool ("isRun", true);
					isRun = true;
				}
			} else {
				ThongBaoScript.mThongBao.setRun("You don't have enough resource.");
			}
			break;
		case 1:
			if (KhoScript.mKho.ThuHoachs [4] >= 2 && KhoScript.mKho.ThuHoachs[1] >= 1) {
				idWait [0] = id;
				GameObject g = Instantiate (Sub, _transform.position, Quaternion.identity) as GameObject;
				g.GetComponent<SubScript> ().SubThuHoach (4, 2, 0);
				g.GetComponent<SubScript> ().SubThuHoach (1, 1, 1);
				KhoScript.mKho.ThuHoachs [4] -= 2;
				KhoScript.mKho.ThuHoachs [1]--;
				MainCameraScript.Instance.SLK1 -= 3;
				if (isFull == false && isRun == false) {
					mAni.SetBool ("isRun", true);
					isRun = true;
				}
			} else {
				ThongBaoScript.mThongBao.setRun("You don't have enough resource.");
			}
			break;
		case 2:
			if (KhoScript.mKho.ThuHoachs [5] >= 2 && KhoScript.mKho.ThuHoachs[4] >= 1) {
				idWait [0] = id;
				GameObject g = Instantiate (Sub, _transform.position, Quaternion.identity) as GameObject;
				g.GetComponent<SubScript> ().SubThuHoach (5, 2, 0);
				g.GetComponent<SubScript> ().SubThuHoach (4, 1, 1);
				KhoScript.mKho.ThuHoachs [5] -= 2;
				KhoScript.mKho.ThuHoachs [4]--;
				MainCameraScript.Instance.SLK1 -= 3;
				if (isFull == false && isRun == false) {
					mAni.SetBool ("isRun", true);
					isRun = true;
				}
			} else {
				ThongBaoScript.mThongBao.setRun("You don't have enough resource.");
			}
			break;
		case 3:
			if (KhoScript.mKho.ThuHoachs [2] >= 3 && KhoScript.mKho.ThuHoachs[4] >= 1) {
				idWait [0] = id;
				GameObject g = Instantiate (Sub, _transform.position, Quaternion.identity) as GameObject;
				g.GetComponent<SubScript> ().SubThuHoach (2, 3, 0);
				g.GetComponent<SubScript> ().SubThuHoach (4, 1, 1);
				KhoScript.mKho.ThuHoachs [2] -= 3;
				KhoScript.mKho.ThuHoachs [4]--;
				MainCameraScript.Instance.SLK1 -= 4;
				if (isFull == false && isRun == false) {
					mAni.SetBool ("isRun", true);
					isRun = true;
				}
			} else {
				ThongBaoScript.mThongBao.setRun("You don't have enough resource.");
			}
			break;
		case 4:
			if (KhoScript.mKho.ThuHoachs [0] >= 2 && KhoScript.mKho.ThuHoachs[4] >= 2 && KhoScript.mKho.ThuHoachs[5] >= 1) {
				idWait [0] = id;
				GameObject g = Instantiate (Sub, _transform.position, Quaternion.identity) as GameObject;
				g.GetComponent<SubScript> ().SubThuHoach (0, 2, 0);
				g.GetComponent<SubScript> ().SubThuHoach (4, 2, 1);
				g.GetComponent<SubScript> ().SubThuHoach (5, 1, 2);
				KhoScript.mKho.ThuHoachs [0] -= 2;
				KhoScript.mKho.ThuHoachs [4] -= 2;
				KhoScript.mKho.ThuHoachs [5]--;
				MainCameraScript.Instance.SLK1 -= 5;
				if (isFull == false && isRun == false) {
					mAni.SetBool ("isRun", true);
					isRun = true;
				}
			} else {
				ThongBaoScript.mThongBao.setRun("You don't have enough resource.");
			}
			break;
		case 5:
			if (KhoScript.mKho.ThuHoachs [4] >= 1 && KhoScript.mKho.ThuHoachs[5] >= 3) {
				idWait [0] = id;
				GameObject g = Instantiate (Sub, _transform.position, Quaternion.identity) as GameObject;
				g.GetComponent<SubScript> ().SubThuHoach (4, 1, 1);
				g.GetComponent<SubScript> ().SubThuHoach (5, 3, 2);
				KhoScript.mKho.ThuHoachs [4]--;
				KhoScript.mKho.ThuHoachs [5] -= 3;
				MainCameraScript.Instance.SLK1 -= 4;
				if (isFull == false && isRun == false) {
					mAni.SetBool ("isRun", true);
					isRun = true;
				}
			} else {
				ThongBaoScript.mThongBao.setRun("You don't have enough resource.");
			}
			break;
		}
	}

	/// <summary>
	/// Starts recipe id directly on an idle machine when its ingredients are in storage. Unlike the
	/// queue methods, it sets timeBg to now so Update starts timing from this moment.
	/// </summary>
	public void Check(int id){
		switch (id) {
		case 0:
			if (KhoScript.mKho.ThuHoachs [0] >= 2 && KhoScript.mKho.ThuHoachs[1] >= 1) {
				idRun = id;
				GameObject g = Instantiate (Sub, _transform.position, Quaternion.identity) as GameObject;
				SubScript sb = g.GetComponent<SubScript> ();
				sb.SubThuHoach (0, 2, 0);
				sb.SubThuHoach (1, 1, 1);
				KhoScript.mKho.ThuHoachs [0] -= 2;
				KhoScript.mKho.ThuHoachs [1]--;
				MainCameraScript.Instance.SLK1 -= 3;
				// Seconds since the Unix epoch, the same clock that Update and check compare
				// against.
				timeBg = (DateTime.UtcNow - MainCameraScript.Jan1st1970).TotalSeconds;
				if (isFull == false && isRun == false) {
					// In the tutorial, only recipe 0 moves the arrow to its next target when work
					// starts.
					if(MainCameraScript.IsFirst == true){
						if(MainCameraScript.HDShop == true){
							ArrowScript.mArrow.SetPos(_transform.position + new Vector3(-0.75f, -0.33f, 0f));
						}
					}
					mAni.SetBool ("isRun", true);
					isRun = true;
				}
			} else {
				ThongBaoScript.mThongBao.setRun("You don't have enough resource.");
			}
			break;
		case 1:
			if (KhoScript.mKho.ThuHoachs [4] >= 2 && KhoScript.mKho.ThuHoachs[1] >= 1) {
				idRun = id;
				GameObject g = Instantiate (Sub, _transform.position, Quaternion.identity) as GameObject;
				SubScript sb = g.GetComponent<SubScript> ();
				sb.SubThuHoach (4, 2, 0);
				sb.SubThuHoach (1, 1, 1);
				KhoScript.mKho.ThuHoachs [4] -= 2;
				KhoScript.mKho.ThuHoachs [1]--;
				MainCameraScript.Instance.SLK1 -= 3;
				timeBg = (DateTime.UtcNow - MainCameraScript.Jan1st1970).TotalSeconds;
				if (isFull == false && isRun == false) {
					mAni.SetBool ("isRun", true);
					isRun = true;
				}
			} else {
				ThongBaoScript.mThongBao.setRun("You don't have enough resource.");
			}
			break;
		case 2:
			if (KhoScript.mKho.ThuHoachs [5] >= 2 && KhoScript.mKho.ThuHoachs[4] >= 1) {
				idRun = id;
				GameObject g = Instantiate (Sub, _transform.position, Quaternion.identity) as GameObject;
				SubScript sb = g.GetComponent<SubScript> ();
				sb.SubThuHoach (5, 2, 0);
				sb.SubThuHoach (4, 1, 1);
				KhoScript.mKho.ThuHoachs [5] -= 2;
				KhoScript.mKho.ThuHoachs [4]--;
				MainCameraScript.Instance.SLK1 -= 3;
				timeBg = (DateTime.UtcNow - MainCameraScript.Jan1st1970).TotalSeconds;
				if (isFull == false && isRun == false) {
					mAni.SetBool ("isRun", true);
					isRun = true;
				}
			} else {
				ThongBaoScript.mThongBao.setRun("You don't have enough resource.");
			}
			break;
		case 3:
			if (KhoScript.mKho.ThuHoachs [2] >= 3 && KhoScript.mKho.ThuHoachs[4] >= 1) {
				idRun = id;
				GameObject g = Instantiate (Sub, _transform.position, Quaternion.identity) as GameObject;
				SubScript sb = g.GetComponent<SubScript> ();
				sb.SubThuHoach (2, 3, 0);
				sb.SubThuHoach (4, 1, 1);
				KhoScript.mKho.ThuHoachs [2] -= 3;
				KhoScript.mKho.ThuHoachs [4]--;
				MainCameraScript.Instance.SLK1 -= 4;
				timeBg = (DateTime.UtcNow - MainCameraScript.Jan1st1970).TotalSeconds;
				if (isFull == false && isRun == false) {
					mAni.SetBool ("isRun", true);
					isRun = true;
				}
			} else {
				ThongBaoScript.mThongBao.setRun("You don't have enough resource.");
			}
			break;
		case 4:
			if (KhoScript.mKho.ThuHoachs [0] >= 2 && KhoScript.mKho.ThuHoachs[4] >= 2 && KhoScript.mKho.ThuHoachs[5] >= 1) {
				idRun = id;
				GameObject g = Instantiate (Sub, _transform.position, Quaternion.identity) as GameObject;
				SubScript sb = g.GetComponent<SubScript> ();
				sb.SubThuHoach (0, 2, 0);
				sb.SubThuHoach (4, 2, 1);
				sb.SubThuHoach (5, 1, 2);
				KhoScript.mKho.ThuHoachs [0] -= 2;
				KhoScript.mKho.ThuHoachs [4] -= 2;
				KhoScript.mKho.ThuHoachs [5]--;
				MainCameraScript.Instance.SLK1 -= 5;
				timeBg = (DateTime.UtcNow - MainCameraScript.Jan1st1970).TotalSeconds;
				if (isFull == false && isRun == false) {
					mAni.SetBool ("isRun", true);
					isRun = true;
				}
			} else {
				ThongBaoScript.mThongBao.setRun("You don't have enough resource.");
			}
			break;
		case 5:
			if (KhoScript.mKho.ThuHoachs [4] >= 1 && KhoScript.mKho.ThuHoachs[5] >= 3) {
				idRun = id;
				GameObject g = Instantiate (Sub, _transform.position, Quaternion.identity) as GameObject;
				SubScript sb = g.GetComponent<SubScript> ();
				sb.SubThuHoach (4, 1, 1);
				sb.SubThuHoach (5, 3, 2);
				KhoScript.mKho.ThuHoachs [4]--;
				KhoScript.mKho.ThuHoachs [5] -= 3;
				MainCameraScript.Instance.SLK1 -= 4;
				timeBg = (DateTime.UtcNow - MainCameraScript.Jan1st1970).TotalSeconds;
				if (isFull == false && isRun == false) {
					mAni.SetBool ("isRun", true);
					isRun = true;
				}
			} else {
				ThongBaoScript.mThongBao.setRun("You don't have enough resource.");
			}
			break;
		}
	}

	/// <summary>
	/// Confirms placement of a new machine: it charges PriceMayMoc[0] coins, refreshes the bar
	/// display and registers this object in ListMayThucAn.ListMay.
	/// </summary>
	public void setAdd(){
		isAdd = false;
		MainCameraScript.Instance.COIN -= ThuHoachScript.ListThuHoach.PriceMayMoc [0];
		barScript.mBar.updateValue ();
		ListMayThucAn.ListMay.Add (this.gameObject);
	}

	/// <summary>
	/// Handles a tap on the machine. It advances the tutorial, collects output into storage, then
	/// opens the production board with its queue view bound to this machine and, if running, shows
	/// the countdown.
	/// </summary>
	public void Click(){
		if (isAdd == false && Bottom.GetComponent<ChuongScript>().isAddNew == false) {
			if (MainCameraScript.IsFirst == true) {
				if (MainCameraScript.HDShop == true) {
					// On the first tutorial click, or while the machine is idle with nothing made,
					// the arrow points at the board. Once recipe 0 output exists, the tutorial
					// moves on and the shop steps close.
					if (n == 0 || (idRun == -1 && thuhoach [0] == 0)) {
						ArrowScript.mArrow.SetPos (_transform.position + new Vector3 (-1.4f, 1.66f, 0f));
						n++;
					} else if (thuhoach [0] > 0) {
						ArrowScript.mArrow.setPos (6);
						BoardSXScript.mBoardSXScript.gameObject.SetActive (false);
						MainCameraScript.HDShop = false;
						BtnOpenShopScript.mBtn.gameObject.SetActive (false);
						MainCameraScript.HDAni = true;
					}
				} else {
					BoardSXScript.mBoardSXScript.gameObject.SetActive (false);
				}
			}
			for (int i = 0; i < thuhoach.Length; i++) {
				if (thuhoach [i] > 0) {
					// Each finished unit gives 3 units of storage, added only if they fit under
					// NUMK2 * 100. For example, 4 units of recipe 2 add 12 and are refused if SLK2
					// + 12 goes over the limit. A refused recipe keeps its count, and the loop
					// goes on to the rest.
					if (thuhoach [i] * 3 + MainCameraScript.Instance.SLK2 <= MainCameraScript.Instance.NUMK2 * 100) {
						AnimationThuHoachScript.mAniTH.setTH (_transform.position, ThuHoachScript.ListThuHoach.ThucAnSprites [i], thuhoach [i] * 3, 1);
						KhoScript.mKho.ThucAns [i] += thuhoach [i] * 3;
						MainCameraScript.Instance.SLK2 += thuhoach [i] * 3;
						KhoScript.mKho.CheckK2 ();
						AnimationThuHoachScript.mAniTH.setStar (_transform.position, star [i]);
						MainCameraScript.Instance.STAR += star [i];
						barScript.mBar.updateValue ();
						thuhoach [i] = 0;
						setThuHoach ();
					} else {
						ThongBaoScript.mThongBao.setRun ("Storage is full!");
					}
				}
			}
			MainCameraScript.isBoardSX = false;
			BoardSXScript.mBoardSXScript.gameObject.SetActive (true);
			BoardSXScript.mBoardSXScript.SXThucAn ();
			// Type 1 and objMayMoc tell the board it serves this machine; check and updateWait
			// refresh the queue only in type 1.
			BoardSXScript.mBoardSXScript.type = 1;
			BoardSXScript.mBoardSXScript.objMayMoc = this.gameObject;
			BoardSXScript.mBoardSXScript.SXQueue (idRun, idWait, 0);
			FastFinishScript.mFinish.setObj (this.gameObject, 0);
			BoardSXScript.mBoardSXScript.gameObject.SetActive (true);
			BoardSXScript.mBoardSXScript.transform.localPosition = _transform.localPosition + new Vector3 (5f, -1.5f, -1f);
			isClick = true;
			// The countdown is shown from tCL only while work is running.
			if (isRun == true) {
				TimerScript.mTime.gameObject.SetActive(true);
				TimerScript.mTime.setText (_transform.position + new Vector3 (-0.35f, -0.4f, 0f), tCL);
			}
		}
	}

	/// <summary>
	/// Unity's click callback; the click is ignored while MainCameraScript.isMove is true.
	/// </summary>
	void OnMouseDown() {
		if (MainCameraScript.isMove == false) {
			Click ();
		}
	}
}
