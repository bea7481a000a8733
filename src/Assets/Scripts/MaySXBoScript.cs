/*
 * Runs one production machine that has a running job (idRun), a short wait queue (idWait) and a
 * count of finished output for each product (thuhoach). Job times are measured in seconds from
 * MainCameraScript.Jan1st1970. Clicking the machine first collects finished output into KhoScript
 * storage, then opens the shared BoardSXScript board and sets isClick. After that, AddItem can
 * charge resources and start or queue a job through Check, Check1, Check2 or Check3. Update
 * finishes a job when its timesx duration runs out, and check moves the queue forward, while
 * SetData and GetData carry the whole state through a '#'-separated string.
 */
using UnityEngine;
using UnityEngine.UI;

public class MaySXBoScript : MonoBehaviour {

	/// <summary>
	/// image holds the Animator whose isRun bool drives the running animation; item1 to item3 are
	/// shown only while the matching thuhoach count is above zero.
	/// </summary>
	public GameObject image;
	public GameObject item1;
	public GameObject item2;
	public GameObject item3;
	private Animator mAni;

	[HideInInspector]
	public bool isFull = false;

	[HideInInspector]
	public bool isRun = false;

	/// <summary>
	/// While true, Click does nothing; setAdd and a non-empty SetData clear it.
	/// </summary>
	public bool isAdd = false;

	[HideInInspector]
	public int[] thuhoach;

	public GameObject Sub;
	public GameObject Bottom;

	/// <summary>
	/// Seconds per product id (id 0 is 1200, id 1 is 1800, id 2 is 3600); idRun and queued ids
	/// index this array.
	/// </summary>
	int[] timesx = new int[] {1200,1800,3600};
	/// <summary>
	/// Stars per product index, awarded once per collection whatever the count.
	/// </summary>
	int[] star = new int[]{1,2,3};

	[HideInInspector]
	public int idRun = -1;

	[HideInInspector]
	public int[] idWait = new int[] {-1,-2,-2};
	
	[HideInInspector]
	public double timeBg;

	[HideInInspector]
	public double tCL;

	[HideInInspector]
	public bool isClick;

	public bool getClick()
	{
		return isClick;
	}

	public void setClick(bool c)
	{
		isClick = c;
	}
	
	void Awake () {
		thuhoach = new int[3];
		mAni = image.GetComponent<Animator>();
		item1.SetActive (false);
		item2.SetActive (false);
		item3.SetActive (false);
		idWait = new int[] {-1,-2,-2};
	}

	/// <summary>
	/// Reads "idRun#w0:w1:w2#timeBg#h0:h1:h2#x:y:z", the format GetData writes; e.g.
	/// "1#-1:-2:-2#100#0:2:0#1:2:0" runs product 1 since 100, one slot open, two of product 1
	/// ready, at (1,2,0). Null or empty input only resets the queue and counts.
	/// </summary>
	public void SetData(string t)
	{
		idWait = new int[] {-1,-2,-2};
		thuhoach = new int[3];
		if(t!=null && t!=string.Empty)
		{
			isAdd = false;
			// A loaded machine already exists, so the add-new flag on Bottom's ChuongScript is
			// cleared.
			Bottom.GetComponent<ChuongScript>().isAddNew = false;
			string []temp = t.Split(new char[] {'#'});

			idRun = int.Parse(temp[0]);
			if(idRun >=0)
			{
				mAni = image.GetComponent<Animator>();
				mAni.SetBool("isRun",true);
				isRun = true;
			}

			string []temp1 = temp[1].Split(new char[] {':'});
			idWait[0] = int.Parse(temp1[0]);
			idWait[1] = int.Parse(temp1[1]);
			idWait[2] = int.Parse(temp1[2]);

			timeBg = double.Parse(temp[2]);

			temp1 = temp[3].Split(new char[] {':'});
			// The loop follows the field count, but thuhoach has three slots, so a fourth value
			// would throw.
			for(int i = 0; i < temp1.Length; i++)
			{
				thuhoach[i] = int.Parse(temp1[i]);
			}
			setThuHoach();
			
			temp1 = temp[4].Split(new char[] {':'});
			transform.position = new Vector3(float.Parse(temp1[0]),float.Parse(temp1[1]),float.Parse(temp1[2]));
		}
	}
	
