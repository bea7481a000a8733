/*
 * Runs a placeable production machine with three recipes. Each recipe runs on a wall-clock timer,
 * and a three-slot wait queue sits behind the running recipe. AddItem routes a request through
 * Check, Check1, Check2 or Check3, which pay resource index 3 from the shared store. Update calls
 * check once the elapsed seconds since timeBg reach the recipe's duration; check then counts one
 * finished output and promotes the next queued recipe. Click collects the outputs into storage and
 * opens the shared production board, which SXQueue keeps in sync. SetData and GetData convert the
 * whole state to and from a '#'-separated string.
 */
using UnityEngine;
using UnityEngine.UI;
using System;

public class MaySXDuong : MonoBehaviour {

	public GameObject item1, item2, item3;
	public GameObject Sub, Bottom;
	Animator mAni;
	[HideInInspector]
	public bool isFull, isRun;
	public bool isAdd;
	[HideInInspector]
	public int[] thuhoach;
	/// <summary>
	/// Duration in seconds of recipe 0, 1 and 2, indexed by idRun and compared against
	/// TotalSeconds.
	/// </summary>
	int[] timesx = {2400, 1800, 4800};
	/// <summary>
	/// Stars added to STAR per recipe index when its output is collected.
	/// </summary>
	int[] star = {3, 3, 3};
	[HideInInspector]
	public int idRun = -1;
	[HideInInspector]
	public double timeBg, tCL;
	[HideInInspector]
	public int[] idWait;

	[HideInInspector]
	public bool isClick;

	public bool getClick(){
		return isClick;
	}

	public void setClick(bool c){
		isClick = c;
	}

	void Awake(){
		thuhoach = new int[3];
		idWait = new int[]{-1, -2, -2};
		mAni = GetComponentInChildren<Animator>();
		item1.SetActive(false);
		item2.SetActive(false);
		item3.SetActive(false);
	}

	/// <summary>
	/// Parses "idRun#w0:w1:w2#timeBg#h0:h1:h2#x:y:z". Queue and outputs are reset first, so a null
	/// or empty string leaves an idle, empty machine. For example, "1#0:-1:-2#1000#0:2:0#3:4:0"
	/// runs recipe 1 from time 1000 with recipe 0 queued and shows item2 for two outputs.
	/// </summary>
	public void SetData(string t){
		idWait = new int[]{-1, -2, -2};
		thuhoach = new int[3];
		if(t != null && t != string.Empty){
			isAdd = false;
			Bottom.GetComponent<ChuongScript>().isAddNew = false;
			string[] a = t.Split('#');
			idRun = int.Parse(a[0]);
			if(idRun >= 0){
				mAni = GetComponentInChildren<Animator>();
				mAni.SetBool("isRun", true);
				isRun = true;
			}
			string[] b = a[1].Split(':');
			idWait[0] = int.Parse(b[0]);
			idWait[1] = int.Parse(b[1]);
			idWait[2] = int.Parse(b[2]);
			timeBg = double.Parse(a[2]);
			b = a[3].Split(':');
			for(int i = 0; i < b.Length; i++){
				thuhoach[i] = int.Parse(b[i]);
			}
			setThuHoach();
			b = a[4].Split(':');
			transform.position = new Vector3(float.Parse(b[0]), float.Parse(b[1]), float.Parse(b[2]));
		}
	}

	/// <summary>
	/// Writes the same format SetData reads; each Substring drops the trailing ':' left by its
	/// loop.
	/// </summary>
	public string GetData(){
		string t = string.Empty;
		t += idRun + "#";
		for(int i = 0; i < idWait.Length; i++){
			t += idWait[i] + ":";
		}
		t = t.Substring(0, t.Length-1) + "#" + timeBg + "#";
		for(int i = 0; i < thuhoach.Length; i++){
			t += thuhoach[i] + ":";
		}
		t = t.Substring(0, t.Length-1);
		t += "#"+transform.position.x+":"+transform.position.y+":"+transform.position.z;
		return t;
	}

