// The rules and error paths the jobs rest on, through FarmHost's scene.
using System;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using UnityEngine;
using Xunit;

/// <summary>
/// Each test starts from Game.Started() save text, sometimes extended, and forces an edge case by
/// writing fields directly before driving commands. Refusals are read from ThongBao lines on
/// Screen.
/// </summary>
public class RuleTests
{
	/// <summary>
	/// The helper buys machine number index from Tab3 and drags its Bottom part to 5 −3. name must
	/// match the machine's object name without "(Clone)".
	/// </summary>
	static void BuyMachine(Game g, int index, string name)
	{
		g.Do("click BtnShop", "frames 10", "click Tab3", "click ListMachine/Item(Clone)#" + index, "frames 10",
			"press " + name + "Bottom", "drag 5 -3", "release");
	}

	[Fact]
	public void FullGranaryAndStorageRefuse()
	{
		var g = new Game(Game.Started());
		// With SLK1 at 99, the two crops a harvest yields do not fit, so the harvest is refused
		// and Soil1 stays planted.
		g.Main.SLK1 = 99;
		g.Do("click Soil1", "press Sickle", "drag Soil1", "release");
		Assert.Contains("ThongBao: Granary is full!", g.Screen);
		Assert.True(g.Find<DatScript>("Soil1").isPlant);
		var chicken = g.Find<AnimalScript>("Chicken1");
		// The chicken is marked fed and its TimeBg moved back 3600 so its product is ready. SLK2
		// at 100 then makes the storage refuse it.
		chicken.setHungry(false);
		chicken.TimeBg -= 3600;
		g.Main.SLK2 = 100;
		g.Do("frames 2", "click ChickenCoopBase", "press AnimalHand", "drag Chicken1", "release");
		Assert.Contains("ThongBao: Storage is full!", g.Screen);
		Assert.Equal(0, g.Kho.SPGiaSucs[0]);
	}

	[Fact]
	public void ShopRefusesShortCoinsAndLockedItems()
	{
		var g = new Game(Game.Started());
		g.Do("click BtnShop", "frames 10", "click Tab1", "click ListCote/Item(Clone)#2", "frames 10");
		// The third coop item is locked at the start level, so no Cowshed is created.
		Assert.Null(g.Find<AnimalCoteScript>("Cowshed(Clone)"));
		g.Main.COIN = 0;
		g.Do("click BtnShop", "frames 10", "click ListCote/Item(Clone)#0", "frames 10");
		// With COIN at 0, the 1-coin soil is refused and none is placed.
		Assert.Contains("ThongBao: You don't have enough coin.", g.Screen);
		Assert.Null(g.Find<DatScript>("Soil(Clone)"));
	}

	[Fact]
	public void SeedOfferTakesGemsOrRefuses()
	{
		var g = new Game(Game.Started());
		g.Do("click Soil1", "press Sickle", "drag Soil1", "drag Soil2", "release");
		g.Kho.ThuHoachs[0] = 0;
		// Crop 0 at zero makes the game offer the seed for gems. Buying costs 2 gems, 20 down to
		// 18, and plants Soil1. With RUBI at 1, the same offer is refused and Soil2 stays empty.
		g.Do("click Soil1", "press Seed1", "drag Soil1", "release", "click BuyWithGems");
		Assert.Equal(18, g.Main.RUBI);
		Assert.True(g.Find<DatScript>("Soil1").isPlant);
		g.Main.RUBI = 1;
		g.Do("click Soil2", "press Seed1", "drag Soil2", "release", "click BuyWithGems");
		Assert.Contains("ThongBao: You don't have enough Gems", g.Screen);
		Assert.False(g.Find<DatScript>("Soil2").isPlant);
	}

	[Fact]
	public void DroppedSoilOnSoilAndAnimalAwayFromItsCoopCostNothing()
	{
		var g = new Game(Game.Started());
		g.Do("click BtnShop", "frames 10", "click Tab1", "click ListCote/Item(Clone)#0", "frames 10", "press Soil(Clone)", "drag Soil2", "release", "frames 2");
		Assert.Null(g.Find<DatScript>("Soil(Clone)"));
		g.Do("click BtnShop", "frames 10", "click Tab2", "click ListAnimal/Item(Clone)#0", "frames 10", "press 0 0", "drag 5 -3", "release", "frames 2");
		// A soil dropped on Soil2 and a chicken dropped away from any coop are both discarded, and
		// COIN stays at 2000.
		Assert.Equal(2000, g.Main.COIN);
		Assert.Null(g.Find<AnimalScript>("Chicken(Clone)"));
	}

