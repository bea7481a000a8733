/*
 * Drives a production machine that turns stored ingredients into three product types. It runs one
 * job at a time and can hold up to three more in a wait queue. A click (OnMouseUp, then Click)
 * moves finished output into KhoScript.mKho.BanhMis, opens the shared BoardSXScript panel and sets
 * isClick so AddItem will accept recipe choices. AddItem finds the first free position, and Check,
 * Check1, Check2 or Check3 takes the ingredients and records the job there. Update compares UTC
 * seconds against timeBg and calls check() when the running job is done; check() counts one unit
 * in thuhoach and moves the queue forward. State is saved and restored as the '#'-separated string
 * of GetData and SetData.
 */
using UnityEngine;
using System;
using Random = UnityEngine.Random;

public class MaySXBanhMyScript : MonoBehaviour
{

    /// <summary>
    /// Scene objects: image and ongkhoi carry the two Animators toggled through "isRun",
    /// item1..item3 are shown while the matching thuhoach count is positive, Sub is instantiated on
    /// every ingredient deduction, and Bottom's ChuongScript is touched only by SetData.
    /// </summary>
    public GameObject image,item1,item2,item3,ongkhoi,Sub,Bottom;
    Animator mAni, mAniO;
    [HideInInspector]
    public bool isFull, isRun;
    [HideInInspector]
    public double timeBg;
    [HideInInspector]
    public  double tCL;// thời gian còn lại
    [HideInInspector]
    public bool isClick;
    /// <summary>
    /// While true, Click does nothing; SetData and setAdd both clear it.
    /// </summary>
    public bool isAdd;
    /// <summary>
    /// Job length in seconds, indexed by recipe id: 0 takes 300 s, 1 takes 1800 s, 2 takes 3600 s.
    /// </summary>
    int[] timesx = { 300, 1800, 3600};
    [HideInInspector]
    public int[] thuhoach = new int[3];
    /// <summary>
    /// Stars granted per product type collected, once per type and not per unit.
    /// </summary>
    int[] star={1,2,3};
    [HideInInspector]
	public int idRun= -1;
    [HideInInspector]  
	public int[] idWait = { -1, -2, -2 };
// Use this for initialization
    void Awake()
    {
        // Caches the animators, hides all output sprites and resets the counters and queue to one
        // open slot and two closed ones.
        mAni = image.GetComponent<Animator>();
        mAniO = ongkhoi.GetComponent<Animator>();
        item1.SetActive(false);
        item2.SetActive(false);
        item3.SetActive(false);
        thuhoach = new int[3];
        idWait = new int[] { -1, -2, -2 };
    }
    /// <summary>
    /// Expects "idRun#w0:w1:w2#timeBg#h0:h1:h2#x:y:z", as built by GetData; a null or empty string
    /// leaves the machine as Awake set it.
    /// </summary>
    public void SetData(string t)
    {
        if (t != null && t != string.Empty)
        {
			isAdd = false;
			Bottom.GetComponent<ChuongScript>().isAddNew=false;
			string[] tmp=t.Split('#');
			idRun=int.Parse(tmp[0]);
			// A saved running job restarts the animations right away; the elapsed-time check in
			// Update then settles whatever finished while the game was closed.
			if(idRun>=0){
			mAni = image.GetComponent<Animator>();
			mAniO = ongkhoi.GetComponent<Animator>();
               mAni.SetBool("isRun",true);
               isRun = true;
               mAniO.SetBool("isRun", true);

			}
			string[] tmp1=tmp[1].Split(':');
			idWait[0]=int.Parse(tmp1[0]);
			idWait[1]=int.Parse(tmp1[1]);
			idWait[2]=int.Parse(tmp1[2]);
			timeBg=double.Parse(tmp[2]);
			tmp1=tmp[3].Split(':');
			// Copies as many counts as the saved field holds, so three values fill slots 0 to 2.
			for(int i=0;i<tmp1.Length;i++){
				thuhoach[i]=int.Parse(tmp1[i]);
			}
			setThuHoach();
			tmp1=tmp[4].Split(':');
			this.transform.position = new Vector3(float.Parse(tmp1[0]),float.Parse(tmp1[1]),float.Parse(tmp1[2]));
        }
    }
    /// <summary>
    /// Builds the string SetData reads. For example, idRun 1, idWait {0,-1,-2}, timeBg 1000,
    /// thuhoach {2,0,0} at (1,2,0) gives "1#0:-1:-2#1000#2:0:0#1:2:0".
    /// </summary>
    public string GetData()
    {
		string data=string.Empty;
		data+=idRun+"#";
		for(int i=0;i<idWait.Length;i++){
			data+=idWait[i]+":";
		}
		// Drops the trailing ':' left by the loop before adding the next field; the same trimming
		// follows the thuhoach loop.
		data=data.Substring(0,data.Length-1)+"#"+timeBg+"#";
		for(int i=0;i<thuhoach.Length;i++){
			data+=thuhoach[i]+":";
		}
		data=data.Substring(0,data.Length-1);
		data+="#"+this.transform.position.x+":"+this.transform.position.y+":"+this.transform.position.z;
		return data;
    }
    // Update is called once per frame
    void Update()
    {
        if (idRun >= 0)
        {
            // Completes at most one job per frame. If a save is loaded 2200 s after a recipe-0 job
            // began with recipe 1 queued, the first frame completes job 0 and moves timeBg forward
            // 300 s; on the next frame 1900 s have passed, which is at least 1800, so job 1
            // completes as well.
            if ((System.DateTime.UtcNow - MainCameraScript.Jan1st1970).TotalSeconds - timeBg >= timesx[idRun])
            {
				check();
            }
            // check() may have left the machine idle, and timesx[-1] would be out of range, so
            // idRun is tested again.
            if (idRun >= 0)
                tCL = timesx[idRun] - ((System.DateTime.UtcNow - MainCameraScript.Jan1st1970).TotalSeconds - timeBg);
        }
    }
    public bool getClick()
    {
        return isClick;
    }
    public void setClick(bool c)
    {
        isClick = c;
    }
    /// <summary>
    /// Moves every renderer of the machine to the "Default" sorting layer; setBegin moves them back
    /// to "background".
    /// </summary>
    public void setDefault()
    {
        image.transform.GetComponent<Renderer>().sortingLayerName = "Default";
        ongkhoi.transform.GetComponent<Renderer>().sortingLayerName = "Default";
        item1.transform.GetComponent<Renderer>().sortingLayerName = "Default";
        item2.transform.GetComponent<Renderer>().sortingLayerName = "Default";
        item3.transform.GetComponent<Renderer>().sortingLayerName = "Default";
    }
    public void setBegin()
    {
        image.transform.GetComponent<Renderer>().sortingLayerName = "background";
        ongkhoi.transform.GetComponent<Renderer>().sortingLayerName = "background";
        item1.transform.GetComponent<Renderer>().sortingLayerName = "background";
        item2.transform.GetComponent<Renderer>().sortingLayerName = "background";
        item3.transform.GetComponent<Renderer>().sortingLayerName = "background";
    }
    /// <summary>
    /// Called by Update when the running job's time is up. It adds one unit to that recipe's
    /// output, then promotes the queue head or stops the machine.
    /// </summary>
    public void check()
    {
		thuhoach[idRun]++;
		setThuHoach();
		// Slots holding -2 count as empty here, so closed slots stay closed. With idWait {1,2,-2}:
		// idRun becomes 1, idWait becomes {2,-1,-2}.
		if(idWait[0]>=0){
			// The next job starts at the moment the previous one ended, not when this frame
			// noticed it, but never later than now. This is what lets Update catch up one job per
			// frame after a load.
			timeBg = Math.Min(timeBg + timesx[idRun], (System.DateTime.UtcNow - MainCameraScript.Jan1st1970).TotalSeconds);
			idRun=idWait[0];
			if(idWait[1]>=0){
			    idWait[0]=idWait[1];
				if(idWait[2]>=0){
				    idWait[1]=idWait[2];
					idWait[2]=-1;
				}else{
					idWait[1]=-1;
				}
			}else{
				idWait[0]=-1;
			}
		}else{
            // Nothing is queued, so the machine goes idle and both animations stop.
            idRun = -1;
            isRun = false;
            mAni.SetBool("isRun",false);
            mAniO.SetBool("isRun", false);
		}
		// The panel is redrawn only when it shows this kind of machine (type 2, set in Click).
		if(BoardSXScript.mBoardSXScript.type==2){
           BoardSXScript.mBoardSXScript.SXQueue(idRun,idWait, 1);
		}
    }
    /// <summary>
    /// Opens a closed queue slot, turning -2 into -1 so AddItem can use it, and refreshes the
    /// panel.
    /// </summary>
    public void updateWait(int pos)
    {
		idWait[pos]=-1;
		if(BoardSXScript.mBoardSXScript.type==2){
           BoardSXScript.mBoardSXScript.SXQueue(idRun,idWait, 1);
		}
    }
    /// <summary>
    /// Shows each output sprite only while its counter is above zero.
    /// </summary>
    void setThuHoach()
    {
        if (thuhoach[0] > 0)
        {
            item1.SetActive(true);
        }else{
            item1.SetActive(false);
        }
        if (thuhoach[1] > 0)
        {
            item2.SetActive(true);
        }else{
            item2.SetActive(false);
        }
        if (thuhoach[2] > 0)
        {
            item3.SetActive(true);
        }else{
            item3.SetActive(false);
        }
    }
    /// <summary>
    /// Places the chosen recipe in the first free position: the running slot if idle, otherwise the
    /// first idWait entry that is not occupied. If that entry is -2, only the "queue is full"
    /// message is shown. If all three slots hold jobs, nothing is added.
    /// </summary>
    public void AddItem(int id)
    {
        if (isClick)
        {
            if (idRun == -1)
            {
				Check( id);
            }else if (idWait[0] == -2)
            {
				ThongBaoScript.mThongBao.setRun("The queue is full.");
            }
			else if (idWait[0] == -1)
            {
				Check1(id);
			}else if (idWait[1] == -2)
            {
				ThongBaoScript.mThongBao.setRun("The queue is full.");
            }
			else if (idWait[1] == -1)
            {
				Check2(id);
			}else if(idWait[2]==-2){
               ThongBaoScript.mThongBao.setRun("The queue is full.");
			}else if (idWait[2] == -1)
            {
				Check3(id);
			}
            // Runs even when nothing was added, so the panel always reflects the current queue.
            BoardSXScript.mBoardSXScript.SXQueue(idRun,idWait, 1);
        }
    }
	/// <summary>
	/// Same recipe costs as Check, but it fills idWait[2] and leaves timeBg alone, because the job
	/// starts only when check() promotes it.
	/// </summary>
	public void Check3(int id)
    {
		switch(id){
			case 0:
				if (KhoScript.mKho.ThuHoachs[0] >= 3)
				{
					idWait[2] = id;
					GameObject g = Instantiate(Sub, this.transform.position, Quaternion.identity) as GameObject;
					g.GetComponent<SubScript>().SubThuHoach(0, 3, 0);
					KhoScript.mKho.ThuHoachs[0] -= 3;
					MainCameraScript.Instance.SLK1 -= 3;
					if (!isFull && !isRun)
					{
						mAni.SetBool("isRun", true);
						mAniO.SetBool("isRun", true);
						isRun = true;
					}
				}
				else
				{
					ThongBaoScript.mThongBao.setRun("You don't have enough resource.");
				}
				break;
			case 1:
				if (KhoScript.mKho.ThuHoachs[1] >= 2 && KhoScript.mKho.SPGiaSucs[1] >= 1)
				{
					idWait[2] = id;
					GameObject g = Instantiate(Sub, this.transform.position, Quaternion.identity) as GameObject;
					g.GetComponent<SubScript>().SubThuHoach(1, 2, 0);
					g.GetComponent<SubScript>().SubSPGiaSuc(1, 1, 1);
					KhoScript.mKho.ThuHoachs[1] -= 2;
					MainCameraScript.Instance.SLK1 -= 2;
					KhoScript.mKho.SPGiaSucs[1] -= 1;
					MainCameraScript.Instance.SLK2 -= 1;
					if (!isFull && !isRun)
					{
						mAni.SetBool("isRun", true);
						mAniO.SetBool("isRun", true);
						isRun = true;
					}
				}
				else
				{
					ThongBaoScript.mThongBao.setRun("You don't have enough resource.");
				}
				break;
			// Recipe 2 takes 2 ThuHoachs[1], 2 SPGiaSucs[0] and 2 Duongs[1]; SLK2 drops by 4, the
			// 2 + 2 of the two ingredient kinds it counts.
			case 2:
				if (KhoScript.mKho.ThuHoachs[1] >= 2 && KhoScript.mKho.SPGiaSucs[0] >= 2 && KhoScript.mKho.Duongs[1] >= 2)
				{
					idWait[2] = id;
					GameObject g = Instantiate(Sub, this.transform.position, Quaternion.identity) as GameObject;
					g.GetComponent<SubScript>().SubSPDuong(1, 2);
					g.GetComponent<SubScript>().SubThuHoach(1, 2, 1);
					g.GetComponent<SubScript>().SubSPGiaSuc(0, 2, 2);
					KhoScript.mKho.ThuHoachs[1] -= 2;
					MainCameraScript.Instance.SLK1 -= 2;
					KhoScript.mKho.SPGiaSucs[0] -= 2;
					MainCameraScript.Instance.SLK2 -= 4;
					KhoScript.mKho.Duongs[1] -= 2;
					if (!isFull && !isRun)
					{
						mAni.SetBool("isRun", true);
						mAniO.SetBool("isRun", true);
						isRun = true;
					}
				}
				else
				{
					ThongBaoScript.mThongBao.setRun("You don't have enough resource.");
				}
				break;
		}
    }

