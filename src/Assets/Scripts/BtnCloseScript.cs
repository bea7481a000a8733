/*
 * Clicking this collider closes the shop through ShopScript.mShop.SetOnBoardOut.
 */
using UnityEngine;

public class BtnCloseScript : MonoBehaviour {

	void OnMouseDown(){
		ShopScript.mShop.SetOnBoardOut ();
	}
}