	[Fact]
	public void DecorationIsPaidOnceRefundedOnScreenAndRemovedForGood()
	{
		var g = new Game(Game.Started(10));
		g.Do("click BtnShop", "frames 10", "click Tab5", "click ListDecoration/Item(Clone)#0", "frames 10", "press 0 0", "drag 5 -3", "release", "pause",
			"click BtnMove", "click Decoration0(Clone)");
		// The decoration is paid once, 20 coins, even though a pause save is written before it is
		// removed.
		Assert.Equal(1980, g.Main.COIN);
		Assert.Single(TrangTriScript.ListTrangTri);
		g.Do("click Remove");
		// Removing it in arrange mode refunds 16, so the bar shows 1980 + 16 = 1996.
		Assert.Contains("Bar/Coin: 1996", g.Screen);
		g.Do("click BtnMove", "pause");
		var h = new Game(File.ReadAllText(g.Prefs));
		// The farm reloaded from the second pause save has no decoration, so the removal was
		// saved.
		Assert.Null(h.Find<ItemTrangTriScript>("Decoration0(Clone)"));
		// one dropped onto a soil goes with its board
		h.Do("click BtnShop", "frames 10", "click Tab5", "click ListDecoration/Item(Clone)#0", "frames 10", "press 0 0", "drag Soil1", "release", "frames 2");
		Assert.Null(h.Find<ItemTrangTriScript>("Decoration0(Clone)"));
		Assert.False(BoardTrangTriScript.mBoard.gameObject.activeSelf);
		h.NoExceptions();
	}

	[Fact]
	public void ClearedDeadTreeStaysCleared()
	{
		var g = new Game("{\"First\":1,\"MAINVALUE\":\"2000:0:20:1:1:0:0:15\",\"ListCayLN\":\"0#5:-3:0#3#0#0\"}");
		// Clearing the tree with the tool gives 8 stars, and the farm reloaded from the pause save
		// has no tree.
		g.Do("frames 2", "click AppleTree(Clone)", "click ToolItem", "pause");
		Assert.Equal(8, g.Main.STAR);
		var h = new Game(File.ReadAllText(g.Prefs));
		Assert.Null(h.Find<CayLauNamScript>("AppleTree(Clone)"));
		h.NoExceptions();
	}

	[Fact]
	public void FullCoopRefusesAnAnimal()
	{
		var g = new Game(Game.Started());
		var coop = g.Find<AnimalCoteScript>("ChickenCoop");
		// Setting numHT to NumAni fills the coop before the purchase is tried.
		coop.numHT = coop.NumAni;
		g.Do("click BtnShop", "frames 10", "click Tab2", "click ListAnimal/Item(Clone)#0", "frames 10", "press 0 0", "drag ChickenCoop", "release");
		Assert.Contains("ThongBao: Chicken Coop is full!", g.Screen);
		Assert.Equal(2000, g.Main.COIN);
	}

	[Fact]
	public void MachineQueueFullShortOfResourceAndUnlock()
	{
		var g = new Game(Game.Started());
		BuyMachine(g, 0, "Mill");
		g.Do("click Mill(Clone)", "press Seed1", "drag Mill(Clone)", "release");
		// Before any Fill, the mill has too little to start a recipe.
		Assert.Contains("ThongBao: You don't have enough resource.", g.Screen);
		g.Fill(20);
		for (int i = 0; i < 3; i++) g.Do("press Seed1", "drag Mill(Clone)", "release");
		Assert.Contains("ThongBao: The queue is full.", g.Screen);
		// After Fill(20), the first two drops take 2 each (20 to 16) and the third is refused
		// because the queue is full.
		Assert.Equal(16, g.Kho.ThuHoachs[0]);
		g.Do("click Unlock2");
		// Unlock2 costs 9 gems, 20 down to 11, and opens a slot, so the next drop takes 2 more,
		// down to 14.
		Assert.Equal(20 - 9, g.Main.RUBI);
		g.Do("press Seed1", "drag Mill(Clone)", "release");
		Assert.Equal(14, g.Kho.ThuHoachs[0]);
		g.NoExceptions();
	}

	[Fact]
	public void OrderShortOfItemsIsRefusedAndTwoTripsAreBothPaid()
	{
		var g = new Game(Game.Started());
		g.Do("click BangTin", "frames 10", "click Order1", "click ChuyenHang", "frames 2");
		Assert.Contains("ThongBao: You don't have enough resource!", g.Screen);
		Assert.True(XeScript.mXe.gameObject.activeSelf);
		var xeVe = XeVeScript.mXeVe;
		// Two returns are queued, one for 10 coins and 1 star and one for 20 coins and 2 stars.
		// After setIn both are paid: COIN rises by 30, and STAR goes from 0 to 3.
		xeVe.setCoin(10, 1);
		xeVe.setCoin(20, 2);
		g.Main.LEVEL = 45;
		XeDiScript.mXeDi.setIn();
		int coin = g.Main.COIN;
		g.Do("wait 11");
		Assert.Equal(coin + 30, g.Main.COIN);
		Assert.Equal(3, g.Main.STAR);
	}