	/// <summary>
	/// Example: recipe 0 started at timeBg 1000 finishes when the clock reaches 3400, since 3400 -
	/// 1000 &gt;= 2400.
	/// </summary>
	void Update(){
		if(idRun >= 0){
			if((DateTime.UtcNow - MainCameraScript.Jan1st1970).TotalSeconds - timeBg >= timesx[idRun]){
				check();
			}
			// Rechecked because check may have set idRun to -1, and timesx[-1] would throw.
			if(idRun >= 0)
				tCL = timesx[idRun] - ((DateTime.UtcNow - MainCameraScript.Jan1st1970).TotalSeconds - timeBg);
		}
	}

	public void setDefault(){
		item1.transform.GetComponent<Renderer>().sortingLayerName = "Default";
		item2.transform.GetComponent<Renderer>().sortingLayerName = "Default";
		item3.transform.GetComponent<Renderer>().sortingLayerName = "Default";
	}

	public void setBegin(){
		item1.transform.GetComponent<Renderer>().sortingLayerName = "background";
		item2.transform.GetComponent<Renderer>().sortingLayerName = "background";
		item3.transform.GetComponent<Renderer>().sortingLayerName = "background";
	}

	/// <summary>
	/// Counts one finished output for the running recipe, then either starts the first queued
	/// recipe or goes idle and stops the animation.
	/// </summary>
	public void check(){
		thuhoach[idRun]++;
		setThuHoach();
		if(idWait[0] >= 0){
			// The next recipe starts when the previous one was due, capped at now, so time spent
			// away carries over. Example: timeBg 1000, recipe 0, now 10000 gives a new timeBg of
			// 3400. A queued recipe 1 (1800 s) then has 6600 s elapsed and finishes on the next
			// frame.
			timeBg = Math.Min(timeBg + timesx[idRun], (DateTime.UtcNow - MainCameraScript.Jan1st1970).TotalSeconds);
			idRun = idWait[0];
			// Shifts the queue forward one slot while keeping -2 slots as they are. Example:
			// {2,1,-1} sets idRun to 2 and leaves {1,-1,-1}.
			if(idWait[1] >= 0){
				idWait[0] = idWait[1];
				if(idWait[2] >= 0){
					idWait[1] = idWait[2];
					idWait[2] = -1;
				}else{
					idWait[1] = -1;
				}
			}else{
				idWait[0] = -1;
			}
		}else{
			idRun = -1;
			isRun = false;
			mAni.SetBool("isRun", false);
		}
		// The board is refreshed only while it shows this machine kind (type 4).
		if(BoardSXScript.mBoardSXScript.type == 4){
			BoardSXScript.mBoardSXScript.SXQueue(idRun, idWait, 3);
		}
	}

	/// <summary>
	/// Reopens queue slot pos by setting it to -1, then refreshes the board like check does.
	/// </summary>
	public void updateWait(int pos){
		idWait[pos] = -1;
		if(BoardSXScript.mBoardSXScript.type == 4){
			BoardSXScript.mBoardSXScript.SXQueue(idRun, idWait, 3);
		}
	}

	void setThuHoach(){
		if(thuhoach[0] > 0){
			item1.SetActive(true);
		}else{
			item1.SetActive(false);
		}
		if(thuhoach[1] > 0){
			item2.SetActive(true);
		}else{
			item2.SetActive(false);
		}
		if(thuhoach[2] > 0){
			item3.SetActive(true);
		}else{
			item3.SetActive(false);
		}
	}

	/// <summary>
	/// Works only after Click has set isClick. An idle machine starts the recipe at once; otherwise
	/// the first -1 slot gets it. A -2 met before any open slot reports a full queue. If all three
	/// slots hold recipes, nothing is queued, but the board is still refreshed.
	/// </summary>
	public void AddItem(int id){
		if(isClick){
			if(idRun == -1){
				Check(id);
			}else if(idWait[0] == -2){
				ThongBaoScript.mThongBao.setRun("The queue is full.");
			}else if(idWait[0] == -1){
				Check1(id);
			}else if(idWait[1] == -2){
				ThongBaoScript.mThongBao.setRun("The queue is full.");
			}else if(idWait[1] == -1){
				Check2(id);
			}else if(idWait[2] == -2){
				ThongBaoScript.mThongBao.setRun("The queue is full.");
			}else if(idWait[2] == -1){
				Check3(id);
			}
			BoardSXScript.mBoardSXScript.SXQueue(idRun, idWait, 3);
		}
	}

