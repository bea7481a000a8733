// The camera, the HUD and the boards: bar, notices, arrow, shop, warehouse, seed/machine board, settings, high scores.
using System.Collections.Generic;
using UnityEngine;

public static partial class FarmScene
{
	/// <summary>
	/// Set by BuildUi before it calls BuildShop, which hands both buttons to ShopScript; if
	/// BuildShop ran first, ShopScript.btnShop and btnMove would stay null.
	/// </summary>
	static GameObject btnShop, btnMove;

	/// <summary>
	/// Fills SubPrefab. BuildFarm runs this before BuildWorld, BuildMachines and BuildUi because
	/// soils, machines and every Tool copy SubPrefab into their Sub field when they are built.
	/// </summary>
	static void BuildCommonPrefabs()
	{
		var sub = Spr("Sub");
		Add<ClipStandIn>(sub).life = 1.5f;
		var s = Add<SubScript>(sub);
		s.item = Spr("item", sub.transform);
		s.text = Text("text", sub.transform, 0.4f, 0).gameObject;
		// Two extra rows sit half a unit apart under the first icon, at y -0.5 and -1. Each row
		// keeps its text 0.4 to the right of its icon, as the first row does.
		var line1 = Obj("line1", sub.transform, 0, -0.5f);
		s.item1 = Spr("item1", line1.transform);
		s.text1 = Text("text1", line1.transform, 0.4f, 0).gameObject;
		var line2 = Obj("line2", sub.transform, 0, -1f);
		s.item2 = Spr("item2", line2.transform);
		s.text2 = Text("text2", line2.transform, 0.4f, 0).gameObject;
		SubPrefab = Prefab(sub);
	}

	// A notice label that slides in and, as its clip ends, calls endRun; isRun false slides it out.
	static GameObject Notice<T>(string name, float y) where T : MonoBehaviour, new()
	{
		// Starts at x 1400, off the right of the 800-wide UI, at the height the caller gives.
		var go = Ui(name, null, 1400, y);
		Add<UILabel>(go);
		Add<T>(go);
		var clip = Add<ClipStandIn>(go);
		clip.shown = new Vector3(400, y, 0);
		// Read back from the transform that Ui just placed, so the hidden spot is the start spot.
		// For ThongBao (y 300) it slides between (1400, 300) and (400, 300, 0).
		clip.hidden = go.transform.localPosition;
		// Setting isRun true plays ClipShow at once and endRun two seconds later. Setting it false
		// plays only ClipHide.
		Anim(go, ("isRun", true, "ClipShow", 0f), ("isRun", true, "endRun", 2f), ("isRun", false, "ClipHide", 0f));
		return go;
	}

	// A board that its animator slides on screen (state 1) and off (state 2), ending with `endOut`.
	static GameObject Board(string name, string state, string endIn, string endOut, float w = 600, float h = 400)
	{
		var go = Ui(name, null, 1400, 240, w, h);
		// The z is set before clip.hidden reads the position, so the hidden and shown spots share
		// z -1 and the board slides in one plane in front of the background.
		go.transform.localPosition = new Vector3(1400, 240, -1);
		var clip = Add<ClipStandIn>(go);
		clip.shown = new Vector3(400, 240, -1);
		clip.hidden = go.transform.localPosition;
		// State 1 shows the board and state 2 hides it after 0.3 s. Each end event is added only
		// when its name is not null. For the shop, ShopState 1 calls EndBroadIn and 2 calls
		// EndBroadOut, both after 0.3 s; the warehouse passes null for endIn, so only EndKho
		// fires.
		var events = new List<(string, object, string, float)> { (state, 1, "ClipShow", 0f), (state, 2, "ClipHide", 0.3f) };
		if (endIn != null) events.Add((state, 1, endIn, 0.3f));
		if (endOut != null) events.Add((state, 2, endOut, 0.3f));
		Anim(go, events.ToArray());
		return go;
	}

