using UnityEngine;

public class BnagTinScript : MonoBehaviour {

	
	void OnMouseDown() {
        if (MainCameraScript.isClick && !MainCameraScript.isMove && !MainCameraScript.IsFirst)
        {
            BoardOrderScript.mBoard.setBoardIn();
        }
    }
}
