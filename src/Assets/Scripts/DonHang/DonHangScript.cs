/*
 * Drives one order card with up to six requested item slots and a coin and star reward, saved in
 * PlayerPrefs under "DH" plus ID. Start resets the slots and loads any saved order. setDisplay
 * rolls a new order through setValue only while isChuyen is set, then shows the rewards and the
 * ready mark. setValue runs RandomType, then RandomValue1 for each slot, then the CheckValue
 * chain, which removes repeated items and adds up the coin. setList and OnClick highlight the card
 * and push its slots to the order list. setChuyen pays the reward and takes the items out of
 * stock.
 */
using UnityEngine;

public class DonHangScript : MonoBehaviour
{
	public GameObject Coin;
	public GameObject Star;
	public GameObject Check;
	public bool isEnough;
	[HideInInspector]
	public int coin, star;
	/// <summary>
	/// Static, so every card shares it: it holds the highlighted card, which is scaled back to 1
	/// when another card is chosen.
	/// </summary>
	public static GameObject ObjTrc;
	public int ID;
	public bool isChuyen = true;
	[HideInInspector]
	public int[] value1 = new int[]{-1,-1,-1};
	[HideInInspector]
	public int[] value2 = new int[]{-1,-1,-1};
	[HideInInspector]
	public int[] value3 = new int[]{-1,-1,-1};
	[HideInInspector]
	public int[] value4 = new int[]{-1,-1,-1};
	[HideInInspector]
	public int[] value5 = new int[]{-1,-1,-1};
	[HideInInspector]
	public int[] value6 = new int[]{-1,-1,-1};
	/// <summary>
	/// Category chosen by RandomType for each of the six slots, or -1 where the slot is unused.
	/// </summary>
	[HideInInspector]
	public int[] type = new int[]{-1,-1,-1,-1,-1,-1};
	string key = "DH";
	void Start ()
	{
		// The key is built here, so SetData or SaveData called before Start reads or writes the
		// plain "DH" key.
		key += ID + string.Empty;
		value1 = new int[]{-1,-1,-1};
		value2 = new int[]{-1,-1,-1};
		value3 = new int[]{-1,-1,-1};
		value4 = new int[]{-1,-1,-1};
		value5 = new int[]{-1,-1,-1};
		value6 = new int[]{-1,-1,-1};
		type = new int[]{-1,-1,-1,-1,-1,-1};
		coin = 0;
		// Clears the selection that all cards share.
		ObjTrc = null;
		SetData ();
	}

	public void SetData ()
	{
		string data = PlayerPrefs.GetString (key);
		// The stored form is "coin#star#c:i:n#c:i:n#…", with six triples in slot order. An entry
		// that is missing or not a number makes int.Parse or the indexing throw.
		if (data != null && data != string.Empty) {
			string[] tmp = data.Split ('#');
			coin = int.Parse (tmp [0]);
			star = int.Parse (tmp [1]);
			string[] tmp1 = tmp [2].Split (':');
			for (int i = 0; i < 3; i++) {
				value1 [i] = int.Parse (tmp1 [i]);
			}
			tmp1 = tmp [3].Split (':');
			for (int i = 0; i < 3; i++) {
				value2 [i] = int.Parse (tmp1 [i]);
			}
			tmp1 = tmp [4].Split (':');
			for (int i = 0; i < 3; i++) {
				value3 [i] = int.Parse (tmp1 [i]);
			}
			tmp1 = tmp [5].Split (':');
			for (int i = 0; i < 3; i++) {
				value4 [i] = int.Parse (tmp1 [i]);
			}
			tmp1 = tmp [6].Split (':');
			for (int i = 0; i < 3; i++) {
				value5 [i] = int.Parse (tmp1 [i]);
			}
			tmp1 = tmp [7].Split (':');
			for (int i = 0; i < 3; i++) {
				value6 [i] = int.Parse (tmp1 [i]);
			}
			// The saved order counts as already rolled, so setDisplay shows it rather than making
			// a new one.
			isChuyen = false;
		}
	}

