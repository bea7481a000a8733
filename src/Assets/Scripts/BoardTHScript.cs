/*
 * A panel with four child objects, of which each public method leaves exactly one active: THCay
 * shows itemSx2, THCon shows itemSx1, Water shows itemSx4, and the Pha methods show itemSx3. The
 * Pha methods also pass the clicked object to the VatPhamScript on itemSx3, with "vatpham" and a
 * number that differs per method (1, 4, 6, 2 or 0). mBoardTH holds the last instance that ran
 * Awake, so other scripts can reach the panel. Start hides the panel; callers activate and
 * position it before calling a method.
 */
using UnityEngine;

public class BoardTHScript : MonoBehaviour {

	public GameObject itemSx1;
	public GameObject itemSx2;
	public GameObject itemSx3;
	public GameObject itemSx4;
	// Use this for initialization
	public static BoardTHScript mBoardTH;
	void Awake(){
		mBoardTH = this;
	}
	void Start () {
		// Starts hidden; the tree scripts turn it on when they are clicked.
		this.gameObject.SetActive (false);
	}
	public void THCay(GameObject obj){
		this.itemSx1.SetActive (false);
		this.itemSx3.SetActive (false);
		this.itemSx4.SetActive (false);
		this.itemSx2.SetActive (true);
	}
	public void THCon(){
		this.itemSx1.SetActive (true);
		this.itemSx3.SetActive (false);
		this.itemSx4.SetActive (false); 
		this.itemSx2.SetActive (false); 
	}
	public void Water(){
		this.itemSx1.SetActive (false);
		this.itemSx3.SetActive (false);
		this.itemSx4.SetActive (true);
		this.itemSx2.SetActive (false); 
	}
	public void PhaDaTo(GameObject obj){
		this.itemSx1.SetActive (false);
		this.itemSx3.SetActive (true);
		this.itemSx4.SetActive (false);
		this.itemSx2.SetActive (false); 
		this.itemSx3.GetComponent<VatPhamScript> ().setVatCan (obj, "vatpham", 1);
	}
	public void PhaDaNho (GameObject obj){
		this.itemSx1.SetActive (false);
		this.itemSx3.SetActive (true);
		this.itemSx4.SetActive (false);
		this.itemSx2.SetActive (false); 
		this.itemSx3.GetComponent<VatPhamScript> ().setVatCan (obj, "vatpham", 4);
	}
	public void PhaCayTo (GameObject obj){
		this.itemSx1.SetActive (false);
		this.itemSx3.SetActive (true);
		this.itemSx4.SetActive (false);
		this.itemSx2.SetActive (false); 
		this.itemSx3.GetComponent<VatPhamScript> ().setVatCan (obj, "vatpham", 6);
	}
	public void PhaCayNho(GameObject obj){
		this.itemSx1.SetActive (false);
		this.itemSx4.SetActive (false);
		this.itemSx3.SetActive (true);
		this.itemSx2.SetActive (false); 
		this.itemSx3.GetComponent<VatPhamScript> ().setVatCan (obj, "vatpham", 2);
	}
	public void PhaHoNuoc(GameObject obj){
		this.itemSx1.SetActive (false);
		this.itemSx4.SetActive (false);
		this.itemSx3.SetActive (true);
		this.itemSx2.SetActive (false); 
		this.itemSx3.GetComponent<VatPhamScript> ().setVatCan (obj, "vatpham", 0);
	}

}
