// One short test for each of the game's jobs, run through the scene FarmHost builds and its commands.
using System;
using System.IO;
using System.Linq;
using System.Threading;
using UnityEngine;
using Xunit;

/// <summary>
/// Each test builds a fresh Game, either a new farm or one loaded from Game.Started() save text,
/// and drives it with text commands through Do. Results are read back from the Screen text, the
/// Log, static singletons and the save file at g.Prefs. Most tests end with NoExceptions.
/// </summary>
public class JobTests
{
	[Fact]
	public void J1_NewFarm()
	{
		var g = new Game();
		// The second argument prints the screen and the log when the coin check fails, so a failed
		// start shows what was drawn.
		Assert.True(g.Screen.Contains("Bar/Coin: 2000"), g.Screen + "\n---\n" + g.Log);
		Assert.Contains("Bar/Star: 0", g.Screen);
		Assert.Contains("Bar/Gems: 20", g.Screen);
		Assert.Contains("Bar/Level: 1", g.Screen);
		// On a new farm, Soil1 holds a crop with id 0 that is ready to harvest, and the first
		// sickle step of the tutorial needs it.
		var crop = g.Find<DatScript>("Soil1").Crop.GetComponent<CropScript>();
		Assert.True(crop.isHarv);
		Assert.Equal(0, crop.IdCrop);
		Assert.True(ArrowScript.mArrow.gameObject.activeSelf);
		Assert.Contains("ShowFull", AdsController.Instance.Asked);
		g.NoExceptions();
	}

	[Fact]
	public void J2_J3_SaveOnPauseAndLoadBack()
	{
		var g = new Game(Game.Started());
		g.Main.COIN = 1234;
		// Good 3 is set to 9 so the reload can show that the harvest array round-trips, not only
		// the coin total.
		g.Kho.ThuHoachs[3] = 9;
		// The harvest changes Soil1 before "pause", so the save written on pause must carry the
		// emptied soil.
		g.Do("click Soil1", "press Sickle", "drag Soil1", "release", "pause");
		string saved = File.ReadAllText(g.Prefs);
		// Each key must appear quoted in the saved JSON, so a section left out of the pause save
		// fails here even if the values happen to load.
		foreach (var key in new[] { "MAINVALUE", "KHO", "ListSoil", "ListAnimalCote", "VATCAN", "VATCAN1", "Kho1", "Kho2" })
			Assert.Contains("\"" + key + "\"", saved);
		// ListSoil is static, so after the second Game is built from the saved text its count of 6
		// reflects only the reloaded scene.
		var h = new Game(saved);
		Assert.Equal(1234, h.Main.COIN);
		Assert.Equal(9, h.Kho.ThuHoachs[3]);
		Assert.Equal(6, ListSoilScript.ListSoil.Count);
		// the harvested soil comes back empty, the other five still planted
		Assert.Equal(new[] { false, true, true, true, true, true },
			ListSoilScript.ListSoil.OrderBy(s => -s.transform.position.y).ThenBy(s => s.transform.position.x).Select(s => s.GetComponent<DatScript>().isPlant));
		h.NoExceptions();
	}

	[Fact]
	public void J3_SavesEveryFiveMinutesAndOnEscape()
	{
		var g = new Game(Game.Started());
		g.Main.COIN = 666;
		// timeSave is private, so it is reached by reflection and moved back by 5. The next frame
		// then finds the timed save due, and COIN 666 must appear in MAINVALUE.
		var timeSave = typeof(MainCameraScript).GetField("timeSave", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);
		timeSave.SetValue(g.Main, (double)timeSave.GetValue(g.Main) - 5);
		g.Do("frames 1");
		Assert.Contains("\"MAINVALUE\":\"666:", File.ReadAllText(g.Prefs));
		g.Main.COIN = 777;
		// Escape writes a second save with the new value 777, then leaves for MoreGameScene with
		// IsQuit set.
		g.Do("key Escape");
		Assert.Contains("\"MAINVALUE\":\"777:", File.ReadAllText(g.Prefs));
		Assert.True(MoreGameLoad.IsQuit);
		Assert.Contains("[scene] LoadLevel MoreGameScene", g.Log);
	}