	/// <summary>
	/// Returns the GameObject, not T, so callers that must wire the script fetch it with
	/// GetComponent&lt;T&gt; (as BtnSettings, Sound and Tab3 do).
	/// </summary>
	static GameObject Button<T>(string name, Transform parent, float x, float y, float w = 60, float h = 40) where T : MonoBehaviour, new()
	{
		var go = Ui(name, parent, x, y, w, h);
		Add<T>(go);
		return go;
	}

	// A world item of a board that is dragged: VatPhamScript with its count text.
	static GameObject Tool(string name, Transform parent, float x, float y, string strTag)
	{
		// Drawn at z -0.2, in front of its parent. The count text sits at its lower right, and
		// strTag is the tag string the tool carries ("thuhoach", "bantay", "gio", "vatpham",
		// "nuoc" or "thucan" in BuildBoards).
		var go = Box(Spr(name, parent, x, y, -0.2f), 0.6f, 0.6f);
		Text("count", go.transform, 0.3f, -0.3f);
		var v = Add<VatPhamScript>(go);
		v.strTag = strTag;
		v.Sub = SubPrefab;
		return go;
	}

	/// <summary>
	/// BuildFarm calls this after BuildWorld and BuildMachines: the shop wiring at the end reads
	/// the Length of all five prefab arrays, and any of them still null would throw there.
	/// </summary>
	static void BuildUi()
	{
		var bg = Ui("Background", null, 400, 240, 800, 480);
		// Pushed to z 10, behind every board (z -1 to -4).
		bg.transform.localPosition = new Vector3(400, 240, 10);
		var close = Add<CloseShopScript>(bg);
		// mCamera is filled later by BuildCamera, which finds this object by the name "Background"
		// under UIRoot; renaming it breaks that lookup.
		close.UIRoot = UIRoot.gameObject;

		var bar = Ui("Bar", null, 400, 460);
		var b = Add<barScript>(bar);
		// Coin, stars, gems and level run left to right, 150 apart across the top bar at y 460.
		b.lbCoin = Label("Coin", bar.transform, -300, 0);
		b.lbStar = Label("Star", bar.transform, -150, 0);
		b.lbRubi = Label("Gems", bar.transform, 0, 0);
		b.lbLevel = Label("Level", bar.transform, 150, 0);

		Notice<ThongBaoScript>("ThongBao", 300);
		Notice<ThongBaoSuccessScript>("ThongBaoSuccess", 280);
		Notice<LevelUpScript>("LevelUp", 320);

		var arrow = Spr("Arrow", null, -2, 1, -1);
		var a = Add<ArrowScript>(arrow);
		a.ListPos = new GameObject[9];
		// 3 over BtnShop (740, 40) and 4 over the open shop's Tab3 (300, 410), as the camera starts; 7 and 8 over the coop board's Feed and AnimalHand
		float[] px = { -2, -1.5f, 0, 7.08f, -2.08f, 0, 2.2f, 2f, 1 }, py = { 1, 1.3f, 0, -4.17f, 3.54f, 0.8f, 1.6f, 0.7f, 0.9f };
		// The positions are separate scene objects, not children of the arrow, so they stay where
		// they are when the arrow moves.
		for (int i = 0; i < 9; i++) a.ListPos[i] = Obj("ArrowPos" + i, null, px[i], py[i]);

		// Both buttons sit at the bottom right, 80 apart.
		btnShop = Button<BtnOpenShopScript>("BtnShop", null, 740, 40);
		btnMove = Button<btnSapXepScript>("BtnMove", null, 660, 40);
		// BuildShop must come after the two buttons above. BuildBoards uses Tool, which needs
		// SubPrefab from BuildCommonPrefabs.
		BuildSettings();
		BuildShop();
		BuildKho();
		BuildSubKC();
		BuildBoards();

		var ani = Obj("AnimationThuHoach");
		var th = Add<AnimationThuHoachScript>(ani);
		// Both notices share one spot, (400, 80), and differ only in their text.
		th.kho1 = Label("GranaryNotice", null, 400, 80, "Granary").gameObject;
		th.kho2 = Label("StorageNotice", null, 400, 80, "Storage").gameObject;
		// The three fly targets sit at y 4.5, near the top bar, in the bar's own order of coin (x
		// -6), star (x -2) and gems (x 0).
		th.endStar = Obj("EndStar", null, -2, 4.5f);
		th.endCoin = Obj("EndCoin", null, -6, 4.5f);
		th.endKC = Obj("EndGems", null, 0, 4.5f);
		var fly = Spr("Fly");
		var m = Add<MoveFollowCurve>(fly);
		m.image = Spr("image", fly.transform);
		m.textplus = Text("plus", fly.transform, 0.4f, 0).gameObject;
		m.sprites = Blanks("fly", 3);
		th.itemPrf = Prefab(fly);

		var timer = Obj("Timer", null, 0, 0, -2);
		Add<TimerScript>(timer).Text = Text("time", timer.transform, 0, 0.8f);
		Add<SaveGameOnPause>(Obj("SaveGameOnPause"));
		Add<QuangCaoClick>(Obj("QuangCao"));
		Add<CallWindowsPhone>(Obj("CallWindowsPhone"));

		var audio = Obj("FarmAudios");
		var fa = Add<FarmAudios>(audio);
		fa.bg1Sound = Add<AudioSource>(audio);
		fa.bg1Sound.clip = new AudioClip("background music");
		fa.bg1Sound.loop = true;
		fa.Clips = new List<AudioClip>();
		// Listed in the same order as coopNames, which ends with the dog house.
		foreach (string n in new[] { "chicken", "cow", "pig", "rabbit", "sheep", "goat", "dog" }) fa.Clips.Add(new AudioClip(n));

		var thuHoach = Obj("ThuHoach");
		var d = Add<ThuHoachScript>(thuHoach);
		// The sprite counts follow the counts built elsewhere: 14 crops as in BuildSoils; 6 feeds
		// for the mill; 2 popcorn; 3 for each other machine's items; 6 animal products for the 6
		// animals.
		d.VatPhamSprites = Blanks("tool", 11);
		d.ThuHoachSprites = Blanks("crop", 14);
		d.DuongSprites = Blanks("sugar", 3);
		d.BapRangSprites = Blanks("popcorn", 2);
		d.BanhMiSprites = Blanks("bread", 3);
		d.BoSprites = Blanks("dairy", 3);
		d.ThucAnSprites = Blanks("feed", 6);
		d.BanhNgotSprites = Blanks("pie", 3);
		d.AoLenSprites = Blanks("wool", 3);
		d.SPGiaSucSprites = Blanks("animalproduct", 6);
		d.CayLauNams = Blanks("fruit", 9);
		d.ItemTH = Blanks("itemth", 14);

		var items = Obj("ImageItemShop");
		var it = Add<ImageItemShopScript>(items);
		it.ObjectsCote = CotePrefabs;
		it.ObjectsItemAni = AnimalPrefabs;
		it.ObjectsItemTree = TreePrefabs;
		it.ObjectsItemTrangTri = DecorationPrefabs;
		it.ObjectsItemMayMoc = MachinePrefabs;
		// Each sprite array takes its length from the matching prefab array, so the two stay the
		// same size when prefabs are added.
		it.SpritesCote = Blanks("shopcote", CotePrefabs.Length);
		it.SpritesAni = Blanks("shopanimal", AnimalPrefabs.Length);
		it.SpritesTree = Blanks("shoptree", TreePrefabs.Length);
		it.SpritesTrangTri = Blanks("shopdecoration", DecorationPrefabs.Length);
		it.SpritesMayMoc = Blanks("shopmachine", MachinePrefabs.Length);
		// Lines up by index with TreePrefabs, whose CayLauNamScript.time is 60 * (2 + i / 2). For
		// example, tree 5 gets 240 s, shown as "4'".
		it.TimeTreeStr = new[] { "2'", "2'", "3'", "3'", "4'", "4'", "5'" };
	}

