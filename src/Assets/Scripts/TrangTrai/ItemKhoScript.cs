/*
 * Fills one storage cell by setting its sprite and writing the quantity text.
 */
using UnityEngine;

public class ItemKhoScript : MonoBehaviour
{
	public GameObject soluong;
	public GameObject image;

	public void setValue (Sprite img, string sl)
	{
		image.GetComponent<UI2DSprite> ().sprite2D = img;
		soluong.GetComponent<UILabel> ().text = sl.ToString ();
	}
}