	[Fact]
	public void J5_BuySoilAndPlaceIt()
	{
		var g = new Game(Game.Started());
		// Tab1's first item is a soil. After 10 frames the shop is closed and the new soil waits
		// to be placed.
		g.Do("click BtnShop", "frames 10", "click Tab1", "click ListCote/Item(Clone)#0", "frames 10");
		Assert.False(BtnOpenShopScript.mBtn.gameObject.activeSelf);  // hidden until the soil is placed
		g.Do("press Soil(Clone)", "drag 5 -3", "release");
		// Placing the soil costs 1 coin, 2000 down to 1999, and ListSoil grows from 6 to 7.
		Assert.Equal(1999, g.Main.COIN);
		Assert.True(BtnOpenShopScript.mBtn.gameObject.activeSelf);
		Assert.Equal(7, ListSoilScript.ListSoil.Count);
		g.NoExceptions();
	}

	[Fact]
	public void J6_J7_PlantAndHarvest()
	{
		var g = new Game(Game.Started());
		// seeds records crop 0 before anything happens, so the later checks hold whatever amount
		// the start data gave.
		int seeds = g.Kho.ThuHoachs[0];
		g.Do("click Soil1", "press Sickle", "drag Soil1", "release");
		// One harvest of Soil1 yields 2 of crop 0 and 1 star. Replanting takes one back, which
		// leaves seeds + 1.
		Assert.Equal(seeds + 2, g.Kho.ThuHoachs[0]);
		Assert.Equal(1, g.Main.STAR);
		Assert.False(g.Find<DatScript>("Soil1").isPlant);
		g.Do("click Soil1", "press Seed1", "drag Soil1", "release");
		Assert.True(g.Find<DatScript>("Soil1").isPlant);
		Assert.Equal(seeds + 1, g.Kho.ThuHoachs[0]);
		g.Do("click Soil1");
		// Clicking a growing soil shows its timer in an m:ss shape, expected to be under ten
		// minutes.
		Assert.Matches(@"Timer/time: 0:0\d:\d\d", g.Screen);
		g.NoExceptions();
	}

	[Fact]
	public void J15_WarehouseAndUpgrade()
	{
		var g = new Game(Game.Started());
		// Five of good 2 are put in so the granary's capacity line reads 5/100.
		g.Kho.ThuHoachs[2] = 5;
		g.Do("click Granary", "frames 10");
		Assert.Contains("Warehouse/Capacity: 5/100", g.Screen);
		Assert.Contains("Warehouse/Title: Granary", g.Screen);
		// Items 3, 5 and 7 are set to one each. The confirmed upgrade must spend item 3 down to 0
		// and bring NUMK1 to 2.
		g.Kho.VatPhams[3] = g.Kho.VatPhams[5] = g.Kho.VatPhams[7] = 1;
		g.Do("click Upgrade", "frames 10", "click Confirm", "frames 5");
		Assert.Equal(2, g.Main.NUMK1);
		Assert.Equal(0, g.Kho.VatPhams[3]);
		Assert.Contains("ThongBaoSuccess: Upgrade successful!", g.Screen);
		g.NoExceptions();
	}