	/// <summary>
	/// Queues recipe id into slot 2. Recipes 0 and 1 cost 3 and recipe 2 costs 4 of resource 3,
	/// also taken from SLK1. A Sub object spawned here shows the deduction. Nothing changes when
	/// the stock is short.
	/// </summary>
	public void Check3(int id){
		switch(id){
		case 0:
			if(KhoScript.mKho.ThuHoachs[3] >= 3){
				idWait[2] = id;
				GameObject sub = Instantiate(Sub, transform.position, Quaternion.identity) as GameObject;
				sub.GetComponent<SubScript>().SubThuHoach(3, 3, 0);
				KhoScript.mKho.ThuHoachs[3] -= 3;
				MainCameraScript.Instance.SLK1 -= 3;
				if(!isFull && !isRun){
					mAni.SetBool("isRun", true);
					isRun = true;
				}
			}else{
				ThongBaoScript.mThongBao.setRun("You don't have enough resource.");
			}
			break;
		case 1:
			if(KhoScript.mKho.ThuHoachs[3] >= 3){
				idWait[2] = id;
				GameObject sub = Instantiate(Sub, transform.position, Quaternion.identity) as GameObject;
				sub.GetComponent<SubScript>().SubThuHoach(3, 3, 0);
				KhoScript.mKho.ThuHoachs[3] -= 3;
				MainCameraScript.Instance.SLK1 -= 3;
				if(!isFull && !isRun){
					mAni.SetBool("isRun", true);
					isRun = true;
				}
			}else{
				ThongBaoScript.mThongBao.setRun("You don't have enough resource.");
			}
			break;
		case 2:
			if(KhoScript.mKho.ThuHoachs[3] >= 4){
				idWait[2] = id;
				GameObject sub = Instantiate(Sub, transform.position, Quaternion.identity) as GameObject;
				sub.GetComponent<SubScript>().SubThuHoach(3, 4, 0);
				KhoScript.mKho.ThuHoachs[3] -= 4;
				MainCameraScript.Instance.SLK1 -= 4;
				if(!isFull && !isRun){
					mAni.SetBool("isRun", true);
					isRun = true;
				}
			}else{
				ThongBaoScript.mThongBao.setRun("You don't have enough resource.");
			}
			break;
		}
	}

	/// <summary>
	/// Same cost rules as Check3, but fills queue slot 1.
	/// </summary>
	public void Check2(int id){
		switch(id){
		case 0:
			if(KhoScript.mKho.ThuHoachs[3] >= 3){
				idWait[1] = id;
				GameObject sub = Instantiate(Sub, transform.position, Quaternion.identity) as GameObject;
				sub.GetComponent<SubScript>().SubThuHoach(3, 3, 0);
				KhoScript.mKho.ThuHoachs[3] -= 3;
				MainCameraScript.Instance.SLK1 -= 3;
				if(!isFull && !isRun){
					mAni.SetBool("isRun", true);
					isRun = true;
				}
			}else{
				ThongBaoScript.mThongBao.setRun("You don't have enough resource.");
			}
			break;
		case 1:
			if(KhoScript.mKho.ThuHoachs[3] >= 3){
				idWait[1] = id;
				GameObject sub = Instantiate(Sub, transform.position, Quaternion.identity) as GameObject;
				sub.GetComponent<SubScript>().SubThuHoach(3, 3, 0);
				KhoScript.mKho.ThuHoachs[3] -= 3;
				MainCameraScript.Instance.SLK1 -= 3;
				if(!isFull && !isRun){
					mAni.SetBool("isRun", true);
					isRun = true;
				}
			}else{
				ThongBaoScript.mThongBao.setRun("You don't have enough resource.");
			}
			break;
		case 2:
			if(KhoScript.mKho.ThuHoachs[3] >= 4){
				idWait[1] = id;
				GameObject sub = Instantiate(Sub, transform.position, Quaternion.identity) as GameObject;
				sub.GetComponent<SubScript>().SubThuHoach(3, 4, 0);
				KhoScript.mKho.ThuHoachs[3] -= 4;
				MainCameraScript.Instance.SLK1 -= 4;
				if(!isFull && !isRun){
					mAni.SetBool("isRun", true);
					isRun = true;
				}
			}else{
				ThongBaoScript.mThongBao.setRun("You don't have enough resource.");
			}
			break;
		}
	}

