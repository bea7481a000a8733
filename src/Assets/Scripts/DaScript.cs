/*
 * A large stone object: Start shifts its z in proportion to its y, and a click clears the
 * isBoardTH flag, places the harvest board at a world offset and starts breaking it.
 */
using UnityEngine;

public class DaScript : MonoBehaviour {

	// Use this for initialization
	void Start () {
		float z = transform .position .y / MainCameraScript._x ;
		transform .position += new Vector3 (0, 0, z);
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	void OnMouseDown() {
		if (MainCameraScript.isClick && !MainCameraScript.isMove && !MainCameraScript.IsFirst) {
			MainCameraScript.isBoardTH = false;
			BoardTHScript.mBoardTH.gameObject.SetActive (true);
			BoardTHScript.mBoardTH.transform.position = transform.position + new Vector3 (-0.7f, -0.2f, 0);
			BoardTHScript.mBoardTH.PhaDaTo (gameObject);
		}
	}
}
