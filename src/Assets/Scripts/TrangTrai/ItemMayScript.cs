/*
 * Shows a machine's current slot as hidden (-2), empty (-1) or running an item. A running item's
 * sprite comes from the ThuHoachScript list chosen by type 0 to 6. iMay refers to the most
 * recently awakened instance.
 */
using UnityEngine;

public class ItemMayScript : MonoBehaviour
{
	public GameObject image, morong, empty;
	public static ItemMayScript iMay;
	Transform Trans;
	SpriteRenderer mSprite;

	void Awake ()
	{
		iMay = this;
		Trans = transform;
		// The transform and sprite renderer are cached here, so setRun depends on Awake having run
		// first.
		mSprite = image.GetComponent<SpriteRenderer> ();
	}

	// Use this for initialization
	void Start ()
	{
	
	}

	// Update is called once per frame
	void Update ()
	{
	
	}

	public void setId (int id, int type)
	{
		if (id == -2) {
			gameObject.SetActive (false);
		} 
		else if (id == -1) {
			setEmpty();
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
					// An unlisted type leaves the slot active and unchanged.
					break;
			}
		}
	}

	public void setEmpty ()
	{
		gameObject.SetActive (true);
		image.SetActive (false);
		morong.SetActive (false);
		empty.SetActive (true);
	}

	public void setRun (Sprite sp)
	{
		image.SetActive (true);
		mSprite.sprite = sp;
		morong.SetActive (true);
		// Puts morong over the slot at the same x and y, 3 units lower in z.
		morong.transform.position = new Vector3 (Trans.position.x, Trans.position.y, -3 + Trans.position.z);
		empty.SetActive (false);
	}
}
