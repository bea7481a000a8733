/*
 * Production board that fills three VatPhamScript slots for a chosen product family, with pos
 * recording which page or cell was picked. The plant pages load ids in threes, and the machine
 * pages show boardMay for the queue. SXQueue loads the machine's current and waiting items and
 * records the machine kind in tp. setInvisible then uses tp to pick which machine script on
 * objMayMoc receives setClick.
 */
using UnityEngine;

public class BoardSXScript : MonoBehaviour {
    public TextMesh Infor1, Infor2, Infor3;
    public GameObject itemSx1, itemSx2, itemSx3;
    public GameObject muiten, btnSelect;
    public GameObject itemMay1, itemMay2, itemMay3, itemMay4;
    public GameObject boardMay;
    public static BoardSXScript mBoardSXScript;
    public int pos;//click ô 1, ô 2, ô 3
    public GameObject objMayMoc;
    public int type = -1;
    public int oldType = -1;
    int tp;
    public VatPhamScript item1, item2, item3;
    /// <summary>
    /// The object is activated so the VatPhamScript lookups run, and Start hides it again.
    /// </summary>
    void Awake() {
        mBoardSXScript = this;
        gameObject.SetActive(true);
        item1 = itemSx1.GetComponent<VatPhamScript>();
        item2 = itemSx2.GetComponent<VatPhamScript>();
        item3 = itemSx3.GetComponent<VatPhamScript>();
    }
    void Start() {
        gameObject.SetActive(false);
    }
	public void setValue()
	{
		mBoardSXScript = this;
	}
    public void setInvisible(bool isV) {
        if (objMayMoc != null)
        {
            // tp 0 to 6 selects the machine script; other values, or a null objMayMoc, do nothing.
            switch (tp)
            {
                case 0: objMayMoc.GetComponent<MayTronTAScript>().setClick(isV); break;
                case 1: objMayMoc.GetComponent<MaySXBanhMyScript>().setClick(isV); break;
                case 2: objMayMoc.GetComponent<MaySXBoScript>().setClick(isV); break;
                case 3: objMayMoc.GetComponent<MaySXDuong>().setClick(isV); break;
                case 4: objMayMoc.GetComponent<MaySXBanhNgotScript>().setClick(isV); break;
                case 5: objMayMoc.GetComponent<MaySXBapRangScript>().setClick(isV); break;
                case 6: objMayMoc.GetComponent<MaySXAoLenScript>().setClick(isV); break;
                default: break;
            }
        }
    }
    //trồng BL
    public void PlantCrop()
    {
        boardMay.SetActive(false);
        btnSelect.SetActive(true);
        muiten.SetActive(true);
        pos = 0;
        itemSx2.SetActive(true);
        // The plant pages load consecutive triples, 0-2, 3-5, 6-8 and 9-11, while PlantCrop4 loads
        // 12, 13 and 8.
        item1.setValueTH(0); item2.setValueTH(1); item3.setValueTH(2);
		
    }
    public void PlantCrop1()
    {
        boardMay.SetActive(false);
        btnSelect.SetActive(true);
        muiten.SetActive(true);
        pos = 1;
        item1.setValueTH(3); item2.setValueTH(4); item3.setValueTH(5);
    }
    public void PlantCrop2()
    {
        boardMay.SetActive(false);
        btnSelect.SetActive(true);
        muiten.SetActive(true);
        pos = 2;
        item1.setValueTH(6); item2.setValueTH(7); item3.setValueTH(8);
    }
    public void PlantCrop3()
    {
        boardMay.SetActive(false);
        btnSelect.SetActive(true);
        muiten.SetActive(true);
        pos = 3;
        item1.setValueTH(9); item2.setValueTH(10); item3.setValueTH(11);
    }
    public void PlantCrop4()
    {
        boardMay.SetActive(false);
        btnSelect.SetActive(true);
        muiten.SetActive(true);
        pos = 4;
        item1.setValueTH(12); item2.setValueTH(13); item3.setValueTH(8);
    }

