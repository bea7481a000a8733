using UnityEngine;

public class OrderCloseScript : MonoBehaviour
{

	// Use this for initialization
	void Start ()
    {
	
	}
	
	// Update is called once per frame
	void Update ()
    {
	
	}
    /// <summary>
    /// This is not a built-in Unity callback; it runs only when a UI event sends OnClick.
    /// </summary>
    void OnClick()
    {
        BoardOrderScript.mBoard.setBoardOut();
    }
}