	[Fact]
	public void J16_OrderDeliveredAndPaidOnReturn()
	{
		var g = new Game(Game.Started());
		// Fill(50) stocks every good so the order ships without a shortage notice.
		g.Fill(50);
		g.Do("click BangTin", "frames 10", "click Order1", "click ChuyenHang", "frames 2");
		var order = g.Find<DonHangScript>("Order1");
		// the reward is the price of each item once
		Assert.Equal(new[] { order.value1, order.value2, order.value3, order.value4, order.value5, order.value6 }
			.Sum(v => ThuHoachScript.ListThuHoach.getCoin(v[0], v[1], v[2])), order.coin);
		int coin = g.Main.COIN, star = g.Main.STAR;
		// At LEVEL 45 the level no longer rises, however many stars are added (see the level-up
		// rule test). So the COIN and STAR checks below see only the order's reward.
		g.Main.LEVEL = 45;
		// The truck stays hidden while the order travels. Waiting 11 seconds brings it back, pays
		// the reward and shows it again.
		Assert.False(XeScript.mXe.gameObject.activeSelf);
		g.Do("wait 11");
		Assert.Equal(coin + order.coin, g.Main.COIN);
		Assert.Equal(star + order.star, g.Main.STAR);
		Assert.True(XeScript.mXe.gameObject.activeSelf);
		g.NoExceptions();
	}

	[Fact]
	public void J18_LevelUpGivesTheRewardOfTheLevelLeft()
	{
		var g = new Game(Game.Started());
		// six harvests, four replanted, grown and harvested again: 10 stars, LEVELSTAR[1]
		g.Do("click Soil1", "press Sickle", "drag Soil1", "drag Soil2", "drag Soil3", "drag Soil6", "drag Soil5", "drag Soil4", "release",
			"click Soil1", "press Seed1", "drag Soil1", "drag Soil2", "drag Soil3", "drag Soil6", "release");
		// Only soils still planted are moved back, and the loop covers every one of them.
		foreach (var soil in ListSoilScript.ListSoil.Where(s => s.GetComponent<DatScript>().isPlant))
			soil.GetComponent<DatScript>().Crop.GetComponent<CropScript>().TimePlant -= 100;  // they grow by the clock
		int reward = g.Kho.ThuHoachs[2] + 3;  // LEVELDATA[0]: 85 coins, 4 of good 1, 3 of good 2
		// The second harvest brings STAR to 10, which reaches level 2. The level-1 reward gives
		// 2000 + 85 = 2085 coins and raises good 2 by 3, which is the value reward holds.
		g.Do("frames 2", "click Soil1", "press Sickle", "drag Soil1", "drag Soil2", "drag Soil3", "drag Soil6", "release", "frames 2");
		Assert.Equal(10, g.Main.STAR);
		Assert.Equal(2, g.Main.LEVEL);
		Assert.Equal(2085, g.Main.COIN);
		Assert.Equal(reward, g.Kho.ThuHoachs[2]);
		Assert.Contains("LevelUp: Level 2", g.Screen);
		// Reaching level 2 also opens the name board.
		Assert.True(GetNameScript.mBoard.gameObject.activeSelf);
		g.NoExceptions();
	}

	[Fact]
	public void J21_Settings()
	{
		var g = new Game(Game.Started());
		g.Do("click BtnSettings");
		// Opening settings sets isCD. Clicking Background later closes the panel and clears isCD
		// again.
		Assert.True(MainCameraScript.isCD);
		g.Do("click Sound", "click FanPage", "click Share");
		Assert.False(FarmAudios.OnSound);
		Assert.Contains("[platform] OpenURL", g.Log);
		Assert.Contains("ShareLink", AdsController.Instance.Asked);
		g.Do("click Background");
		Assert.False(btnCaiDatScript.mCaiDat.CaiDat.activeSelf);
		Assert.False(MainCameraScript.isCD);
		// OnSound is static, so building a new Game from the saved prefs is enough to reload the
		// sound setting checked below.
		new Game(File.ReadAllText(g.Prefs));
		Assert.False(FarmAudios.OnSound);  // the setting is kept
	}

