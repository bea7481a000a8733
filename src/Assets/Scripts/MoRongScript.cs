/*
 * Handles a gem purchase for a given object. setObj records the target GameObject and a type code,
 * and a press spends gems and calls updateWait on the matching component. Awake stores the latest
 * instance in the static mMoRong.
 */
using UnityEngine;

public class MoRongScript : MonoBehaviour {
    public  static MoRongScript mMoRong;
    private GameObject objGame;
    private int type;
    public int pos =1;
	// Use this for initialization
    void Awake()
    {
        mMoRong = this;
    }
    public void setObj(GameObject obj,int t)
    {
        objGame = obj;
        type = t;
    }
    void OnMouseDown()
    {
        // The cost is 3 * (pos + 1) gems, so the default pos of 1 costs 6 and updateWait receives
        // 0. After a purchase the bar is refreshed, isBoardSX is cleared and the BoardSXScript
        // panel is shown; with too few gems, only a message appears.
        if (MainCameraScript.Instance.RUBI >= (3 * (pos + 1)))
        {
            MainCameraScript.Instance.RUBI -= (3 * (pos + 1));
            // Types 0 to 6 each select one component type; any other type still spends the gems
            // but calls no updateWait.
            switch (type)
            {
                case 0:
                    {
                        objGame.GetComponent<MayTronTAScript>().updateWait(pos - 1);
                    }
                    break;
                case 1:
                    {
                        objGame.GetComponent<MaySXBanhMyScript>().updateWait(pos - 1);
                    }
                    break;
                case 2:
                    {
                        objGame.GetComponent<MaySXBoScript>().updateWait(pos - 1);
                    }
                    break;
                case 3:
                    {
                        objGame.GetComponent<MaySXDuong>().updateWait(pos - 1);
                    }
                    break;
                case 4:
                    {
                        objGame.GetComponent<MaySXBanhNgotScript>().updateWait(pos - 1);
                    }
                    break;
                case 5:
                    {
                        objGame.GetComponent<MaySXBapRangScript>().updateWait(pos - 1);
                    }
                    break;
                case 6:
                    {
                        objGame.GetComponent<MaySXAoLenScript>().updateWait(pos - 1);
                    }
                    break;
                default:
                    {
                    }
                    break;
            }
            barScript.mBar.updateValue();
            MainCameraScript.isBoardSX = false;
            BoardSXScript.mBoardSXScript.gameObject.SetActive(true);
        }
        else
        {
            ThongBaoScript.mThongBao.setRun("You don't have enough Gems");
        }
    }
}
