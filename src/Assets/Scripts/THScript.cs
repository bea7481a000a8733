using UnityEngine;

public class THScript : MonoBehaviour {

	// Use this for initialization
	void Start () {
		gameObject.transform.position = new Vector3(-0.5f,-0.5f,0f);
		// Moves from the corner set above to (200,200,0) over two seconds.
		TweenPosition.Begin(gameObject,2f,new Vector3(200f,200f,0f));
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