	static void BuildSettings()
	{
		var cd = Button<btnCaiDatScript>("BtnSettings", null, 40, 40);
		var panel = Ui("Settings", null, 120, 200);
		// The settings panel is handed to the button script, which is fetched from the object
		// Button returned.
		cd.GetComponent<btnCaiDatScript>().CaiDat = panel;
		var sound = Button<SoundScript>("Sound", panel.transform, 0, 120);
		sound.AddComponent<UI2DSprite>().sprite2D = Blank("sound on");
		sound.GetComponent<SoundScript>().On = Blank("sound on");
		sound.GetComponent<SoundScript>().Off = Blank("sound off");
		Button<ButtonMusicScript>("FanPage", panel.transform, 0, 60);
		Button<ShareGameScript>("Share", panel.transform, 0, 0);
		// Kept so that the high-score board can receive it as BtHigh.
		var high = Button<btnHighScoreScript>("HighScore", panel.transform, 0, -60);

		// Its only end event is EndOut, after state 2.
		var board = Board("HighScores", "mState", null, "EndOut");
		var dc = Add<DiemCaoScripts>(board);
		dc.Grid = Ui("Grid", board.transform, -150, 120);
		var grid = Add<UIGrid>(dc.Grid);
		grid.vertical = true;
		grid.cellHeight = 30;
		// Rows stack downward 30 apart, ten to a column.
		grid.maxPerLine = 10;
		dc.BtBack = Ui("Back", board.transform, 250, 170, 60, 40);
		dc.BtHigh = high;
		dc.LbThongBao = Label("Message", board.transform, 0, 0);
		var row = Ui("Row", null, 0, 0);
		var r = Add<ItemDiemCaoScripts>(row);
		r.Ten = Label("Name", row.transform, 0, 0);
		r.Diem = Label("Score", row.transform, 250, 0);
		// The row prefab holds the name at x 0 and the score 250 to its right.
		dc.ItemDiemCao = Prefab(row);

		var name = Ui("NameBoard", null, 400, 240, 400, 200);
		// Has no slide clip: it stays centred at z -2, in front of the boards.
		name.transform.localPosition = new Vector3(400, 240, -2);
		var gn = Add<GetNameScript>(name);
		Label("Title", name.transform, 0, 60, "Your name");
		gn.InputName = Ui("Input", name.transform, 0, 20).AddComponent<UIInput>();
		gn.BtOk = Ui("Ok", name.transform, 0, -60, 80, 40);
	}

