// The farm's world: soils and crops, coops and animals, fruit trees, decorations, obstacles, the chest, the dog.
using System.Collections.Generic;
using UnityEngine;

public static partial class FarmScene
{
	static readonly string[] coopNames = { "ChickenCoop", "Cowshed", "Pigsty", "RabbitHutch", "SheepShed", "GoatPen", "DogHouse" };
	static readonly string[] animalNames = { "Chicken", "Cow", "Pig", "Rabbit", "Sheep", "Goat" };
	static readonly string[] treeNames = { "AppleTree", "RaspberryTree", "BlackberryTree", "CocoaTree", "CoffeeTree", "GrapeTree", "DragonTree" };

	static void BuildWorld()
	{
		BuildSoils();
		BuildCoops();
		BuildTrees();
		BuildDecorations();
		BuildObstacles();
		BuildChest();
		BuildAmbient();
	}

	// A soil: the clicked and dragged object itself (ChuongScript on it), touching other soils and bottoms.
	static GameObject Soil(string name, float x, float y, bool isNew)
	{
		var go = Box(Tagged(Spr(name, null, x, y), "soil"), 1.2f, 0.8f);
		Add<DatScript>(go).Sub = SubPrefab;
		Add<ChuongScript>(go).isAddNew = isNew;
		return go;
	}

	static void BuildSoils()
	{
		var crops = new GameObject[14];
		for (int i = 0; i < 14; i++)
		{
			var c = Spr("Crop" + i);
			var cs = Add<CropScript>(c);
			cs.IdCrop = i;
			cs.TimeCrop = System.Math.Min(20 + 10 * i, 120);
			cs.SpritesCrop = Blanks("crop" + i + "stage", 5);
			crops[i] = Prefab(c);
		}
		Add<ListCropScript>(Obj("ListCrop")).Crops = crops;

		CotePrefabs = new GameObject[8];
		CotePrefabs[0] = Prefab(Soil("Soil", 0, 0, true));
		var list = Add<ListSoilScript>(Obj("ListSoil"));
		list.prefMay = CotePrefabs[0];
		list.ListSoilBg = new List<GameObject>();
		for (int i = 0; i < 6; i++) list.ListSoilBg.Add(Soil("Soil" + (i + 1), -3.6f + 1.4f * (i % 3), 0.9f - 1.1f * (i / 3), false));
	}

	// An animal: clicked (AnimalScript.OnMouseDown), fed and harvested by the board's items (tag "animal").
	static GameObject Animal(string name, Transform parent, float x, float y, int id, float size)
	{
		var go = Box(Tagged(Spr(name, parent, x, y), "animal"), size, size);
		Anim(go);
		var a = Add<AnimalScript>(go);
		a.ID = id;
		a.isHungry = true;
		a.ThongBao = Obj(name + "Notice", go.transform, 0, 0.4f);
		var tb = Add<AnimalTBScript>(a.ThongBao);
		tb.ThucAn = Text("Hungry", a.ThongBao.transform, 0, 0).gameObject;
		tb.ThucAn.GetComponent<TextMesh>().text = "hungry";
		tb.SanPham = Text("Ready", a.ThongBao.transform, 0, 0).gameObject;
		tb.SanPham.GetComponent<TextMesh>().text = "product ready";
		return go;
	}

	// A coop: its "bottom" strip (ChuongScript, clicked and dragged) at the root, above it the "cote" pen box and the animals.
	static GameObject Coop(int id, float x, float y, bool isNew, int shown)
	{
		string name = coopNames[id];
		var go = Box(Tagged(Spr(name, null, x, y), "cote"), 2.4f, 0.7f, 0, 0.65f);
		var c = Add<AnimalCoteScript>(go);
		c.ID = id;
		c.NumAni = id == 0 || id == 3 ? 5 : 3;
		c.numHT = shown;
		c.isAdd = isNew;
		c.bg = go;
		c.Bottom = Box(Tagged(Obj(name + "Base", go.transform), "bottom"), 2.4f, 0.5f);
		Add<ChuongScript>(c.Bottom).isAddNew = isNew;
		if (id == 6) return go;
		var items = new GameObject[5];
		float step = c.NumAni == 5 ? 0.5f : 0.7f;
		for (int i = 0; i < c.NumAni; i++)
		{
			items[i] = Animal(animalNames[id] + (i + 1), go.transform, (i - (c.NumAni - 1) / 2f) * step, 0.75f, id, 0.45f);
			items[i].SetActive(i < shown);
		}
		c.item1 = items[0]; c.item2 = items[1]; c.item3 = items[2]; c.item4 = items[3]; c.item5 = items[4];
		return go;
	}