	[Fact]
	public void LevelUpChainsGivesEveryRewardTypeAndStopsAtTheTablesEnd()
	{
		var g = new Game(Game.Started());
		g.Main.STAR = 100;
		// A single updateValue with 100 stars climbs from level 1 to 6 and applies each reward it
		// passes: gems 20 to 28, 5 of food 1, 4 of item 6 and DonHang[0] at 5.
		barScript.mBar.updateValue();
		Assert.Equal(6, g.Main.LEVEL);
		Assert.Equal(20 + 2 * 4, g.Main.RUBI);
		Assert.Equal(5, g.Kho.ThucAns[1]);
		Assert.Equal(4, g.Kho.VatPhams[6]);
		Assert.Equal(5, ImageItemShopScript.mItem.DonHang[0]);
		g.Main.LEVEL = 45;
		g.Main.STAR = 1000000;
		barScript.mBar.updateValue();
		Assert.Equal(45, g.Main.LEVEL);
		g.NoExceptions();
	}

	[Fact]
	public void PopcornBoardQueuesItsTwoProductsAndFinishesCleanly()
	{
		var g = new Game(Game.Started(16, 5000));
		BuyMachine(g, 5, "PopcornMachine");
		g.Fill(20);
		g.Do("click PopcornMachine(Clone)");
		// Before any harvest, the second product slot is hidden and item3's id is 1.
		Assert.False(BoardSXScript.mBoardSXScript.itemSx2.activeSelf);
		Assert.Equal(1, BoardSXScript.mBoardSXScript.item3.id);
		g.Do("press Seed3", "drag PopcornMachine(Clone)", "release");
		// Moving timeBg back by 100000 finishes the product, and the click collects it:
		// BapRangs[1] goes from Fill's 20 to 21.
		g.Find<MaySXBapRangScript>("PopcornMachine(Clone)").timeBg -= 100000;
		g.Do("frames 2", "click PopcornMachine(Clone)");
		Assert.Equal(21, g.Kho.BapRangs[1]);
		g.Do("click Soil1", "press Sickle", "drag Soil1", "release", "click Soil1");
		Assert.True(BoardSXScript.mBoardSXScript.itemSx2.activeSelf);
		g.NoExceptions();
	}

	[Fact]
	public void BakeryQueueTakesStorageGoodsFromStorage()
	{
		var g = new Game(Game.Started(7, 2000));
		BuyMachine(g, 1, "Bakery");
		g.Fill(20);
		g.Main.SLK1 = 50;
		g.Main.SLK2 = 50;
		g.Do("click Bakery(Clone)", "press Seed1", "drag Bakery(Clone)", "release", "press Seed2", "drag Bakery(Clone)", "release");
		// The Seed2 recipe takes one of SPGiaSucs[1] (20 to 19), and the storage count SLK2 drops
		// with it (50 to 49).
		Assert.Equal(19, g.Kho.SPGiaSucs[1]);
		Assert.Equal(49, g.Main.SLK2);
		var bakery = g.Find<MaySXBanhMyScript>("Bakery(Clone)");
		// Each pass finishes the running product. After two passes idRun is −1, so nothing is
		// running.
		for (int i = 0; i < 2; i++)
		{
			bakery.timeBg -= 100000;
			g.Do("frames 2");
		}
		Assert.Equal(-1, bakery.idRun);
		// recipe 2 shows its three ingredients, one a slot
		g.Do("press Seed3", "drag Bakery(Clone)", "release");
		Assert.Contains("Sub(Clone)/line2/text2: -2", g.Screen);
		g.NoExceptions();
	}

	[Fact]
	public void MachinesKeepTheRunningItemsTimeWhenQueuedBehindAndAfterAnAbsence()
	{
		KeepsTime<MayTronTAScript>("ListThucAn", "Mill");
		KeepsTime<MaySXBanhMyScript>("ListBanhMy", "Bakery");
		KeepsTime<MaySXBoScript>("ListBo", "DairyFarm");
		KeepsTime<MaySXDuong>("ListDuong", "CandyProcessor");
		KeepsTime<MaySXBanhNgotScript>("ListBanhNgot", "PieOven");
		KeepsTime<MaySXBapRangScript>("ListBapRang", "PopcornMachine");
		KeepsTime<MaySXAoLenScript>("ListAoLen", "Loom");
	}