	/// <summary>
	/// Each pass steps one frame and sleeps 50 ms, for up to 100 passes (about 5 s), which gives
	/// web replies time to arrive. When time runs out it returns without failing, and the
	/// assertions that follow report the problem.
	/// </summary>
	static void Until(Game g, Func<bool> done)
	{
		for (int i = 0; i < 100 && !done(); i++) { g.Do("frames 1"); Thread.Sleep(50); }
	}

	[Fact]
	public void J22_HighScores()
	{
		// A local ScoreServer answers on port 18391, and WWW_SERVER is set to the same address.
		var server = new ScoreServer("http://127.0.0.1:18391/");
		server.Start();
		Environment.SetEnvironmentVariable("WWW_SERVER", "http://127.0.0.1:18391");
		try
		{
			var g = new Game(Game.Started());
			g.Main.LEVEL = 7;
			// LEVEL 7 and CheckSaveScore raise the name prompt. Typing Ann and clicking Ok submits
			// it, and Until waits until PlayerPrefs holds the name.
			g.Main.CheckSaveScore();
			g.Do("frames 1", "type Ann", "click Ok");
			Until(g, () => PlayerPrefs.GetString("Name") == "Ann");
			g.Do("click BtnSettings", "click HighScore");
			Until(g, () => g.Screen.Contains("Row(Clone)/Score"));
			Assert.Contains("Row(Clone)/Name: 1. Ann", g.Screen);
			Assert.Contains("Row(Clone)/Score: 7", g.Screen);
		}
		finally
		{
			// The finally block stops the server even when an assertion throws, which frees the
			// port for the next step.
			server.Stop();
		}
		// The server is stopped but WWW_SERVER is still set, so the high score request fails and
		// the board shows its error message.
		var h = new Game(Game.Started());
		h.Do("click BtnSettings", "click HighScore");
		Until(h, () => h.Screen.Contains("Error"));
		Assert.Contains("HighScores/Message: Error. Check connect internet", h.Screen);
		Environment.SetEnvironmentVariable("WWW_SERVER", null);
	}

	[Fact]
	public void J23_CameraPansWithinBoundsAndZoomStaysInRange()
	{
		var g = new Game(Game.Started());
		Camera cam = Camera.main;
		// Three drags from the background toward the settings button push the camera to its limit.
		// It stops at x = 1.68 × (15.5 − 5) = 17.64 and y = 15.5 − 5 = 10.5 for size 5.
		for (int i = 0; i < 3; i++) g.Do("press Background", "drag BtnSettings", "release");
		// stopped at the bounds for size 5
		Assert.Equal(1.68f * (15.5f - 5f), cam.transform.position.x, 3);
		Assert.Equal(15.5f - 5f, cam.transform.position.y, 3);
		// A pinch of 40 zooms to size 4. The drag toward the shop then moves the camera more than
		// 5 units left of the old edge.
		g.Do("pinch 40", "press Background", "drag BtnShop", "release");
		Assert.Equal(4f, cam.orthographicSize);
		Assert.True(cam.transform.position.x < 1.68f * (15.5f - 5f) - 5);
		// Two large pinches clamp the size at its minimum of 2. Three pinches of −300 clamp it at
		// its maximum of 5.5.
		g.Do("pinch 500", "pinch 500");
		Assert.Equal(2f, cam.orthographicSize);
		g.Do("pinch -300", "pinch -300", "pinch -300");
		Assert.Equal(5.5f, cam.orthographicSize);
	}

	[Fact]
	public void J24_AdsAndPlatformCalls()
	{
		var g = new Game(Game.Started());
		g.Do("click BtnShop", "frames 10", "click Close", "frames 10");
		// Opening the shop asks for a full-screen ad and hides the banner, and closing it shows
		// the banner again, in that exact order.
		Assert.Equal(new[] { "ShowFull", "HideBanner", "ShowBanner" }, AdsController.Instance.Asked.ToArray());
		// Six AdsClick messages raise the gems from the starting 20 (shown in J1) to 45.
		for (int i = 0; i < 6; i++) g.Do("send CallWindowsPhone AdsClick");
		Assert.Equal(45, g.Main.RUBI);
		g.Do("send QuangCao GetLife com.other.game");
		Assert.Contains("[scene] LoadLevel canhbao", g.Log);
	}