	/// <summary>
	/// Builds the string SetData parses, with fields in the same order.
	/// </summary>
	public string GetData()
	{
		string temp = string.Empty;
		temp += idRun + "#";
		
		for(int i = 0; i < idWait.Length; i++)
		{
			temp += idWait[i] + ":";
		}
		// Drops the trailing ':' left by the loop before adding the field separator.
		temp = temp.Substring(0,temp.Length-1) + "#";
		
		temp += timeBg + "#";
		
		for(int i = 0; i < thuhoach.Length; i++)
		{
			temp += thuhoach[i] + ":";
		}
		temp = temp.Substring(0,temp.Length-1);
		temp += "#" + transform.position.x + ":" + transform.position.y + ":" + transform.position.z;
		return temp;
	}

	// Update is called once per frame
	void Update () {

		if(idRun >=0 )
		{
			// Example: idRun 1 needs 1800; with timeBg 100 and now 2000, elapsed is 1900, so check
			// runs. Only one job finishes per frame, so a backlog after a long gap drains over
			// several frames.
			if((System.DateTime.UtcNow - MainCameraScript.Jan1st1970).TotalSeconds - timeBg >= timesx[idRun])  
			{  
				check();
			} 
			// Tested again because check may have set idRun to -1, which would index timesx out of
			// range; tCL can read negative for a frame when the promoted job is also overdue.
			if(idRun >= 0)
				tCL = timesx[idRun]-((System.DateTime.UtcNow - MainCameraScript.Jan1st1970).TotalSeconds - timeBg);
		}

	}

	/// <summary>
	/// setDefault and setBegin move all four renderers between the "Default" and "background"
	/// sorting layers.
	/// </summary>
	public void setDefault()
	{
		image.transform.GetComponent<Renderer>().sortingLayerName="Default"; 
		item1.transform.GetComponent<Renderer>().sortingLayerName="Default"; 
		item2.transform.GetComponent<Renderer>().sortingLayerName="Default"; 
		item3.transform.GetComponent<Renderer>().sortingLayerName="Default"; 
	}

	public void setBegin()
	{
		image.transform.GetComponent<Renderer>().sortingLayerName="background"; 
		item1.transform.GetComponent<Renderer>().sortingLayerName="background"; 
		item2.transform.GetComponent<Renderer>().sortingLayerName="background"; 
		item3.transform.GetComponent<Renderer>().sortingLayerName="background";
	}

	/// <summary>
	/// Credits one unit of the finished id, then promotes the next queued job or goes idle.
	/// Example: idRun 0, idWait {2,1,-2} gives thuhoach[0]+1, idRun 2, idWait {1,-1,-2}; the
	/// vacated slot always becomes -1.
	/// </summary>
	public void check()
	{
		thuhoach[idRun]++;
		setThuHoach();
		
		if(idWait[0]>=0) 
		{							
			// The next job starts at the old finish time, so overrun counts toward it (1900 in the
			// Update example, not 2000); Min keeps the start from lying in the future when check
			// is called early.
			timeBg = System.Math.Min(timeBg + timesx[idRun], (System.DateTime.UtcNow - MainCameraScript.Jan1st1970).TotalSeconds);
			idRun = idWait[0] ;
			if(idWait[1]>=0)
			{
				idWait[0] =  idWait[1];
				if(idWait[2]>=0)
				{
					idWait[1] = idWait[2];
					idWait[2] = -1;
				}
				else
				{
					idWait[1] =  -1;
				}
			}
			else 
			{
				idWait[0] = - 1;
			}
		}
		else
		{													
			idRun = -1;
			isRun = false;

			mAni.SetBool("isRun",false);
		}

		// Refreshes the board's queue only while it is in type 3, the mode Click opens it in.
		if(BoardSXScript.mBoardSXScript.type == 3)
			BoardSXScript.mBoardSXScript.SXQueue(idRun,idWait,2);
	}

	/// <summary>
	/// Opens slot pos to -1, dropping any job waiting there.
	/// </summary>
	public void updateWait(int pos)
	{
		idWait[pos] = -1;
		if(BoardSXScript.mBoardSXScript.type == 3)
			BoardSXScript.mBoardSXScript.SXQueue(idRun,idWait,2);
	}
	void setThuHoach()
	{
		if(thuhoach[0]>0)
		{
			item1.SetActive(true);
		}
		else
		{
			item1.SetActive(false);
		}

		if(thuhoach[1]>0)
		{
			item2.SetActive(true);
		}
		else
		{
			item2.SetActive(false);
		}

		if(thuhoach[2]>0)
		{
			item3.SetActive(true);
		}
		else
		{
			item3.SetActive(false);
		}
	}

