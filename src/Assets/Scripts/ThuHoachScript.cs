/*
 * Holds the scene-wide sprite and price tables, reached through the static ListThuHoach, which is
 * set in Awake. Awake also assigns every price array and TimeAnimal, replacing any values set in
 * the Inspector. The sprite arrays come only from the Inspector.
 */
using UnityEngine;

public class ThuHoachScript : MonoBehaviour {

	public Sprite[] VatPhamSprites;
	public Sprite[] ThuHoachSprites;
	public Sprite[] DuongSprites;
	public Sprite[] BapRangSprites;
	public Sprite[] BanhMiSprites;
	public Sprite[] BoSprites;
	public Sprite[] ThucAnSprites;
	public Sprite[] BanhNgotSprites;
	public Sprite[] AoLenSprites;
	public Sprite[] SPGiaSucSprites;
	public Sprite[] CayLauNams;
	public Sprite[] ItemTH;

	public static ThuHoachScript ListThuHoach;

	public int[] PriceCote;
	public int[] PriceTrangTri;
	public int[] PriceMayMoc;
	public int[] PriceAnimal;
	public int[] RubiAnimal;
	public int[] PriceTree;
	public int[] PriceNongSan;
	public int[] PriceBanhMi;
	public int[] PriceDuong;
	public int[] PriceBapRang;
	public int[] PriceBo;
	public int[] PriceBanhNgot;
	public int[] PriceSPGiaSuc;
	public int[] PriceAoLen;
	public int[] PriceQua;

	public string[] sxTA = new string[]{""};

	public int[] TimeAnimal;

	void Awake(){
		ListThuHoach=this;
		PriceCote=new int[]{1,5,20,150,200,300,1000,1100};
		PriceTrangTri=new int[]{20,50,50,100,100,150,150,200,250,250,300,300,350,350,600,600,850,1000,1000,1000,1000,1000,1000,1000,1000,1000,1000,1000};
		PriceMayMoc=new int[]{1000,2000,2500,3125,4000,4200,5000};
		PriceAnimal=new int[]{140,600,500,650,800,2150};
		RubiAnimal=new int[]{2,3,4,5,7,9};
		PriceTree=new int[]{160,220,530,550,375,560,720};
		TimeAnimal=new int[]{20*60,3600,14400,18000,21600,25200};
		PriceNongSan=new int[]{1,2,3,4,5,6,7,8,9};
		PriceBanhMi= new int[]{5,15,35};
		PriceDuong= new int[]{15,20,25};
		PriceBapRang = new int[]{5,36};
		PriceBo = new int[]{15,25,38};
		PriceBanhNgot = new int[]{25,27,50};
		PriceSPGiaSuc = new int[]{5,9,13,17,21,25};
		PriceAoLen = new int[]{65,44,22};
		PriceQua = new int[]{11,12,13,14,15,16,17,18};
	}

	/// <summary>
	/// t picks the price table, and the result is sl times the unit price at id. For example, t 4,
	/// id 2 and sl 3 give 3 * 35 = 105. A t of 3 or outside 0 to 9 returns 0, and an id past the
	/// table's end throws.
	/// </summary>
	public int getCoin(int t,int id,int sl){
		switch (t) {
		case 0:
			return sl*PriceNongSan[id];
		case 1:
			return sl*PriceSPGiaSuc[id];
		case 2:
			return sl*PriceQua[id];
		case 4:
			return sl*PriceBanhMi[id];
		case 5:
			return sl*PriceBo[id];
		case 6:
			return sl*PriceDuong[id];
		case 7:
			return sl*PriceBanhNgot[id];
		case 8:
			return sl*PriceBapRang[id];
		case 9:
			return sl*PriceAoLen[id];
		default:
			return 0;
		}
	}
}
