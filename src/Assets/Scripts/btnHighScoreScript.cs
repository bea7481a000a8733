/*
 * Receives the OnClick message but takes no action on it.
 */
using UnityEngine;


public class btnHighScoreScript : MonoBehaviour {

	void OnClick () {
	}
}