	/// <summary>
	/// Places id in the first free spot: idRun if idle, otherwise the first -1 slot. A -2 slot
	/// reached first reports a full queue. When all three slots hold jobs, no branch matches and
	/// nothing is added or reported.
	/// </summary>
	public void AddItem(int id)
	{
		if(isClick)
		{
			if(idRun==-1)
			{
				Check(id);
			}
			else if(idWait[0]==-2)
			{
				ThongBaoScript.mThongBao.setRun("The queue is full.");
			}
			else if(idWait[0]==-1)
			{
				Check1(id);
			}
			else if(idWait[1]==-2)
			{
				ThongBaoScript.mThongBao.setRun("The queue is full.");
			}	
			else if(idWait[1]==-1)
			{
				Check2(id);
			}
			else if(idWait[2]==-2)
			{
				ThongBaoScript.mThongBao.setRun("The queue is full.");
			}	
			else if(idWait[2]==-1)
			{
				Check3(id);
			}

			// The board is refreshed after every attempt, whether or not a job was added.
			BoardSXScript.mBoardSXScript.SXQueue(idRun,idWait,2);
		}
	}

	/// <summary>
	/// Fills idWait[2]. Product id costs id+1 units of SPGiaSucs[1] (id 2 needs 3), taken from that
	/// count and from MainCameraScript.Instance.SLK2, with a Sub object spawned via SubSPGiaSuc(1,
	/// cost, 0). Any other id does nothing.
	/// </summary>
	public void Check3(int id)
	{
		switch (id) {
		case 0:
			if(KhoScript.mKho.SPGiaSucs[1]>=1)
			{
				idWait[2] = id ;

				GameObject obj = Instantiate(Sub,transform.position,Quaternion.identity)as GameObject;
				obj.GetComponent<SubScript>().SubSPGiaSuc(1,1,0);
				
				KhoScript.mKho.SPGiaSucs[1]-=1;
				
				MainCameraScript.Instance.SLK2 -= 1; 

				if(!isFull && !isRun)
				{
					mAni.SetBool("isRun",true);
					isRun = true;
				}
			}
			else
			{
				ThongBaoScript.mThongBao.setRun("You don't have enough resource.");
			}
			break;
			
		case 1:
			if(KhoScript.mKho.SPGiaSucs[1]>=2)
			{
				idWait[2] = id ;

				GameObject obj = Instantiate(Sub,transform.position,Quaternion.identity)as GameObject;
				obj.GetComponent<SubScript>().SubSPGiaSuc(1,2,0);
				
				KhoScript.mKho.SPGiaSucs[1]-=2;

				MainCameraScript.Instance.SLK2 -= 2; 

				if(!isFull && !isRun)
				{
					mAni.SetBool("isRun",true);
					isRun = true;
				}
			}
			else
			{
				ThongBaoScript.mThongBao.setRun("You don't have enough resource.");
			}
			break;
		case 2:
			if(KhoScript.mKho.SPGiaSucs[1]>=3)
			{
				idWait[2] = id ;

				GameObject obj = Instantiate(Sub,transform.position,Quaternion.identity)as GameObject;
				obj.GetComponent<SubScript>().SubSPGiaSuc(1,3,0);
				
				KhoScript.mKho.SPGiaSucs[1]-=3;
				
				MainCameraScript.Instance.SLK2 -= 3; 

				if(!isFull && !isRun)
				{
					mAni.SetBool("isRun",true);
					isRun = true;
				}
			}
			else
			{
				ThongBaoScript.mThongBao.setRun("You don't have enough resource.");
			}
			break;
		default:
			break;
		}
	}
	
	/// <summary>
	/// Same costs as Check3, but fills idWait[1].
	/// </summary>
	public void Check2(int id)
	{
		switch (id) {
		case 0:
			if(KhoScript.mKho.SPGiaSucs[1]>=1)
			{
				idWait[1] = id ;

				GameObject obj = Instantiate(Sub,transform.position,Quaternion.identity)as GameObject;
				obj.GetComponent<SubScript>().SubSPGiaSuc(1,1,0);
				
				KhoScript.mKho.SPGiaSucs[1]-=1;
				
				MainCameraScript.Instance.SLK2 -= 1; 
				
				if(!isFull && !isRun)
				{
					mAni.SetBool("isRun",true);

					isRun = true;
				}
			}
			else
			{
				ThongBaoScript.mThongBao.setRun("You don't have enough resource.");
			}
			break;
			
		case 1:
			if(KhoScript.mKho.SPGiaSucs[1]>=2)
			{
				idWait[1] = id ;

				GameObject obj = Instantiate(Sub,transform.position,Quaternion.identity)as GameObject;
				obj.GetComponent<SubScript>().SubSPGiaSuc(1,2,0);
				
				KhoScript.mKho.SPGiaSucs[1]-=2;
				
				MainCameraScript.Instance.SLK2 -= 2; 

				if(!isFull && !isRun)
				{
					mAni.SetBool("isRun",true);

					isRun = true;
				}
			}
			else
			{
				ThongBaoScript.mThongBao.setRun("You don't have enough resource.");
			}
			break;
		case 2:
			if(KhoScript.mKho.SPGiaSucs[1]>=3)
			{
				idWait[1] = id ;

				GameObject obj = Instantiate(Sub,transform.position,Quaternion.identity)as GameObject;
				obj.GetComponent<SubScript>().SubSPGiaSuc(1,3,0);
				
				KhoScript.mKho.SPGiaSucs[1]-=3;
				
				MainCameraScript.Instance.SLK2 -= 3; 

				if(!isFull && !isRun)
				{
					mAni.SetBool("isRun",true);

					isRun = true;
				}
			}
			else
			{
				ThongBaoScript.mThongBao.setRun("You don't have enough resource.");
			}
			break;
		default:
			break;
		}
	}
	