	static void BuildShop()
	{
		// At 700 wide, this board is wider than the 600 default.
		var shop = Board("Shop", "ShopState", "EndBroadIn", "EndBroadOut", 700, 400);
		var s = Add<ShopScript>(shop);
		s.btnShop = btnShop;
		s.btnMove = btnMove;
		s.ScrollBar = Add<UIScrollBar>(Ui("ScrollBar", shop.transform, 0, -180));
		var t = shop.transform;
		var arr = Ui("ArrShop", t, -100, 200);
		Add<ArrShopScript>(arr);
		Button<Shop1Script>("Tab1", t, -300, 170);
		Button<Shop2Script>("Tab2", t, -200, 170);
		// Tab3 gets ArrShop, created just above it at x -100.
		Button<Shop3Script>("Tab3", t, -100, 170).GetComponent<Shop3Script>().arr = arr;
		Button<Shop4Script>("Tab4", t, 0, 170);
		Button<Shop5Script>("Tab5", t, 100, 170);
		var x = Ui("Close", t, 320, 170, 40, 40);
		Add<BtnCloseScript>(x);
		// Each TabNOn marker shares its tab's x and sits 20 above it.
		s.item11 = Ui("Tab1On", t, -300, 190); s.item21 = Ui("Tab2On", t, -200, 190); s.item31 = Ui("Tab3On", t, -100, 190);
		s.item41 = Ui("Tab4On", t, 0, 190); s.item51 = Ui("Tab5On", t, 100, 190);
		// All five lists share one spot at (-300, 80) under the shop. Each is laid out in 110 by
		// 130 cells, six to a line, so one row spans 660 of the board's 700.
		GameObject List(string n)
		{
			var l = Ui(n, t, -300, 80);
			var g = Add<UIGrid>(l);
			g.cellWidth = 110;
			g.cellHeight = 130;
			g.maxPerLine = 6;
			return l;
		}
		s.ListItemCote = List("ListCote"); s.ListAni = List("ListAnimal"); s.ListMayMoc = List("ListMachine");
		s.ListTree = List("ListTree"); s.ListTrangTri = List("ListDecoration");
		// The water item is a child of the machine list.
		s.ItemWater = Ui("ItemWater", s.ListMayMoc.transform, 0, 0);

		// At 100 by 120, an item leaves a 10-unit gap inside its 110 by 130 grid cell.
		var item = Ui("Item", null, 0, 0, 100, 120);
		var i = Add<ItemScript>(item);
		var it = item.transform;
		i.name = Label("name", it, 0, 50).gameObject;
		i.price = Label("price", it, 0, -30).gameObject;
		i.time = Label("time", it, 0, -50).gameObject;
		i.image = Ui("image", it, 0, 10);
		Add<UI2DSprite>(i.image);
		i.barCoin1 = Ui("barCoin1", it, -20, -30);
		i.barCoin2 = Ui("barCoin2", it, -20, -40);
		i.barTime = Ui("barTime", it, -20, -50);
		i.price2 = Label("price2", it, 0, -40).gameObject;
		i.close = Label("locked", it, 0, 0, "locked").gameObject;
		s.ItemPref = Prefab(item);
	}

