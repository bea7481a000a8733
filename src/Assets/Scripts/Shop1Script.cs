/*
 * Clicking opens the shop's Item1Click tab unless MainCameraScript.IsFirst is set.
 */
using UnityEngine;

public class Shop1Script : MonoBehaviour {

	void OnClick(){
		if (MainCameraScript.IsFirst == false) {
			ShopScript.mShop.Item1Click ();
		}
	}
}
