/*
 * A press on this collider calls BoardTrangTriScript.mBoard.ClickRemove.
 */
using UnityEngine;

public class RemoveScript : MonoBehaviour {

    void OnMouseDown()
    {
        BoardTrangTriScript.mBoard.ClickRemove();
    }
}