	/// <summary>
	/// Same costs as Check3, but fills idWait[0].
	/// </summary>
	public void Check1(int id)
	{
		switch (id) {
		case 0:
			if(KhoScript.mKho.SPGiaSucs[1]>=1)
			{
				idWait[0] = id ;

				GameObject obj = Instantiate(Sub,transform.position,Quaternion.identity)as GameObject;
				obj.GetComponent<SubScript>().SubSPGiaSuc(1,1,0);
				
				KhoScript.mKho.SPGiaSucs[1]-=1;
				
				MainCameraScript.Instance.SLK2 -= 1; 

				if(!isFull && !isRun)
				{
					mAni.SetBool("isRun",true);
					isRun = true;
				}
			}
			else
			{
				ThongBaoScript.mThongBao.setRun("You don't have enough resource.");
			}
			break;
			
		case 1:
			if(KhoScript.mKho.SPGiaSucs[1]>=2)
			{
				idWait[0] = id ;

				GameObject obj = Instantiate(Sub,transform.position,Quaternion.identity)as GameObject;
				obj.GetComponent<SubScript>().SubSPGiaSuc(1,2,0);
				
				KhoScript.mKho.SPGiaSucs[1]-=2;
				
				MainCameraScript.Instance.SLK2 -= 2;

				if(!isFull && !isRun)
				{
					mAni.SetBool("isRun",true);
					isRun = true;
				}
			}
			else
			{
				ThongBaoScript.mThongBao.setRun("You don't have enough resource.");
			}
			break;
		case 2:
			if(KhoScript.mKho.SPGiaSucs[1]>=3)
			{
				idWait[0] = id ;

				GameObject obj = Instantiate(Sub,transform.position,Quaternion.identity)as GameObject;
				obj.GetComponent<SubScript>().SubSPGiaSuc(1,3,0);
				
				KhoScript.mKho.SPGiaSucs[1]-=3;
				
				MainCameraScript.Instance.SLK2 -= 3;

				if(!isFull && !isRun)
				{
					mAni.SetBool("isRun",true);
					isRun = true;
				}
			}
			else
			{
				ThongBaoScript.mThongBao.setRun("You don't have enough resource.");
			}
			break;
		default:
			break;
		}
	}
	
	
	/// <summary>
	/// Starts the job at once and stamps timeBg with now; the queue variants leave timeBg alone
	/// because check sets it on promotion.
	/// </summary>
	public void Check(int id)
	{
		switch (id) {
		case 0:
			if(KhoScript.mKho.SPGiaSucs[1]>=1)
			{
				idRun = id ;

				GameObject obj = Instantiate(Sub,transform.position,Quaternion.identity)as GameObject;
				obj.GetComponent<SubScript>().SubSPGiaSuc(1,1,0);
				
				KhoScript.mKho.SPGiaSucs[1]-=1;

				MainCameraScript.Instance.SLK2 -= 1; 

				timeBg = (System.DateTime.UtcNow - MainCameraScript.Jan1st1970).TotalSeconds;

				if(!isFull && !isRun)
				{
					mAni.SetBool("isRun",true);
					isRun = true;
				}
			}
			else
			{
				ThongBaoScript.mThongBao.setRun("You don't have enough resource.");
			}
			break;

		case 1:
			if(KhoScript.mKho.SPGiaSucs[1]>=2)
			{
				idRun = id;

				GameObject obj = Instantiate(Sub,transform.position,Quaternion.identity)as GameObject;
				obj.GetComponent<SubScript>().SubSPGiaSuc(1,2,0);
				
				KhoScript.mKho.SPGiaSucs[1]-=2;

				MainCameraScript.Instance.SLK2 -= 2; 

				timeBg = (System.DateTime.UtcNow - MainCameraScript.Jan1st1970).TotalSeconds;

				if(!isFull && !isRun)
				{
					mAni.SetBool("isRun",true);
					isRun = true;
				}
			}
			else
			{
				ThongBaoScript.mThongBao.setRun("You don't have enough resource.");
			}
			break;
		case 2:
			if(KhoScript.mKho.SPGiaSucs[1]>=3)
			{
				idRun = id ;

				GameObject obj = Instantiate(Sub,transform.position,Quaternion.identity)as GameObject;
				obj.GetComponent<SubScript>().SubSPGiaSuc(1,3,0);
				
				KhoScript.mKho.SPGiaSucs[1]-=3;

				MainCameraScript.Instance.SLK2 -= 3; 
				
				timeBg = (System.DateTime.UtcNow - MainCameraScript.Jan1st1970).TotalSeconds;

				if(!isFull && !isRun)
				{
					mAni.SetBool("isRun",true);
					isRun = true;
				}
			}
			else
			{
				ThongBaoScript.mThongBao.setRun("You don't have enough resource.");
			}
			break;
		default:
			break;
		}
	}

