/*
 * Clicking opens the shop's Item4Click tab unless MainCameraScript.IsFirst is set.
 */
using UnityEngine;

public class Shop4Script : MonoBehaviour {
	public GameObject ListItemCote;
	
	void OnClick(){
		if (MainCameraScript.IsFirst == false) {
			ShopScript.mShop.Item4Click ();
		}
	}
}