	static void BuildCoops()
	{
		for (int i = 0; i < 7; i++) CotePrefabs[i + 1] = Prefab(Coop(i, 0, 0, true, 0));
		AnimalPrefabs = new GameObject[6];
		for (int i = 0; i < 6; i++)
		{
			var a = Animal(animalNames[i], null, 0, 0, i, 0.6f);
			Add<ChuongScript>(a);
			AnimalPrefabs[i] = Prefab(a);
		}
		Add<ListAnimalCoteScript>(Obj("ListAnimalCote")).CoteBg = Coop(0, 2.2f, 1f, false, 2);
	}

	// A fruit tree or a decoration: the root is clicked and dragged, its "bottom" child below (ChuongScript) touches.
	static GameObject Base(GameObject go, float w, float h, float y)
	{
		var b = Box(Tagged(Obj(go.name + "Base", go.transform, 0, y), "bottom"), w, h);
		Add<ChuongScript>(b);
		return b;
	}

	static void BuildTrees()
	{
		TreePrefabs = new GameObject[7];
		for (int i = 0; i < 7; i++)
		{
			var go = Box(Tagged(Spr(treeNames[i]), "caylaunam"), 1f, 1f, 0, 0.3f);
			var t = Add<CayLauNamScript>(go);
			t.ID = i;
			t.time = 60 * (2 + i / 2);  // as ImageItemShopScript.TimeTreeStr: 2' 2' 3' 3' 4' 4' 5'
			t.numTH = 3;
			t.listSprite = Blanks(treeNames[i] + "Stage", 4);
			t.Bottom = Base(go, 1f, 0.5f, -0.5f);
			TreePrefabs[i] = Prefab(go);
		}
		Add<ListCayLNScript>(Obj("ListCayLN")).prefMay = TreePrefabs[0];
	}

	static void BuildDecorations()
	{
		DecorationPrefabs = new GameObject[28];
		for (int i = 0; i < 28; i++)
		{
			var go = Box(Tagged(Spr("Decoration" + i), "trangtri"), 1f, 0.8f, 0, 0.2f);
			var d = Add<ItemTrangTriScript>(go);
			d.ID = i;
			d.Bottom = Base(go, 1f, 0.4f, -0.45f);
			DecorationPrefabs[i] = Prefab(go);
		}
		Add<TrangTriScript>(Obj("TrangTri")).prefMay = DecorationPrefabs[0];
	}

	static T Obstacle<T>(string name, Transform list, float x, float y, float w, float h) where T : MonoBehaviour, new()
	{
		return Add<T>(Box(Tagged(Spr(name, list, x, y), "vatcan"), w, h));
	}

	// A tree's trunk: its felling clip ("isChat") ends by hiding the tree (ChatCayToScript.endThan).
	static GameObject Trunk(Component tree)
	{
		var t = Spr(tree.name + "Trunk", tree.transform);
		Anim(t, ("isChat", true, "endThan", 1f));
		Add<ChatCayToScript>(t);
		return t;
	}