	/// <summary>
	/// Same cost rules as Check3, but fills queue slot 0.
	/// </summary>
	public void Check1(int id){
		switch(id){
		case 0:
			if(KhoScript.mKho.ThuHoachs[3] >= 3){
				idWait[0] = id;
				GameObject sub = Instantiate(Sub, transform.position, Quaternion.identity) as GameObject;
				sub.GetComponent<SubScript>().SubThuHoach(3, 3, 0);
				KhoScript.mKho.ThuHoachs[3] -= 3;
				MainCameraScript.Instance.SLK1 -= 3;
				if(!isFull && !isRun){
					mAni.SetBool("isRun", true);
					isRun = true;
				}
			}else{
				ThongBaoScript.mThongBao.setRun("You don't have enough resource.");
			}
			break;
		case 1:
			if(KhoScript.mKho.ThuHoachs[3] >= 3){
				idWait[0] = id;
				GameObject sub = Instantiate(Sub, transform.position, Quaternion.identity) as GameObject;
				sub.GetComponent<SubScript>().SubThuHoach(3, 3, 0);
				KhoScript.mKho.ThuHoachs[3] -= 3;
				MainCameraScript.Instance.SLK1 -= 3;
				if(!isFull && !isRun){
					mAni.SetBool("isRun", true);
					isRun = true;
				}
			}else{
				ThongBaoScript.mThongBao.setRun("You don't have enough resource.");
			}
			break;
		case 2:
			if(KhoScript.mKho.ThuHoachs[3] >= 4){
				idWait[0] = id;
				GameObject sub = Instantiate(Sub, transform.position, Quaternion.identity) as GameObject;
				sub.GetComponent<SubScript>().SubThuHoach(3, 4, 0);
				KhoScript.mKho.ThuHoachs[3] -= 4;
				MainCameraScript.Instance.SLK1 -= 4;
				if(!isFull && !isRun){
					mAni.SetBool("isRun", true);
					isRun = true;
				}
			}else{
				ThongBaoScript.mThongBao.setRun("You don't have enough resource.");
			}
			break;
		}
	}

	/// <summary>
	/// Same cost rules, but runs the recipe at once by setting idRun and starting timeBg at the
	/// current time; queued recipes get their start time from check.
	/// </summary>
	public void Check(int id){
		switch(id){
		case 0:
			if(KhoScript.mKho.ThuHoachs[3] >= 3){
				idRun = id;
				GameObject sub = Instantiate(Sub, transform.position, Quaternion.identity) as GameObject;
				sub.GetComponent<SubScript>().SubThuHoach(3, 3, 0);
				KhoScript.mKho.ThuHoachs[3] -= 3;
				MainCameraScript.Instance.SLK1 -= 3;
				timeBg = (DateTime.UtcNow - MainCameraScript.Jan1st1970).TotalSeconds;
				if(!isFull && !isRun){
					mAni.SetBool("isRun", true);
					isRun = true;
				}
			}else{
				ThongBaoScript.mThongBao.setRun("You don't have enough resource.");
			}
			break;
		case 1:
			if(KhoScript.mKho.ThuHoachs[3] >= 3){
				idRun = id;
				GameObject sub = Instantiate(Sub, transform.position, Quaternion.identity) as GameObject;
				sub.GetComponent<SubScript>().SubThuHoach(3, 3, 0);
				KhoScript.mKho.ThuHoachs[3] -= 3;
				MainCameraScript.Instance.SLK1 -= 3;
				timeBg = (DateTime.UtcNow - MainCameraScript.Jan1st1970).TotalSeconds;
				if(!isFull && !isRun){
					mAni.SetBool("isRun", true);
					isRun = true;
				}
			}else{
				ThongBaoScript.mThongBao.setRun("You don't have enough resource.");
			}
			break;
		case 2:
			if(KhoScript.mKho.ThuHoachs[3] >= 4){
				idRun = id;
				GameObject sub = Instantiate(Sub, transform.position, Quaternion.identity) as GameObject;
				sub.GetComponent<SubScript>().SubThuHoach(3, 4, 0);
				KhoScript.mKho.ThuHoachs[3] -= 4;
				MainCameraScript.Instance.SLK1 -= 4;
				timeBg = (DateTime.UtcNow - MainCameraScript.Jan1st1970).TotalSeconds;
				if(!isFull && !isRun){
					mAni.SetBool("isRun", true);
					isRun = true;
				}
			}else{
				ThongBaoScript.mThongBao.setRun("You don't have enough resource.");
			}
			break;
		}
	}