	static Game WithMachine(string key, string data)
	{
		// The closing brace of the Started JSON is trimmed so the machine's key can be appended
		// with its data and a fixed tail. Fill(20) then stocks the goods.
		var g = new Game(Game.Started(16, 5000).TrimEnd('}') + ",\"" + key + "\":\"" + data + "#0:0#3:-3:0\"}");
		g.Fill(20);
		return g;
	}

	static void KeepsTime<T>(string key, string name) where T : Component
	{
		// now is in seconds since Jan1st1970 in UTC, so now − 100 records a start time 100 s
		// earlier.
		double now = (DateTime.UtcNow - MainCameraScript.Jan1st1970).TotalSeconds;
		// saved running product 0 for 100 s: a product queued behind it leaves its start
		var g = WithMachine(key, "0#-1:-2:-2#" + (now - 100));
		// dynamic lets one method read timeBg, idWait, idRun and thuhoach on seven machine types
		// that share those names. A type missing one of them throws at run time.
		dynamic m = g.Find<T>(name + "(Clone)");
		g.Do("click " + name + "(Clone)");
		double start = m.timeBg;
		g.Do("press Seed1", "drag " + name + "(Clone)", "release");
		Assert.Equal(0, m.idWait[0]);
		Assert.Equal(start, m.timeBg);
		// saved a day ago with product 1 waiting: both were done while away
		g = WithMachine(key, "0#1:-1:-2#" + (now - 86400));
		// Three frames let the machine catch up on the day away, so product 1 is collected and
		// idRun becomes −1.
		g.Do("frames 3");
		m = g.Find<T>(name + "(Clone)");
		Assert.Equal(1, m.thuhoach[1]);
		Assert.Equal(-1, m.idRun);
		g.NoExceptions();
	}

	[Fact]
	public void FarmLoadedAgainSavesEachThingOnce()
	{
		var keys = new[] { "ListThucAn", "ListBanhMy", "ListBo", "ListDuong", "ListBanhNgot", "ListBapRang", "ListAoLen" };
		// Every machine key gets the same data. The farm is saved, reloaded, reloaded again in
		// place with "scene farm", and saved once more.
		var g = new Game(Game.Started().TrimEnd('}') + string.Concat(keys.Select(k => ",\"" + k + "\":\"-1#-1:-2:-2#0#0:0#3:-3:0\"")) + "}");
		g.Do("pause");
		g = new Game(File.ReadAllText(g.Prefs));
		g.Do("scene farm", "pause");
		string saved = File.ReadAllText(g.Prefs);
		foreach (var key in keys)
			Assert.Matches("\"" + key + "\":\"-1#[^\"@]*\"", saved);
		// After the in-place reload, the static lists still hold 6 soils and one coop.
		Assert.Equal(6, ListSoilScript.ListSoil.Count);
		Assert.Single(ListAnimalCoteScript.ListAnimalCote);
		g.NoExceptions();
	}

	[Fact]
	public void PopcornQueueCountsWhatLeavesTheWarehouse()
	{
		var g = WithMachine("ListBapRang", "-1#-1:-1:-2#0");
		g.Main.SLK1 = 50;
		for (int i = 0; i < 3; i++) g.Do("click PopcornMachine(Clone)", "press Seed1", "drag PopcornMachine(Clone)", "release", "click Background");
		// Three queued rounds take 2 of crop 1 each, 20 down to 14. SLK1 drops by the same 6, from
		// 50 to 44.
		Assert.Equal(14, g.Kho.ThuHoachs[1]);
		Assert.Equal(44, g.Main.SLK1);
	}

	[Fact]
	public void OrderTypesEndWhenMachineKindsRunOut()
	{
		var g = new Game(Game.Started());
		g.Main.LEVEL = 5;
		ImageItemShopScript.mItem.UpdateDonHang();
		// At LEVEL 5, UpdateDonHang sets DonHang[3] to 1.
		Assert.Equal(1, ImageItemShopScript.mItem.DonHang[3]);
		var order = g.Find<DonHangScript>("Order1");
		// RandomType(6) runs 500 times on a task with a 10-second limit, so a loop that never ends
		// fails the test instead of hanging it. Afterward, at most one type may be above 3.
		var run = Task.Run(() => { for (int i = 0; i < 500; i++) order.RandomType(6); });
		Assert.True(run.Wait(TimeSpan.FromSeconds(10)));
		Assert.True(order.type.Count(t => t > 3) <= 1);
	}
}
