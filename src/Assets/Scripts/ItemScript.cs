/*
 * Fills one shop tile with data and buys the item when the tile is clicked. A Create method for
 * one category reads parallel arrays at index id: sprites, names and levels from
 * ImageItemShopScript.mItem, and prices from ThuHoachScript.ListThuHoach. It then picks one of two
 * price layouts and shows the close overlay when the item's level is above
 * MainCameraScript.Instance.LEVEL. On click, while the overlay is hidden, itemTag picks a
 * category. If the player has enough coins, the matching object is spawned at the main camera and
 * isAddNew is raised; otherwise a notice is shown. After the click the shop board is told to slide
 * out.
 */
using UnityEngine;

public class ItemScript : MonoBehaviour {
	/// <summary>
	/// The Create methods fill name and image in every case. They fill either price and time, shown
	/// with barCoin1 and barTime, or price2, shown with barCoin2.
	/// </summary>
	public GameObject name;
	public GameObject price;
	public GameObject time;
	public GameObject image;
	public GameObject barCoin1;
	public GameObject barCoin2;
	public GameObject barTime;
	public GameObject price2;
	/// <summary>
	/// The lock overlay: it is shown when the item's required level is above the player's, and
	/// while it is active in the hierarchy OnClick does nothing.
	/// </summary>
	public GameObject close;
	/// <summary>
	/// Picks the OnClick branch, so it must be one of "chuong", "vat", "maymoc", "caytrong" or
	/// "trangtri", the tags ShopScript passes; any other value buys nothing.
	/// </summary>
	public string itemTag;
	/// <summary>
	/// Index into every per-category array read here, so it must be within the bounds of that
	/// category's arrays.
	/// </summary>
	public int id;
	/// <summary>
	/// Holds the most recently spawned object; each purchase overwrites it.
	/// </summary>
	private GameObject item;

	public void setTag(string t){
		this.itemTag = t;
	}

	/// <summary>
	/// Cote, decoration and machine tiles use the single-price layout (price2), while the animal
	/// and tree methods also show a time label.
	/// </summary>
	public void CreateItemCote(int id, string t){
		itemTag = t;
		this.id = id;
		setPrice2Active ();
		this.image.GetComponent<UI2DSprite> ().sprite2D = ImageItemShopScript.mItem.SpritesCote [id];
		this.name.GetComponent<UILabel> ().text = ImageItemShopScript.mItem.NameCote [id];
		this.price2.GetComponent<UILabel> ().text = ThuHoachScript.ListThuHoach.PriceCote [id].ToString();
		close.SetActive (false);
		// Example: if LevelCote[id] is 5 and LEVEL is 4, then 5 <= 4 is false, so close is shown
		// and clicks are ignored until the player reaches level 5.
		if(ImageItemShopScript.mItem.LevelCote[id] <= MainCameraScript.Instance.LEVEL){
			close.SetActive(false);
		}else{
			close.SetActive(true);
		}
	}

	public void CreateItemTrangTri(int id, string t){
		itemTag = t;
		this.id = id;
		setPrice2Active ();
		this.image.GetComponent<UI2DSprite> ().sprite2D = ImageItemShopScript.mItem.SpritesTrangTri [id];
		this.name.GetComponent<UILabel> ().text = ImageItemShopScript.mItem.NameTrangTri [id];
		this.price2.GetComponent<UILabel> ().text = ThuHoachScript.ListThuHoach.PriceTrangTri [id].ToString();
		if(ImageItemShopScript.mItem.LevelTrangTri[id] <= MainCameraScript.Instance.LEVEL){
			close.SetActive(false);
		}else{
			close.SetActive(true);
		}
	}