    //Bắp Rang
    public void SXBapRang()
    {
        boardMay.SetActive(true);
        btnSelect.SetActive(false);
        muiten.SetActive(false);
        pos = 0;
        // This product uses only two slots, so the middle one is hidden.
        itemSx2.SetActive(false);
        item1.setValueBapRang(0);
        item3.setValueBapRang(1);
    }
    //áo len
    public void SXAoLen()
    {
        boardMay.SetActive(true);
        btnSelect.SetActive(true);
        muiten.SetActive(true);
        pos = 0;
        itemSx2.SetActive(true);
        item1.setValueAoLen(0); item2.setValueAoLen(1); item3.setValueAoLen(2);
    }

    //Bò
    public void SXBo()
    {
        boardMay.SetActive(true);
        btnSelect.SetActive(false);
        muiten.SetActive(true);
        pos = 0;
        itemSx2.SetActive(true);
        item1.setValueBo(0);
        item2.setValueBo(1);
        item3.setValueBo(2);
    }

    //Bánh mì
    public void SXBanhMi()
    {
        boardMay.SetActive(true);
        btnSelect.SetActive(false);
        muiten.SetActive(true);
        pos = 0;
        itemSx2.SetActive(true);
        item1.setValueBanhMi(0); item2.setValueBanhMi(1); item3.setValueBanhMi(2);
    }

    //Bánh ngọt
    public void SXBanhNgot()
    {
        boardMay.SetActive(true);
        btnSelect.SetActive(false);
        muiten.SetActive(true);
        pos = 0;
        itemSx2.SetActive(true);
        item1.setValueBanhNgot(0); item2.setValueBanhNgot(1); item3.setValueBanhNgot(2);
    }
    //đường
    public void SXDuong()
    {
        boardMay.SetActive(true);
        btnSelect.SetActive(false);
        muiten.SetActive(true);
        pos = 0;
        itemSx2.SetActive(true);
        item1.setValueDuong(0); item2.setValueDuong(1); item3.setValueDuong(2);
    }

    //hàng đợi
    public void SXQueue(int id, int[] wait, int type)
    {
        // tp takes the type parameter, not the type field.
        tp = type;        
        itemMay1.GetComponent<ItemMayScript>().setId(id, type);
        itemMay3.GetComponent<ItemMay1Script>().setId(wait[1], type);
        itemMay4.GetComponent<ItemMay1Script>().setId(wait[2], type);
        itemMay2.GetComponent<ItemMay1Script>().setId(wait[0], type);
        // -2 marks a locked waiting cell, and only the first one gets setNotOpen; e.g. wait {5,
        // -2, -2} locks itemMay3 while itemMay4 only receives setId(-2).
        if (wait[0] == -2)
        {
            itemMay2.GetComponent<ItemMay1Script>().setNotOpen(objMayMoc, type);
        }
        else if (wait[1] == -2)
        {
            itemMay3.GetComponent<ItemMay1Script>().setNotOpen(objMayMoc, type);
        }
        else if (wait[2] == -2)
        {
            itemMay4.GetComponent<ItemMay1Script>().setNotOpen(objMayMoc, type);
        }
    }
    //Thức ăn
    public void SXThucAn()
    {
        boardMay.SetActive(true);
        btnSelect.SetActive(true);
        muiten.SetActive(true);
        pos = 0;
        itemSx2.SetActive(true);
        item1.setValueThucAn(0); item2.setValueThucAn(1); item3.setValueThucAn(2);
    }
    public void SXThucAn1()
    {
        boardMay.SetActive(true);
        btnSelect.SetActive(true);
        muiten.SetActive(true);
        pos = 1;
        item1.setValueThucAn(3); item2.setValueThucAn(4); item3.setValueThucAn(5);
    }
}
