/*
 * Runs one timed production machine. Items are started or queued through AddItem, timed in Update
 * against wall-clock UTC seconds, and counted into thuhoach when each finishes; Click then moves
 * finished counts into KhoScript.mKho.BanhNgots. The shared state is idRun (the item in progress),
 * the three idWait queue slots, timeBg and thuhoach. check() advances the queue, and Check,
 * Check1, Check2 and Check3 fill it after taking ingredients from KhoScript.mKho. SetData and
 * GetData convert the same state, plus the transform position, to and from a '#'-separated string.
 * Click must run first, since only it sets isClick, which AddItem requires.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// A MonoBehaviour on the machine object; OnMouseDown needs a collider on this object, and Awake
/// needs an Animator on it.
/// </summary>
public class MaySXBanhNgotScript : MonoBehaviour
{
    /// <summary>
    /// item1, item2 and item3 are shown only while thuhoach[0], [1] and [2] are above zero;
    /// setThuHoach keeps them in step.
    /// </summary>
    public GameObject item1;
    public GameObject item2;
    public GameObject item3;
    /// <summary>
    /// Sub is a prefab spawned at the machine each time ingredients are taken; SubScript is given
    /// each ingredient index and amount.
    /// </summary>
    public GameObject Sub;
    /// <summary>
    /// Bottom only has its ChuongScript.isAddNew cleared when saved data is loaded.
    /// </summary>
    public GameObject Bottom;
    /// <summary>
    /// Production time in seconds for each item id, indexed by idRun: id 0 takes 7200, id 1 takes
    /// 3600 and id 2 takes 10800.
    /// </summary>
    private int[] timesx = { 2 * 60 * 60, 1 * 60 * 60, 3 * 60 * 60 };
    [HideInInspector]
    public bool isFull;
    [HideInInspector]
    public bool isRun;
    /// <summary>
    /// While isAdd is true, Click ignores input; setAdd and a non-empty SetData clear it.
    /// </summary>
    public bool isAdd;
    /// <summary>
    /// Stars granted per collection of each item id, added once per id however many units are
    /// collected.
    /// </summary>
    private int[] star = { 1, 2, 3 };
    private Animator mAni;
    [HideInInspector]
    public int[] thuhoach;
    [HideInInspector]
    public double timeBg;
    [HideInInspector]
    public double tCL;
    [HideInInspector]
    public int idRun = -1;
    [HideInInspector]
    public int[] idWait;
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
    void Awake()
    {
        // Starts with nothing finished, only the first queue slot open and the other two blocked
        // with -2.
        thuhoach = new int[3];
        idWait = new int[] { -1, -2, -2 };
        mAni = GetComponent<Animator>();
        item1.SetActive(false);
        item2.SetActive(false);
        item3.SetActive(false);
    }
    /// <summary>
    /// Restores state written by GetData, in the form "idRun#w0:w1:w2#timeBg#h0:h1:h2#x:y:z". A
    /// null or empty string only resets thuhoach and idWait to the Awake defaults.
    /// </summary>
    public void SetData(string t)
    {
        thuhoach = new int[3];
        idWait = new int[] { -1, -2, -2 };
        if (t != null && t != string.Empty)
        {
            isAdd = false;
            // Loaded data means the machine is already placed, so both add flags are cleared.
            Bottom.GetComponent<ChuongScript>().isAddNew = false;
            string[] arrays = t.Split('#');
            idRun = int.Parse(arrays[0]);
            if (idRun >= 0)
            {
                // The Animator is fetched again here so the animation can be started even if this
                // runs before Awake.
                mAni = GetComponent<Animator>();
                mAni.SetBool("isRun", true);
                isRun = true;
            }
            string[] arr1 = arrays[1].Split(':');
            idWait[0] = int.Parse(arr1[0]);
            idWait[1] = int.Parse(arr1[1]);
            idWait[2] = int.Parse(arr1[2]);
            // timeBg is restored as saved, so time that passed while the game was closed counts on
            // the next Update.
            timeBg = double.Parse(arrays[2]);

            arr1 = arrays[3].Split(':');
            for (int i = 0; i < arr1.Length; i++)
            {
                thuhoach[i] = int.Parse(arr1[i]);
            }
            // Shows or hides item1 to item3 to match the loaded counts.
            setThuHoach();
            arr1 = arrays[4].Split(':');
            transform.position = new Vector3(float.Parse(arr1[0]), float.Parse(arr1[1]), float.Parse(arr1[2]));
        }
    }
    /// <summary>
    /// Builds the string SetData reads. For example, idRun -1, idWait {-1,-2,-2}, timeBg 0,
    /// thuhoach {0,0,0} and position (1,2,0) give "-1#-1:-2:-2#0#0:0:0#1:2:0".
    /// </summary>
    public string GetData()
    {
        string s = string.Empty;
        s += idRun + "#";
        for (int i = 0; i < idWait.Length; i++)
        {
            s += idWait[i] + ":";
        }
        // Each loop leaves a trailing ':', which the Substring cuts off before the next '#' is
        // added.
        s = s.Substring(0, s.Length - 1) + "#" + timeBg + "#";
        for (int i = 0; i < thuhoach.Length; i++)
        {
            s += thuhoach[i] + ":";
        }
        s = s.Substring(0, s.Length - 1);
        s += "#" + transform.position.x + ":" + transform.position.y + ":" + transform.position.z;
        return s;
    }
    // Update is called once per frame
    void Update()
    {
        // At most one item finishes per frame, so after a long absence the queued items complete
        // over the next few frames, each timed from the previous one's end.
        if (idRun >= 0)
        {
            // Elapsed seconds since timeBg are compared with the duration of the current id. For
            // example, with timeBg 1000, idRun 1 (3600 s) and now 10000, elapsed is 9000, so
            // check() runs.
            if ((DateTime.UtcNow - MainCameraScript.Jan1st1970).TotalSeconds - timeBg >= timesx[idRun])
            {
                check();
            }
            // idRun is tested again because check() may have set it to -1, and timesx[-1] would be
            // out of range.
            if (idRun >= 0)
                tCL = timesx[idRun] - ((DateTime.UtcNow - MainCameraScript.Jan1st1970).TotalSeconds - timeBg);
        }
    }
    /// <summary>
    /// setDefault and setBegin move all three item markers between the "Default" and "background"
    /// sorting layers.
    /// </summary>
    public void setDefault()
    {
        item1.transform.GetComponent<Renderer>().sortingLayerName = "Default";
        item2.transform.GetComponent<Renderer>().sortingLayerName = "Default";
        item3.transform.GetComponent<Renderer>().sortingLayerName = "Default";
    }
    public void setBegin()
    {
        item1.transform.GetComponent<Renderer>().sortingLayerName = "background";
        item2.transform.GetComponent<Renderer>().sortingLayerName = "background";
        item3.transform.GetComponent<Renderer>().sortingLayerName = "background";
    }
    /// <summary>
    /// Completes the current item and promotes the queue. It uses the old idRun for both the count
    /// and the time step before idRun is replaced. For example, idRun 0 and idWait {1,2,-2} become
    /// idRun 1 and idWait {2,-1,-2}: a vacated slot becomes -1, and a -2 slot stays blocked.
    /// </summary>
    public void check()
    {
        thuhoach[idRun]++;
        setThuHoach();
        if (idWait[0] >= 0)
        {
            // The next item starts where the last one ended, not now, so offline time carries
            // over. This is capped at now so timeBg never lies in the future. Continuing the
            // Update example, timeBg becomes min(1000+3600, 10000) = 4600.
            timeBg = Math.Min(timeBg + timesx[idRun], (DateTime.UtcNow - MainCameraScript.Jan1st1970).TotalSeconds);
            idRun = idWait[0];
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
            // With nothing queued, the machine goes idle and its run animation stops.
            idRun = -1;
            isRun = false;
            mAni.SetBool("isRun", false);
        }
        // The board's queue view is refreshed only while it is showing this kind of machine, type
        // 5, which is the type Click sets.
        if (BoardSXScript.mBoardSXScript.type == 5)
        {
            BoardSXScript.mBoardSXScript.SXQueue(idRun, idWait, 4);
        }

    }
    /// <summary>
    /// Opens queue slot pos by setting it to -1, so a slot at -2 starts accepting items, then
    /// refreshes the board the same way check() does.
    /// </summary>
    public void updateWait(int pos)
    {
        idWait[pos] = -1;
        if (BoardSXScript.mBoardSXScript.type == 5)
        {
            BoardSXScript.mBoardSXScript.SXQueue(idRun, idWait, 4);
        }
    }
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
    /// Puts item id in the first free place: idRun if the machine is idle (the timer starts),
    /// otherwise the first idWait slot that is -1. A -2 slot found before a free one shows "The
    /// queue is full.". If all three slots already hold ids, nothing is added and no message is
    /// shown. The board is refreshed in every case.
    /// </summary>
    public void AddItem(int id)
    {
        if (isClick)
        {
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
            BoardSXScript.mBoardSXScript.SXQueue(idRun, idWait, 4);
        }
    }
    /// <summary>
    /// Check3, Check2, Check1 and Check share the same recipes. Id 0 takes ThuHoachs[0]×2,
    /// ThuHoachs[7]×1 and SPGiaSucs[0]×1. Id 1 takes ThuHoachs[0]×2, ThuHoachs[5]×3 and
    /// SPGiaSucs[0]×1. Id 2 takes ThuHoachs[0]×2, SPGiaSucs[2]×3 and SPGiaSucs[0]×1. Any other id
    /// does nothing and shows no message.
    /// </summary>
    public void Check3(int id)
    {
        switch (id)
        {
            case 0:
                if (KhoScript.mKho.ThuHoachs[0] >= 2 && KhoScript.mKho.ThuHoachs[7] >= 1 && KhoScript.mKho.SPGiaSucs[0] >= 1)
                {
                    idWait[2] = id;
                    // The spawned Sub object is given each ingredient taken; the last argument
                    // counts 0, 1, 2 across the three calls.
                    GameObject sub = Instantiate(Sub, transform.position, Quaternion.identity) as GameObject;
                    sub.GetComponent<SubScript>().SubThuHoach(0, 2, 0);
                    sub.GetComponent<SubScript>().SubThuHoach(7, 1, 1);
                    sub.GetComponent<SubScript>().SubSPGiaSuc(0, 1, 2);
                    KhoScript.mKho.ThuHoachs[0] -= 2;
                    KhoScript.mKho.ThuHoachs[7] -= 1;
                    KhoScript.mKho.SPGiaSucs[0] -= 1;
                    // SLK1 drops by the total ThuHoachs units taken (2+1=3) and SLK2 by the
                    // SPGiaSucs units (1); Click checks SLK2 against NUMK2*100.
                    MainCameraScript.Instance.SLK1 -= 3;
                    MainCameraScript.Instance.SLK2 -= 1;
                    // The animation starts only if not already running, so queuing behind a
                    // running item leaves it alone.
                    if (!isFull && !isRun)
                    {
                        mAni.SetBool("isRun", true);
                        isRun = true;
                    }

                }
                else
                {
                    ThongBaoScript.mThongBao.setRun("You don't have enough resource.");
                }
                break;
            case 1:
                if (KhoScript.mKho.ThuHoachs[0] >= 2 && KhoScript.mKho.ThuHoachs[5] >= 3 && KhoScript.mKho.SPGiaSucs[0] >= 1)
                {
                    idWait[2] = id;
                    GameObject sub = Instantiate(Sub, transform.position, Quaternion.identity) as GameObject;
                    sub.GetComponent<SubScript>().SubThuHoach(0, 2, 0);
                    sub.GetComponent<SubScript>().SubThuHoach(5, 3, 1);
                    sub.GetComponent<SubScript>().SubSPGiaSuc(0, 1, 2);
                    KhoScript.mKho.ThuHoachs[0] -= 2;
                    KhoScript.mKho.ThuHoachs[5] -= 3;
                    KhoScript.mKho.SPGiaSucs[0] -= 1;
                    MainCameraScript.Instance.SLK1 -= 5;
                    MainCameraScript.Instance.SLK2 -= 1;
                    if (!isFull && !isRun)
                    {
                        mAni.SetBool("isRun", true);
                        isRun = true;
                    }

                }
                else
                {
                    ThongBaoScript.mThongBao.setRun("You don't have enough resource.");
                }
                break;
            case 2:
                if (KhoScript.mKho.ThuHoachs[0] >= 2 && KhoScript.mKho.SPGiaSucs[2] >= 3 && KhoScript.mKho.SPGiaSucs[0] >= 1)
                {
                    idWait[2] = id;
                    GameObject sub = Instantiate(Sub, transform.position, Quaternion.identity) as GameObject;
                    sub.GetComponent<SubScript>().SubThuHoach(0, 2, 0);
                    sub.GetComponent<SubScript>().SubSPGiaSuc(2, 3, 1);
                    sub.GetComponent<SubScript>().SubSPGiaSuc(0, 1, 2);
                    KhoScript.mKho.ThuHoachs[0] -= 2;
                    KhoScript.mKho.SPGiaSucs[2] -= 3;
                    KhoScript.mKho.SPGiaSucs[0] -= 1;
                    MainCameraScript.Instance.SLK1 -= 2;
                    MainCameraScript.Instance.SLK2 -= 4;
                    if (!isFull && !isRun)
                    {
                        mAni.SetBool("isRun", true);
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
    /// Same recipes as Check3, writing the id into the second queue slot, idWait[1].
    /// </summary>
    public void Check2(int id)
    {
        switch (id)
        {
            case 0:
                if (KhoScript.mKho.ThuHoachs[0] >= 2 && KhoScript.mKho.ThuHoachs[7] >= 1 && KhoScript.mKho.SPGiaSucs[0] >= 1)
                {
                    idWait[1] = id;
                    GameObject sub = Instantiate(Sub, transform.position, Quaternion.identity) as GameObject;
                    sub.GetComponent<SubScript>().SubThuHoach(0, 2, 0);
                    sub.GetComponent<SubScript>().SubThuHoach(7, 1, 1);
                    sub.GetComponent<SubScript>().SubSPGiaSuc(0, 1, 2);
                    KhoScript.mKho.ThuHoachs[0] -= 2;
                    KhoScript.mKho.ThuHoachs[7] -= 1;
                    KhoScript.mKho.SPGiaSucs[0] -= 1;
                    MainCameraScript.Instance.SLK1 -= 3;
                    MainCameraScript.Instance.SLK2 -= 1;
                    if (!isFull && !isRun)
                    {
                        mAni.SetBool("isRun", true);
                        isRun = true;
                    }

                }
                else
                {
                    ThongBaoScript.mThongBao.setRun("You don't have enough resource.");
                }
                break;
            case 1:
                if (KhoScript.mKho.ThuHoachs[0] >= 2 && KhoScript.mKho.ThuHoachs[5] >= 3 && KhoScript.mKho.SPGiaSucs[0] >= 1)
                {
                    idWait[1] = id;
                    GameObject sub = Instantiate(Sub, transform.position, Quaternion.identity) as GameObject;
                    sub.GetComponent<SubScript>().SubThuHoach(0, 2, 0);
                    sub.GetComponent<SubScript>().SubThuHoach(5, 3, 1);
                    sub.GetComponent<SubScript>().SubSPGiaSuc(0, 1, 2);
                    KhoScript.mKho.ThuHoachs[0] -= 2;
                    KhoScript.mKho.ThuHoachs[5] -= 3;
                    KhoScript.mKho.SPGiaSucs[0] -= 1;
                    MainCameraScript.Instance.SLK1 -= 5;
                    MainCameraScript.Instance.SLK2 -= 1;
                    if (!isFull && !isRun)
                    {
                        mAni.SetBool("isRun", true);
                        isRun = true;
                    }

                }
                else
                {
                    ThongBaoScript.mThongBao.setRun("You don't have enough resource.");
                }
                break;
            case 2:
                if (KhoScript.mKho.ThuHoachs[0] >= 2 && KhoScript.mKho.SPGiaSucs[2] >= 3 && KhoScript.mKho.SPGiaSucs[0] >= 1)
                {
                    idWait[1] = id;
                    GameObject sub = Instantiate(Sub, transform.position, Quaternion.identity) as GameObject;
                    sub.GetComponent<SubScript>().SubThuHoach(0, 2, 0);
                    sub.GetComponent<SubScript>().SubSPGiaSuc(2, 3, 1);
                    sub.GetComponent<SubScript>().SubSPGiaSuc(0, 1, 2);
                    KhoScript.mKho.ThuHoachs[0] -= 2;
                    KhoScript.mKho.SPGiaSucs[2] -= 3;
                    KhoScript.mKho.SPGiaSucs[0] -= 1;
                    MainCameraScript.Instance.SLK1 -= 2;
                    MainCameraScript.Instance.SLK2 -= 4;
                    if (!isFull && !isRun)
                    {
                        mAni.SetBool("isRun", true);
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
    /// Same recipes as Check3, writing the id into the first queue slot, idWait[0]; the item's
    /// timer starts only when check() promotes it to idRun.
    /// </summary>
    public void Check1(int id)
    {
        switch (id)
        {
            case 0:
                if (KhoScript.mKho.ThuHoachs[0] >= 2 && KhoScript.mKho.ThuHoachs[7] >= 1 && KhoScript.mKho.SPGiaSucs[0] >= 1)
                {
                    idWait[0] = id;
                    GameObject sub = Instantiate(Sub, transform.position, Quaternion.identity) as GameObject;
                    sub.GetComponent<SubScript>().SubThuHoach(0, 2, 0);
                    sub.GetComponent<SubScript>().SubThuHoach(7, 1, 1);
                    sub.GetComponent<SubScript>().SubSPGiaSuc(0, 1, 2);
                    KhoScript.mKho.ThuHoachs[0] -= 2;
                    KhoScript.mKho.ThuHoachs[7] -= 1;
                    KhoScript.mKho.SPGiaSucs[0] -= 1;
                    MainCameraScript.Instance.SLK1 -= 3;
                    MainCameraScript.Instance.SLK2 -= 1;
                    if (!isFull && !isRun)
                    {
                        mAni.SetBool("isRun", true);
                        isRun = true;
                    }

                }
                else
                {
                    ThongBaoScript.mThongBao.setRun("You don't have enough resource.");
                }
                break;
            case 1:
                if (KhoScript.mKho.ThuHoachs[0] >= 2 && KhoScript.mKho.ThuHoachs[5] >= 3 && KhoScript.mKho.SPGiaSucs[0] >= 1)
                {
                    idWait[0] = id;
                    GameObject sub = Instantiate(Sub, transform.position, Quaternion.identity) as GameObject;
                    sub.GetComponent<SubScript>().SubThuHoach(0, 2, 0);
                    sub.GetComponent<SubScript>().SubThuHoach(5, 3, 1);
                    sub.GetComponent<SubScript>().SubSPGiaSuc(0, 1, 2);
                    KhoScript.mKho.ThuHoachs[0] -= 2;
                    KhoScript.mKho.ThuHoachs[5] -= 3;
                    KhoScript.mKho.SPGiaSucs[0] -= 1;
                    MainCameraScript.Instance.SLK1 -= 5;
                    MainCameraScript.Instance.SLK2 -= 1;
                    if (!isFull && !isRun)
                    {
                        mAni.SetBool("isRun", true);
                        isRun = true;
                    }

                }
                else
                {
                    ThongBaoScript.mThongBao.setRun("You don't have enough resource.");
                }
                break;
            case 2:
                if (KhoScript.mKho.ThuHoachs[0] >= 2 && KhoScript.mKho.SPGiaSucs[2] >= 3 && KhoScript.mKho.SPGiaSucs[0] >= 1)
                {
                    idWait[0] = id;
                    GameObject sub = Instantiate(Sub, transform.position, Quaternion.identity) as GameObject;
                    sub.GetComponent<SubScript>().SubThuHoach(0, 2, 0);
                    sub.GetComponent<SubScript>().SubSPGiaSuc(2, 3, 1);
                    sub.GetComponent<SubScript>().SubSPGiaSuc(0, 1, 2);
                    KhoScript.mKho.ThuHoachs[0] -= 2;
                    KhoScript.mKho.SPGiaSucs[2] -= 3;
                    KhoScript.mKho.SPGiaSucs[0] -= 1;
                    MainCameraScript.Instance.SLK1 -= 2;
                    MainCameraScript.Instance.SLK2 -= 4;
                    if (!isFull && !isRun)
                    {
                        mAni.SetBool("isRun", true);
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
    /// Same recipes, but the item goes straight into idRun and timeBg is set to now, which starts
    /// its countdown in Update.
    /// </summary>
    public void Check(int id)
    {
        switch (id)
        {
            case 0:
                if (KhoScript.mKho.ThuHoachs[0] >= 2 && KhoScript.mKho.ThuHoachs[7] >= 1 && KhoScript.mKho.SPGiaSucs[0] >= 1)
                {
                    idRun = id;
                    GameObject sub = Instantiate(Sub, transform.position, Quaternion.identity) as GameObject;
                    sub.GetComponent<SubScript>().SubThuHoach(0, 2, 0);
                    sub.GetComponent<SubScript>().SubThuHoach(7, 1, 1);
                    sub.GetComponent<SubScript>().SubSPGiaSuc(0, 1, 2);
                    KhoScript.mKho.ThuHoachs[0] -= 2;
                    KhoScript.mKho.ThuHoachs[7] -= 1;
                    KhoScript.mKho.SPGiaSucs[0] -= 1;
                    MainCameraScript.Instance.SLK1 -= 3;
                    MainCameraScript.Instance.SLK2 -= 1;
                    // Without this, Update would measure from an older timeBg and could finish the
                    // item at once.
                    timeBg = (DateTime.UtcNow - MainCameraScript.Jan1st1970).TotalSeconds;
                    if (!isFull && !isRun)
                    {
                        mAni.SetBool("isRun", true);
                        isRun = true;
                    }

                }
                else
                {
                    ThongBaoScript.mThongBao.setRun("You don't have enough resource.");
                }
                break;
            case 1:
                if (KhoScript.mKho.ThuHoachs[0] >= 2 && KhoScript.mKho.ThuHoachs[5] >= 3 && KhoScript.mKho.SPGiaSucs[0] >= 1)
                {
                    idRun = id;
                    GameObject sub = Instantiate(Sub, transform.position, Quaternion.identity) as GameObject;
                    sub.GetComponent<SubScript>().SubThuHoach(0, 2, 0);
                    sub.GetComponent<SubScript>().SubThuHoach(5, 3, 1);
                    sub.GetComponent<SubScript>().SubSPGiaSuc(0, 1, 2);
                    KhoScript.mKho.ThuHoachs[0] -= 2;
                    KhoScript.mKho.ThuHoachs[5] -= 3;
                    KhoScript.mKho.SPGiaSucs[0] -= 1;
                    MainCameraScript.Instance.SLK1 -= 5;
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
                    ThongBaoScript.mThongBao.setRun("You don't have enough resource.");
                }
                break;
            case 2:
                if (KhoScript.mKho.ThuHoachs[0] >= 2 && KhoScript.mKho.SPGiaSucs[2] >= 3 && KhoScript.mKho.SPGiaSucs[0] >= 1)
                {
                    idRun = id;
                    GameObject sub = Instantiate(Sub, transform.position, Quaternion.identity) as GameObject;
                    sub.GetComponent<SubScript>().SubThuHoach(0, 2, 0);
                    sub.GetComponent<SubScript>().SubSPGiaSuc(2, 3, 1);
                    sub.GetComponent<SubScript>().SubSPGiaSuc(0, 1, 2);
                    KhoScript.mKho.ThuHoachs[0] -= 2;
                    KhoScript.mKho.SPGiaSucs[2] -= 3;
                    KhoScript.mKho.SPGiaSucs[0] -= 1;
                    // For id 2 the SLK1 and SLK2 amounts are 2 and 4, matching 2 ThuHoachs units
                    // and 1+3 SPGiaSucs units.
                    MainCameraScript.Instance.SLK1 -= 2;
                    MainCameraScript.Instance.SLK2 -= 4;
                    timeBg = (DateTime.UtcNow - MainCameraScript.Jan1st1970).TotalSeconds;
                    if (!isFull && !isRun)
                    {
                        mAni.SetBool("isRun", true);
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
    /// Completes placement of the machine: clears isAdd so clicks work, charges PriceMayMoc[4] from
    /// COIN, refreshes the bar and adds the object to ListBanhNgotScript.ListMay.
    /// </summary>
    public void setAdd()
    {
        isAdd = false;
        MainCameraScript.Instance.COIN -= ThuHoachScript.ListThuHoach.PriceMayMoc[4];
        barScript.mBar.updateValue();
        ListBanhNgotScript.ListMay.Add(gameObject);
    }
    /// <summary>
    /// First collects finished items, then opens the production board for this machine.
    /// </summary>
    public void Click()
    {
        if (!isAdd)
        {
            // Each item id is collected separately, so some can go into storage while others stay
            // when storage runs short.
            for (int i = 0; i < thuhoach.Length; i++)
            {
                if (thuhoach[i] > 0)
                {
                    // Collects only if storage has room. For example, with SLK2 95 and NUMK2 1, 4
                    // units fit (99 ≤ 100) but 6 do not (101), and the units stay in thuhoach.
                    if (thuhoach[i] + MainCameraScript.Instance.SLK2 <= MainCameraScript.Instance.NUMK2 * 100)
                    {
                        AnimationThuHoachScript.mAniTH.setTH(transform.position, ThuHoachScript.ListThuHoach.BanhNgotSprites[i], thuhoach[i] * 3, 1);
                        KhoScript.mKho.BanhNgots[i] += thuhoach[i];
                        MainCameraScript.Instance.SLK2 += thuhoach[i];
                        KhoScript.mKho.CheckK2();
                        AnimationThuHoachScript.mAniTH.setStar(transform.position, star[i]);
                        // The stars for the item id are added once for this collection, whatever
                        // the unit count.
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
            // The board is switched to this machine: type 5, its item list, its owner and its
            // current queue. FastFinishScript gets this object for the same machine.
            MainCameraScript.isBoardSX = false;
            BoardSXScript.mBoardSXScript.gameObject.SetActive(true);
            BoardSXScript.mBoardSXScript.type = 5;
            BoardSXScript.mBoardSXScript.SXBanhNgot();
            BoardSXScript.mBoardSXScript.objMayMoc = gameObject;
            BoardSXScript.mBoardSXScript.SXQueue(idRun, idWait, 4);
            FastFinishScript.mFinish.setObj(gameObject, 4);
            BoardSXScript.mBoardSXScript.gameObject.SetActive(true);
            // Places the board beside the machine, 5 units right and 1.5 down in local space.
            BoardSXScript.mBoardSXScript.transform.localPosition = transform.localPosition + new Vector3(5, -1.5f, 0);
            // From here on, AddItem accepts requests for this machine.
            isClick = true;
            // The countdown is shown only while an item is running, using tCL from the last
            // Update.
            if (isRun)
            {
                TimerScript.mTime.gameObject.SetActive(true);
                TimerScript.mTime.setText(transform.position + new Vector3(-0.35f, -0.4f, 0), tCL);
            }
        }
    }
    /// <summary>
    /// Unity calls this when the mouse is pressed over this object's collider; the click is ignored
    /// while MainCameraScript.isMove is set.
    /// </summary>
    private void OnMouseDown()
    {
        if (!MainCameraScript.isMove)
        {
            Click();
        }
    }
}