	/// <summary>
	/// Charges PriceMayMoc[2] coins, refreshes the bar, registers the machine in ListMayBo.ListMay
	/// and clears isAdd so Click responds.
	/// </summary>
	public void setAdd()
	{
		isAdd = false;
		
		MainCameraScript.Instance.COIN -= ThuHoachScript.ListThuHoach.PriceMayMoc[2];
		
		barScript.mBar.updateValue();
		
		ListMayBo.ListMay.Add(this.gameObject);
	}

	/// <summary>
	/// Collects each nonzero count that fits in storage, then opens the board for this machine and
	/// shows the timer if a job is running.
	/// </summary>
	public void Click()
	{
		if (!isAdd) {
			for(int i =0 ;i < thuhoach.Length ;i++)
			{
				if(thuhoach[i]>0)
				{
					// Storage holds NUMK2*100: with NUMK2 2, SLK2 198 and 3 ready units, 201
					// exceeds 200, so the units stay and "Storage is full!" shows.
					if(thuhoach[i]+MainCameraScript.Instance.SLK2<=MainCameraScript.Instance.NUMK2*100)
					{
						AnimationThuHoachScript.mAniTH.setTH(transform.position,ThuHoachScript.ListThuHoach.BoSprites[i],thuhoach[i]*3,1);
						
						KhoScript.mKho.Bos[i]+=thuhoach[i];
						
						MainCameraScript.Instance.SLK2 += thuhoach[i];
						
						KhoScript.mKho.CheckK2();
						
						AnimationThuHoachScript.mAniTH.setStar(transform.position,star[i]);
						
						MainCameraScript.Instance.STAR+=star[i];
						
						barScript.mBar.updateValue();	
						
						// Zeroed only on success, so blocked output waits for a later click.
						thuhoach[i]=0;
						setThuHoach();
					}
					else
					{
						ThongBaoScript.mThongBao.setRun("Storage is full!");
					}
				}
			}

			MainCameraScript.isBoardSX = false; 

			BoardSXScript.mBoardSXScript.gameObject.SetActive(true);

			BoardSXScript.mBoardSXScript.type = 3;

			BoardSXScript.mBoardSXScript.SXBo();
			
			BoardSXScript.mBoardSXScript.objMayMoc = this.gameObject;
			
			BoardSXScript.mBoardSXScript.SXQueue(idRun,idWait,2);
			
			FastFinishScript.mFinish.setObj(gameObject,2);
			
			BoardSXScript.mBoardSXScript.gameObject.SetActive(true);

			// Places the board 5 right and 1.5 below the machine's local position.
			BoardSXScript.mBoardSXScript.transform.localPosition = transform.localPosition + new Vector3(5f,-1.5f,0);

			isClick = true;
			
			// The timer uses tCL from the most recent Update.
			if(isRun)
			{
				TimerScript.mTime.gameObject.SetActive(true);
				TimerScript.mTime.setText(transform.position+new Vector3(-0.35f,-0.4f,0),tCL);
			}
		}
	}
	
	/// <summary>
	/// Clicks are ignored while MainCameraScript.isMove is set.
	/// </summary>
	void OnMouseDown() {
		if(!MainCameraScript.isMove)
		{
			Click();
		}
	}
	
}