	/// <summary>
	/// Animal and tree tiles use the price-and-time layout, and their time text comes from
	/// TimeAnimalStr or TimeTreeStr.
	/// </summary>
	public void CreateItemAnimal(int id, string t){
		itemTag = t;
		this.id = id;
		setPriceActive ();
		this.image.GetComponent<UI2DSprite> ().sprite2D = ImageItemShopScript.mItem.SpritesAni [id];
		this.name.GetComponent<UILabel> ().text = ImageItemShopScript.mItem.NameAnimal [id];
		this.price.GetComponent<UILabel> ().text = ThuHoachScript.ListThuHoach.PriceAnimal [id].ToString();
		this.time.GetComponent<UILabel> ().text = ImageItemShopScript.mItem.TimeAnimalStr [id].ToString();
		if(ImageItemShopScript.mItem.LevelAnimal[id] <= MainCameraScript.Instance.LEVEL){
			close.SetActive(false);
		}else{
			close.SetActive(true);
		}
	}

	public void CreateItemTree(int id, string t){
		itemTag = t;
		this.id = id;
		setPriceActive ();
		this.image.GetComponent<UI2DSprite> ().sprite2D = ImageItemShopScript.mItem.SpritesTree [id];
		this.name.GetComponent<UILabel> ().text = ImageItemShopScript.mItem.NameTree [id];
		this.price.GetComponent<UILabel> ().text = ThuHoachScript.ListThuHoach.PriceTree [id].ToString();
		this.time.GetComponent<UILabel> ().text = ImageItemShopScript.mItem.TimeTreeStr [id].ToString();
		if(ImageItemShopScript.mItem.LevelTree[id] <= MainCameraScript.Instance.LEVEL){
			close.SetActive(false);
		}else{
			close.SetActive(true);
		}
	}

	public void CreateItemMayMoc(int id, string t){
		itemTag = t;
		this.id = id;
		setPrice2Active ();
		this.image.GetComponent<UI2DSprite> ().sprite2D = ImageItemShopScript.mItem.SpritesMayMoc [id];
		this.name.GetComponent<UILabel> ().text = ImageItemShopScript.mItem.NameMayMoc [id];
		this.price2.GetComponent<UILabel> ().text = ThuHoachScript.ListThuHoach.PriceMayMoc [id].ToString();
		if(ImageItemShopScript.mItem.LevelMayMoc[id] <= MainCameraScript.Instance.LEVEL){
			close.SetActive(false);
		}else{
			close.SetActive(true);
		}
	}

	/// <summary>
	/// setPriceActive and setPrice2Active switch on exactly opposite widget groups, so a tile
	/// reused for another category never shows both price rows.
	/// </summary>
	private void setPriceActive(){
		this.price.gameObject.SetActive (true);
		this.time.gameObject.SetActive (true);
		this.barCoin1.gameObject.SetActive (true);
		this.barTime.gameObject.SetActive (true);
		this.barCoin2.gameObject.SetActive (false);
		this.price2.gameObject.SetActive (false);
	}

	private void setPrice2Active(){
		this.price.gameObject.SetActive (false);
		this.time.gameObject.SetActive (false);
		this.barCoin1.gameObject.SetActive (false);
		this.barTime.gameObject.SetActive (false);
		this.barCoin2.gameObject.SetActive (true);
		this.price2.gameObject.SetActive (true);
	}

