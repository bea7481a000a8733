/*
 * Clicking opens a fixed web page with the platform's URL handler.
 */
using UnityEngine;

public class ButtonMusicScript : MonoBehaviour {

	void OnClick(){
		Application.OpenURL ("https://social.example/posts/sample-post");
	}
}
