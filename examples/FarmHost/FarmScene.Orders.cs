// The order board, its orders and the truck.
using UnityEngine;

public static partial class FarmScene
{
	static void BuildOrders()
	{
		// The bulletin board in the farm: a click opens the order board (BangTinScript, after the tutorial).
		Add<BangTinScript>(Box(Spr("BangTin", null, 6f, 3f), 1.2f, 1.2f));

		// The truck parked at the bulletin board, and the truck leaving and coming back: a 5 s trip each way.
		Add<XeScript>(Spr("Xe", null, 6.8f, 1.8f));
		Add<XeDiScript>(Anim(Spr("XeDi", null, 6.8f, 1.8f), ("isRun", true, "endRun", 5f)).gameObject);
		Add<XeVeScript>(Anim(Spr("XeVe", null, 6.8f, 1.8f), ("isRun", true, "endRun", 5f)).gameObject);

		// The order board: below the screen until its animator's "mState" 1 brings it in (2 takes it out).
		var board = Ui("BoardOrder", null, 0, 0);
		var clip = Add<ClipStandIn>(board);
		clip.shown = new Vector3(400, 240, -2);  // in front of the widgets at z 0 (the background)
		clip.hidden = new Vector3(400, -600, -2);
		// The board starts at the hidden place, so it stays off screen until the first mState 1.
		board.transform.localPosition = clip.hidden;
		Anim(board, ("mState", 1, "ClipShow", 0f), ("mState", 2, "ClipHide", 0.3f));
		var b = Add<BoardOrderScript>(board);

		// Nine orders in three rows (BoardOrderScript shows 3, 6 or 9 by level); all active at start, so each
		// Start reads its saved order (DH0..DH8) before the board first shows it.
		var o = new GameObject[9];
		for (int i = 0; i < 9; i++)
		{
			// Three columns 110 apart and three rows 110 apart; for example i = 4 sits at (-300 +
			// 110, 130 - 110) = (-190, 20).
			o[i] = Ui("Order" + (i + 1), board.transform, -300 + i % 3 * 110, 130 - i / 3 * 110, 100, 100);
			var d = Add<DonHangScript>(o[i]);
			d.ID = i;
			d.Coin = Label("Coin", o[i].transform, -20, -35).gameObject;
			d.Star = Label("Star", o[i].transform, 25, -35).gameObject;
			d.Check = Ui("Check", o[i].transform, 35, 35);
		}
		// The fields follow index order, so o1..o9 hold the orders with ID 0..8.
		b.o1 = o[0]; b.o2 = o[1]; b.o3 = o[2]; b.o4 = o[3]; b.o5 = o[4]; b.o6 = o[5]; b.o7 = o[6]; b.o8 = o[7]; b.o9 = o[8];

		// The items the chosen order needs: picture, "have/need" and a check mark.
		var list = Add<ListItemOrderScript>(Ui("ListItemOrder", board.transform, 160, 60));
		var items = new GameObject[6];
		for (int i = 0; i < 6; i++)
		{
			// Two rows of three, 100 apart; for example i = 4 sits at (0, -60).
			items[i] = Ui("OrderItem" + (i + 1), list.transform, -100 + i % 3 * 100, 40 - i / 3 * 100);
			var s = Add<ItemOrderScript>(items[i]);
			s.image = Ui("Image", items[i].transform, 0, 10);
			Add<UI2DSprite>(s.image);
			s.soluong = Label("Soluong", items[i].transform, 0, -30).gameObject;
			s.check = Ui("Check", items[i].transform, 30, 30);
		}
		list.item1 = items[0]; list.item2 = items[1]; list.item3 = items[2];
		list.item4 = items[3]; list.item5 = items[4]; list.item6 = items[5];

		Add<ChuyenHangScript>(Ui("ChuyenHang", board.transform, 160, -160, 140, 50));
		Add<OrderCloseScript>(Ui("OrderClose", board.transform, 360, 210, 40, 40));
	}
}