	/// <summary>
	/// Same as Check3 but fills idWait[1].
	/// </summary>
	public void Check2(int id)
    {
		switch(id){
			case 0:
				if (KhoScript.mKho.ThuHoachs[0] >= 3)
				{
					idWait[1] = id;
					GameObject g = Instantiate(Sub, this.transform.position, Quaternion.identity) as GameObject;
					g.GetComponent<SubScript>().SubThuHoach(0, 3, 0);
					KhoScript.mKho.ThuHoachs[0] -= 3;
					MainCameraScript.Instance.SLK1 -= 3;
					if (!isFull && !isRun)
					{
						mAni.SetBool("isRun", true);
						mAniO.SetBool("isRun", true);
						isRun = true;
					}
				}
				else
				{
					ThongBaoScript.mThongBao.setRun("You don't have enough resource.");
				}
				break;
			case 1:
				if (KhoScript.mKho.ThuHoachs[1] >= 2 && KhoScript.mKho.SPGiaSucs[1] >= 1)
				{
					idWait[1] = id;
					GameObject g = Instantiate(Sub, this.transform.position, Quaternion.identity) as GameObject;
					g.GetComponent<SubScript>().SubThuHoach(1, 2, 0);
					g.GetComponent<SubScript>().SubSPGiaSuc(1, 1, 1);
					KhoScript.mKho.ThuHoachs[1] -= 2;
					MainCameraScript.Instance.SLK1 -= 2;
					KhoScript.mKho.SPGiaSucs[1] -= 1;
					MainCameraScript.Instance.SLK2 -= 1;
					if (!isFull && !isRun)
					{
						mAni.SetBool("isRun", true);
						mAniO.SetBool("isRun", true);
						isRun = true;
					}
				}
				else
				{
					ThongBaoScript.mThongBao.setRun("You don't have enough resource.");
				}
				break;
			case 2:
				if (KhoScript.mKho.ThuHoachs[1] >= 2 && KhoScript.mKho.SPGiaSucs[0] >= 2 && KhoScript.mKho.Duongs[1] >= 2)
				{
					idWait[1] = id;
					GameObject g = Instantiate(Sub, this.transform.position, Quaternion.identity) as GameObject;
					g.GetComponent<SubScript>().SubSPDuong(1, 2);
					g.GetComponent<SubScript>().SubThuHoach(1, 2, 1);
					g.GetComponent<SubScript>().SubSPGiaSuc(0, 2, 2);
					KhoScript.mKho.ThuHoachs[1] -= 2;
					MainCameraScript.Instance.SLK1 -= 2;
					KhoScript.mKho.SPGiaSucs[0] -= 2;
					KhoScript.mKho.Duongs[1] -= 2;
					MainCameraScript.Instance.SLK2 -= 4;
					if (!isFull && !isRun)
					{
						mAni.SetBool("isRun", true);
						mAniO.SetBool("isRun", true);
						isRun = true;
					}
				}
				else
				{
					ThongBaoScript.mThongBao.setRun("You don't have enough resource.");
				}
				break;
		}
    }
	/// <summary>
	/// Same as Check3 but fills idWait[0].
	/// </summary>
	public void Check1(int id)
    {
        switch (id)
        {
            case 0:
                if (KhoScript.mKho.ThuHoachs[0] >= 3)
                {
                    idWait[0] = id;
                    GameObject g = Instantiate(Sub, this.transform.position, Quaternion.identity) as GameObject;
                    g.GetComponent<SubScript>().SubThuHoach(0, 3, 0);
                    KhoScript.mKho.ThuHoachs[0] -= 3;
                    MainCameraScript.Instance.SLK1 -= 3;
                    if (!isFull && !isRun)
                    {
                        mAni.SetBool("isRun", true);
                        mAniO.SetBool("isRun", true);
                        isRun = true;
                    }
                }
                else
                {
					ThongBaoScript.mThongBao.setRun("You don't have enough resource.");
                }
                break;
            case 1:
                if (KhoScript.mKho.ThuHoachs[1] >= 2 && KhoScript.mKho.SPGiaSucs[1] >= 1)
                {
                    idWait[0] = id;
                    GameObject g = Instantiate(Sub, this.transform.position, Quaternion.identity) as GameObject;
                    g.GetComponent<SubScript>().SubThuHoach(1, 2, 0);
                    g.GetComponent<SubScript>().SubSPGiaSuc(1, 1, 1);
                    KhoScript.mKho.ThuHoachs[1] -= 2;
                    MainCameraScript.Instance.SLK1 -= 2;
                    KhoScript.mKho.SPGiaSucs[1] -= 1;
                    MainCameraScript.Instance.SLK2 -= 1;
                    if (!isFull && !isRun)
                    {
                        mAni.SetBool("isRun", true);
                        mAniO.SetBool("isRun", true);
                        isRun = true;
                    }
                }
                else
                {
					ThongBaoScript.mThongBao.setRun("You don't have enough resource.");
                }
                break;
            case 2:
                if (KhoScript.mKho.ThuHoachs[1] >= 2 && KhoScript.mKho.SPGiaSucs[0] >= 2 && KhoScript.mKho.Duongs[1] >= 2)
                {
                    idWait[0] = id;
                    GameObject g = Instantiate(Sub, this.transform.position, Quaternion.identity) as GameObject;
                    g.GetComponent<SubScript>().SubSPDuong(1, 2);
                    g.GetComponent<SubScript>().SubThuHoach(1, 2, 1);
                    g.GetComponent<SubScript>().SubSPGiaSuc(0, 2, 2);
                    KhoScript.mKho.ThuHoachs[1] -= 2;
                    MainCameraScript.Instance.SLK1 -= 2;
                    KhoScript.mKho.SPGiaSucs[0] -= 2;
					MainCameraScript.Instance.SLK2-=4;
                    KhoScript.mKho.Duongs[1] -= 2;
                    if (!isFull && !isRun)
                    {
                        mAni.SetBool("isRun", true);
                        mAniO.SetBool("isRun", true);
                        isRun = true;
                    }
                }
                else
                {
					ThongBaoScript.mThongBao.setRun("You don't have enough resource.");
                }
                break;
        }
    }
    /// <summary>
    /// Starts a job directly when idle. Recipe 0 costs 3 ThuHoachs[0]; recipe 1 costs 2
    /// ThuHoachs[1] and 1 SPGiaSucs[1]. Each deduction also lowers the SLK1 or SLK2 total by the
    /// same amount and spawns a Sub. If stock is short, only a message is shown. An id outside 0 to
    /// 2 changes nothing.
    /// </summary>
    public void Check(int id)
    {
        switch (id)
        {
            case 0:
                if (KhoScript.mKho.ThuHoachs[0] >= 3)
                {
                    idRun = id;
                    GameObject g = Instantiate(Sub, this.transform.position, Quaternion.identity) as GameObject;
                    g.GetComponent<SubScript>().SubThuHoach(0, 3, 0);
                    KhoScript.mKho.ThuHoachs[0] -= 3;
                    MainCameraScript.Instance.SLK1 -= 3;
                    // The clock for this job begins now; Update compares against this value.
                    timeBg = (System.DateTime.UtcNow - MainCameraScript.Jan1st1970).TotalSeconds;
                    if (!isFull && !isRun)
                    {
                        mAni.SetBool("isRun", true);
                        mAniO.SetBool("isRun", true);
                        isRun = true;
                    }
                }
                else
                {
					ThongBaoScript.mThongBao.setRun("You don't have enough resource.");
                }
                break;
            case 1:
                if (KhoScript.mKho.ThuHoachs[1] >= 2 && KhoScript.mKho.SPGiaSucs[1] >= 1)
                {
                    idRun = id;
                    GameObject g = Instantiate(Sub, this.transform.position, Quaternion.identity) as GameObject;
                    g.GetComponent<SubScript>().SubThuHoach(1, 2, 0);
                    g.GetComponent<SubScript>().SubSPGiaSuc(1, 1, 1);
                    KhoScript.mKho.ThuHoachs[1] -= 2;
                    MainCameraScript.Instance.SLK1 -= 2;
                    KhoScript.mKho.SPGiaSucs[1] -= 1;
                    MainCameraScript.Instance.SLK2 -= 1;
                    timeBg = (System.DateTime.UtcNow - MainCameraScript.Jan1st1970).TotalSeconds;
                    if (!isFull && !isRun)
                    {
                        mAni.SetBool("isRun", true);
                        mAniO.SetBool("isRun", true);
                        isRun = true;
                    }
                }
                else
                {
					ThongBaoScript.mThongBao.setRun("You don't have enough resource.");
                }
                break;
            case 2:
                if (KhoScript.mKho.ThuHoachs[1] >= 2 && KhoScript.mKho.SPGiaSucs[0] >= 2 && KhoScript.mKho.Duongs[1] >= 2)
                {
                    idRun = id;
                    GameObject g = Instantiate(Sub, this.transform.position, Quaternion.identity) as GameObject;
                    g.GetComponent<SubScript>().SubSPDuong(1, 2);
                    g.GetComponent<SubScript>().SubThuHoach(1, 2, 1);
                    g.GetComponent<SubScript>().SubSPGiaSuc(0, 2, 2);
                    KhoScript.mKho.ThuHoachs[1] -= 2;
                    MainCameraScript.Instance.SLK1 -= 2;
                    MainCameraScript.Instance.SLK2 -= 4;
                    KhoScript.mKho.SPGiaSucs[0] -= 2;
                    KhoScript.mKho.Duongs[1] -= 2;
                    timeBg = (System.DateTime.UtcNow - MainCameraScript.Jan1st1970).TotalSeconds;
                    if (!isFull && !isRun)
                    {
                        mAni.SetBool("isRun", true);
                        mAniO.SetBool("isRun", true);
                        isRun = true;
                    }
                }
                else
                {
					ThongBaoScript.mThongBao.setRun("You don't have enough resource.");
                }
                break;
        }
    }
    /// <summary>
    /// Charges PriceMayMoc[1] coins, refreshes the bar, clears isAdd so Click works, and registers
    /// the machine in ListBanhMyScript.ListMay.
    /// </summary>
    public void setAdd()
    {
        isAdd = false;
        MainCameraScript.Instance.COIN -= ThuHoachScript.ListThuHoach.PriceMayMoc[1];
        barScript.mBar.updateValue();
        ListBanhMyScript.ListMay.Add(this.gameObject);
    }
    /// <summary>
    /// First collects each product type whose count fits in storage, then opens the production
    /// panel for this machine.
    /// </summary>
    public void Click()
    {
        if (!isAdd)
        {
            for (int i = 0; i < thuhoach.Length; i++)
            {
                if (thuhoach[i] > 0)
                {
					// The capacity is NUMK2*100. With NUMK2 = 2 and SLK2 = 195, four units of type
					// 1 fit (199); three more of type 2 would make 202, so they stay in the
					// machine and "Storage is full!" appears.
					if(thuhoach[i]+MainCameraScript.Instance.SLK2<=MainCameraScript.Instance.NUMK2*100){
						AnimationThuHoachScript.mAniTH.setTH(this.transform.position, ThuHoachScript.ListThuHoach.BanhMiSprites[i],thuhoach[i]*3,1);
						KhoScript.mKho.BanhMis[i]+=thuhoach[i];
						MainCameraScript.Instance.SLK2+=thuhoach[i];
						KhoScript.mKho.CheckK2();
						// Gives star[i] once per type collected, however many units that type had.
						AnimationThuHoachScript.mAniTH.setStar(this.transform.position, star[i]);
						MainCameraScript.Instance.STAR+=star[i];
						barScript.mBar.updateValue();
						thuhoach[i]=0;
						setThuHoach();
					}else{
						ThongBaoScript.mThongBao.setRun("Storage is full!");
					}
                }
            }
             // type must be 2 before SXQueue and before any later check() or updateWait call,
             // since those refresh the panel only for type 2.
             MainCameraScript.isBoardSX=false;
            BoardSXScript.mBoardSXScript.gameObject.SetActive(true);
			BoardSXScript.mBoardSXScript.type=2;
            BoardSXScript.mBoardSXScript.SXBanhMi();
            BoardSXScript.mBoardSXScript.objMayMoc = this.gameObject;
            BoardSXScript.mBoardSXScript.SXQueue(idRun,idWait, 1);
            FastFinishScript.mFinish.setObj(this.gameObject,1);
            BoardSXScript.mBoardSXScript.gameObject.SetActive(true);
			// Places the panel beside the machine, 5 units right and 1.5 down in local space.
			BoardSXScript.mBoardSXScript.transform.localPosition = this.transform.localPosition + new Vector3(5f, -1.5f, 0f);
            isClick = true;
            // The countdown appears only while a job runs, using the tCL Update last computed.
            if (isRun)
            {
			   TimerScript.mTime.gameObject.SetActive (true);
			   TimerScript.mTime.setText(this.transform.position + new Vector3(-0.35f, -0.4f, 0f), tCL);
            }
        }
    }
    /// <summary>
    /// A mouse release counts as a click only while MainCameraScript.isMove is false.
    /// </summary>
    void OnMouseUp()
    {
        if (!MainCameraScript.isMove)
        {    
            Click();
        }
    }
}
