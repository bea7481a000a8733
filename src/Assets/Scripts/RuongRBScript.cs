/*
 * Shown by RuongScript: Awake registers mRuong and Start hides the object. setIn blocks clicks and
 * sets mState to 1, setOut sets mState to 2 and re-enables clicks, and EndOut deactivates the
 * object.
 */
using UnityEngine;

public class RuongRBScript : MonoBehaviour {
    public static RuongRBScript mRuong;
    private Animator mAni;
    void Awake()
    {
        mRuong = this;
    }
	// Use this for initialization
	void Start () {
        mAni = GetComponent<Animator>();
        gameObject.SetActive(false);
	}
    public void setIn()
    {
      
        MainCameraScript.isClick = false;
        mAni.SetInteger("mState", 1);
    }
    public void setOut()
    {
        mAni.SetInteger("mState", 2);
        MainCameraScript.isClick = true;
    }
    public void EndOut()
    {
        gameObject.SetActive(false);
    }
}