	/// <summary>
	/// Used both for the warehouse row prefab (with no parent) and for the gem offer's three slots.
	/// </summary>
	static GameObject KhoItem(string name, Transform parent)
	{
		// The count label sits 30 to the right of the image.
		var item = Ui(name, parent, 0, 0);
		var k = Add<ItemKhoScript>(item);
		k.image = Ui("image", item.transform, 0, 0);
		Add<UI2DSprite>(k.image);
		k.soluong = Label("count", item.transform, 30, 0).gameObject;
		return item;
	}

	static void BuildKho()
	{
		var board = Board("Warehouse", "KhoState", null, "EndKho");
		var k = Add<KhoScript>(board);
		var t = board.transform;
		k.ListItem = Ui("Items", t, -250, 100);
		var g = Add<UIGrid>(k.ListItem);
		g.cellWidth = 100;
		g.cellHeight = 60;
		g.maxPerLine = 6;
		k.ItemPref = Prefab(KhoItem("KhoItem", null));
		k.kho1 = Ui("GranaryHeader", t, 0, 180);
		// Both headers share one spot.
		k.kho2 = Ui("StorageHeader", t, 0, 180);
		k.btnNangCap = Button<NangCapScript>("Upgrade", t, 200, -170, 100, 40);
		k.soluong = Label("Capacity", t, -200, -170).gameObject;
		k.name = Label("Title", t, 0, 170).gameObject;
		Button<KhoCloseScript>("CloseWarehouse", t, 280, 180, 40, 40);

		var granary = Box(Tagged(Spr("Granary", null, -6.5f, 2.5f), "kholuongthuc"), 1.6f, 1.6f);
		Add<OpenKho1Script>(granary);
		// isAddNew false, as on the objects already placed at start: the six background soils and
		// the starting coop.
		Add<ChuongScript>(Box(Tagged(Obj("bottom", granary.transform, 0, -0.6f), "bottom"), 1.4f, 0.3f)).isAddNew = false;
		var storage = Box(Tagged(Spr("Storage", null, -4.3f, 2.5f), "khothucpham"), 1.6f, 1.6f);
		Add<OpenKho2Script>(storage);
		Add<ChuongScript>(Box(Tagged(Obj("bottom", storage.transform, 0, -0.6f), "bottom"), 1.4f, 0.3f)).isAddNew = false;
	}

