/*
 * Holds the player's storage counts for eleven product groups as int arrays. It saves them to the
 * PlayerPrefs key "KHO", loads them back, and fills an NGUI grid with one entry per product held.
 * Start resets every array, parses the saved string in the same section order SaveData writes,
 * builds both views ending on the granary view, and deactivates the object. setKho1 shows crops
 * and perennial-tree products and setKho2 everything else; each writes its total into
 * MainCameraScript.Instance as SLK1 or SLK2. setKhoIn and setKhoOut drive the Animator and the
 * camera's click flag, and CheckK1 and CheckK2 grant a random VatPhams item as the totals grow.
 */
using UnityEngine;
using System.Collections.Generic;

public class KhoScript : MonoBehaviour
{
    /// <summary>
    /// Static handle set in Awake, used by other scripts such as KhoCloseScript to reach this
    /// storage.
    /// </summary>
    public static KhoScript mKho;
    public GameObject ItemPref;
    public GameObject ListItem;
    public GameObject kho1, kho2;
    public GameObject btnNangCap;
    public GameObject soluong;
    public GameObject name;
    [HideInInspector]
    public Animator mAni;
    /// <summary>
    /// Running total of the view last built by setKho1 or setKho2.
    /// </summary>
    [HideInInspector]
    public int slKho = 0;
    [HideInInspector]
    public int[] VatPhams = new int[] { 1, 0, 0, 0, 0, 0, 10, 0, 0, 0, 9 };

    [HideInInspector]
    public int[] ThuHoachs = new int[]{4,5,7,12,45,9,0,10,3,0,0,0,0,0};
    [HideInInspector]
    public int[] Duongs = new int[] { 1, 0, 0 };
    [HideInInspector]
    public int[] BapRangs = new int[] { 0, 6 };
    [HideInInspector]
    public int[] BanhMis = new int[] { 0, 4, 0 };
    [HideInInspector]
    public int[] Bos = new int[] {0,2,0};
    [HideInInspector]
    public int[] ThucAns = new int[] { 10, 13, 10, 10,16,10 };

    [HideInInspector]
    public int[] BanhNgots = new int[] {0,3,0};
    [HideInInspector]
    public int[] AoLens = new int[] { 0, 0, 9 };
    [HideInInspector]
    public int[] SPGiaSucs = new int[] { 0,23,0,0,5,0 };
    [HideInInspector]
    public int[] CayLauNams = new int[]{3,0,0,0,0};


    /// <summary>
    /// Both are reset to 50 in Start; the capacity shown in the labels comes from NUMK1 and NUMK2
    /// instead.
    /// </summary>
    [HideInInspector]
    public int maxK1=50;
    [HideInInspector]
    public int maxK2=50;

    void Awake()
    {
        mKho = this;
    }
    void Start()
    {

        // GetString returns an empty string when the key is absent, so a first run skips parsing
        // and keeps the fresh values set below.
        string str = PlayerPrefs.GetString("KHO");
        mAni = GetComponent<Animator>();
        ThuHoachs = new int[14];
        // A fresh save starts with 3 each of VatPhams entries 0, 2, 4 and 6; every other array
        // starts at zero.
        VatPhams = new int[] { 3, 0, 3, 0, 3, 0, 3, 0, 0, 0, 0 };
        Duongs = new int[3];
        BapRangs = new int[2];
        BanhMis = new int[3];
        Bos = new int[3];
        ThucAns = new int[6];
        BanhNgots = new int[3];
        AoLens = new int[3];
        SPGiaSucs = new int[6];
        CayLauNams = new int[9];

        slKho = 0;
        maxK1 = 50;
        maxK2 = 50;
        // The saved string must hold eleven '#'-separated sections of ':'-separated integers in
        // SaveData's order, each no longer than its array; CayLauNams, for instance, takes up to
        // 9. A missing section, an extra value or a non-number throws and stops the rest of Start.
        // Shorter sections leave the remaining entries at their fresh values.
        if (str != null && (!str.Equals(string.Empty)))
        {

            string[] arr = str.Split(new char[] { '#' });
            string[] arr2 = arr[0].Split(new char[] { ':' });
            for (int i = 0; i < arr2.Length; i++)
                ThuHoachs[i] = int.Parse(arr2[i]);

            arr2 = arr[1].Split(new char[] { ':' });
            for (int i = 0; i < arr2.Length; i++)
                ThucAns[i] = int.Parse(arr2[i]);

            arr2 = arr[2].Split(new char[] { ':' });
            for (int i = 0; i < arr2.Length; i++)
                SPGiaSucs[i] = int.Parse(arr2[i]);


            arr2 = arr[3].Split(new char[] { ':' });
            for (int i = 0; i < arr2.Length; i++)
                VatPhams[i] = int.Parse(arr2[i]);

            arr2 = arr[4].Split(new char[] { ':' });
            for (int i = 0; i < arr2.Length; i++)
                BanhMis[i] = int.Parse(arr2[i]);

            arr2 = arr[5].Split(new char[] { ':' });
            for (int i = 0; i < arr2.Length; i++)
                Bos[i] = int.Parse(arr2[i]);

            arr2 = arr[6].Split(new char[] { ':' });
            for (int i = 0; i < arr2.Length; i++)
                Duongs[i] = int.Parse(arr2[i]);


            arr2 = arr[7].Split(new char[] { ':' });
            for (int i = 0; i < arr2.Length; i++)
                BanhNgots[i] = int.Parse(arr2[i]);


            arr2 = arr[8].Split(new char[] { ':' });
            for (int i = 0; i < arr2.Length; i++)
                BapRangs[i] = int.Parse(arr2[i]);

            arr2 = arr[9].Split(new char[] { ':' });
            for (int i = 0; i < arr2.Length; i++)
                AoLens[i] = int.Parse(arr2[i]);

            arr2 = arr[10].Split(new char[] { ':' });
            for (int i = 0; i < arr2.Length; i++)
                CayLauNams[i] = int.Parse(arr2[i]);


        }
        
        // setKho2 runs first so SLK2 is computed as well, and setKho1 runs last so the granary
        // view is the one left showing when the panel is next activated.
        setKho2();
        setKho1();
        gameObject.SetActive(false);
    }

