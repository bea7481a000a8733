/*
 * Runs a two-recipe production machine on a real-time clock with one running job (idRun) and a
 * three-slot wait queue (idWait). Check, Check1, Check2 and Check3 pay for a recipe and fill the
 * run slot or a queue slot. Update watches the clock and calls check when a job's time is up.
 * check counts the finished output, moves the queue forward and refreshes the shared board when
 * the board is showing this machine (type 6). Click collects finished output into storage and
 * opens the board, which arms AddItem. SetData and GetData convert the whole state to and from a
 * '#'-separated string.
 */
using UnityEngine;
using System;

public class MaySXBapRangScript : MonoBehaviour
{

	public GameObject image, item1, item2,Sub, Bottom;
	Animator mAni;
	bool isFull;
	[HideInInspector]
	public bool isRun;
	[HideInInspector]
	public double timeBg;
	[HideInInspector]
	public int[] thuhoach = new int[2];
	/// <summary>
	/// Recipe index now being produced (0 or 1), or -1 when idle.
	/// </summary>
	public int idRun = -1;
	[HideInInspector]
	public int[] idWait = new int[]{ -1,-2,-2};
	/// <summary>
	/// Production time in seconds for each recipe, indexed by recipe id.
	/// </summary>
	int[] timesx = new int[]{ 1800,3600};
	public bool isAdd;
	[HideInInspector]
	public double tCL;
	/// <summary>
	/// Stars granted per collection of each recipe's output, added once per collection no matter
	/// how many units are collected.
	/// </summary>
	int[] star = new int[]{1,2};
	bool isClick;
	public bool getClick ()
	{
		return isClick;
	}
	public void setClick (bool c)
	{
		isClick = c;
	}
	void Awake ()
	{

		// Arrays are rebuilt so each instance starts with its own zeroed counts and default queue.
		thuhoach = new int[2];
		idWait = new int[]{ -1,-2,-2};
		mAni = image.GetComponent<Animator> ();
		item1.SetActive (false);
		item2.SetActive (false);
	}
	// Use this for initialization
	void Start ()
	{	
		mAni.SetBool ("isRun", isRun);


	}

	/// <summary>
	/// Expects "idRun#w0:w1:w2#timeBg#h0:h1#x:y:z", the format GetData writes; a null or empty
	/// string only resets the counts and the queue.
	/// </summary>
	public void SetData (string t)
	{
		thuhoach = new int[2];
		idWait = new int[]{ -1, -2, -2};
		if (t != null && t != string.Empty) {
			isAdd = false;
			// Loaded data is for a machine already placed, so both the placement flags are
			// cleared.
			Bottom.GetComponent<ChuongScript>().isAddNew =false;
			string[] arr = t.Split('#');
			idRun = int.Parse (arr [0]);
			// A loaded idRun of -1 leaves isRun and the animation as they were.
			if (idRun >= 0) {
				mAni = image.GetComponent<Animator> ();
				mAni.SetBool ("isRun", true);
				isRun = true;

			}
			string[] temp = arr [1].Split (':');
			idWait [0] = int.Parse (temp [0]);
			idWait [1] = int.Parse (temp [1]);
			idWait [2] = int.Parse (temp [2]);
			timeBg = double.Parse (arr [2]);

			temp = arr [3].Split (':');
			for (int i = 0; i < temp.Length; i++) {
				thuhoach [i] = int.Parse (temp [i]);
			}
			// Shows the output icons for any loaded counts.
			setThuHoach ();
			temp = arr [4].Split (':');
			transform.position = new Vector3 (float.Parse (temp [0]), float.Parse (temp [1]), float.Parse (temp [2]));
		}
	}
	/// <summary>
	/// Example: idRun 0, queue {1,-1,-2}, timeBg 12345, counts {2,0} and position (1,2,0) give
	/// "0#1:-1:-2#12345#2:0#1:2:0"; each Substring drops the trailing ':'.
	/// </summary>
	public string GetData ()
	{
		string data = string.Empty;
		data += idRun + "#";
		for (int i = 0; i< idWait.Length; i++) {
			data+=idWait[i]+":";
		}
		data = data.Substring (0, data.Length - 1) + "#" + timeBg + "#";
		for (int i = 0; i< thuhoach.Length; i++) {
			data+=thuhoach[i]+":";
		}
		data = data.Substring (0, data.Length - 1);
		data += "#" + transform.position.x + ":" + transform.position.y + ":" + transform.position.z;
		return data;
	}
	void Update ()
	{

		if (idRun >= 0) {
			// Elapsed time is the Unix-epoch seconds now minus timeBg, the run's start time in the
			// same units.
			if ((DateTime.UtcNow - MainCameraScript.Jan1st1970).TotalSeconds - timeBg >= timesx[idRun]) {
				check();
			}
			// check may have set idRun to -1, so it is tested again before it is used as an index.
			if (idRun >= 0)
				tCL = timesx[idRun] - ((DateTime.UtcNow - MainCameraScript.Jan1st1970).TotalSeconds - timeBg); 
		}
	}
	public void setDefault(){
		image.transform.GetComponent<Renderer>().sortingLayerName ="Default";
		item1.transform.GetComponent<Renderer>().sortingLayerName ="Default";		
		item2.transform.GetComponent<Renderer>().sortingLayerName ="Default";		
	}
	public void  setBegin(){
		image.transform.GetComponent<Renderer>().sortingLayerName ="background";
		item1.transform.GetComponent<Renderer>().sortingLayerName ="background";		
		item2.transform.GetComponent<Renderer>().sortingLayerName ="background";		
		
	}
	/// <summary>
	/// Called each time the running job's time is up; one job completes per call.
	/// </summary>
	public void check(){
		thuhoach[idRun]++;	setThuHoach();
		if(idWait[0]>=0)
		{
			// The next job starts when the previous one ended, not when it was noticed, capped at
			// now. Example: timeBg 1000, recipe 0, now 5000 gives a new timeBg of 2800, so time
			// spent offline carries over to the queued job.
			timeBg = Math.Min(timeBg + timesx[idRun], (DateTime.UtcNow - MainCameraScript.Jan1st1970).TotalSeconds);idRun = idWait[0];
			// Moves the queue up one place; a -2 in the next slot stays locked and the slot it
			// leaves behind becomes -1.
			if(idWait[1]>=0)
			{
				idWait[0] = idWait[1];
				if(idWait[2]>=0)
				{
					idWait[1] = idWait[2];idWait[2]  =-1;
				}else{
					idWait[1] = -1;
				}
			}else{
				idWait[0] = -1;
			}
				
		}else{
			idRun= -1;
			isRun = false;
			mAni.SetBool("isRun", false);
		}
		if(BoardSXScript.mBoardSXScript.type==6){
			BoardSXScript.mBoardSXScript.SXQueue(idRun,idWait,5);
		}
	}