	[Fact]
	public void J25_Match3Board()
	{
		// Seeding Unity's random generator with 3 fixes the board layout, so the same items appear
		// on every run.
		UnityEngine.Random.InitState(3);
		// With no save text and BoardScript given, only the match-3 board is loaded.
		var g = new Game(null, "BoardScript");
		var board = g.Find<BoardScript>("Board");
		Assert.Equal(64, board.Items.Count);
		Assert.Contains(board.Items, i => i.Type == board.Sprites.Count - 1);
		// The first Space leaves some matched items with their child hidden. The second Space
		// brings back the child of every item.
		g.Do("key Space");
		Assert.Contains(board.Items, i => i.IsMatched && !i.ItemChild.activeSelf);
		g.Do("key Space");
		Assert.All(board.Items, i => Assert.True(i.ItemChild.activeSelf));
	}

	[Fact]
	public void J4_Tutorial()
	{
		// A Game with no save text starts in the tutorial: IsFirst is set and the shop button is
		// hidden.
		var g = new Game();
		Assert.True(MainCameraScript.IsFirst);
		Assert.False(BtnOpenShopScript.mBtn.gameObject.activeSelf);
		g.Do("click Soil1", "press Sickle", "drag Soil1", "drag Soil3", "drag Soil6", "drag Soil4", "release",
			"click Soil1", "press Seed1", "drag Soil1", "release",
			"click BtnShop", "frames 10", "click Tab3", "click ListMachine/Item(Clone)#0", "frames 10");
		// The arrange button stays hidden while the bought mill is still waiting to be placed.
		Assert.False(btnSapXepScript.mBtn.gameObject.activeSelf);
		// The sequence places the mill, queues and fast-finishes a feed, collects it and feeds
		// Chicken1. That ends the tutorial: IsFirst clears, First is stored as 1, and the shop,
		// arrange and settings buttons show.
		g.Do("press MillBottom", "drag 5 -3", "release", "click Mill(Clone)", "press Seed1", "drag Mill(Clone)", "release",
			"click FastFinish", "click Mill(Clone)", "click ChickenCoopBase", "press Feed", "drag Chicken1", "release");
		Assert.False(MainCameraScript.IsFirst);
		Assert.Equal(1, PlayerPrefs.GetInt("First"));
		Assert.True(BtnOpenShopScript.mBtn.gameObject.activeSelf);
		Assert.True(btnSapXepScript.mBtn.gameObject.activeSelf);
		Assert.True(btnCaiDatScript.mCaiDat.gameObject.activeSelf);
		g.NoExceptions();
	}

	[Fact]
	public void J8_FruitTree()
	{
		var g = new Game(Game.Started());
		// LEVEL 15 makes the first tree available. It costs 160 coins.
		g.Main.LEVEL = 15;
		g.Do("click BtnShop", "frames 10", "click Tab4", "click ListTree/Item(Clone)#0", "frames 10", "press 0 0", "drag 5 -3", "release");
		Assert.Equal(2000 - 160, g.Main.COIN);
		var tree = g.Find<CayLauNamScript>("AppleTree(Clone)");
		// Moving TimePlant back by 1000 makes the tree ripe, and clicking it puts 3 fruit into
		// CayLauNams[0].
		tree.TimePlant -= 1000;
		g.Do("frames 2", "click AppleTree(Clone)");
		Assert.Equal(3, g.Kho.CayLauNams[0]);
		g.NoExceptions();
	}