	public void SaveData ()
	{
		// Saves only once an order exists; setValue always fills value1, because RandomType always
		// sets type[0] when asked for at least one slot.
		if (value1 [0] != -1) {
			string data = string.Empty;
			data += coin + "#" + star + "#";
			for (int i = 0; i < 3; i++) {
				data += value1 [i] + ":";
			}
			// Drops the trailing ':' before adding the '#' separator, so that SetData's Split sees
			// exactly three numbers per group.
			data = data.Substring (0, data.Length - 1) + "#";
			for (int i = 0; i < 3; i++) {
				data += value2 [i] + ":";
			}
			data = data.Substring (0, data.Length - 1) + "#";
			for (int i = 0; i < 3; i++) {
				data += value3 [i] + ":";
			}
			data = data.Substring (0, data.Length - 1) + "#";
			for (int i = 0; i < 3; i++) {
				data += value4 [i] + ":";
			}
			data = data.Substring (0, data.Length - 1) + "#";
			for (int i = 0; i < 3; i++) {
				data += value5 [i] + ":";
			}
			data = data.Substring (0, data.Length - 1) + "#";
			for (int i = 0; i < 3; i++) {
				data += value6 [i] + ":";
			}
			data = data.Substring (0, data.Length - 1);
			PlayerPrefs.SetString (key, data);
		}
	}

	// Update is called once per frame
	void Update ()
	{
	
	}

	public void setDisplay ()
	{
		// Random.Range with ints excludes its maximum, so level 10 or below gives one or two
		// slots, and higher levels give one to six.
		if (isChuyen) {
			if (MainCameraScript.Instance.LEVEL <= 10) {
				setValue (Random.Range (1, 3));
			} else {
				setValue (Random.Range (1, 7));
			}
			isChuyen = false;
		}
		Coin.GetComponent<UILabel> ().text = coin.ToString ();
		Star.GetComponent<UILabel> ().text = star.ToString ();
		checkEnough ();
	}

	public void setList ()
	{
		BoardOrderScript.mBoard.ID = ID;
		transform.localScale = new Vector3 (1.2f, 1.2f, 1f);
		ListItemOrderScript.mList.setValue (value1, value2, value3, value4, value5, value6);
		if (ObjTrc == null) {
			ObjTrc = this.gameObject;
		} else {
			ObjTrc.transform.localScale = new Vector3 (1f, 1f, 1f);
			ObjTrc = this.gameObject;
		}
	}

	public void checkEnough ()
	{
		// The ready mark and isEnough turn on only when all six slots pass check; the first slot
		// that falls short ends the method with both off.
		isEnough = false;
		Check.SetActive (false);
		if (!check (value1)) {
			Check.SetActive (false);
			isEnough = false;
			return;
		}
		if (!check (value2)) {
			Check.SetActive (false);
			isEnough = false;
			return;
		}
		if (!check (value3)) {
			Check.SetActive (false);
			isEnough = false;
			return;
		}
		if (!check (value4)) {
			Check.SetActive (false);
			isEnough = false;
			return;
		}
		if (!check (value5)) {
			Check.SetActive (false);
			isEnough = false;
			return;
		}
		if (!check (value6)) {
			Check.SetActive (false);
			isEnough = false;
			return;
		}
		isEnough = true;
		Check.SetActive (true);

	}

	bool check (int[] v)
	{
		// An empty slot always passes. For example, {1,2,5} passes when SPGiaSucs[2] is at least
		// 5. A category with no case here, such as 3, returns false.
		if (v [0] == -1) {
			return true;
		}
		switch (v [0]) {
			case 0:
				return KhoScript.mKho.ThuHoachs [v [1]] >= v [2];
			case 1:
				return KhoScript.mKho.SPGiaSucs [v [1]] >= v [2];
			case 2:
				return KhoScript.mKho.CayLauNams [v [1]] >= v [2];
			case 4:
				return KhoScript.mKho.BanhMis [v [1]] >= v [2];
			case 5:
				return KhoScript.mKho.Bos [v [1]] >= v [2];
			case 6:
				return KhoScript.mKho.Duongs [v [1]] >= v [2];
			case 7:
				return KhoScript.mKho.BanhNgots [v [1]] >= v [2];
			case 8:
				return KhoScript.mKho.BapRangs [v [1]] >= v [2];
			case 9:
				return KhoScript.mKho.AoLens [v [1]] >= v [2];
		}
		return false;
	}