	static void BuildSubKC()
	{
		var board = Board("GemOffer", "mState", null, "EndOut", 400, 300);
		// Moved to z -3, in front of the other boards.
		board.transform.localPosition = new Vector3(400, 240, -3);
		// Both clip positions are read from the same spot after the move, so the board's animator
		// shows and hides it without sliding.
		board.GetComponent<ClipStandIn>().hidden = board.transform.localPosition;
		board.GetComponent<ClipStandIn>().shown = board.transform.localPosition;
		var s = Add<SubKCScript>(board);
		var t = board.transform;
		s.item1 = KhoItem("item1", t); s.item1.transform.localPosition = new Vector3(-100, 40, 0);
		s.item2 = KhoItem("item2", t); s.item2.transform.localPosition = new Vector3(0, 40, 0);
		s.item3 = KhoItem("item3", t); s.item3.transform.localPosition = new Vector3(100, 40, 0);
		s.tbNangCap = Label("UpgradeText", t, 0, -20).gameObject;
		s.Name = Label("Title", t, 0, 120).gameObject;
		s.btnSub = Button<SubRubiScript>("BuyWithGems", t, 0, -100, 120, 40);
		Add<UILabel>(s.btnSub);
		// Shares its spot and size with BuyWithGems.
		s.btnNangCap = Button<NangCapScript>("Confirm", t, 0, -100, 120, 40);
		Button<CloseSubKCScript>("CloseOffer", t, 180, 130, 40, 40);
	}

