using UnityEngine;

public class ListItemScript : MonoBehaviour {
    Vector3 oldPos, newPos;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    /// <summary>
    /// Dragging moves the list horizontally only. oldPos is updated on every drag event, so each
    /// step applies just the latest change in pointer position.
    /// </summary>
    void OnMouseDown()
    {
        oldPos = Camera.main.ScreenToWorldPoint(Input.mousePosition);

    }
    void OnMouseDrag()
    {
        newPos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
        gameObject.transform.localPosition += new Vector3(newPos.x - oldPos.x, 0, 0);
        oldPos = newPos;
        
    }
   
}
