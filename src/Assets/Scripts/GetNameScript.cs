/*
 * A name prompt for the high score: OK stores the typed name in MainCameraScript, hides the board
 * and saves the score.
 */
using UnityEngine;

public class GetNameScript : MonoBehaviour {
	public static GetNameScript mBoard;
	public UIInput InputName;
	public GameObject BtOk;

	void Awake(){
		mBoard = this;
	}

	void Start(){
		UIEventListener.Get (BtOk).onClick += new UIEventListener.VoidDelegate (BtOkOnClick);
		gameObject.SetActive (false);
	}

	public void SetBoardIn(){
		MainCameraScript.isClick = false;
	}

	void BtOkOnClick(GameObject go){
		// Blank or all-space input does nothing and the board stays open; otherwise the untrimmed
		// text is stored.
		if (InputName.value.Trim () != string.Empty) {
			MainCameraScript.Name = InputName.value;
			MainCameraScript.isClick = true;
			gameObject.SetActive (false);
			MainCameraScript.Instance.SaveHighScore ();
		}
	}
}