	static void BuildBoards()
	{
		// The seed and machine board, in the world beside what was clicked: the scripts put it 5 right and 1.5 below
		// the object, and its panel shows above the object.
		var sx = Obj("BoardSX", null, 20, 0, -1);
		var b = Add<BoardSXScript>(sx);
		// With the board placed 5 right of and 1.5 below the object, as the comment above says,
		// this offset puts the panel 1 unit above the object and centred on it.
		var t = Obj("Panel", sx.transform, -5, 2.5f).transform;
		b.Infor1 = Text("Infor1", t, -1, 1); b.Infor2 = Text("Infor2", t, 0, 1); b.Infor3 = Text("Infor3", t, 1, 1);
		b.itemSx1 = Tool("Seed1", t, -1, 0, "thuhoach");
		b.itemSx2 = Tool("Seed2", t, 0, 0, "thuhoach");
		b.itemSx3 = Tool("Seed3", t, 1, 0, "thuhoach");
		b.muiten = Obj("Arrows", t);
		b.btnSelect = Spr("Select", t, 0, -0.6f);
		// The left and right buttons are children of Arrows, 1.8 either side of it, so they move
		// and hide with it.
		Add<BtnLeftScript>(Box(Spr("Left", b.muiten.transform, -1.8f, 0), 0.5f, 0.5f));
		Add<BtnRightScript>(Box(Spr("Right", b.muiten.transform, 1.8f, 0), 0.5f, 0.5f));
		b.boardMay = Obj("Queue", t, 0, -1.2f);
		var q = b.boardMay.transform;
		var run = Obj("Running", q, -1.5f, 0);
		var m1 = Add<ItemMayScript>(run);
		m1.image = Spr("image", run.transform);
		m1.empty = Spr("empty", run.transform);
		m1.morong = Box(Spr("FastFinish", run.transform, 0, -0.6f), 0.5f, 0.4f);
		Add<FastFinishScript>(m1.morong);
		b.itemMay1 = run;
		var waits = new GameObject[3];
		// The waiting slots sit at x -0.5, 0.5 and 1.5, one unit apart and right of the running
		// slot at -1.5.
		for (int i = 0; i < 3; i++)
		{
			var w = Obj("Wait" + (i + 1), q, -0.5f + i, 0);
			var m = Add<ItemMay1Script>(w);
			m.image = Spr("image", w.transform);
			m.empty = Spr("empty", w.transform);
			m.wait = Spr("waiting", w.transform);
			// At z -0.1, each unlock button is drawn in front of its slot's images.
			m.morong = Box(Spr("Unlock" + (i + 1), w.transform, 0, 0, -0.1f), 0.5f, 0.5f);
			// pos counts from 1, because the running slot, which has no MoRongScript, comes first
			// in the queue.
			Add<MoRongScript>(m.morong).pos = i + 1;
			waits[i] = w;
		}
		b.itemMay2 = waits[0]; b.itemMay3 = waits[1]; b.itemMay4 = waits[2];

		// The tools board beside a soil, animal or obstacle: hand, sickle, tool, water.
		var thb = Obj("BoardTH", null, 20, 3, -1);
		var th = Add<BoardTHScript>(thb);
		// All four tools are created at the board's origin.
		th.itemSx1 = Tool("Hand", thb.transform, 0, 0, "bantay");
		th.itemSx2 = Tool("Sickle", thb.transform, 0, 0, "gio");
		th.itemSx3 = Tool("ToolItem", thb.transform, 0, 0, "vatpham");
		th.itemSx4 = Tool("Water", thb.transform, 0, 0, "nuoc");
		// The drops sit 0.3 below the water tool, as its child.
		th.itemSx4.GetComponent<VatPhamScript>().Chil = Spr("drops", th.itemSx4.transform, 0, -0.3f);

		var ab = Tagged(Obj("BoardAnimal", null, 20, 6, -1), "boardAnimal");
		var an = Add<BoardAnimalScript>(ab);
		// below the coop's animals, so that the board does not touch them as it opens
		an.BanTay = Tool("AnimalHand", ab.transform, -0.5f, -0.6f, "bantay");
		an.ThucAn = Tool("Feed", ab.transform, 0.5f, -0.6f, "thucan");

		var tt = Obj("BoardDecoration", null, 20, 9, -1);
		Add<BoardTrangTriScript>(tt);
		// Rotate and remove sit 0.4 either side of the board's centre, 0.8 above it, and in front
		// at z -0.1.
		Add<RotationScript>(Box(Spr("Rotate", tt.transform, -0.4f, 0.8f, -0.1f), 0.5f, 0.5f));
		Add<RemoveScript>(Box(Spr("Remove", tt.transform, 0.4f, 0.8f, -0.1f), 0.5f, 0.5f));

		Add<BoardRemoveChuong>(Obj("BoardRemoveCoop", null, 20, 12, -1));
	}

	static void BuildCamera()
	{
		var cam = Tagged(Obj("MainCamera", null, 0, 0, -10), "MainCamera");
		// An orthographic size of 5 shows 10 world units from the bottom of the view to the top.
		Add<Camera>(cam).orthographicSize = 5;
		Add<MainCameraScript>(cam);
		// Needs Background from BuildUi: if Find returns null, GetComponent throws, so BuildFarm
		// builds the camera last.
		UIRoot.Find("Background").GetComponent<CloseShopScript>().mCamera = cam;
	}

	// The match-3 test board scene.
	static void BuildBoard()
	{
		// Brackets the build with EndLoading, as BuildFarm does.
		Engine.Loading = true;
		Add<Camera>(Tagged(Obj("MainCamera", null, 0, 0, -10), "MainCamera"));
		var b = Add<BoardScript>(Obj("Board"));
		b.Items = new List<Item>();
		b.Temp = Prefab(Obj("Cell"));
		// The Item script is added to Temp after Temp is made a prefab.
		Add<Item>(b.Temp);
		b.Sprites = new List<GameObject>();
		// Six gem prefabs, Gem0 to Gem5, make up the board's sprite list.
		for (int i = 0; i < 6; i++) b.Sprites.Add(Prefab(Spr("Gem" + i)));
		Engine.EndLoading();
	}
}
