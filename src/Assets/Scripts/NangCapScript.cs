/*
 * Routes OnClick by type. 0 or 1 shows SubKCScript, slides it in, calls setNangCapKho1 or
 * setNangCapKho2 and slides KhoScript out. 2 or 3 slides SubKCScript out and calls subKho1 or
 * subKho2. Other values do nothing.
 */
using UnityEngine;

public class NangCapScript : MonoBehaviour {
    [HideInInspector]
    public int type;
    public void setType(int t)
    {
        type = t;
    }
    /// <summary>
    /// Stores only t; obj is not kept.
    /// </summary>
    public void setType(int t,GameObject obj)
    {
        type = t;
    }
    void OnClick()
    {
        if (type == 0)
        {
            SubKCScript.mSub.gameObject.SetActive(true);
            SubKCScript.mSub.setIn();
            SubKCScript.mSub.setNangCapKho1();
            KhoScript.mKho.setKhoOut();
        }else if(type==1)
        {
            SubKCScript.mSub.gameObject.SetActive(true);
            SubKCScript.mSub.setIn();
            SubKCScript.mSub.setNangCapKho2();
            KhoScript.mKho.setKhoOut();
        }else if(type==2)
        {
            SubKCScript.mSub.setOut();
            SubKCScript.mSub.subKho1();
        }
        else if(type==3)
        {
            SubKCScript.mSub.setOut();
            SubKCScript.mSub.subKho2();
        }
    }
}
