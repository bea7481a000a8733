/*
 * When clicked in normal play, or when HDShop allows it during the first session, opens the shop
 * and hides the ad banner; the HDShop path also sends the arrow to position 4.
 */
using UnityEngine;

public class BtnOpenShopScript : MonoBehaviour {
	public static BtnOpenShopScript mBtn;
	// Use this for initialization
	void Awake(){
		mBtn = this;
	}

	void Start () {
		if (MainCameraScript.IsFirst) {
			this.gameObject.SetActive(false);
		}
	}

	void OnClick(){
		if (!MainCameraScript.IsFirst && MainCameraScript.isClick && !MainCameraScript.isMove) {
			MainCameraScript.isClick = false;
			ShopScript.mShop.SetOnBoardIn ();
			AdsController.Instance.HideBanner ();
		} else if(MainCameraScript.HDShop) {
			ArrowScript.mArrow.setPos(4);
			MainCameraScript.isClick = false;
			ShopScript.mShop.SetOnBoardIn ();
			AdsController.Instance.HideBanner ();
		}
	}
}
