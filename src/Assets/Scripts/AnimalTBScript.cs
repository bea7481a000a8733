/*
 * Shows one of two child icons above an animal, either ThucAn or SanPham, and starts hidden;
 * setThucAn does not activate the bubble itself, so its callers activate it first.
 */
using UnityEngine;

public class AnimalTBScript : MonoBehaviour {

	public GameObject ThucAn;
    public GameObject SanPham;
	void Awake () {
        this.gameObject.SetActive(false);
	}
    public void setThucAn()
    {
        ThucAn.SetActive(true);
        SanPham.SetActive(false);
    }
    public void setSanPham()
    {
        this.gameObject.SetActive(true);
        ThucAn.SetActive(false);
        SanPham.SetActive(true);
    }
    public void setInVisible()
    {
        this.gameObject.SetActive(false);
    }
}
