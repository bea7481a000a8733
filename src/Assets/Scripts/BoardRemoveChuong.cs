/*
 * Singleton that stores a target object through SetObj; ClickRemove only hides this board.
 */
using UnityEngine;

public class BoardRemoveChuong : MonoBehaviour
{
    public static BoardRemoveChuong mBoard;
    public GameObject Chuong;
    void Awake()
    {
        mBoard = this;
    }

    public void ClickRemove()
    {
        gameObject.SetActive(false);
    }
    public void SetObj(GameObject obj)
    {
        Chuong = obj;
    }
}
