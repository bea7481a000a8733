/*
 * Runs one animal's feeding cycle from TimeBg, a Unix-seconds timestamp of the last feeding, where
 * 0 means hungry. Update counts down to harvest. setTH switches between the harvestable and hungry
 * states, and setHungry(false) feeds the animal by stamping the current time. ThAnimal moves a
 * product into storage and starts the cycle over as hungry. The isHarvs and isHungry flags both
 * being false means the timer is running.
 */
using UnityEngine;

public class AnimalScript : MonoBehaviour {

    public int ID;
    public int Time;
    public GameObject ThongBao;
    [HideInInspector]
    public double TimeBg;
    public bool isHarvs = false;
    public bool isHungry = false;
    
    private Animator mAni;
    private Transform _transform;
    double tCL;
    void Awake() {
        _transform = transform;
    }
	void Start () {
        mAni = GetComponent<Animator>();
        // Replaces any Inspector value of Time with the per-kind duration for ID.
        Time = ThuHoachScript.ListThuHoach.TimeAnimal[ID];
	}
	// Update is called once per frame
	void Update () {
        if (!isHarvs && !isHungry)
        {
            // Remaining seconds: e.g. Time 300, TimeBg 1000 and now 1200 give 300 - 200 = 100; a
            // stale or zero TimeBg goes negative at once.
            tCL = Time - ((System.DateTime.UtcNow - MainCameraScript.Jan1st1970).TotalSeconds - TimeBg);
            if (tCL <= 0)
            {
                isHarvs = true;
                setTH(true);
            }
        }
        else
        {
            // Once harvestable or hungry, the state and its notice are reapplied every frame.
            setTH(isHarvs);
        }
	}
    public bool getHungry()
    {
        return isHungry;
    }
    public void setTH(bool isH)
    {
        isHarvs = isH;
        if (isHarvs)
        {
            setThongBaoTh();
            isHungry = false;
        }
        else
        {
            isHungry = true;
            setThongBaoDoi();
        }
    }
    public void setTimeBg(double t)
    {
        TimeBg = t;
        if (TimeBg > 0)
        {
            isHungry = false;
            // The Animator is fetched here as well because SetData can call this before Start has
            // run.
            if (mAni == null)
            {
                mAni = GetComponent<Animator>();
            }
            mAni.SetBool("isHungry", false);
        }
        else
        {
            isHungry = true;
            setThongBaoDoi();
            if (mAni == null)
            {
                mAni = GetComponent<Animator>();
            }
            mAni.SetBool("isHungry", true);
        }
    }
    public void ThAnimal()
    {
        if (isHarvs)
        {
            // Storage capacity is NUMK2 * 100, e.g. NUMK2 2 allows a harvest at SLK2 199 but
            // refuses it at 200.
            if(1+MainCameraScript.Instance.SLK2 <= MainCameraScript.Instance.NUMK2*100)
            {
                // Harvesting resets TimeBg to 0, so the animal must be fed again; t = 2 makes the
                // animation show the kho2 panel.
                setHungry(true);
                AnimationThuHoachScript.mAniTH.setTH(_transform.position, ThuHoachScript.ListThuHoach.SPGiaSucSprites[ID], 1, 2);
                KhoScript.mKho.SPGiaSucs[ID]++;
                MainCameraScript.Instance.SLK2++;
                KhoScript.mKho.CheckK2();
                AnimationThuHoachScript.mAniTH.setStar(_transform.position, 1);
                MainCameraScript.Instance.STAR += 1;
                barScript.mBar.updateValue();
            }
            else
            {
                ThongBaoScript.mThongBao.setRun("Storage is full!");
            }
        }
    }
    public void setHungry(bool isH)
    {
        isHarvs = false;
        isHungry = isH;
        if (!isHungry)
        {
            ThongBao.SetActive(false);
            TimeBg = (System.DateTime.UtcNow - MainCameraScript.Jan1st1970).TotalSeconds;
            mAni.SetBool("isHungry", false);
        }
        else
        {
            setThongBaoDoi();
            TimeBg = 0;
            mAni.SetBool("isHungry", true);
        }
    }
    void setThongBaoTh() {
        ThongBao.SetActive(true);
        ThongBao.GetComponent<AnimalTBScript>().setSanPham();
        mAni.SetBool("isHungry", true);
    }
    void setThongBaoDoi() {
        ThongBao.SetActive(true);
        ThongBao.GetComponent<AnimalTBScript>().setThucAn();
    }
    void OnMouseDown()
    {
        // Sound plays only for an animal that has a feeding timestamp.
        if (TimeBg != 0)
        {
            FarmAudios.Instance.PlaySoundEffect(ID);
        }
        if (isHarvs || isHungry)
        {
            if (transform.parent != null)
            {
				// The board opens left of and above the animal, with z raised by 4.5.
				BoardAnimalScript.mBoard.Trans.position = _transform.position - new Vector3(0.7f, -0.3f, -4.5f);
				BoardAnimalScript.mBoard.setTh(ID);
			
            }
        }
        else
        {
            if (transform.parent != null)
            {
            // While the timer runs, the remaining seconds from the last Update are shown instead
            // of the board.
            TimerScript.mTime.gameObject.SetActive(true);
				TimerScript.mTime.setText(transform.position, tCL);
            }
        }
    }
}
