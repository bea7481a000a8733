using UnityEngine;

public class RemoveScript : MonoBehaviour {

    void OnMouseDown()
    {
        BaadTrangTriScript.mBoard.ClickRemove();
    }
}
