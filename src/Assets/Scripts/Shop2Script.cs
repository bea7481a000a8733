/*
 * Clicking opens the shop's Item2Click tab unless MainCameraScript.IsFirst is set.
 */
using UnityEngine;

public class Shop2Script : MonoBehaviour {

	void OnClick(){
		if (MainCameraScript.IsFirst == false) {
			ShopScript.mShop.Item2Click ();
		}
	}
}
