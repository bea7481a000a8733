/*
 * Writes coins, stars, rubies and level into the bar's labels, first applying every level-up the
 * current stars reach.
 */
using UnityEngine;

public class barScript : MonoBehaviour {
	public static barScript mBar;
	public UILabel lbCoin, lbStar, lbRubi, lbLevel;

	void Awake(){
		mBar = this;
	}

	public void updateValue(){
		MainCameraScript main = MainCameraScript.Instance;
		// A loop, so one call can grant several levels; LEVELSTAR[LEVEL] is the star threshold,
		// and the LEVELDATA bound keeps index LEVEL - 1 inside that array.
		while (main.LEVEL < MainCameraScript.LEVELSTAR.Length && main.LEVEL <= MainCameraScript.LEVELDATA.Length && main.STAR >= MainCameraScript.LEVELSTAR [main.LEVEL]) {
			// An entry is coin#star#rubi, then optional kind,id,count items joined by ':'.
			string[] data = MainCameraScript.LEVELDATA [main.LEVEL - 1].Split ('#');
			main.LEVEL++;
			main.COIN += int.Parse (data [0]);
			// Stars rewarded here count toward the next pass's threshold.
			main.STAR += int.Parse (data [1]);
			main.RUBI += int.Parse (data [2]);
			if (data.Length > 3 && data [3] != string.Empty) {
				foreach (string item in data[3].Split(':')) {
					string[] v = item.Split (',');
					int id = int.Parse (v [1]), count = int.Parse (v [2]);
					// Kind 0 adds to ThuHoachs, 3 to ThucAns, 10 to VatPhams; other kinds are
					// skipped.
					if (v [0] == "0") {
						KhoScript.mKho.ThuHoachs [id] += count;
					} else if (v [0] == "3") {
						KhoScript.mKho.ThucAns [id] += count;
					} else if (v [0] == "10") {
						KhoScript.mKho.VatPhams [id] += count;
					}
				}
			}
			LevelUpScript.mThongBao.setRun ("Level " + main.LEVEL);
			ImageItemShopScript.mItem.UpdateDonHang ();
			main.CheckSaveScore ();
		}
		lbCoin.text = main.COIN.ToString ();
		lbStar.text = main.STAR.ToString ();
		lbRubi.text = main.RUBI.ToString ();
		lbLevel.text = main.LEVEL.ToString ();
	}
}