    public void SaveData()
    {
        // Each array is written as its values joined by ':', with the trailing ':' cut off and '#'
        // appended except after the last array, so ThuHoachs {2,0,5,...} starts "2:0:5:...#". The
        // section order must match Start's parse order.
        string Data = string.Empty;

        for (int i = 0; i < ThuHoachs.Length; i++)
            Data += ThuHoachs[i] + ":";
        Data = Data.Substring(0, Data.Length - 1)+ "#";

        for (int i = 0; i < ThucAns.Length; i++)
            Data += ThucAns[i] + ":";
        Data = Data.Substring(0, Data.Length - 1) + "#";

        for (int i = 0; i < SPGiaSucs.Length; i++)
            Data += SPGiaSucs[i] + ":";
        Data = Data.Substring(0, Data.Length - 1) + "#";


        for (int i = 0; i < VatPhams.Length; i++)
            Data += VatPhams[i] + ":";
        Data = Data.Substring(0, Data.Length - 1) + "#";

        for (int i = 0; i < BanhMis.Length; i++)
            Data += BanhMis[i] + ":";
        Data = Data.Substring(0, Data.Length - 1) + "#";

        for (int i = 0; i < Bos.Length; i++)
            Data += Bos[i] + ":";
        Data = Data.Substring(0, Data.Length - 1) + "#";

        for (int i = 0; i < Duongs.Length; i++)
            Data += Duongs[i] + ":";
        Data = Data.Substring(0, Data.Length - 1) + "#";
        
        for (int i = 0; i < BanhNgots.Length; i++) 
            Data += BanhNgots[i] + ":";
        Data = Data.Substring(0, Data.Length - 1) + "#";

        for (int i = 0; i < BapRangs.Length; i++)
            Data += BapRangs[i] + ":";
        Data = Data.Substring(0, Data.Length - 1) + "#";

        for (int i = 0; i < AoLens.Length; i++)
            Data += AoLens[i] + ":";
        Data = Data.Substring(0, Data.Length - 1) + "#";

        for (int i = 0; i < CayLauNams.Length; i++)
            Data += CayLauNams[i] + ":";
        Data = Data.Substring(0, Data.Length - 1);
        PlayerPrefs.SetString("KHO", Data);
    }
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {

        }
    }
    /// <summary>
    /// Opening sets KhoState to 1 and blocks camera clicks through MainCameraScript.isClick;
    /// setKhoOut sets it to 2 and allows clicks again.
    /// </summary>
    public void setKhoIn()
    {
        MainCameraScript.isClick = false;
        mAni.SetInteger("KhoState", 1);
    }
    public void setKhoOut()
    {
       
        mAni.SetInteger("KhoState", 2);
        MainCameraScript.isClick = true;
    }
    /// <summary>
    /// Deactivates the whole panel, as Start also does after loading.
    /// </summary>
    public void EndKho()
    {
        this.gameObject.SetActive(false);
       
        
    }

    /// <summary>
    /// Grants a random VatPhams item once the granary total has grown more than 10 past the
    /// checkpoint SLK1O: with SLK1O = 30, SLK1 = 41 pays out and 40 does not. Random.Range with int
    /// bounds excludes 11, so id covers VatPhams indexes 0 to 10. The item lands in VatPhams, which
    /// setKho2 counts, and SLK2 is raised by one to match. The checkpoint then moves to the current
    /// total.
    /// </summary>
    public void CheckK1()
    {
        if (MainCameraScript.Instance.SLK1 > MainCameraScript.Instance.SLK1O + 10)
        {
            int id = UnityEngine.Random.Range(0, 11);
            VatPhams[id]++;
            MainCameraScript.Instance.SLK2++;
            AnimationThuHoachScript.mAniTH.setTH(this.transform.position,ThuHoachScript.ListThuHoach.VatPhamSprites[id], 1, 1);
            MainCameraScript.Instance.SLK1O = MainCameraScript.Instance.SLK1;
        }
    }

    /// <summary>
    /// Same rule for storage with a gap of more than 20: with SLK2O = 50, SLK2 must reach 71. SLK2
    /// is incremented before SLK2O is set, so the new checkpoint includes the granted item.
    /// </summary>
    public void CheckK2()
    {
        if (MainCameraScript.Instance.SLK2 > MainCameraScript.Instance.SLK2O + 20)
        {
            int id = UnityEngine.Random.Range(0, 11);
            VatPhams[id]++;
            MainCameraScript.Instance.SLK2++;
            AnimationThuHoachScript.mAniTH.setTH(this.transform.position, ThuHoachScript.ListThuHoach.VatPhamSprites[id], 1, 1);
            MainCameraScript.Instance.SLK2O = MainCameraScript.Instance.SLK2;
        }
    }

    /// <summary>
    /// Rebuilds the grid for the granary. Every existing child is destroyed, then one entry is
    /// added per nonzero ThuHoachs count and then per nonzero CayLauNams count; zero counts are not
    /// shown.
    /// </summary>
    public void setKho1()
    {
        name.GetComponent<UILabel>().text = "Granary";
        slKho = 0;
        btnNangCap.GetComponent<NangCapScript>().setType(0);
        kho1.SetActive(true);
        kho2.SetActive(false);
        List<Transform> ListT = ListItem.GetComponent<UIGrid>().GetChildList();
        foreach (Transform tr in ListT)
        {
            NGUITools.Destroy(tr.gameObject);
        }
        for (int j = 0; j < ThuHoachs.Length; j++)
        {
            if (ThuHoachs[j] > 0)
            {
                slKho += ThuHoachs[j];
                // The prefab's ItemKhoScript gets the sprite and count right before AddChild
                // creates the child from that prefab, so these two calls must stay in this order.
                ItemPref.GetComponent<ItemKhoScript>().setValue(ThuHoachScript.ListThuHoach.ThuHoachSprites[j], ThuHoachs[j]+"");
                NGUITools.AddChild(ListItem, ItemPref);
                UIGrid t = ListItem.GetComponent<UIGrid>();
                // Reposition runs after each add so the grid lays out the new child.
                t.Reposition();
            }
        }

        for (int j = 0; j < CayLauNams.Length; j++)
        {
            if (CayLauNams[j] > 0)
            {
                slKho += CayLauNams[j];
                ItemPref.GetComponent<ItemKhoScript>().setValue(ThuHoachScript.ListThuHoach.CayLauNams[j], CayLauNams[j] + "");
                NGUITools.AddChild(ListItem, ItemPref);
                UIGrid t = ListItem.GetComponent<UIGrid>();
                t.Reposition();
            }
        }

        // Publishes the total and shows it against a capacity of NUMK1*100: 37 items with NUMK1 =
        // 2 read "37/200".
        MainCameraScript.Instance.SLK1 = slKho;
        soluong.GetComponent<UILabel>().text = "" + slKho + "/" + MainCameraScript.Instance.NUMK1*100;
        name.GetComponent<UILabel>().text = "Granary";
    }
    /// <summary>
    /// Storage counterpart of setKho1. It lists SPGiaSucs, ThucAns, VatPhams, BanhMis, Bos, Duongs,
    /// BanhNgots, BapRangs and AoLens, each drawn with the sprite at the same index in the matching
    /// sprite array of ThuHoachScript.ListThuHoach.
    /// </summary>
    public void setKho2()
    {
        name.GetComponent<UILabel>().text = "Storage";
        slKho = 0;
        btnNangCap.GetComponent<NangCapScript>().setType(1);
        kho1.SetActive(false);
        kho2.SetActive(true);
        List<Transform> ListT = ListItem.GetComponent<UIGrid>().GetChildList();
        foreach (Transform tr in ListT)
        {
            NGUITools.Destroy(tr.gameObject);
        }
        for (int j = 0; j < SPGiaSucs.Length; j++)
        {
            if (SPGiaSucs[j] > 0)
            {
                slKho += SPGiaSucs[j];
                ItemPref.GetComponent<ItemKhoScript>().setValue(ThuHoachScript.ListThuHoach.SPGiaSucSprites[j], SPGiaSucs[j] + "");
                NGUITools.AddChild(ListItem, ItemPref);
                UIGrid t = ListItem.GetComponent<UIGrid>();
                t.Reposition();
            }
        }

        for (int j = 0; j < ThucAns.Length; j++)
        {
            if (ThucAns[j] > 0)
            {
                slKho += ThucAns[j];
                ItemPref.GetComponent<ItemKhoScript>().setValue(ThuHoachScript.ListThuHoach.ThucAnSprites[j], ThucAns[j] + "");
                NGUITools.AddChild(ListItem, ItemPref);
                UIGrid t = ListItem.GetComponent<UIGrid>();
                t.Reposition();
            }
        }

        for (int j = 0; j < VatPhams.Length; j++)
        {
            if (VatPhams[j] > 0)
            {
                slKho += VatPhams[j];
                ItemPref.GetComponent<ItemKhoScript>().setValue(ThuHoachScript.ListThuHoach.VatPhamSprites[j], VatPhams[j] + "");
                NGUITools.AddChild(ListItem, ItemPref);
                UIGrid t = ListItem.GetComponent<UIGrid>();
                t.Reposition();
            }
        }
       
        for (int j = 0; j < BanhMis.Length; j++)
        {
            if (BanhMis[j] > 0)
            {
                slKho += BanhMis[j];
                ItemPref.GetComponent<ItemKhoScript>().setValue(ThuHoachScript.ListThuHoach.BanhMiSprites[j], BanhMis[j] + "");
                NGUITools.AddChild(ListItem, ItemPref);
                UIGrid t = ListItem.GetComponent<UIGrid>();
                t.Reposition();
            }
        }

        for (int j = 0; j < Bos.Length; j++)
        {
            if (Bos[j] > 0)
            {
                slKho += Bos[j];
                ItemPref.GetComponent<ItemKhoScript>().setValue(ThuHoachScript.ListThuHoach.BoSprites[j], Bos[j] + "");
                NGUITools.AddChild(ListItem, ItemPref);
                UIGrid t = ListItem.GetComponent<UIGrid>();
                t.Reposition();
            }
        }

        for (int j = 0; j < Duongs.Length; j++)
        {
            if (Duongs[j] > 0)
            {
                slKho += Duongs[j];
                ItemPref.GetComponent<ItemKhoScript>().setValue(ThuHoachScript.ListThuHoach.DuongSprites[j], Duongs[j] + "");
                NGUITools.AddChild(ListItem, ItemPref);
                UIGrid t = ListItem.GetComponent<UIGrid>();
                t.Reposition();
            }
        }


        for (int j = 0; j < BanhNgots.Length; j++)
        {
            if (BanhNgots[j] > 0)
            {
                slKho += BanhNgots[j];
                ItemPref.GetComponent<ItemKhoScript>().setValue(ThuHoachScript.ListThuHoach.BanhNgotSprites[j], BanhNgots[j] + "");
                NGUITools.AddChild(ListItem, ItemPref);
                UIGrid t = ListItem.GetComponent<UIGrid>();
                t.Reposition();
            }
        }
        for (int j = 0; j < BapRangs.Length; j++)
        {
            if (BapRangs[j] > 0)
            {
                slKho += BapRangs[j];
                ItemPref.GetComponent<ItemKhoScript>().setValue(ThuHoachScript.ListThuHoach.BapRangSprites[j], BapRangs[j] + "");
                NGUITools.AddChild(ListItem, ItemPref);
                UIGrid t = ListItem.GetComponent<UIGrid>();
                t.Reposition();
            }
        }

        for (int j = 0; j < AoLens.Length; j++)
        {
            if (AoLens[j] > 0)
            {
                slKho += AoLens[j];
                ItemPref.GetComponent<ItemKhoScript>().setValue(ThuHoachScript.ListThuHoach.AoLenSprites[j], AoLens[j] + "");
                NGUITools.AddChild(ListItem, ItemPref);
                UIGrid t = ListItem.GetComponent<UIGrid>();
                t.Reposition();
            }
        }
        // The total written here is the SLK2 that CheckK2 compares against its checkpoint.
        MainCameraScript.Instance.SLK2 = slKho;
        soluong.GetComponent<UILabel>().text = "" + slKho + "/" + MainCameraScript.Instance.NUMK2*100;

    }
}