	/// <summary>
	/// Opens a queue slot by setting it to -1 and redraws the board if it shows this machine.
	/// </summary>
	public void updateWait(int pos){
		idWait[pos]=-1;
		if(BoardSXScript.mBoardSXScript.type==6){
			BoardSXScript.mBoardSXScript.SXQueue(idRun,idWait,5);
		}
	}
	/// <summary>
	/// Check3, Check2 and Check1 differ only in the queue slot they fill (2, 1 and 0). Recipe 0
	/// costs 2 of ThuHoachs[1]; recipe 1 costs 3 of ThuHoachs[2] and 2 of Bos[1], and the SLK
	/// counters are lowered by the same amounts.
	/// </summary>
	public void Check3 (int id)
	{
		switch (id) {
		case 0:
			if (KhoScript.mKho.ThuHoachs [1] >= 2) {
				idWait[2]=id;
				// Spawns the Sub effect at the machine to show what was spent.
				GameObject sub = Instantiate (Sub, transform.position, Quaternion.identity) as GameObject;
				sub.GetComponent<SubScript> ().SubThuHoach (1, 2, 0);
				KhoScript.mKho.ThuHoachs [1] -= 2;
				MainCameraScript.Instance.SLK1 -= 2;
				// Starts the animation only if the machine isn't already running.
				if(!isFull && !isRun){
					mAni.SetBool("isRun",true);

					isRun = true;
				}
			} else {
				ThongBaoScript.mThongBao.setRun ("You don't have enough resource.");
			}
			break;
		case 1:
			if (KhoScript.mKho.ThuHoachs [2] >= 3 && KhoScript.mKho.Bos [1] >= 2) {
				idWait[2]=id;
				GameObject sub = Instantiate (Sub, transform.position, Quaternion.identity) as GameObject;
				sub.GetComponent<SubScript> ().SubThuHoach (2, 3, 0);
				sub.GetComponent<SubScript> ().SubSPBo (1, 2);
				sub.GetComponent<SubScript> ().SubSPGiaSuc (0, 1, 2);
				KhoScript.mKho.ThuHoachs [2] -= 3;
				KhoScript.mKho.Bos [1] -= 2;
				MainCameraScript.Instance.SLK1 -= 3;
				MainCameraScript.Instance.SLK2-=2;
				if(!isFull && !isRun){
					mAni.SetBool("isRun",true);
					isRun = true;
				}
			} else {
				ThongBaoScript.mThongBao.setRun ("You don't have enough resource.");
			}
			break;
		}
	}
	public void Check2 (int id)
	{
		switch (id) {
		case 0:
			if (KhoScript.mKho.ThuHoachs [1] >= 2) {
				idWait[1]=id;
				GameObject sub = Instantiate (Sub, transform.position, Quaternion.identity) as GameObject;
				sub.GetComponent<SubScript> ().SubThuHoach (1, 2, 0);
				KhoScript.mKho.ThuHoachs [1] -= 2;				
				MainCameraScript.Instance.SLK1 -= 2;
				if(!isFull && !isRun){
					mAni.SetBool("isRun",true);
					isRun = true;
				}
			} else {
				ThongBaoScript.mThongBao.setRun ("You don't have enough resource.");
			}
			break;
		case 1:
			if (KhoScript.mKho.ThuHoachs [2] >= 3 && KhoScript.mKho.Bos [1] >= 2) {
				idWait[1]=id;
				GameObject sub = Instantiate (Sub, transform.position, Quaternion.identity) as GameObject;
				sub.GetComponent<SubScript> ().SubThuHoach (2, 3, 0);
				sub.GetComponent<SubScript> ().SubSPBo (1, 2);
				sub.GetComponent<SubScript> ().SubSPGiaSuc (0, 1, 2);
				KhoScript.mKho.ThuHoachs [2] -= 3;
				KhoScript.mKho.Bos [1] -= 2;
				MainCameraScript.Instance.SLK1 -= 3;
				MainCameraScript.Instance.SLK2-=2;
				if(!isFull && !isRun){
					mAni.SetBool("isRun",true);
					isRun = true;
				}
			} else {
				ThongBaoScript.mThongBao.setRun ("You don't have enough resource.");
			}
			break;
		}
	}
	
