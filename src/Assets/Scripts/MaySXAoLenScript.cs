/*
 * Runs one placed production machine: the player queues jobs that each use up units of warehouse
 * slot SPGiaSucs[4], and each finished job's output waits on the machine until a click moves it
 * into storage. AddItem sends a request to Check for the running job or to Check1–Check3 for the
 * three waiting slots, and it acts only after Click has set isClick. Update compares the UTC
 * seconds elapsed since timeBg with timesx and calls check, which counts the output and moves the
 * queue forward. idRun, idWait, timeBg and thuhoach are the shared state, and GetData and SetData
 * save and restore it, with the position, as one '#'-separated string.
 */
using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
public class MaySXAoLenScript : MonoBehaviour
{
    public GameObject image;
    public GameObject item1, item2, item3;
    public GameObject Sub,Bottom;
    /// <summary>
    /// Cached in Awake and read by every method that starts or stops the "isRun" animation.
    /// </summary>
    Animator mAni;
    [HideInInspector]
    public bool isFull,isRun,isAdd = true;
    [HideInInspector]
    public double timeBg;
    [HideInInspector]
    public double tCL;
    [HideInInspector]
    public bool isClick;
    /// <summary>
    /// Job length in seconds for each recipe index: 7200, 3600 and 1800.
    /// </summary>
    int[] timesx = { 2 * 3600, 1 * 3600, 30 * 60 };
    /// <summary>
    /// Count of finished but uncollected items per recipe index; a count above zero shows the
    /// matching item1–item3 object.
    /// </summary>
    public int[] thuhoach = new int[3];
    /// <summary>
    /// Stars awarded for each collected item of recipe 0, 1 or 2.
    /// </summary>
    int[] star = { 4, 3, 3 };
    [HideInInspector]
    public int idRun = -1;
    [HideInInspector]
    public int[] idWait = { -1, -2, -2};
    /// <summary>
    /// Clears output and the queue and hides the three output objects before any saved state is
    /// loaded.
    /// </summary>
    private void Awake()
    {
        thuhoach = new int[] { 0, 0, 0 };
        idWait = new int[] { -1,-2, -2};
        mAni = image.GetComponent<Animator>();
        item1.SetActive(false);
        item2.SetActive(false);
        item3.SetActive(false);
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
    /// Restores the state written by GetData, in the form idRun#w0:w1:w2#timeBg#t0:t1:t2#x:y:z. The
    /// arrays are reset first, so a null or empty string leaves a fresh machine with isAdd
    /// unchanged.
    /// </summary>
    public void SetData(string t)
    {
        thuhoach = new int[] { 0, 0, 0 };
        idWait = new int[] { -1, -2, -2};
        // Saved data means the machine is already placed, so both this script's and the Bottom
        // ChuongScript's "new" flags are cleared.
        if (t != null && t != string.Empty)
        {
            isAdd = false;
            Bottom.GetComponent<ChuongScript>().isAddNew = false;
            string[] res = t.Split('#');
            //Đang sản xuất sẽ là 3:2:-1
            idRun = int.Parse(res[0]);
            if (idRun >= 0)
            {
                // Fetched again so this call does not depend on Awake having cached the Animator.
                mAni = image.GetComponent<Animator>();
                mAni.SetBool("isRun", true);
                isRun = true;
            }
            // The waiting slots must have exactly three entries; a -2 read here keeps that slot
            // closed after loading.
            string[] st = res[1].Split(':');
            idWait[0] = int.Parse(st[0]);
            idWait[1] = int.Parse(st[1]);
            idWait[2] = int.Parse(st[2]);
            // Only the start time is restored. Update then compares it with the current clock, so
            // jobs that finished while the game was closed are completed on the next frames.
            timeBg = double.Parse(res[2]);
            st = res[3].Split(':');
            // Fills as many output counts as the string has entries, then refreshes the visible
            // output objects.
            for (int i = 0; i < st.Length; i++)
            {
                thuhoach[i] = int.Parse(st[i]);
            }
            setThuHoach();
            st = res[4].Split(':');
            gameObject.transform.position = new Vector3(float.Parse(st[0]), float.Parse(st[1]), float.Parse(st[2]));
        }
    }
    /// <summary>
    /// Writes the format SetData reads. For example, recipe 2 running, recipe 1 waiting and output
    /// {0,1,0} gives 2#1:-1:-2#timeBg#0:1:0#x:y:z.
    /// </summary>
    public string GetData()
    {
        string res = String.Empty;
        //Đang sản xuất sẽ là 3:2:-1
        res += idRun + "#";
        for (int i = 0; i < idWait.Length; i++)
        {
            res += idWait[i] + ":";
        }
        // Drops the trailing ':' from the loop before adding the section separator.
        res = res.Substring(0, res.Length - 1) + "#";

        res += timeBg + "#";
        for (int i = 0; i < thuhoach.Length; i++)
        {
            res += thuhoach[i] + ":";
        }
        res = res.Substring(0, res.Length - 1);
        res += "#" + gameObject.transform.position.x + ":" + gameObject.transform.position.y + ":" + gameObject.transform.position.z;
        return res;
    }
    // Update is called once per frame
    void Update()
    {
        // Runs only while a job is active. At most one job is finished per frame, so several jobs
        // that finished offline complete over the next few frames.
        if (idRun>=0)
        {
            // Example: timeBg 1000, recipe 2 (1800 s), now 2900. The elapsed 1900 is at least
            // 1800, so check runs.
            if ((DateTime.UtcNow - MainCameraScript.Jan1st1970).TotalSeconds - timeBg >= timesx[idRun])
            {
                check();
            }
            // Checked again because check may have left the machine idle with idRun -1, which
            // cannot index timesx.
            if (idRun>=0)
                tCL = timesx[idRun] - ((DateTime.UtcNow - MainCameraScript.Jan1st1970).TotalSeconds - timeBg);
        }
    }
    /// <summary>
    /// Puts the machine and its output sprites back on the "Default" sorting layer; setBegin moves
    /// them to "background".
    /// </summary>
    public void setDefault()
    {
        image.transform.GetComponent<Renderer>().sortingLayerName = "Default";
        item1.transform.GetComponent<Renderer>().sortingLayerName = "Default";
        item2.transform.GetComponent<Renderer>().sortingLayerName = "Default";
        item3.transform.GetComponent<Renderer>().sortingLayerName = "Default";
    }
    public void setBegin()
    {
        image.transform.GetComponent<Renderer>().sortingLayerName = "background";
        item1.transform.GetComponent<Renderer>().sortingLayerName = "background";
        item2.transform.GetComponent<Renderer>().sortingLayerName = "background";
        item3.transform.GetComponent<Renderer>().sortingLayerName = "background";
    }
    /// <summary>
    /// Finishes the running job: adds one item of its recipe to the output, then starts the first
    /// waiting job or stops the machine.
    /// </summary>
    public void check()
    {
        thuhoach[idRun]++;
        setThuHoach();
        if (idWait[0] >= 0)
        {
            // The next job starts when the previous one ended, not now, so offline time carries
            // over; the value is capped at now. Continuing the Update example: min(1000 + 1800,
            // 2900) = 2800, so a following recipe 1 job has 3600 - 100 = 3500 s left.
            timeBg = Math.Min(timeBg + timesx[idRun], (DateTime.UtcNow - MainCameraScript.Jan1st1970).TotalSeconds);
            idRun = idWait[0];
            // Moves the queue up one slot and leaves -1 behind the last filled slot. A -2 slot is
            // never copied forward, so closed slots stay closed.
            if (idWait[1] >= 0)
            {
                idWait[0] = idWait[1];
                if (idWait[2] >= 0)
                {
                    idWait[1] = idWait[2];
                    idWait[2] = -1;
                }
                else
                {
                    idWait[1] = -1;
                }
            }
            else
            {
                idWait[0] = -1;
            }
        }
        else
        {
            // The queue is empty, so the machine goes idle and its animation stops.
            idRun = -1;
            isRun = false;
            mAni.SetBool("isRun", false);
        }
        // Refreshes the open board only when its type is 7, the value Click sets when it opens the
        // board for this machine.
        if (BoardSXScript.mBoardSXScript.type == 7)
        {
            BoardSXScript.mBoardSXScript.SXQueue(idRun, idWait, 6);
        }
    }
    /// <summary>
    /// Empties one waiting slot by setting -1, which reopens it for AddItem; it does not undo the
    /// resource deduction made when the job was queued.
    /// </summary>
    public void updateWait(int pos)
    {
        idWait[pos] = -1;
        if (BoardSXScript.mBoardSXScript.type == 7)
        {
            BoardSXScript.mBoardSXScript.SXQueue(idRun, idWait, 6);
        }
    }
    /// <summary>
    /// Shows each output object when its recipe has at least one uncollected item and hides it
    /// otherwise.
    /// </summary>
    private void setThuHoach()
    {
        if (thuhoach[0] > 0)
        {
            item1.SetActive(true);
        }
        else
        {
            item1.SetActive(false);
        }
        if (thuhoach[1] > 0)
        {
            item2.SetActive(true);
        }
        else
        {
            item2.SetActive(false);
        }
        if (thuhoach[2] > 0)
        {
            item3.SetActive(true);
        }
        else
        {
            item3.SetActive(false);
        }
    }
    /// <summary>
    /// Fills the first free place in order: the running job, then waiting slots 0, 1 and 2. It
    /// stops with a "queue full" message at the first -2 slot.
    /// </summary>
    public void AddItem(int id)
    {
        if (isClick)
        {
            // An idle machine starts the job at once through Check instead of queuing it.
            if (idRun == -1)
            {
                Check(id);
            }
            else if (idWait[0] == -2)
            {
                ThongBaoScript.mThongBao.setRun("The queue is full.");
            }
            else if (idWait[0] == -1)
            {
                Check1(id);
            }
            else if (idWait[1] == -2)
            {
                ThongBaoScript.mThongBao.setRun("The queue is full.");
            }
            else if (idWait[1] == -1)
            {
                Check2(id);
            }    
            else if (idWait[2] == -2)
            {
                ThongBaoScript.mThongBao.setRun("The queue is full.");
            }
            else if (idWait[2] == -1)
            {
                Check3(id);
            }    
            // Called whether or not the request succeeded, so the board always shows the current
            // queue.
            BoardSXScript.mBoardSXScript.SXQueue(idRun, idWait, 6);
        }
    }
    /// <summary>
    /// Queues a job in the last waiting slot. Recipes 0, 1 and 2 cost 3, 2 and 1 units of
    /// SPGiaSucs[4]; if there are too few units, nothing changes and a message is shown.
    /// </summary>
    public void Check3(int id)
    {
        switch (id)
        {
            case 0:
                if (KhoScript.mKho.SPGiaSucs[4] >= 3)
                {
                    idWait[2] = id;
                    GameObject sub = Instantiate(Sub, transform.position, Quaternion.identity) as GameObject;
                    sub.GetComponent<SubScript>().SubSPGiaSuc(4, 3,0);
                    // The units are taken from the warehouse slot and from the SLK2 storage total
                    // together, so the two stay in step.
                    KhoScript.mKho.SPGiaSucs[4] -= 3;
                    MainCameraScript.Instance.SLK2 -= 3;
                    // A waiting job also starts the animation when the machine is not already
                    // animating.
                    if (!isFull && !isRun)
                    {
                        mAni.SetBool("isRun", true);
                        isRun = true;
                    }
                }
                else
                {
                    //Thông báo problem
                    ThongBaoScript.mThongBao.setRun("You don't have enough resource.");
                }
                break;
            case 1:
                if (KhoScript.mKho.SPGiaSucs[4] >= 2)
                {
                    idWait[2] = id;
                    GameObject sub = Instantiate(Sub, transform.position, Quaternion.identity) as GameObject;
                    sub.GetComponent<SubScript>().SubSPGiaSuc(4, 2,0);
                    KhoScript.mKho.SPGiaSucs[4] -= 2;
                    MainCameraScript.Instance.SLK2 -= 2;
                    if (!isFull && !isRun)
                    {
                        mAni.SetBool("isRun", true);
                        isRun = true;
                    }
                }
                else
                {
                    //Thông báo problem
                    ThongBaoScript.mThongBao.setRun("You don't have enough resource.");
                }
                break;
            case 2:
                if (KhoScript.mKho.SPGiaSucs[4] >= 1)
                {
                    idWait[2] = id;
                    GameObject sub = Instantiate(Sub, transform.position, Quaternion.identity) as GameObject;
                    sub.GetComponent<SubScript>().SubSPGiaSuc(4,1,0);

                    KhoScript.mKho.SPGiaSucs[4] -= 1;
                    MainCameraScript.Instance.SLK2 -= 1;
                    if (!isFull && !isRun)
                    {
                        mAni.SetBool("isRun", true);
                        isRun = true;
                    }
                }
                else
                {
                    //Thông báo problem
                    ThongBaoScript.mThongBao.setRun("You don't have enough resource.");
                }
                break;
            default:
                break;
        }
    }
    /// <summary>
    /// Same as Check3 but fills waiting slot 1, with the same costs per recipe.
    /// </summary>
    public void Check2(int id)
    {
        switch (id)
        {
            case 0:
                if (KhoScript.mKho.SPGiaSucs[4] >= 3)
                {
                    idWait[1] = id;
                    GameObject sub = Instantiate(Sub, transform.position, Quaternion.identity) as GameObject;
                    sub.GetComponent<SubScript>().SubSPGiaSuc(4, 3,0);
                    KhoScript.mKho.SPGiaSucs[4] -= 3;
                    MainCameraScript.Instance.SLK2 -= 3;
                    if (!isFull && !isRun)
                    {
                        mAni.SetBool("isRun", true);
                        isRun = true;
                    }
                }
                else
                {
                    //Thông báo problem
                    ThongBaoScript.mThongBao.setRun("You don't have enough resource.");
                }
                break;
            case 1:
                if (KhoScript.mKho.SPGiaSucs[4] >= 2)
                {
                    idWait[1] = id;
                    GameObject sub = Instantiate(Sub, transform.position, Quaternion.identity) as GameObject;
                    sub.GetComponent<SubScript>().SubSPGiaSuc(4, 2,0);
                    KhoScript.mKho.SPGiaSucs[4] -= 2;
                    MainCameraScript.Instance.SLK2 -= 2;
                    if (!isFull && !isRun)
                    {
                        mAni.SetBool("isRun", true);
                        isRun = true;
                    }
                }
                else
                {
                    //Thông báo problem
                    ThongBaoScript.mThongBao.setRun("You don't have enough resource.");
                }
                break;
            case 2:
                if (KhoScript.mKho.SPGiaSucs[4] >= 1)
                {
                    idWait[1] = id;
                    GameObject sub = Instantiate(Sub, transform.position, Quaternion.identity) as GameObject;
                    sub.GetComponent<SubScript>().SubSPGiaSuc(4, 1,0);
                    KhoScript.mKho.SPGiaSucs[4] -= 1;
                    MainCameraScript.Instance.SLK2 -= 1;
                    if (!isFull && !isRun)
                    {
                        mAni.SetBool("isRun", true);
                        isRun = true;
                    }
                }
                else
                {
                    //Thông báo problem
                    ThongBaoScript.mThongBao.setRun("You don't have enough resource.");
                }
                break;
            default:
                break;
        }
    }
    /// <summary>
    /// Same as Check3 but fills waiting slot 0, which AddItem uses only when the machine is already
    /// running.
    /// </summary>
    public void Check1(int id)
    {
        switch (id)
        {
            case 0:
                if (KhoScript.mKho.SPGiaSucs[4] >= 3)
                {
                    idWait[0] = id;
                    GameObject sub = Instantiate(Sub, transform.position, Quaternion.identity) as GameObject;
                    sub.GetComponent<SubScript>().SubSPGiaSuc(4, 3,0);
                    KhoScript.mKho.SPGiaSucs[4] -= 3;
                    MainCameraScript.Instance.SLK2 -= 3;
                    if (!isFull && !isRun)
                    {
                        mAni.SetBool("isRun", true);
                        isRun = true;
                    }
                }
                else
                {
                    //Thông báo problem
                    ThongBaoScript.mThongBao.setRun("You don't have enough resource.");
                }
                break;
            case 1:
                if (KhoScript.mKho.SPGiaSucs[4] >= 2)
                {
                    idWait[0] = id;
                    GameObject sub = Instantiate(Sub, transform.position, Quaternion.identity) as GameObject;
                    sub.GetComponent<SubScript>().SubSPGiaSuc(4, 2,0);
                    KhoScript.mKho.SPGiaSucs[4] -= 2;
                    MainCameraScript.Instance.SLK2 -= 2;
                    if (!isFull && !isRun)
                    {
                        mAni.SetBool("isRun", true);
                        isRun = true;
                    }
                }
                else
                {
                    //Thông báo problem
                    ThongBaoScript.mThongBao.setRun("You don't have enough resource.");
                }
                break;
            case 2:
                if (KhoScript.mKho.SPGiaSucs[4] >= 1)
                {
                    idWait[0] = id;
                    GameObject sub = Instantiate(Sub, transform.position, Quaternion.identity) as GameObject;
                    sub.GetComponent<SubScript>().SubSPGiaSuc(4, 1,0);
                    KhoScript.mKho.SPGiaSucs[4] -= 1;
                    MainCameraScript.Instance.SLK2 -= 1;
                    if (!isFull && !isRun)
                    {
                        mAni.SetBool("isRun", true);
                        isRun = true;
                    }
                }
                else
                {
                    //Thông báo problem
                    ThongBaoScript.mThongBao.setRun("You don't have enough resource.");
                }
                break;
            default:
                break;
        }
    }
    /// <summary>
    /// Starts a job on an idle machine with the same costs per recipe. Unlike the queue methods, it
    /// sets idRun and resets timeBg to now, which starts the countdown.
    /// </summary>
    public void Check(int id)
    {
        switch (id)
        {
            case 0:
                if (KhoScript.mKho.SPGiaSucs[4] >= 3)
                {
                    //Thêm vào
                    idRun = id;
                    GameObject sub = Instantiate(Sub, transform.position, Quaternion.identity) as GameObject;
                    sub.GetComponent<SubScript>().SubSPGiaSuc(4, 3,0);
                    KhoScript.mKho.SPGiaSucs[4] -= 3;
                    MainCameraScript.Instance.SLK2 -= 3;
                    // Without this, Update would measure from an older timeBg and could finish the
                    // job at once.
                    timeBg = (DateTime.UtcNow - MainCameraScript.Jan1st1970).TotalSeconds;
                    if (!isFull && !isRun)
                    {
                        mAni.SetBool("isRun", true);
                        isRun = true;
                    }
                }
                else
                {
                    //Thông báo problem
                    ThongBaoScript.mThongBao.setRun("You don't have enough resource.");
                }
                break;
            case 1:
                if (KhoScript.mKho.SPGiaSucs[4] >= 2)
                {
                    //Thêm vào
                    idRun = id;
                    GameObject sub = Instantiate(Sub, transform.position, Quaternion.identity) as GameObject;
                    sub.GetComponent<SubScript>().SubSPGiaSuc(4, 2,0);
                    KhoScript.mKho.SPGiaSucs[4] -= 2;
                    MainCameraScript.Instance.SLK2 -= 2;
                    timeBg = (DateTime.UtcNow - MainCameraScript.Jan1st1970).TotalSeconds;
                    if (!isFull && !isRun)
                    {
                        mAni.SetBool("isRun", true);
                        isRun = true;
                    }
                }
                else
                {
                    //Thông báo problem
                    ThongBaoScript.mThongBao.setRun("You don't have enough resource.");
                }
                break;
            case 2:
                if (KhoScript.mKho.SPGiaSucs[4] >= 1)
                {
                    //Thêm vào
                    idRun = id;
                    GameObject sub = Instantiate(Sub, transform.position, Quaternion.identity) as GameObject;
                    sub.GetComponent<SubScript>().SubSPGiaSuc(4, 1,0);
                    KhoScript.mKho.SPGiaSucs[4] -= 1;
                    MainCameraScript.Instance.SLK2 -= 1;
                    timeBg = (DateTime.UtcNow - MainCameraScript.Jan1st1970).TotalSeconds;
                    if (!isFull && !isRun)
                    {
                        mAni.SetBool("isRun", true);
                        isRun = true;
                    }
                }
                else
                {
                    //Thông báo problem
                    ThongBaoScript.mThongBao.setRun("You don't have enough resource.");
                }
                break;
            default:
                break;
        }
    }
    /// <summary>
    /// Completes placing a new machine: charges the price at index 6 of PriceMayMoc, refreshes the
    /// bar and registers the machine in ListMayAoLenScript.ListMay.
    /// </summary>
    public void setAdd()
    {
        isAdd = false;
        MainCameraScript.Instance.COIN -= ThuHoachScript.ListThuHoach.PriceMayMoc[6];
        barScript.mBar.updateValue();
        ListMayAoLenScript.ListMay.Add(gameObject);
    }
    /// <summary>
    /// Collects stored output and opens the production board for this machine. Nothing happens
    /// until the machine is placed (isAdd false).
    /// </summary>
    public void Click()
    {
        if (!isAdd)
        {
            for (int i = 0; i < thuhoach.Length; i++)
            {
                // A recipe's whole output is collected only if it fits within NUMK2 * 100.
                // Example: SLK2 195 and NUMK2 2 give a limit of 200, so 4 items (199) are taken,
                // but 3 more of the next recipe (202) stay on the machine with a "Storage is
                // full!" message.
                if (thuhoach[i] > 0)
                {
                    //Bắt đầu check sau đó cộng
                    if (MainCameraScript.Instance.SLK2 + thuhoach[i] <= MainCameraScript.Instance.NUMK2 * 100 )
                    {
                        // Plays the collect animation, adds the items to AoLens and SLK2, awards
                        // stars per item, then clears the count and hides the output object.
                        AnimationThuHoachScript.mAniTH.setTH(transform.position, ThuHoachScript.ListThuHoach.AoLenSprites[i], thuhoach[i] * 3, 1);
                        KhoScript.mKho.AoLens[i] += thuhoach[i];
                        MainCameraScript.Instance.SLK2 += thuhoach[i];
                        KhoScript.mKho.CheckK2();
                        //ANIMATION STAR
                        AnimationThuHoachScript.mAniTH.setStar(transform.position, star[i]);
                        MainCameraScript.Instance.STAR += star[i];
                        barScript.mBar.updateValue();
                        thuhoach[i] = 0;
                        setThuHoach();
                    }
                    else
                    {
                        ThongBaoScript.mThongBao.setRun("Storage is full!");
                    }
                }
            }
            // The board is shared, so it is pointed at this machine: type 7, its item list,
            // objMayMoc and the current queue, with 6 passed as the machine argument used
            // throughout this script.
            MainCameraScript.isBoardSX = false;
            BoardSXScript.mBoardSXScript.gameObject.SetActive(true);
            BoardSXScript.mBoardSXScript.type = 7;
            BoardSXScript.mBoardSXScript.SXAoLen();
            BoardSXScript.mBoardSXScript.objMayMoc = gameObject;
            BoardSXScript.mBoardSXScript.SXQueue(idRun, idWait, 6);
            // Registers this machine with FastFinishScript, also using index 6.
            FastFinishScript.mFinish.setObj(gameObject, 6);
            BoardSXScript.mBoardSXScript.gameObject.SetActive(true);
            BoardSXScript.mBoardSXScript.transform.localPosition = transform.localPosition + new Vector3(5,-1.5f,0);
            // Lets AddItem accept requests now that the board shows this machine.
            isClick = true;
            // The countdown is shown only while a job is running, using the tCL value that Update
            // keeps current.
            if (isRun)
            {
                TimerScript.mTime.gameObject.SetActive(true);
                TimerScript.mTime.setText(transform.position + new Vector3(-0.35f, -0.4f, 0), tCL);
            }
        }
    }
    /// <summary>
    /// Ignores clicks while MainCameraScript.isMove is set, so a mouse press made while the camera
    /// is moving does not open the board.
    /// </summary>
    private void OnMouseDown()
    {
        if (!MainCameraScript.isMove)
        {
            Click();
        }
    }
}
