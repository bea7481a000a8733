/*
 * When clicked, opens the shared production board in its type-1 mode next to this object; Start
 * and Update are empty.
 */
using UnityEngine;
using UnityEngine.UI;

public class MaySXThucAnScript : MonoBehaviour {

	void Start () {
	
	}
	
	void Update () {
	
	}

	void OnMouseDown(){
		BoardSXScript.mBoardSXScript.SXThucAn();
		BoardSXScript.mBoardSXScript.type = 1;
		BoardSXScript.mBoardSXScript.gameObject.SetActive(true);
		BoardSXScript.mBoardSXScript.transform.localPosition = transform.localPosition + new Vector3(5f, -1.5f, 0f);
	}
}
