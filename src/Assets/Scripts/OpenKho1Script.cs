/*
 * Lets this object either open the KhoScript panel or be dragged across the map, depending on
 * MainCameraScript.isMove, and keeps its position between sessions. SaveData writes the world
 * position to PlayerPrefs key "Kho1" as "x:y:z", which Start reads back. During a drag the object
 * tracks the pointer and the main camera pans toward any edge the object crosses. Releasing it
 * recomputes z and notifies the child ChuongScript.
 */
using UnityEngine;

public class OpenKho1Script : MonoBehaviour {
   
	// Use this for initialization
	private float widthkc;
	private float heightkc;
	private float tl_w;
	private float tl_h;
	private Vector3 oldPos,newPos;
	private Vector3 parPos;
    /// <summary>
    /// Set in Awake, so the last instance awakened wins.
    /// </summary>
    public static OpenKho1Script mKho;
    void Awake()
    {
        mKho = this;
    }
    public void SaveData()
    {
        PlayerPrefs.SetString("Kho1", string.Empty + transform.position.x + ":" + transform.position.y + ":" + transform.position.z);
    }
	/// <summary>
	/// z = y / _x, so with _x = 10 an object at y = 3 gets z = 0.3, and higher objects get larger
	/// z. A saved string, when present, replaces the whole position and must split on ':' into
	/// three floats.
	/// </summary>
	void Start () {
        
		float z =  transform.position.y/(MainCameraScript._x);
        transform.position += new Vector3(0,0,z- transform.position.z);
        string path = PlayerPrefs.GetString("Kho1");
        if (path != null && path != string.Empty)
       {

           string[] ss = path.Split(':');
           transform.position = new Vector3(float.Parse(ss[0]), float.Parse(ss[1]), float.Parse(ss[2]));
       }
	}
	
	// Update is called once per frame
	void Update () {
   
	}
	/// <summary>
	/// Acts only when IsFirst is false and isClick is true. In move mode it sets MoveItem and calls
	/// setClick on the child ChuongScript; otherwise it clears isClick, shows the panel, then runs
	/// setKho1 and setKhoIn. oldPos is recorded on every press, so the first drag delta starts at
	/// the press point.
	/// </summary>
	void OnMouseDown(){
       

        if (!MainCameraScript.IsFirst)
        {
            if (MainCameraScript.isClick)
            {
                if(MainCameraScript.isMove)
                {

                    MainCameraScript.MoveItem = true;
                    this.GetComponentInChildren<ChuongScript>().setClick();
                }
                else
                {
                MainCameraScript.isClick = false;
                KhoScript.mKho.gameObject.SetActive(true);
                KhoScript.mKho.setKho1();
                KhoScript.mKho.setKhoIn();
                }
            }
           
		}
     
		oldPos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
    }
    void OnMouseUp()
    {
        if (MainCameraScript.isMove)
        {
            MainCameraScript.isClick = true;

            MainCameraScript.MoveItem = false;
            float z = transform.position.y / (MainCameraScript._x);
            transform.position += new Vector3(0, 0, z - transform.position.z);
            this.GetComponentInChildren<ChuongScript>().KhoUp();
        }
    }
	/// <summary>
	/// With _x = 10 and orthographicSize 5, tl_w = 8.4 and tl_h = 5, so camera x stays within ±8.4
	/// and y within ±5. The else-if chain pans one axis per event, testing left, right, bottom,
	/// then top.
	/// </summary>
	void OnMouseDrag(){
        tl_w = 1.68f * (MainCameraScript._x - Camera.main.orthographicSize);
        tl_h = (MainCameraScript._x - Camera.main.orthographicSize);
        if(MainCameraScript.isMove)
        {


		    newPos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
		    Vector3 moveDir = newPos - oldPos;
		    transform.position += moveDir;
		    oldPos = newPos;
		   
		
            
            float h = Camera.main.orthographicSize;
            float w = (h * Camera.main.aspect);
            // w and h are the camera's half-width and half-height; widthkc widens the side
            // margins, and heightkc, doubled, widens the top one.
            if (transform.localPosition.x - widthkc < Camera.main.transform.localPosition.x - w)
            {
                Camera.main.transform.localPosition = new Vector3(Camera.main.transform.localPosition.x - 0.05f, Camera.main.transform.localPosition.y, Camera.main.transform.localPosition.z);
                if (Camera.main.transform.localPosition.x < -tl_w)
                {
                    Camera.main.transform.localPosition = new Vector3(-tl_w, Camera.main.transform.localPosition.y, Camera.main.transform.localPosition.z);
                }
            }
            else if (transform.localPosition.x + widthkc > Camera.main.transform.localPosition.x + w)
            {
                Camera.main.transform.localPosition = new Vector3(Camera.main.transform.localPosition.x + 0.05f, Camera.main.transform.localPosition.y, Camera.main.transform.localPosition.z);
                if (Camera.main.transform.localPosition.x > tl_w)
                {
                    Camera.main.transform.localPosition = new Vector3(tl_w, Camera.main.transform.localPosition.y, Camera.main.transform.localPosition.z);
                }
            }
            else if (transform.localPosition.y  < Camera.main.transform.localPosition.y - h)
            {
                Camera.main.transform.localPosition = new Vector3(Camera.main.transform.localPosition.x, Camera.main.transform.localPosition.y - 0.05f, Camera.main.transform.localPosition.z);
                if (Camera.main.transform.localPosition.y < -tl_h)
                {
                    Camera.main.transform.localPosition = new Vector3(Camera.main.transform.localPosition.x, -tl_h, Camera.main.transform.localPosition.z);
                }
            }
            else if (transform.localPosition.y + 2*heightkc > Camera.main.transform.localPosition.y + h)
            {
                Camera.main.transform.localPosition = new Vector3(Camera.main.transform.localPosition.x, Camera.main.transform.localPosition.y + 0.05f, Camera.main.transform.localPosition.z);
                if (Camera.main.transform.localPosition.y > tl_h)
                {
                    Camera.main.transform.localPosition = new Vector3(Camera.main.transform.localPosition.x, tl_h, Camera.main.transform.localPosition.z);
                }
            }
        }
	}
	



	
}
