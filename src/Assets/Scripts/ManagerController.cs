using UnityEngine;

public class ManagerController : MonoBehaviour {
	public GameObject BoardSanXuat;
	// Use this for initialization
	void Start () {
		// Calls setValue through the component only while the static BoardSXScript.mBoardSXScript
		// is still null.
		if(BoardSXScript.mBoardSXScript == null){
			BoardSanXuat.GetComponent<BoardSXScript>().setValue();
		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
