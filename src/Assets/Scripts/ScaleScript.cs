using UnityEngine;

public class ScaleScript : MonoBehaviour {
	Vector3 normalState;
	// Use this for initialization
	void Start () {
		normalState = transform.localScale;
	}
	
	// Update is called once per frame
	void Update () {

		if (Input.touchCount >= 1)
		{

		}
	}

	void OnMouseDown(){
       
		if(MainCameraScript.isClick  && !MainCameraScript.isMove)
			transform.localScale = normalState - new Vector3(0.05f,0.05f,1);
    }
	void OnMouseUp(){
        // Release always restores the scale, even when the press was ignored.
        transform.localScale = normalState;
    }
}
