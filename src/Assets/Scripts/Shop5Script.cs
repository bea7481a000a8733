/*
 * Clicking opens the shop's Item5Click tab unless MainCameraScript.IsFirst is set.
 */
using UnityEngine;

public class Shop5Script : MonoBehaviour {
	public GameObject ListItemCote;
	void OnClick(){
		if (MainCameraScript.IsFirst == false) {
			ShopScript.mShop.Item5Click ();
		}
	}
}
