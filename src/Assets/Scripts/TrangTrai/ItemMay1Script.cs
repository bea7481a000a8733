/*
 * Shows one slot of a machine queue in one of four states: hidden, empty, running (image plus wait
 * marker) or locked (morong). setId maps id -2 to hidden and -1 to empty. Any other id indexes the
 * sprite list chosen by type 0 to 6.
 */
using UnityEngine;

public class ItemMay1Script : MonoBehaviour
{
	public GameObject image, morong, empty, wait;

	public void setEmpty ()
	{
		gameObject.SetActive (true);
		image.SetActive (false);
		morong.SetActive (false);
		empty.SetActive (true);
		wait.SetActive (false);
	}

	public void setId (int id, int type)
	{
		if (id == -2) {
			gameObject.SetActive (false);
		} else if (id == -1) {
			setEmpty ();
		} else {
			gameObject.SetActive (true);
			switch (type) {
				case 0:
					setRun (ThuHoachScript.ListThuHoach.ThucAnSprites [id]);
					break;
				case 1:
					setRun (ThuHoachScript.ListThuHoach.BanhMiSprites [id]);
					break;
				case 2:
					setRun (ThuHoachScript.ListThuHoach.BoSprites [id]);
					break;
				case 3:
					setRun (ThuHoachScript.ListThuHoach.DuongSprites [id]);
					break;
				case 4:
					setRun (ThuHoachScript.ListThuHoach.BanhNgotSprites [id]);
					break;
				case 5:
					setRun (ThuHoachScript.ListThuHoach.BapRangSprites [id]);
					break;
				case 6:
					setRun (ThuHoachScript.ListThuHoach.AoLenSprites [id]);
					break;
				default:
					// An unlisted type leaves the slot active with its previous child states.
					break;
			}
		}
	}

	public void setRun (Sprite sp)
	{
		image.GetComponent<SpriteRenderer> ().sprite = sp;
		image.SetActive (true);
		morong.SetActive (false);
		empty.SetActive (false);
		wait.SetActive (true);
	}

	/// <summary>
	/// Hands obj and t to MoRongScript before showing the locked state.
	/// </summary>
	public void setNotOpen (GameObject obj, int t)
	{
		morong.GetComponent<MoRongScript> ().setObj (obj, t);
		gameObject.SetActive (true);
		image.SetActive (false);
		morong.SetActive (true);
		empty.SetActive (false);
		wait.SetActive (false);
	}
}