	void Sub (int[] v)
	{
		// Subtracts the slot's amount from its stock array. Categories 0 and 2 also lower SLK1,
		// and 1, 4, 5, 6, 8 and 9 lower SLK2. setChuyen calls this only after checkEnough has
		// passed.
		if (v [0] == -1) {
			return;
		}
		switch (v [0]) {
			case 0:
				KhoScript.mKho.ThuHoachs [v [1]] -= v [2];
				MainCameraScript.Instance.SLK1 -= v [2];
				break;
			case 1:
				KhoScript.mKho.SPGiaSucs [v [1]] -= v [2];
				MainCameraScript.Instance.SLK2 -= v [2];
				break;
			case 2:
				KhoScript.mKho.CayLauNams [v [1]] -= v [2];
				MainCameraScript.Instance.SLK1 -= v [2];
				break;
			case 4:
				KhoScript.mKho.BanhMis [v [1]] -= v [2];
				MainCameraScript.Instance.SLK2 -= v [2];
				break;
			case 5:
				KhoScript.mKho.Bos [v [1]] -= v [2];
				MainCameraScript.Instance.SLK2 -= v [2];
				break;
			case 6:
				KhoScript.mKho.Duongs [v [1]] -= v [2];
				MainCameraScript.Instance.SLK2 -= v [2];
				break;
			case 7:
				KhoScript.mKho.BanhNgots [v [1]] -= v [2];
				break;
			case 8:
				KhoScript.mKho.BapRangs [v [1]] -= v [2];
				MainCameraScript.Instance.SLK2 -= v [2];
				break;
			case 9:
				KhoScript.mKho.AoLens [v [1]] -= v [2];
				MainCameraScript.Instance.SLK2 -= v [2];
				break;
		}
		
	}

	public int[] RandomValue1 (int t)
	{
		// -1 gives an empty slot. For categories below 3 the item index is 0..DonHang[t], where +1
		// offsets the exclusive maximum: DonHang[0]=4 allows 0 to 4. Other categories use index
		// 0..2, or 0..1 for category 8. Amounts are always 1 to 9.
		int[] vl = new int[]{-1,-1,-1};
		if (t != -1) {
			if (t < 3) {
				vl [0] = t;
				vl [1] = Random.Range (0, ImageItemShopScript.mItem.DonHang [t] + 1);
				vl [2] = Random.Range (1, 10);
			} else {
				vl [0] = t;
				if (vl [0] != 8) {
					vl [1] = Random.Range (0, 3);
				} else {
					vl [1] = Random.Range (0, 2);
				}
				vl [2] = Random.Range (1, 10);
			}
		}
		return vl;
	}

	public void setValue (int sl)
	{
		value1 = new int[]{-1,-1,-1};
		value2 = new int[]{-1,-1,-1};
		value3 = new int[]{-1,-1,-1};
		value4 = new int[]{-1,-1,-1};
		value5 = new int[]{-1,-1,-1};
		value6 = new int[]{-1,-1,-1};
		type = new int[]{-1,-1,-1,-1,-1,-1};
		coin = 0;
		star = 0;
		// type must be filled before RandomValue1 reads it, and CheckValue must run last, because
		// it prices and removes duplicates from the final slots.
		RandomType (sl);
		value1 = RandomValue1 (type [0]);
		value2 = RandomValue1 (type [1]);
		value3 = RandomValue1 (type [2]);
		value4 = RandomValue1 (type [3]);
		value5 = RandomValue1 (type [4]);
		value6 = RandomValue1 (type [5]);
		CheckValue ();
	}

