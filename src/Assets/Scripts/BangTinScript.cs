/*
 * Clicking opens the order board only when clicks are enabled, the camera is not moving, and
 * IsFirst is false.
 */
using UnityEngine;

public class BangTinScript : MonoBehaviour {

	
	void OnMouseDown() {
        if (MainCameraScript.isClick && !MainCameraScript.isMove && !MainCameraScript.IsFirst)
        {
            BoardOrderScript.mBoard.setBoardIn();
        }
    }
}
