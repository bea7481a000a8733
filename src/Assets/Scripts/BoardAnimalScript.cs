/*
 * Singleton popup that caches its transform and ThucAn's VatPhamScript in Awake and hides in
 * Start; setTh clears isBoardAni, shows the popup, and fills the item for id.
 */
using UnityEngine;

public class BoardAnimalScript : MonoBehaviour {
    public GameObject BanTay, ThucAn;
    public static BoardAnimalScript mBoard;
    public Transform Trans;
    public VatPhamScript item;
    void Awake() {
        mBoard = this;
        Trans = mBoard.transform;
        item = ThucAn.GetComponent<VatPhamScript>();
    }
    void Start()
    {
        gameObject.SetActive(false);
    }

    public void setTh(int id) {
        MainCameraScript.isBoardAni = false;
        Trans.gameObject.SetActive(true);
        item.setValueThucAn(id);
    }
}