	// The obstacles, children of their lists (saved as VATCAN and VATCAN1, one flag per child).
	static void BuildObstacles()
	{
		var list = Obj("VatCan").transform;
		Add<ListVatCanScript>(list.gameObject);
		Obstacle<DaScript>("Stone", list, -6.8f, -1f, 1f, 0.8f);
		Obstacle<DaNhoScript>("SmallStone", list, -5.2f, -2.6f, 0.6f, 0.5f);
		Obstacle<HoNuoc>("Pond", list, -3f, -3f, 1.8f, 1f);

		var list1 = Obj("VatCan1").transform;
		Add<ListVatCanScript1>(list1.gameObject);
		var big = Obstacle<CayToScript>("BigTree", list1, 3.8f, 3.2f, 1.2f, 1.6f);
		big.Than = Trunk(big);
		var saw = Obj("Saw");
		var blade = Spr("SawBlade", saw.transform);
		Anim(blade, ("isRun", true, "endCua", 1.5f));
		Add<ChatCayToScript>(blade);
		big.Cua = Prefab(saw);
		var small = Obstacle<CayNhoScript>("SmallTree", list1, 7.4f, 0.3f, 0.8f, 1f);
		small.Than = Trunk(small);
		var axe = Obj("Axe");
		Spr("AxeBlade", axe.transform);
		Anim(axe, ("isRun", true, "endRiu", 1f));
		Add<ChatCayToScript>(axe);
		small.Riu = Prefab(axe);
	}

	// The daily chest, at one of its 11 places (or off the map), and its 3-gem offer once 3 were opened today.
	static void BuildChest()
	{
		var chest = Box(Spr("Chest", null, -6.8f, 0.6f), 0.8f, 0.6f);
		var r = Add<RuongScript>(chest);
		r.sprite = Blank("ChestOpen");
		float[] px = { -6.8f, -7.4f, -5.2f, -1.2f, 1.4f, 4.4f, 5.6f, 0.4f, -2.2f, 0.6f, -5.8f };
		float[] py = { 0.6f, -2.6f, -0.8f, -1.6f, -1.6f, 0.6f, 1.2f, 3f, 2.6f, -3.8f, -4f };
		r.pos = new GameObject[11];
		for (int i = 0; i < 11; i++) r.pos[i] = Obj("ChestPos" + i, null, px[i], py[i]);

		var offer = Ui("ChestOffer", null, 400, 240, 400, 240);
		offer.transform.localPosition = new Vector3(400, 240, -4);
		Add<RuongRBScript>(offer);
		Anim(offer, ("mState", 2, "EndOut", 0.3f));
		Label("ChestOfferText", offer.transform, 0, 60, "Open the chest for 3 Gems?");
		var buy = Ui("ChestBuy", offer.transform, -80, -60, 120, 40);
		Add<UILabel>(buy).text = "3 Gems";
		Add<SubRuongScript>(buy).Ruong = chest;
		var close = Ui("ChestClose", offer.transform, 80, -60, 120, 40);
		Add<UILabel>(close).text = "Close";
		Add<CloseRuongScript>(close);
	}

	// The dog walking its waypoints; the rabbit hopping to and fro, its clip's events turning it (Invoke starts the clip).
	static void BuildAmbient()
	{
		float[] px = { -1.5f, 2.5f, 2.5f, -1.5f }, py = { -3.9f, -3.9f, -2.2f, -2.2f };
		var dog = Add<ChoScript>(Spr("Dog", null, px[0], py[0]));
		dog.Pos = new List<Transform>();
		for (int i = 0; i < 4; i++) dog.Pos.Add(Obj("DogPos" + i, null, px[i], py[i]).transform);

		var rabbit = Spr("Rabbit", null, 4.2f, -0.6f);
		var clip = Add<ClipStandIn>(rabbit);
		clip.hidden = rabbit.transform.localPosition;
		clip.shown = clip.hidden + new Vector3(1.2f, 0, 0);
		Anim(rabbit, ("thoState", 1, "ClipShow", 0.5f), ("thoState", 1, "RabbitPre", 3f),
			("thoState", 0, "ClipHide", 0.5f), ("thoState", 0, "RabbitNext", 3f));
		Add<RabbitScript>(rabbit).Invoke("RabbitNext", 1f);
	}
}
