/*
 * A press on this collider calls BoardRemoveChuong.mBoard.ClickRemove.
 */
using UnityEngine;

public class RemoveChuong : MonoBehaviour {
    void OnMouseDown()
    {
        BoardRemoveChuong.mBoard.ClickRemove();
    }
}