	void CheckValue ()
	{

		// Adds value1's coin, then drops every later slot with the same category and item. It
		// checks from slot 6 backwards, so any slot shifted forward has already been compared. For
		// example, A,B,A,C becomes A,B,C with slot 4 empty.
		coin += ThuHoachScript.ListThuHoach.getCoin (value1 [0], value1 [1], value1 [2]);

		if (value6 [0] != -1 && value1 [0] == value6 [0] && value1 [1] == value6 [1]) {
			value6 = new int[]{ -1, -1, -1 };
		}
		if (value5 [0] != -1 && value1 [0] == value5 [0] && value1 [1] == value5 [1]) {
			value5 = value6;
			value6 = new int[]{ -1, -1, -1 };
		}
		if (value4 [0] != -1 && value1 [0] == value4 [0] && value1 [1] == value4 [1]) {
			value4 = value5;
			value5 = value6;
			value6 = new int[]{ -1, -1, -1 };
		}
		if (value3 [0] != -1 && value1 [0] == value3 [0] && value1 [1] == value3 [1]) {
			value3 = value4;
			value4 = value5;
			value5 = value6;
			value6 = new int[]{ -1, -1, -1 };
		}
		// RandomType fills slots from the front without gaps, so an empty value2 means nothing
		// follows and the chain stops.
		if (value2 [0] != -1) {
			if (value1 [0] == value2 [0] && value1 [1] == value2 [1]) {
				value2 = value3;
				value3 = value4;
				value4 = value5;
				value5 = value6;
				value6 = new int[]{ -1, -1, -1 };
			}
			CheckValue3 ();
		}
		// The int Random.Range excludes coin, so a coin of 40 gives a star of 20 to 39.
		star = Random.Range (coin / 2, coin);
	}

	void CheckValue3 ()
	{
		// Adds value2's coin and drops later copies of value2. It then drops value3 if it repeats
		// value1 or value2 before moving to the next stage.
		if (value2 [0] != -1) {
			coin += ThuHoachScript.ListThuHoach.getCoin (value2 [0], value2 [1], value2 [2]);
			
			if (value6 [0] != -1 && value2 [0] == value6 [0] && value2 [1] == value6 [1]) {
				value6 = new int[]{ -1, -1, -1 };
			}
			if (value5 [0] != -1 && value2 [0] == value5 [0] && value2 [1] == value5 [1]) {
				value5 = value6;
				value6 = new int[]{ -1, -1, -1 };
			}
			if (value4 [0] != -1 && value2 [0] == value4 [0] && value2 [1] == value4 [1]) {
				value4 = value5;
				value5 = value6;
				value6 = new int[]{ -1, -1, -1 };
			}
			if (value3 [0] != -1) {
				if (value3 [0] == value2 [0] && value3 [1] == value2 [1] || value3 [0] == value1 [0] && value3 [1] == value1 [1]) {
					value3 = value4;
					value4 = value5;
					value5 = value6;
					value6 = new int[]{ -1, -1, -1 };
				}
				CheckValue4 ();
			}
		}
	}

	void CheckValue4 ()
	{

		// Same step for value3: prices it, removes its later copies and checks value4 against
		// every earlier slot.
		if (value3 [0] != -1) {
			coin += ThuHoachScript.ListThuHoach.getCoin (value3 [0], value3 [1], value3 [2]);
			
			if (value6 [0] != -1 && value3 [0] == value6 [0] && value3 [1] == value6 [1]) {
				value6 = new int[]{ -1, -1, -1 };
			}
			if (value5 [0] != -1 && value3 [0] == value5 [0] && value3 [1] == value5 [1]) {
				value5 = value6;
				value6 = new int[]{ -1, -1, -1 };
			}
			if (value4 [0] != -1) {
				if (value3 [0] == value4 [0] && value3 [1] == value4 [1] || value4 [0] == value2 [0] && value4 [1] == value2 [1] || value4 [0] == value1 [0] && value4 [1] == value1 [1]) {
					value4 = value5;
					value5 = value6;
					value6 = new int[]{ -1, -1, -1 };
				}
				CheckValue5 ();
			}
		}
	}

