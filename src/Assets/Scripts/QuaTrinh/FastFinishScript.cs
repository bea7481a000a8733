/*
 * A button that spends 3 gems to finish a machine at once. setObj must first store the target
 * object and a type from 0 to 6. A click then calls check on that machine's component, refreshes
 * the bar and reopens the production board. With fewer than 3 gems it only shows a message.
 */
using UnityEngine;

public class FastFinishScript : MonoBehaviour
{
	public static FastFinishScript mFinish;
	GameObject objGame;
	int type;

	void Awake ()
	{
		mFinish = this;
	}

	public void setObj (GameObject obj, int t)
	{
		objGame = obj;
		type = t;
	}

	void OnMouseDown ()
	{
		// Gems are deducted before the switch, so a type outside 0 to 6 still costs 3.
		if (MainCameraScript.Instance.RUBI >= 3) {
			MainCameraScript.Instance.RUBI -= 3;
			switch (type) {
				case 0:
					objGame.GetComponent<MayTronTAScript> ().check ();
					break;
				case 1:
					objGame.GetComponent<MaySXBanhMyScript> ().check ();
					break;
				case 2:
					objGame.GetComponent<MaySXBoScript> ().check ();
					break;
				case 3:
					objGame.GetComponent<MaySXDuong> ().check ();
					break;
				case 4:
					objGame.GetComponent<MaySXBanhNgotScript> ().check ();
					break;
				case 5:
					objGame.GetComponent<MaySXBapRangScript> ().check ();
					break;
				case 6:
					objGame.GetComponent<MaySXAoLenScript> ().check ();
					break;
				default:
					break;
			}
			barScript.mBar.updateValue ();
			MainCameraScript.isBoardSX = false;
			BoardSXScript.mBoardSXScript.gameObject.SetActive (true);
		}
		else {
			ThongBaoScript.mThongBao.setRun ("You don't have enough Gems");
		}
	}

	// Use this for initialization
	void Start ()
	{
	
	}

	// Update is called once per frame
	void Update ()
	{
	
	}
}
