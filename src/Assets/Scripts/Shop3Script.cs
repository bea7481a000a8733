using UnityEngine;

public class Shop3Script : MonoBehaviour {
	public GameObject arr;
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	/// <summary>
	/// Always opens, even during the tutorial, and swaps the guide arrow for arr.
	/// </summary>
	void OnClick(){
		if (MainCameraScript.IsFirst == true) {
			ArrowScript.mArrow.gameObject.SetActive (false);
			arr.SetActive (true);
		}
		ShopScript.mShop.Item3Click ();
	}
}