	void CheckValue5 ()
	{
		// Same step for value4, comparing value5 with all four earlier slots.
		if (value4 [0] != -1) {
				coin += ThuHoachScript.ListThuHoach.getCoin (value4 [0], value4 [1], value4 [2]);
			
				if (value6 [0] != -1 && value4 [0] == value6 [0] && value4 [1] == value6 [1]) {
					value6 = new int[]{ -1, -1, -1 };
				}
				if (value5 [0] != -1) {
					if (value5 [0] == value4 [0] && value5 [1] == value4 [1] || value3 [0] == value5 [0] && value3 [1] == value5 [1] || value5 [0] == value2 [0] && value5 [1] == value2 [1] || value5 [0] == value1 [0] && value5 [1] == value1 [1]) {
						value5 = value6;
						value6 = new int[]{ -1, -1, -1 };
					}
					CheckValue6 ();
				}
		}
	}

	void CheckValue6 ()
	{
		if (value5 [0] != -1) {
			coin += ThuHoachScript.ListThuHoach.getCoin (value5 [0], value5 [1], value5 [2]);
			
			// Last stage: value6 is dropped if it repeats any earlier slot, and otherwise its coin
			// is added.
			if (value5 [0] == value6 [0] && value5 [1] == value6 [1] || value6 [0] == value4 [0] && value6 [1] == value4 [1] || value3 [0] == value6 [0] && value3 [1] == value6 [1] || value6 [0] == value2 [0] && value6 [1] == value2 [1] || value6 [0] == value1 [0] && value6 [1] == value1 [1]) {
				value6 = new int[]{ -1, -1, -1 };
			} else {
				coin += ThuHoachScript.ListThuHoach.getCoin (value6 [0], value6 [1], value6 [2]);
			}
		}
	}

	public void RandomType (int t)
	{
		type = new int[]{-1,-1,-1,-1,-1,-1};
		for (int i = 0; i < t; i++) {
			// Casting a float from 0 to 3.9 down to int gives 0 to 3. Category 3 is never stored,
			// because k==3 maps to categories 4 to DonHang[3]+3.
			int k = (int)Random.Range (0f, 3.9f);
			if (k == 3) {
				// Draws only while unlocked categories outnumber the slots already above 3, which
				// lets the distinct-value loop below finish. For example, with DonHang[3]=2 the
				// first draw picks 4 or 5, the second takes the other, and the third falls back to
				// 0.
				if (ImageItemShopScript.mItem.DonHang [k] > System.Array.FindAll (type, x => x > 3).Length) {
					int j = Random.Range (1, ImageItemShopScript.mItem.DonHang [k] + 1) + 3;
					while (CheckContain (j, type)) {
						j = Random.Range (1, ImageItemShopScript.mItem.DonHang [k] + 1) + 3;
					}
					type [i] = j;
				} else {
					type [i] = 0;
				}
			} else {
				// Categories 0 to 2 may repeat across slots; CheckValue later merges slots only
				// when they share the same item.
				if (ImageItemShopScript.mItem.DonHang [k] >= 0) {
					type [i] = k;
				} else {
					type [i] = 0;
				}
			}
		}
	}

	public bool CheckContain (int t, int[] arr)
	{
		for (int i = 0; i < arr.Length; i++) {
			if (arr [i] == t) {
				return true;
			}
		}
		return false;
	}

	public void setChuyen ()
	{
		// Pays the reward and restarts the trucks first, then deducts all six slots from stock.
		if (isEnough) {
			XeVeScript.mXeVe.setCoin (coin, star);
			XeDiScript.mXeDi.setIn ();
			XeScript.mXe.gameObject.SetActive (false);
			// Makes the next setDisplay roll a new order.
			isChuyen = true;
			Sub (value1);
			Sub (value2);
			Sub (value3);
			Sub (value4);
			Sub (value5);
			Sub (value6);
		} else {
			ThongBaoScript.mThongBao.setRun ("You don't have enough resource!");
		}
	}

	void OnClick ()
	{
		// Shrinks the previous card before enlarging this one, so a repeated click on the same
		// card leaves it enlarged.
		if (ObjTrc == null) {
			ObjTrc = this.gameObject;
		} else {
			ObjTrc.transform.localScale = new Vector3 (1f, 1f, 1f);
			ObjTrc = this.gameObject;
		}
		BoardOrderScript.mBoard.ID = ID;
		transform.localScale = new Vector3 (1.2f, 1.2f, 1f);
		ListItemOrderScript.mList.setValue (value1, value2, value3, value4, value5, value6);
	}
}
