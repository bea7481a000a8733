/*
 * Singleton panel for a placed decoration: SetObj must run first, because rotation and removal are
 * forwarded to that object's ItemTrangTriScript, and removal also hides this panel.
 */
using UnityEngine;

public class BoardTrangTriScript : MonoBehaviour {
    GameObject trangTri;
    public static BoardTrangTriScript mBoard;
	void Awake () {
        mBoard = this;
	}
	
	// Use this for initialization
	void Start () {
        gameObject.SetActive(false);
	}
    public void SetObj(GameObject obj)
    {
        trangTri = obj;
    }

    public void ClickRotation()
    {
        trangTri.GetComponent<ItemTrangTriScript>().setRotation();
    }

    public void ClickRemove()
    {
        trangTri.GetComponent<ItemTrangTriScript>().setRemove();
        gameObject.SetActive(false);
    }
}
