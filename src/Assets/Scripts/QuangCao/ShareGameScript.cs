/*
 * When OnClick is invoked, it calls AdsController.Instance.ShareLink.
 */
using UnityEngine;
public class ShareGameScript : MonoBehaviour {

    void OnClick()
    {
        AdsController.Instance.ShareLink();
    }
}
