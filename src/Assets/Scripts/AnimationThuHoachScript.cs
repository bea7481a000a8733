/*
 * Singleton that spawns itemPrf copies which fly, through MoveFollowCurve, from a world point to
 * the star, coin, ruby or storage targets, each parented under this object. setTH also shows
 * storage panel kho1 when t is 0, or kho2 otherwise, for three seconds per call. Separate counters
 * make a panel hide only when its last pending three-second window ends, so overlapping harvests
 * keep it up.
 */
using UnityEngine;
using System.Collections;

public class AnimationThuHoachScript : MonoBehaviour {
    public GameObject kho1, kho2;
    public GameObject endStar;
    public GameObject endCoin;
    public GameObject endKC;
    public GameObject itemPrf;
    public static AnimationThuHoachScript mAniTH;
    void Awake() {
        mAniTH = this;
    }
	// Use this for initialization
	void Start () {
        kho1.SetActive(false);
        kho2.SetActive(false);
	}
    public void setStar(Vector3 spos, int sl)
    {
        GameObject go = Instantiate(itemPrf, spos, Quaternion.identity) as GameObject;
        go.GetComponent<MoveFollowCurve>().setPosStar(spos, endStar.transform.position, sl);
        go.transform.parent = transform;
    }
    public void setRubi(Vector3 spos, int sl)
    {
        GameObject go = Instantiate(itemPrf, spos, Quaternion.identity) as GameObject;
        go.GetComponent<MoveFollowCurve>().setPosRubi(spos, endKC.transform.position, sl);
        go.transform.parent = transform;
    }
    public void setCoin(Vector3 spos, int sl)
    {
        GameObject go = Instantiate(itemPrf, spos, Quaternion.identity) as GameObject;
        go.GetComponent<MoveFollowCurve>().setPosCoin(spos, endCoin.transform.position, sl);
        go.transform.parent = transform;
    }
    public void setTH(Vector3 spos, Sprite img, int sl, int t)
    {
        if (t == 0)
        {
            StartCoroutine(HienDongThongBaoK1());
        }
        else
        {
            StartCoroutine(HienDongThongBaoK2());
        }
        GameObject go = Instantiate(itemPrf, spos, Quaternion.identity) as GameObject;
        // The flight target is kho1's position for either value of t.
        go.GetComponent<MoveFollowCurve>().setPosTH(spos, kho1.transform.position, img, sl);
        go.transform.parent = transform;
    }
    int _dHienThiDongThongBao = 0;
    int _dHienThiDongThongBao1 = 0;
    IEnumerator HienDongThongBaoK1()
    {
        if (!kho1.activeSelf)
        {
            kho1.SetActive(true);
            kho2.SetActive(false);
        }
        // E.g. calls at 0 s and 2 s raise the count to 2; it drops to 1 at 3 s, and the panel
        // hides at 5 s when the count reaches 0.
        _dHienThiDongThongBao++;
        yield return new WaitForSeconds(3f);
        _dHienThiDongThongBao--;
        if (_dHienThiDongThongBao == 0)
        {
            kho1.SetActive(false);
        }
    }
    IEnumerator HienDongThongBaoK2()
    {
        if (!kho2.activeSelf)
        {
            kho2.SetActive(true);
            kho1.SetActive(false);
        }
        _dHienThiDongThongBao1++;
        yield return new WaitForSeconds(3f);
        _dHienThiDongThongBao1--;
        if (_dHienThiDongThongBao1 == 0)
        {
            kho2.SetActive(false);
        }
    }
}
