/*
 * Runs the shop board: it slides the board in and out and switches among five item tabs. Sliding
 * sets the Animator integer "ShopState" (1 in, 2 out), and the End methods update the isShop and
 * isClick flags and the shop and move buttons when the board settles. Each tab method resets the
 * scroll bar, highlights one tab marker and shows only its own list. The first time a list is
 * empty, the tab method fills it by configuring ItemPref through an ItemScript Create method and
 * cloning it into the list.
 */
using UnityEngine;

public class ShopScript : MonoBehaviour {
	/// <summary>
	/// Set in Awake so other scripts can reach the tabs and board methods through ShopScript.mShop.
	/// </summary>
	public static ShopScript mShop;
	public GameObject item11,item12, item21, item22, item31, item32, item41, item42, item51, item52;
	public GameObject ListItemCote, ListAni, ListMayMoc, ListTree, ListTrangTri;
	public GameObject ItemPref;
	public GameObject btnShop, btnMove;
	public GameObject ItemWater;
	private Animator mAni;
	public UIScrollBar ScrollBar;

	void Awake(){
		mShop = this;
	}

	/// <summary>
	/// Item3Click does not use mAni, so fetching the Animator after it still happens before any
	/// board animation is started.
	/// </summary>
	void Start () {
		Item3Click ();
		mAni = GetComponent<Animator> ();
	}

	/// <summary>
	/// Blocks world clicks and hides the shop and move buttons while the board animates in.
	/// </summary>
	public void SetOnBoardIn(){
		MainCameraScript.isClick = false;
		mAni.SetInteger ("ShopState", 1);
		btnShop.gameObject.SetActive (false);
		btnMove.gameObject.SetActive (false);
	}

	public void EndBroadIn(){
		MainCameraScript.isShop = true;
	}

	/// <summary>
	/// The buttons come back only if isAddNew is false, so after a successful purchase they stay
	/// hidden. While IsFirst is set, the move button is hidden in every case. A banner ad is then
	/// requested.
	/// </summary>
	public void EndBroadOut(){
		MainCameraScript.isShop = false;
		MainCameraScript.isClick = true;
		if(MainCameraScript.isAddNew == false){
			btnShop.gameObject.SetActive (true);
			btnMove.gameObject.SetActive (true);
		}
		if (MainCameraScript.IsFirst == true) {
			btnMove.gameObject.SetActive (false);
		}
		AdsController.Instance.ShowBanner();
	}

	/// <summary>
	/// Works like EndBroadOut, but restores both buttons whatever isAddNew holds and shows no
	/// banner.
	/// </summary>
	public void EndOut(){
		MainCameraScript.isShop = false;
		MainCameraScript.isClick = true;
		btnShop.gameObject.SetActive (true);
		btnMove.gameObject.SetActive (true);
		if (MainCameraScript.IsFirst == true) {
			btnMove.gameObject.SetActive (false);
		}
	}

	/// <summary>
	/// Clears isShop at once rather than when the out animation finishes.
	/// </summary>
	public void SetOnBoardOut(){
		MainCameraScript.isShop = false;
		mAni.SetInteger ("ShopState", 2);
	}

	/// <summary>
	/// Every tab method has this shape, with a different marker, list, Create method and tag.
	/// </summary>
	public void Item1Click(){
		ScrollBar.value = 0;
		item11.gameObject.SetActive (true);
		item21.gameObject.SetActive (false);
		item31.gameObject.SetActive (false);
		item41.gameObject.SetActive (false);
		item51.gameObject.SetActive (false);
		ListItemCote.gameObject.SetActive (true);
		ListTrangTri.gameObject.SetActive (false);
		ListAni.gameObject.SetActive (false);
		ListTree.gameObject.SetActive (false);
		ListMayMoc.gameObject.SetActive (false);
		// The childCount check fills the list only once. Later visits reuse the existing tiles, so
		// their lock overlays are not recomputed on these calls.
		if (ListItemCote.transform.childCount == 0) {
			for (var i = 0; i < ImageItemShopScript.mItem.SpritesCote.Length; i++) {
				// The prefab is configured before cloning, so each clone copies that item's
				// sprite, labels, id and tag. The prefab itself is left holding the last item's
				// values.
				ItemPref.GetComponent<ItemScript>().CreateItemCote(i,"chuong");
				NGUITools.AddChild (ListItemCote, ItemPref);
				UIGrid grid = ListItemCote.GetComponent<UIGrid>();
				// The grid is repositioned after every added tile, so the last call lays out the
				// whole list.
				grid.Reposition();
			}
		}
	}
	