	public void Check1 (int id)
	{
		switch (id) {
		case 0:
			if (KhoScript.mKho.ThuHoachs [1] >= 2) {
				idWait[0]=id;
				GameObject sub = Instantiate (Sub, transform.position, Quaternion.identity) as GameObject;
				sub.GetComponent<SubScript> ().SubThuHoach (1, 2, 0);
				KhoScript.mKho.ThuHoachs [1] -= 2;				
				MainCameraScript.Instance.SLK1 -= 2;
				if(!isFull && !isRun){
					mAni.SetBool("isRun",true);
					isRun = true;
				}
			} else {
				ThongBaoScript.mThongBao.setRun ("You don't have enough resource.");
			}
			break;
		case 1:
			if (KhoScript.mKho.ThuHoachs [2] >= 3 && KhoScript.mKho.Bos [1] >= 2) {
				idWait[0]=id;
				GameObject sub = Instantiate (Sub, transform.position, Quaternion.identity) as GameObject;
				sub.GetComponent<SubScript> ().SubThuHoach (2, 3, 0);
				sub.GetComponent<SubScript> ().SubSPBo (1, 2);
				sub.GetComponent<SubScript> ().SubSPGiaSuc (0, 1, 2);
				KhoScript.mKho.ThuHoachs [2] -= 3;
				KhoScript.mKho.Bos [1] -= 2;
				MainCameraScript.Instance.SLK1 -= 3;
				MainCameraScript.Instance.SLK2-=2;
				if(!isFull&& !isRun){
					mAni.SetBool("isRun",true);
					isRun = true;
				}
			} else {
				ThongBaoScript.mThongBao.setRun ("You don't have enough resource.");
			}
			break;
		}
	}
	/// <summary>
	/// Starts a job directly on an idle machine, so unlike the queue variants it also sets the
	/// start time.
	/// </summary>
	public void Check (int id)
	{
		switch (id) {
		case 0:
			if (KhoScript.mKho.ThuHoachs [1] >= 2) {
				idRun=id;
				GameObject sub = Instantiate (Sub, transform.position, Quaternion.identity) as GameObject;
				sub.GetComponent<SubScript> ().SubThuHoach (1, 2, 0);
				KhoScript.mKho.ThuHoachs [1] -= 2;				
				MainCameraScript.Instance.SLK1 -= 2;
				timeBg =(DateTime.UtcNow - MainCameraScript.Jan1st1970).TotalSeconds;
				if(!isFull&& !isRun){
					mAni.SetBool("isRun",true);

					isRun = true;
				}
			} else {
				ThongBaoScript.mThongBao.setRun ("You don't have enough resource.");
			}
			break;
		case 1:
			if (KhoScript.mKho.ThuHoachs [2] >= 3 && KhoScript.mKho.Bos [1] >= 2) {
				idRun=id;
				GameObject sub = Instantiate (Sub, transform.position, Quaternion.identity) as GameObject;
				sub.GetComponent<SubScript> ().SubThuHoach (2, 3, 0);
				sub.GetComponent<SubScript> ().SubSPBo (1, 2);
				sub.GetComponent<SubScript> ().SubSPGiaSuc (0, 1, 2);
				KhoScript.mKho.ThuHoachs [2] -= 3;
				KhoScript.mKho.Bos [1] -= 2;
				MainCameraScript.Instance.SLK1 -= 3;
				MainCameraScript.Instance.SLK2-=2;
				timeBg =(DateTime.UtcNow - MainCameraScript.Jan1st1970).TotalSeconds;
				if(!isFull&& !isRun){
					mAni.SetBool("isRun",true);
					isRun = true;
				}
			} else {
				ThongBaoScript.mThongBao.setRun ("You don't have enough resource.");
			}
			break;
		}
	}

	
	/// <summary>
	/// item1 and item2 show whether there is finished output of recipe 0 and 1.
	/// </summary>
	void setThuHoach ()
	{
		if (thuhoach [0] > 0) {
			item1.SetActive (true);
		} else {
			item1.SetActive (false);
		}
		if (thuhoach [1] > 0) {
			item2.SetActive (true);
		} else {
			item2.SetActive (false);
		}
	}
	/// <summary>
	/// Works only after Click has opened the board for this machine. The new order goes to the run
	/// slot if the machine is idle, otherwise to the first open queue slot; a locked slot met first
	/// gives the full message.
	/// </summary>
	public void AddItem (int id)
	{
		if (isClick) {
			if (idRun == -1) {
				Check(id);
			}else if(idWait[0]==-2){
				ThongBaoScript.mThongBao.setRun("The queue is full.");
			}else if(idWait[0]==-1){
				Check1(id);
			}else if(idWait[1]==-2){
				ThongBaoScript.mThongBao.setRun("The queue is full.");
			}else if(idWait[1]==-1){
				Check2(id);
			}else if(idWait[2]==-2){
				ThongBaoScript.mThongBao.setRun("The queue is full.");
			}else if(idWait[2]==-1){
				Check3(id);
			}
			// The board is redrawn even when nothing was added.
			BoardSXScript.mBoardSXScript.SXQueue (idRun, idWait,5);
		}
	}
	/// <summary>
	/// Pays the machine's price (PriceMayMoc entry 5) and adds it to the list of these machines.
	/// </summary>
	public void setAdd ()
	{		isAdd = false;
		MainCameraScript.Instance.COIN -= ThuHoachScript.ListThuHoach.PriceMayMoc [5];
		barScript.mBar.updateValue ();
		ListMayBapRang.ListMay.Add (this.gameObject);
	}
	/// <summary>
	/// Does nothing while isAdd is set.
	/// </summary>
	public void Click ()
	{	
		if (!isAdd) {
			for(int i=0;i<thuhoach.Length;i++){
				if (thuhoach [i] > 0) {
					// Each recipe's output is collected only if it fits: units plus SLK2 must not
					// pass NUMK2*100. Otherwise that recipe's output stays on the machine.
					if(thuhoach[i] + MainCameraScript.Instance.SLK2<=MainCameraScript.Instance.NUMK2*100){
						// The collect animation is given three times the unit count.
						AnimationThuHoachScript.mAniTH.setTH (transform.position, ThuHoachScript.ListThuHoach.BapRangSprites [i], thuhoach [i]*3,1);
						KhoScript.mKho.BapRangs [i] += thuhoach [i];
						MainCameraScript.Instance.SLK2 +=thuhoach [i];
						KhoScript.mKho.CheckK2();
						AnimationThuHoachScript.mAniTH.setStar (transform.position, star [i]);
						MainCameraScript.Instance.STAR += star [i];
						barScript.mBar.updateValue ();
						thuhoach [i] = 0;
						setThuHoach ();
					}else{
						ThongBaoScript.mThongBao.setRun ("Storage is full!");
					}
				}
			}
			MainCameraScript.isBoardSX = false;
			BoardSXScript.mBoardSXScript.gameObject.SetActive (true);
			// Type 6 marks the board as showing this machine, which check and updateWait test
			// before redrawing it.
			BoardSXScript.mBoardSXScript.type = 6;
			BoardSXScript.mBoardSXScript.SXBapRang ();
			BoardSXScript.mBoardSXScript.objMayMoc = this.gameObject;
			BoardSXScript.mBoardSXScript.SXQueue(idRun,idWait,5);
			FastFinishScript.mFinish.setObj (this.gameObject, 5);
			// Places the board beside the machine, offset by (5, -1.5).
			BoardSXScript.mBoardSXScript.transform.localPosition = transform.localPosition + new Vector3 (5, -1.5f, 0);
			// Arms AddItem for this machine.
			isClick = true;
			if(isRun){
				TimerScript.mTime.gameObject.SetActive(true);
				TimerScript.mTime.setText(transform.position+new Vector3(-0.35f,-0.4f,0),tCL);
			}
		}
	}
	void OnMouseDown ()
	{
		// Ignores the click while the camera is being moved.
		if (!MainCameraScript.isMove) {
			Click ();
		}
	}
}
