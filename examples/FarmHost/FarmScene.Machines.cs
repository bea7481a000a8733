// The production machines: their prefabs and list managers.
using UnityEngine;

public static partial class FarmScene
{
	static void BuildMachines()
	{
		// In the shop's order (ImageItemShopScript.NameMayMoc, PriceMayMoc, FastFinishScript/MoRongScript type).
		MachinePrefabs = new GameObject[7];
		GameObject[] it;
		GameObject bottom;

		var mill = Machine("Mill", "maytronTA", 6, out it, out bottom);
		var ta = Add<MayTronTAScript>(mill);
		ta.image = Image(mill);
		ta.item1 = it[0]; ta.item2 = it[1]; ta.item3 = it[2]; ta.item4 = it[3]; ta.item5 = it[4]; ta.item6 = it[5];
		ta.Sub = SubPrefab; ta.Bottom = bottom; ta.isAdd = true;
		MachinePrefabs[0] = Prefab(mill);

		var bakery = Machine("Bakery", "lobanhmi", 3, out it, out bottom);
		var bm = Add<MaySXBanhMyScript>(bakery);
		bm.image = Image(bakery);
		bm.ongkhoi = Anim(Spr("BakerySmoke", bakery.transform, 0.5f, 0.9f)).gameObject;
		bm.item1 = it[0]; bm.item2 = it[1]; bm.item3 = it[2];
		bm.Sub = SubPrefab; bm.Bottom = bottom; bm.isAdd = true;
		MachinePrefabs[1] = Prefab(bakery);

		var dairy = Machine("DairyFarm", "maylambo", 3, out it, out bottom);
		var bo = Add<MaySXBoScript>(dairy);
		bo.image = Image(dairy);
		bo.item1 = it[0]; bo.item2 = it[1]; bo.item3 = it[2];
		bo.Sub = SubPrefab; bo.Bottom = bottom; bo.isAdd = true;
		MachinePrefabs[2] = Prefab(dairy);

		// MaySXDuong and MaySXBanhNgotScript take their animator from their own object.
		var candy = Machine("CandyProcessor", "maylamduong", 3, out it, out bottom);
		Anim(candy);
		var du = Add<MaySXDuong>(candy);
		du.item1 = it[0]; du.item2 = it[1]; du.item3 = it[2];
		du.Sub = SubPrefab; du.Bottom = bottom; du.isAdd = true;
		MachinePrefabs[3] = Prefab(candy);

		var pie = Machine("PieOven", "lonuongbanh", 3, out it, out bottom);
		Anim(pie);
		var bn = Add<MaySXBanhNgotScript>(pie);
		bn.item1 = it[0]; bn.item2 = it[1]; bn.item3 = it[2];
		bn.Sub = SubPrefab; bn.Bottom = bottom; bn.isAdd = true;
		MachinePrefabs[4] = Prefab(pie);

		var popcorn = Machine("PopcornMachine", "xebaprang", 2, out it, out bottom);
		var br = Add<MaySXBapRangScript>(popcorn);
		br.image = Image(popcorn);
		br.item1 = it[0]; br.item2 = it[1];
		br.Sub = SubPrefab; br.Bottom = bottom; br.isAdd = true;
		MachinePrefabs[5] = Prefab(popcorn);

		var loom = Machine("Loom", "maydet", 3, out it, out bottom);
		var al = Add<MaySXAoLenScript>(loom);
		al.image = Image(loom);
		al.item1 = it[0]; al.item2 = it[1]; al.item3 = it[2];
		al.Sub = SubPrefab; al.Bottom = bottom; al.isAdd = true;
		MachinePrefabs[6] = Prefab(loom);

		// The list managers: each loads its machines from PlayerPrefs in Start and saves them for MainCameraScript.SaveData.
		Add<ListMayThucAn>(Obj("ListMayThucAn")).prefMay = MachinePrefabs[0];
		Add<ListBanhMyScript>(Obj("ListBanhMy")).prefMay = MachinePrefabs[1];
		Add<ListMayBo>(Obj("ListMayBo")).prefMay = MachinePrefabs[2];
		Add<ListMayDuong>(Obj("ListMayDuong")).prefMay = MachinePrefabs[3];
		Add<ListBanhNgotScript>(Obj("ListBanhNgot")).prefMay = MachinePrefabs[4];
		Add<ListMayBapRang>(Obj("ListMayBapRang")).prefMay = MachinePrefabs[5];
		Add<ListMayAoLenScript>(Obj("ListMayAoLen")).prefMay = MachinePrefabs[6];
	}

	// A machine: its sprite and box, tagged as VatPhamScript compares (clicked; a product icon dropped on it),
	// the ready-product icons above it (hidden), and below it the "bottom" strip with ChuongScript, pressed and
	// dragged to place a bought machine and touching other bottoms and soils (isVaCham).
	static GameObject Machine(string name, string tag, int items, out GameObject[] item, out GameObject bottom)
	{
		var go = Tagged(Box(Spr(name), 1.6f, 1.6f), tag);
		item = new GameObject[items];
		for (int i = 0; i < items; i++)
		{
			item[i] = Spr(name + "Item" + (i + 1), go.transform, -0.75f + 0.3f * i, 1.1f);
			item[i].SetActive(false);
		}
		bottom = Tagged(Box(Obj(name + "Bottom", go.transform, 0, -1f), 1.6f, 0.4f), "bottom");
		Add<ChuongScript>(bottom);
		return go;
	}

	// The machine's picture, whose animator runs while it produces ("isRun").
	static GameObject Image(GameObject machine)
	{
		return Anim(Spr(machine.name + "Image", machine.transform)).gameObject;
	}
}