	public void Item2Click(){
		ScrollBar.value = 0;
		item11.gameObject.SetActive (false);
		item21.gameObject.SetActive (true);
		item31.gameObject.SetActive (false);
		item41.gameObject.SetActive (false);
		item51.gameObject.SetActive (false);
		ListItemCote.gameObject.SetActive (false);
		ListTrangTri.gameObject.SetActive (false);
		ListAni.gameObject.SetActive (true);
		ListTree.gameObject.SetActive (false);
		ListMayMoc.gameObject.SetActive (false);
		if (ListAni.transform.childCount == 0) {
			for(var i = 0; i<ImageItemShopScript.mItem.SpritesAni.Length;i++){
				ItemPref.GetComponent<ItemScript>().CreateItemAnimal(i,"vat");
				NGUITools.AddChild (ListAni,ItemPref);
				UIGrid grid = ListAni.GetComponent<UIGrid>();
				grid.Reposition();
			}
		}
	}

	/// <summary>
	/// Removes the first child of the machine list; Item3Click calls this only when isWater is set.
	/// </summary>
	public void DeleteWater(){
		NGUITools.Destroy (ListMayMoc.transform.GetChild (0).gameObject);
	}

	public void Item3Click(){
		ScrollBar.value = 0;
		item11.gameObject.SetActive (false);
		item21.gameObject.SetActive (false);
		item31.gameObject.SetActive (true);
		item41.gameObject.SetActive (false);
		item51.gameObject.SetActive (false);
		ListItemCote.gameObject.SetActive (false);
		ListTrangTri.gameObject.SetActive (false);
		ListAni.gameObject.SetActive (false);
		ListTree.gameObject.SetActive (false);
		ListMayMoc.gameObject.SetActive (true);
		// The machine list may already hold one child. Example: with one child and isWater set,
		// that child is destroyed and all machine tiles are added; with two or more children,
		// nothing is rebuilt.
		if (ListMayMoc.transform.childCount <= 1) {
			if (MainCameraScript.isWater) {
				DeleteWater();
			}
			for(var i = 0; i<ImageItemShopScript.mItem.SpritesMayMoc.Length;i++){
				ItemPref.GetComponent<ItemScript>().CreateItemMayMoc(i,"maymoc");
				NGUITools.AddChild (ListMayMoc,ItemPref);
				UIGrid grid = ListMayMoc.GetComponent<UIGrid>();
				grid.Reposition();
			}
		}
	}
	
	public void Item4Click(){
		ScrollBar.value = 0;
		item11.gameObject.SetActive (false);
		item21.gameObject.SetActive (false);
		item31.gameObject.SetActive (false);
		item41.gameObject.SetActive (true);
		item51.gameObject.SetActive (false);
		ListItemCote.gameObject.SetActive (false);
		ListTrangTri.gameObject.SetActive (false);
		ListAni.gameObject.SetActive (false);
		ListTree.gameObject.SetActive (true);
		ListMayMoc.gameObject.SetActive (false);
		if (ListTree.transform.childCount == 0) {
			for(var i = 0; i<ImageItemShopScript.mItem.SpritesTree.Length;i++){
				ItemPref.GetComponent<ItemScript>().CreateItemTree(i,"caytrong");
				NGUITools.AddChild (ListTree,ItemPref);
				UIGrid grid = ListTree.GetComponent<UIGrid>();
				grid.Reposition();
			}
		}
	}

	public void Item5Click(){
		ScrollBar.value = 0;
		item11.gameObject.SetActive (false);
		item21.gameObject.SetActive (false);
		item31.gameObject.SetActive (false);
		item41.gameObject.SetActive (false);
		item51.gameObject.SetActive (true);
		ListItemCote.gameObject.SetActive (false);
		ListTrangTri.gameObject.SetActive (true);
		ListAni.gameObject.SetActive (false);
		ListTree.gameObject.SetActive (false);
		ListMayMoc.gameObject.SetActive (false);
		if (ListTrangTri.transform.childCount == 0) {
			for(var i = 0; i<ImageItemShopScript.mItem.SpritesTrangTri.Length;i++){
				ItemPref.GetComponent<ItemScript>().CreateItemTrangTri(i,"trangtri");
				NGUITools.AddChild (ListTrangTri,ItemPref);
				UIGrid grid = ListTrangTri.GetComponent<UIGrid>();
				grid.Reposition();
			}
		}
	}
}