	[Fact]
	public void J9_ClearObstacle()
	{
		var g = new Game(Game.Started());
		int tools = g.Kho.VatPhams[4];
		g.Do("click SmallStone", "click ToolItem");
		// Clearing SmallStone uses one tool from item 4 and gives 4 stars.
		Assert.Equal(tools - 1, g.Kho.VatPhams[4]);
		Assert.Equal(4, g.Main.STAR);
		Assert.False(g.Find<DaNhoScript>("SmallStone").gameObject.activeSelf);
		g.Do("pause");
		// The pause save's VATCAN entry must match this exact text after the stone is cleared.
		Assert.Contains("\"VATCAN\":\"1:0:1\"", File.ReadAllText(g.Prefs));
		// wood into the storage, a crop into the granary: the storage notice still shows for the next wood
		g.Do("click SmallTree", "click ToolItem", "click Soil1", "press Sickle", "drag Soil1", "release", "wait 4", "click BigTree", "click ToolItem");
		// Harvesting Soil1 between the two wood clearings sends a crop to the granary, yet the
		// storage notice kho2 is still active after BigTree.
		Assert.True(AnimationThuHoachScript.mAniTH.kho2.activeSelf);
		g.NoExceptions();
	}

	[Fact]
	public void J10_J11_BuyCoopAndAnimal()
	{
		var g = new Game(Game.Started());
		g.Do("click BtnShop", "frames 10", "click Tab1", "click ListCote/Item(Clone)#1", "frames 10", "press 0 0", "drag 5 -3", "release");
		// The second coop item costs 5 coins, 2000 down to 1995, and adds a second entry to
		// ListAnimalCote.
		Assert.Equal(1995, g.Main.COIN);
		Assert.Equal(2, ListAnimalCoteScript.ListAnimalCote.Count);
		var coop = g.Find<AnimalCoteScript>("ChickenCoop");
		int animals = coop.numHT;
		g.Do("click BtnShop", "frames 10", "click Tab2", "click ListAnimal/Item(Clone)#0", "frames 10", "press 0 0", "drag ChickenCoop", "release");
		// A chicken dropped onto ChickenCoop costs 140 coins and raises the coop's numHT by one.
		Assert.Equal(1995 - 140, g.Main.COIN);
		Assert.Equal(animals + 1, coop.numHT);
		g.NoExceptions();
	}

	[Fact]
	public void J12_FeedAndCollect()
	{
		var g = new Game(Game.Started());
		g.Kho.ThucAns[0] = 5;
		g.Do("click ChickenCoopBase", "press Feed", "drag Chicken1", "release");
		var chicken = g.Find<AnimalScript>("Chicken1");
		int fed = 0;
		// Counting every sibling under Chicken1's parent that is no longer hungry covers all
		// animals the drag fed, not only Chicken1. Each fed animal took one of food 0.
		foreach (Transform t in chicken.transform.parent)
			if (t.GetComponent<AnimalScript>() != null && !t.GetComponent<AnimalScript>().isHungry) fed++;
		Assert.Equal(5 - fed, g.Kho.ThucAns[0]);
		Assert.False(chicken.isHungry);
		// Moving TimeBg back by 3600 makes the product ready. Collecting it gives 1 of
		// SPGiaSucs[0] and 1 star.
		chicken.TimeBg -= 3600;
		g.Do("frames 2", "click ChickenCoopBase", "press AnimalHand", "drag Chicken1", "release");
		Assert.Equal(1, g.Kho.SPGiaSucs[0]);
		Assert.Equal(1, g.Main.STAR);
		g.NoExceptions();
	}

