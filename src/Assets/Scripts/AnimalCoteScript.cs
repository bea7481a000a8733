/*
 * Keeps one pen of up to five animal slots, item1 to item5, each carrying an AnimalScript. SetData
 * restores the slots from a colon-separated list of feeding timestamps, and GetData writes the
 * same format back. setAdd and addAni charge coins through MainCameraScript.Instance and refresh
 * barScript.mBar. Click opens the shared BoardAnimalScript board. Slots always fill from item1
 * upward, and numHT holds how many are filled. That is why both parsing and serialising stop at
 * the first empty or inactive slot.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class AnimalCoteScript : MonoBehaviour
{
    /// <summary>
    /// Used as a table index: PriceAnimal and KhoScript.mKho.ThucAns are read at ID, but PriceCote
    /// and NameCote are read at ID + 1.
    /// </summary>
    public int ID;
    public GameObject bg;
    public GameObject item1, item2, item3, item4, item5;
    public GameObject Bottom;
    /// <summary>
    /// Slot capacity that addAni checks against; setDefault and setBegin touch item4 and item5 only
    /// when this is exactly 5.
    /// </summary>
    public int NumAni;
    /// <summary>
    /// Number of slots filled from item1 upward; addAni uses its incremented value to choose which
    /// slot to activate.
    /// </summary>
    public int numHT;
    /// <summary>
    /// Stays true until SetData or setAdd clears it, and Click does nothing while it is true.
    /// </summary>
    public bool isAdd = true;
    string bgLayer = "background";
	// Use this for initialization
	void Start () 
	{
        // Derives depth from height so lower pens sort in front, e.g. y = 2 with _x = 10 gives z =
        // 0.2; adding z minus the current z replaces z while keeping x and y.
        float z = transform.position.y / MainCameraScript._x;
        transform.position += new Vector3(0, 0, z - transform.position.z);
	}   

    /// <summary>
    /// Marks the pen as already placed, then rebuilds numHT from the saved string, e.g. "1500:1600"
    /// activates item1 and item2 with those timestamps and leaves numHT at 2.
    /// </summary>
    public void SetData(string t)
    {
        isAdd = false;
        numHT = 0;
        Bottom.GetComponent<ChuongScript>().isAddNew = false;
        // A null or empty string leaves every slot untouched and numHT at 0.
        if (t != null && t != string.Empty)
        {
            string[] ani = t.Split(':');
            // Each slot is read only if every earlier one was present, so "1500::1700" fills only
            // item1 and never reaches 1700; double.Parse throws on a non-numeric segment.
            if (ani.Length > 0 && ani[0] != null && ani[0] != string.Empty)
            {
                item1.SetActive(true);
                // A stored 0 makes setTimeBg mark the animal hungry instead of timed.
                item1.GetComponent<AnimalScript>().setTimeBg(double.Parse(ani[0]));
                numHT++;
                if (ani.Length > 1 && ani[1] != null && ani[1] != string.Empty)
                {
                    item2.SetActive(true);
                    item2.GetComponent<AnimalScript>().setTimeBg(double.Parse(ani[1]));
                    numHT++;
                    if (ani.Length > 2 && ani[2] != null && ani[2] != string.Empty)
                    {
                        item3.SetActive(true);
                        item3.GetComponent<AnimalScript>().setTimeBg(double.Parse(ani[2]));
                        numHT++;
                        if (ani.Length > 3 && ani[3] != null && ani[3] != string.Empty)
                        {
                            item4.SetActive(true);
                            item4.GetComponent<AnimalScript>().setTimeBg(double.Parse(ani[3]));
                            numHT++;
                            if (ani.Length > 4 && ani[4] != null && ani[4] != string.Empty)
                            {
                                item5.SetActive(true);
                                item5.GetComponent<AnimalScript>().setTimeBg(double.Parse(ani[4]));
                                numHT++;
                            }
                        }
                    }
                }
            }
        }
    }
    /// <summary>
    /// Produces the input format of SetData by joining the TimeBg of consecutive active slots with
    /// ':', stopping at the first null or inactive one; with no active slot it returns an empty
    /// string.
    /// </summary>
    public string GetData()
    {
        string s = string.Empty;
        if (item1 != null && item1.activeInHierarchy)
        {
            s += item1.GetComponent<AnimalScript>().TimeBg;
            if (item2 != null && item2.activeInHierarchy)
            {
                s += ":" + item2.GetComponent<AnimalScript>().TimeBg;
                if (item3 != null && item3.activeInHierarchy)
                {
                    s += ":" + item3.GetComponent<AnimalScript>().TimeBg;
                    if (item4 != null && item4.activeInHierarchy)
                    {
                        s += ":" + item4.GetComponent<AnimalScript>().TimeBg;
                        if (item5 != null && item5.activeInHierarchy)
                        {
                            s += ":" + item5.GetComponent<AnimalScript>().TimeBg;
                        }
                    }
                }
            }
        }
        return s;
    }

    // Update is called once per frame
    void Update()
    {
    }
    /// <summary>
    /// Moves the pen and its slot renderers to the "Default" sorting layer; setBegin below moves
    /// the same renderers back to "background".
    /// </summary>
    public void setDefault()
    {
        bg.transform.GetComponent<Renderer>().sortingLayerName = "Default";
        item1.transform.GetComponent<Renderer>().sortingLayerName = "Default";
        item2.transform.GetComponent<Renderer>().sortingLayerName = "Default";
        item3.transform.GetComponent<Renderer>().sortingLayerName = "Default";
        if (NumAni == 5)
        {
            item4.transform.GetComponent<Renderer>().sortingLayerName = "Default";
            item5.transform.GetComponent<Renderer>().sortingLayerName = "Default";
        }
    }
    public void setBegin()
    {
        bg.transform.GetComponent<Renderer>().sortingLayerName = "background";
        item1.transform.GetComponent<Renderer>().sortingLayerName = "background";
        item2.transform.GetComponent<Renderer>().sortingLayerName = "background";
        item3.transform.GetComponent<Renderer>().sortingLayerName = "background";
        if (NumAni == 5)
        {
            item4.transform.GetComponent<Renderer>().sortingLayerName = "background";
            item5.transform.GetComponent<Renderer>().sortingLayerName = "background";
        }
    }
    /// <summary>
    /// Charges the pen price at index ID + 1 and registers this GameObject in
    /// ListAnimalCoteScript.ListAnimalCote; clearing isAdd here also enables Click.
    /// </summary>
    public void setAdd()
    {
        isAdd = false;
        MainCameraScript.Instance.COIN -= ThuHoachScript.ListThuHoach.PriceCote[(ID + 1)];
        barScript.mBar.updateValue();
        ListAnimalCoteScript.ListAnimalCote.Add(transform.gameObject);
    }

    /// <summary>
    /// Adds one animal when capacity allows: increments the ThucAns count for ID and numHT, charges
    /// PriceAnimal[ID] and refreshes the bar.
    /// </summary>
    public void addAni()
    {
        if (numHT < NumAni)
        {
            KhoScript.mKho.ThucAns[ID]++;
            numHT++;
            MainCameraScript.Instance.COIN -= ThuHoachScript.ListThuHoach.PriceAnimal[ID];
            barScript.mBar.updateValue();
            // The new count names the slot, e.g. numHT 2 with NumAni 3 becomes 3 and activates
            // item3; setTH(false) starts it hungry.
            switch (numHT)
            {
                case 1:
                    item1.SetActive(true);
                    item1.GetComponent<AnimalScript>().setTH(false);
                    break;
                case 2:
                    item2.SetActive(true);
                    item2.GetComponent<AnimalScript>().setTH(false);
                    break;
                case 3:
                    item3.SetActive(true);
                    item3.GetComponent<AnimalScript>().setTH(false);
                    break;
                case 4:
                    item4.SetActive(true);
                    item4.GetComponent<AnimalScript>().setTH(false);
                    break;
                case 5:
                    item5.SetActive(true);
                    item5.GetComponent<AnimalScript>().setTH(false);
                    break;
                default:
                    break;
            }
        }
        else 
        {
            // At capacity nothing is charged and only the pen's name plus " is full!" is shown.
            ThongBaoScript.mThongBao.setRun( ImageItemShopScript.mItem.NameCote[ID+1]  + " is full!");
        }
    }

    /// <summary>
    /// Does nothing until the pen is placed and holds at least one animal.
    /// </summary>
    public void Click()
    {
        if (!isAdd && numHT > 0)
        {
            // Outside the tutorial the board opens at 0.7 left and 0.3 above the pen; during the
            // tutorial it opens only when HDAni is set, and the arrow also moves to point 7.
            if (!MainCameraScript.IsFirst)//tutorial
            {
                BoardAnimalScript.mBoard.Trans.position = transform.position - new Vector3(0.7f, -0.3f, 0);
                BoardAnimalScript.mBoard.setTh(ID);
            }
            else if (MainCameraScript.HDAni)
            {
                BoardAnimalScript.mBoard.Trans.position = transform.position - new Vector3(0.7f, -0.3f, 0);
                BoardAnimalScript.mBoard.setTh(ID);
                ArrowScript.mArrow.setPos(7);
            }
            // The sound plays whenever the outer check passes, even if neither board branch ran.
            FarmAudios.Instance.PlaySoundEffect(ID);}
    }
}