	/// <summary>
	/// Only the single branch that matches itemTag runs, and it checks COIN against that category's
	/// price array at the same id the tile was built with.
	/// </summary>
	void OnClick(){
		if (close.activeInHierarchy == false) {
			// isBuy is raised before the coin check, so a click that fails for lack of coins still
			// sets it.
			MainCameraScript.isBuy = true;
			if (itemTag == "chuong") {
				// Because the test is >=, a balance exactly equal to the price is enough; with
				// fewer coins only the notice appears and nothing is spawned.
				if (MainCameraScript.Instance.COIN >= ThuHoachScript.ListThuHoach.PriceCote [id]) {
					MainCameraScript.isAddNew = true;
					// The clone is placed at the main camera's position with no rotation, and its
					// root renderer is moved to the "Default" sorting layer.
					item = Instantiate (ImageItemShopScript.mItem.ObjectsCote [id], Camera.main.transform.position, Quaternion.identity) as GameObject;
					item.transform.GetComponent<Renderer> ().sortingLayerName = "Default";
					// Only direct children are visited, so deeper descendants keep their own
					// sorting layer.
					foreach (Transform child in item.transform) {
						if (child.transform.GetComponent<Renderer> () != null) {
							child.transform.GetComponent<Renderer> ().sortingLayerName = "Default";
						}
					}
				} else {
					ThongBaoScript.mThongBao.setRun ("You don't have enough coin.");

				}
			} else if (itemTag == "vat") {
				if (MainCameraScript.Instance.COIN >= ThuHoachScript.ListThuHoach.PriceAnimal [id]) {
					MainCameraScript.isAddNew = true;
					item = Instantiate (ImageItemShopScript.mItem.ObjectsItemAni [id], Camera.main.transform.position, Quaternion.identity) as GameObject;
					// Animals are enlarged to 1.3 on x and y, while z stays at 1.
					item.transform.localScale = new Vector3 (1.3f, 1.3f, 1.0f);
					item.transform.GetComponent<Renderer> ().sortingLayerName = "Default";
				} else {
					ThongBaoScript.mThongBao.setRun ("You don't have enough coin.");
				}
			} else if (itemTag == "maymoc") {
				if (MainCameraScript.Instance.COIN >= ThuHoachScript.ListThuHoach.PriceMayMoc [id]) {
					// While MainCameraScript.IsFirst is set, buying a machine hides the shop arrow
					// and points ArrowScript's arrow at position 5.
					if (MainCameraScript.IsFirst == true) {
						ArrShopScript.mArr.gameObject.SetActive (false);
						ArrowScript.mArrow.gameObject.SetActive (true);
						ArrowScript.mArrow.setPos (5);

					}
					MainCameraScript.isAddNew = true;
					item = Instantiate (ImageItemShopScript.mItem.ObjectsItemMayMoc [id], Camera.main.transform.position, Quaternion.identity) as GameObject;
					item.transform.GetComponent<Renderer> ().sortingLayerName = "Default";
					foreach (Transform child in item.transform) {
						if (child.transform.GetComponent<Renderer> () != null) {
							child.transform.GetComponent<Renderer> ().sortingLayerName = "Default";
						}
					}

				} else {
					ThongBaoScript.mThongBao.setRun ("You don't have enough coin.");	
				}
			} else if (itemTag == "caytrong") {
				if (MainCameraScript.Instance.COIN >= ThuHoachScript.ListThuHoach.PriceTree [id]) {
					MainCameraScript.isAddNew = true;
					item = Instantiate (ImageItemShopScript.mItem.ObjectsItemTree [id], Camera.main.transform.position, Quaternion.identity) as GameObject;
					item.transform.GetComponent<Renderer> ().sortingLayerName = "Default";
				} else {
					ThongBaoScript.mThongBao.setRun ("You don't have enough coin.");
				}
			} else if (itemTag == "trangtri") {
				if (MainCameraScript.Instance.COIN >= ThuHoachScript.ListThuHoach.PriceTrangTri [id]) {
					MainCameraScript.isAddNew = true;
					item = Instantiate (ImageItemShopScript.mItem.ObjectsItemTrangTri [id], Camera.main.transform.position, Quaternion.identity) as GameObject;
					item.transform.GetComponent<Renderer> ().sortingLayerName = "Default";
				} else {
					ThongBaoScript.mThongBao.setRun ("You don't have enough coin.");
				}
			}

			// The board slides out after any click on an unlocked tile, whether or not the
			// purchase worked, but only while isShop is set.
			if (MainCameraScript.isShop) {
				ShopScript.mShop.SetOnBoardOut ();
			}
		}
	}
}