	[Fact]
	public void J13_J14_BuyMachineAndProduce()
	{
		var g = new Game(Game.Started());
		g.Kho.ThuHoachs[0] = 4;
		g.Kho.ThuHoachs[1] = 2;
		g.Do("click BtnShop", "frames 10", "click Tab3", "click ListMachine/Item(Clone)#0", "frames 10", "press MillBottom", "drag 5 -3", "release");
		// The mill costs 1000 coins, 2000 down to 1000.
		Assert.Equal(1000, g.Main.COIN);
		g.Do("click Mill(Clone)", "press Seed1", "drag Mill(Clone)", "drag Soil1", "release");
		// The drag passes over the mill but is released over Soil1.
		Assert.Equal(4, g.Kho.ThuHoachs[0]);  // let go away from the mill: nothing queued
		g.Do("press Seed1", "drag Mill(Clone)", "release");
		// One queued feed takes 2 of crop 0 (4 to 2) and 1 of crop 1 (2 to 1).
		Assert.Equal(2, g.Kho.ThuHoachs[0]);
		Assert.Equal(1, g.Kho.ThuHoachs[1]);
		g.Do("click FastFinish", "click Mill(Clone)");
		// Fast finish costs 3 gems, 20 down to 17. The next click on the mill collects the feed
		// into ThucAns[0].
		Assert.Equal(17, g.Main.RUBI);
		Assert.True(g.Kho.ThucAns[0] > 0);
		// a feed of three crops shows all three on its popup
		g.Fill(9);
		// Right moves the board to the next recipe, and Seed2 is then the three-crop feed.
		g.Do("click Mill(Clone)", "click Right", "press Seed2", "drag Mill(Clone)", "release");
		Assert.Contains("Sub(Clone)/line1/text1: -2", g.Screen);
		g.NoExceptions();
	}

	[Fact]
	public void J17_DailyChest()
	{
		var g = new Game(Game.Started());
		var chest = g.Find<RuongScript>("Chest");
		chest.transform.position = chest.pos[0].transform.position;  // a third of the starts put it off the map
		int before = g.Main.COIN + g.Main.STAR + g.Main.RUBI + g.Kho.VatPhams.Sum();
		g.Do("click Chest", "frames 20");
		Assert.Equal(1, g.Main.NUMRUONG);
		Assert.True(g.Main.COIN + g.Main.STAR + g.Main.RUBI + g.Kho.VatPhams.Sum() > before);
		Assert.Null(g.Find<RuongScript>("Chest"));
		g.NoExceptions();
	}

	[Fact]
	public void J19_Decoration()
	{
		var g = new Game(Game.Started());
		g.Main.LEVEL = 10;
		g.Do("click BtnShop", "frames 10", "click Tab5", "click ListDecoration/Item(Clone)#0", "frames 10", "press 0 0", "drag 5 -3", "release");
		Assert.Equal(1980, g.Main.COIN);
		Assert.True(BtnOpenShopScript.mBtn.gameObject.activeSelf);
		g.Do("click Rotate", "frames 10");
		Assert.Equal(-1, g.Find<ItemTrangTriScript>("Decoration0(Clone)").transform.localScale.x);
		g.Do("click Remove", "frames 2");
		Assert.Equal(1996, g.Main.COIN);
		Assert.Null(g.Find<ItemTrangTriScript>("Decoration0(Clone)"));
		g.NoExceptions();
	}

	[Fact]
	public void J20_ArrangeMode()
	{
		var g = new Game(Game.Started());
		g.Do("click BtnMove");
		Assert.True(MainCameraScript.isMove);
		g.Do("press Soil1", "drag 5 -3", "release");
		Assert.Equal(5f, g.Find<DatScript>("Soil1").transform.position.x, 1);
		g.Do("press Soil2", "drag Soil3", "release");
		Assert.Equal(-2.2f, g.Find<DatScript>("Soil2").transform.position.x, 1);
		g.Do("click BtnMove");
		Assert.False(MainCameraScript.isMove);
	}

	[Fact]
	public void J26_Ambient()
	{
		var g = new Game(Game.Started());
		Vector3 dog = g.Find<ChoScript>("Dog").transform.position;
		g.Do("wait 2", "click ChickenCoopBase");
		Assert.NotEqual(dog, g.Find<ChoScript>("Dog").transform.position);
		Assert.Contains("[audio] play chicken", g.Log);
	}
}