	/// <summary>
	/// Completes placement: pays the coin price PriceMayMoc[3], refreshes the bar and registers the
	/// machine in ListMayDuong.ListMay.
	/// </summary>
	public void setAdd(){
		isAdd = false;
		MainCameraScript.Instance.COIN -= ThuHoachScript.ListThuHoach.PriceMayMoc[3];
		barScript.mBar.updateValue();
		ListMayDuong.ListMay.Add(gameObject);
	}

	/// <summary>
	/// Ignored while isAdd is set. A recipe's output is collected only if the whole count fits
	/// under NUMK2*100. Example: with NUMK2 2 and SLK2 198, three outputs give 201 &gt; 200, so
	/// they stay and "Storage is full!" shows. After collecting, the board opens in type 4 bound to
	/// this machine, and isClick enables AddItem.
	/// </summary>
	public void Click(){
		if(!isAdd){
			for(int i = 0; i < thuhoach.Length; i++){
				if(thuhoach[i] > 0){
					if(thuhoach[i] + MainCameraScript.Instance.SLK2 <= MainCameraScript.Instance.NUMK2*100){
						AnimationThuHoachScript.mAniTH.setTH(transform.position, ThuHoachScript.ListThuHoach.DuongSprites[i], thuhoach[i]*3, 1);
						KhoScript.mKho.Duongs[i] += thuhoach[i];
						MainCameraScript.Instance.SLK2 += thuhoach[i];
						KhoScript.mKho.CheckK2();
						AnimationThuHoachScript.mAniTH.setStar(transform.position, star[i]);
						MainCameraScript.Instance.STAR += star[i];
						barScript.mBar.updateValue();
						thuhoach[i] = 0;
						setThuHoach();
					}else{
						ThongBaoScript.mThongBao.setRun("Storage is full!");
					}
				}
			}
			MainCameraScript.isBoardSX = false;
			BoardSXScript.mBoardSXScript.gameObject.SetActive(true);
			BoardSXScript.mBoardSXScript.type = 4;
			BoardSXScript.mBoardSXScript.SXDuong();
			BoardSXScript.mBoardSXScript.objMayMoc = gameObject;
			BoardSXScript.mBoardSXScript.SXQueue(idRun, idWait, 3);
			FastFinishScript.mFinish.setObj(gameObject, 3);
			BoardSXScript.mBoardSXScript.gameObject.SetActive(true);
			BoardSXScript.mBoardSXScript.transform.localPosition = transform.localPosition + new Vector3(5f, -1.5f, 0f);
			isClick = true;
			// The countdown is shown only while a recipe runs, using the tCL from the last Update.
			if(isRun){
				TimerScript.mTime.gameObject.SetActive(true);
				TimerScript.mTime.setText(transform.position + new Vector3(-0.35f, -0.4f, 0f), tCL);
			}
		}
	}

	/// <summary>
	/// Clicks are ignored while the camera is moving.
	/// </summary>
	void OnMouseDown(){
		if(!MainCameraScript.isMove){
			Click();
		}
	}

}
