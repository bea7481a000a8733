/*
 * Lets a decoration item be bought, sold, flipped and dragged around the map. A new item starts
 * with isAdd true, so its mouse handlers move it freely; otherwise they act only while
 * MainCameraScript.isMove is set. OnMouseDown records the start point, OnMouseDrag moves the item
 * and nudges the camera toward any screen edge it crosses, and OnMouseUp sets the item's depth,
 * opens the shared BoardTrangTriScript board on this item and clears the new-item flags.
 */
using UnityEngine;

public class ItemTrangTriScript : MonoBehaviour {
    public int ID;
    public GameObject Bottom;
    private Vector3 oldPos, newPos;
    private Vector3 parPos;
    private Transform _transform;
    private float widthkc=0;
    private float heightkc=0;
    private float tl_w, tl_h;
    /// <summary>
    /// True while the item has not yet been dropped; OnMouseUp, setData and setAdd all clear it.
    /// </summary>
    public bool isAdd = true;
    void Awake()
    {
        _transform = transform;
    }
       /// <summary>
       /// Marks a restored item as already placed, both here and on the ChuongScript of Bottom, so
       /// dragging it then needs MainCameraScript.isMove.
       /// </summary>
       public void setData()
    {
        isAdd = false;
        Bottom.GetComponent<ChuongScript>().isAddNew = false;
    }
    /// <summary>
    /// Charges the price found in PriceTrangTri at this item's ID, refreshes the bar and registers
    /// the object in TrangTriScript.ListTrangTri, the list setRemove takes it back out of.
    /// </summary>
    public void setAdd()
    {
        isAdd = false;
        MainCameraScript.Instance.COIN -= ThuHoachScript.ListThuHoach.PriceTrangTri[ID];
        barScript.mBar.updateValue();
        TrangTriScript.ListTrangTri.Add(gameObject);
    }
    public void setRemove()
    {
        // Refunds 80 percent in integer math, multiplying before dividing so the share is not
        // truncated to zero: a price of 250 gives 200, and a price of 7 gives 560/100 = 5.
        MainCameraScript.Instance.COIN += 80 * ThuHoachScript.ListThuHoach.PriceTrangTri[ID] / 100;
        barScript.mBar.updateValue();
        TrangTriScript.ListTrangTri.Remove(this.gameObject);
        Destroy(this.gameObject);

    }
    public void setRotation()
    {
        // Toggles mirroring on x: a scale of exactly 1 becomes -1, and any other scale, including
        // -1, becomes 1. The tiny y offset added on one flip is taken back on the next.
        if (_transform.localScale.x == 1)
        {
            _transform.localScale = new Vector3(-1f, _transform.localScale.y, _transform.localScale.z);
            _transform.localPosition += new Vector3(0, 0.0000001f, 0);
        }
        else
        {
            _transform.localScale = new Vector3(1, _transform.localScale.y, _transform.localScale.z);
            _transform.localPosition -= new Vector3(0, 0.0000001f, 0);
        }
        // The child ChuongScript is told of the rotation 0.2 seconds later through Rotat, which
        // Invoke finds by this exact name, so renaming Rotat breaks the call.
        Invoke("Rotat",0.2f);
    }
    void Rotat()
    {
        GetComponentInChildren<ChuongScript>().TrangTriRota();
    }
    void OnMouseDown()
    {
        if (isAdd || MainCameraScript.isMove)
        {
            MainCameraScript.MoveItem = true;
            oldPos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
            GetComponentInChildren<ChuongScript>().setClick();
        }
    }
    void OnMouseUp()
    {
        if (isAdd || MainCameraScript.isMove)
        {
            // Depth follows height: z is set to y divided by MainCameraScript._x, so with _x = 10
            // an item at y = 3 gets z = 0.3, and higher items get larger z.
            float z = _transform.position.y / MainCameraScript._x;
            BoardTrangTriScript.mBoard.gameObject.SetActive(true);
            // The board is placed at the item's position before its z is changed below.
            BoardTrangTriScript.mBoard.transform.position = _transform.position;
            BoardTrangTriScript.mBoard.SetObj(this.gameObject);
            // Adding the difference sets z to exactly the computed value while leaving x and y
            // untouched.
            _transform.position += new Vector3(0, 0, z - _transform.position.z);
            MainCameraScript.MoveItem = false;
            isAdd = false;
            MainCameraScript.isAddNew = false;
            GetComponentInChildren<ChuongScript>().TrangTriUp();
        }
    }
    void OnMouseDrag()
    {
        // Camera pan limits come from MainCameraScript._x and the current zoom: with _x = 10 and
        // an orthographic size of 5, x is held within ±8.4 and y within ±5.
        tl_w = 1.68f * (MainCameraScript._x - Camera.main.orthographicSize);
        tl_h = (MainCameraScript._x - Camera.main.orthographicSize);
        if (MainCameraScript.isMove || isAdd)
        {
            // Both boards are hidden while dragging; OnMouseUp brings the placement board back.
            BoardTrangTriScript.mBoard.gameObject.SetActive(false);
            BoardRemoveChuong.mBoard.gameObject.SetActive(false);
            newPos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
            // The item moves by the pointer's world-space change since the last event, then oldPos
            // advances so each event applies only its own delta.
            _transform.localPosition += (newPos - oldPos);
            oldPos = newPos;
            float _heightCam = Camera.main.orthographicSize;
            float _widthCam = _heightCam * Camera.main.aspect;
            // Only the first edge the item crosses moves the camera, checked left, then right,
            // bottom and top. The camera moves 0.05 units per drag event and is then clamped to
            // the limits computed above. With widthkc and heightkc at zero, the item's pivot is
            // compared directly with the camera's half-width and half-height.
            if (this._transform.localPosition.x - widthkc < Camera.main.transform.localPosition.x - _widthCam)//dich traidat cua Camera sang trai
            {
                Camera.main.transform.localPosition = new Vector3(Camera.main.transform.localPosition.x - 0.05f, Camera.main.transform.localPosition.y, Camera.main.transform.localPosition.z);
                //giu Camera trong gioi han ban do cho phep
                if (Camera.main.transform.localPosition.x < -tl_w)
                {
                    Camera.main.transform.localPosition = new Vector3(-tl_w, Camera.main.transform.localPosition.y, Camera.main.transform.localPosition.z);
                }
            }
            else
                if (this._transform.localPosition.x + widthkc > Camera.main.transform.localPosition.x + _widthCam)//dich traidat cua Camera sang phai
                {
                    Camera.main.transform.localPosition = new Vector3(Camera.main.transform.localPosition.x + 0.05f, Camera.main.transform.localPosition.y, Camera.main.transform.localPosition.z);
                    //giu Camera trong gioi han ban do cho phep
                    if (Camera.main.transform.localPosition.x > tl_w)
                    {
                        Camera.main.transform.localPosition = new Vector3(tl_w, Camera.main.transform.localPosition.y, Camera.main.transform.localPosition.z);
                    }
                }//---------------------------------------------------------------------------------------------------------------
                else
                    if (this._transform.localPosition.y < Camera.main.transform.localPosition.y - _heightCam)//dich troaidat cua Camera xuong duoi 
                    {
                        Camera.main.transform.localPosition = new Vector3(Camera.main.transform.localPosition.x, Camera.main.transform.localPosition.y - 0.05f, Camera.main.transform.localPosition.z);
                        //giu Camera trong gioi han ban do cho phep
                        if (Camera.main.transform.localPosition.y < -tl_h)
                        {
                            Camera.main.transform.localPosition = new Vector3(Camera.main.transform.localPosition.x,-tl_h,  Camera.main.transform.localPosition.z);
                        }

                    }
                    else
                        if (this._transform.localPosition.y + 2 * heightkc > Camera.main.transform.localPosition.y + _heightCam)//dich troaidat cua Camera lên tren
                        {
                            Camera.main.transform.localPosition = new Vector3(Camera.main.transform.localPosition.x, Camera.main.transform.localPosition.y + 0.05f, Camera.main.transform.localPosition.z);
                            //giu Camera trong gioi han ban do cho phep
                            if (Camera.main.transform.localPosition.y > tl_h)
                            {
                                Camera.main.transform.localPosition = new Vector3(Camera.main.transform.localPosition.x, tl_h, Camera.main.transform.localPosition.z);
                            }
                        }

        }
    }
}
