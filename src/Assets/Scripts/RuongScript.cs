/*
 * Places a clickable object at a random spot with a random reward in Start and grants the reward
 * when pressed. onClick plays the gain animation from the object's position and adds the amount to
 * coins, stars, gems or a KhoScript.mKho.VatPhams entry. It then refreshes the bar, swaps the
 * sprite, increments NUMRUONG and destroys the object after 0.5 s.
 */
using UnityEngine;

public class RuongScript : MonoBehaviour {
    public Sprite sprite;
    public GameObject[] pos;
    public int num;
    int type;
    int id;
    int sl;
    
    
	// Use this for initialization
    void Start()
    {
        // g is 0, 1 or 2, so two times in three the object takes one of pos[0] to pos[10];
        // otherwise it goes to (30, -15, 0).
        int g = UnityEngine.Random.Range(0, 3);
        if (g != 0)
        {
            transform.position = pos[UnityEngine.Random.Range(0, 11)].transform.position;
        }
        else
        {
            transform.position = new Vector3(30, -15, 0);
        }
        // Integer Random.Range excludes its maximum. Type 0 gives 10 to 149 coins, 1 gives 10 to
        // 59 stars, 3 gives 3 gems, and 2 or 4 give one item with id 0 to 10.
        type = UnityEngine.Random.Range(0, 5);
        if (type == 0)
        {
            sl = UnityEngine.Random.Range(10, 150);
        }
        else if (type == 1)
        {
            sl = UnityEngine.Random.Range(10, 60);
        }
        else if (type == 3)
        {
            sl = 3;
        }
        else
        {
             id= UnityEngine.Random.Range(0, 11);
                sl=1;
        }
	}
    public void onClick()
    {
           
            if (type == 0)
            {
                AnimationThuHoachScript.mAniTH.setCoin(transform.position, sl);
                MainCameraScript.Instance.COIN += sl;
            }
            else if (type == 1)
            {

                AnimationThuHoachScript.mAniTH.setStar(transform.position, sl);
                MainCameraScript.Instance.STAR += sl;
            }
            else if (type == 3)
            {
                AnimationThuHoachScript.mAniTH.setRubi(transform.position,sl);
                MainCameraScript.Instance.RUBI += sl;
            }
            else
            {
                AnimationThuHoachScript.mAniTH.setTH(transform.position, ThuHoachScript.ListThuHoach.VatPhamSprites[id],sl,1);
                KhoScript.mKho.VatPhams[id] += sl;
                
            }
            barScript.mBar.updateValue();
            this.GetComponent<SpriteRenderer>().sprite = sprite;
            MainCameraScript.Instance.NUMRUONG++;
            Destroy(this.gameObject,0.5f);
    }
	void OnMouseDown()
    {
    
		if(MainCameraScript.isClick==true && !MainCameraScript.isMove && ! MainCameraScript.IsFirst )
        {
            if (MainCameraScript.Instance.NUMRUONG < 3)
            {
                onClick();
             
                // The move happens after onClick has already started the animation from the
                // original spot.
                transform.position = new Vector3(20, -12, 0);
            }
            else
            {
                RuongRBScript.mRuong.gameObject.SetActive(true);
                RuongRBScript.mRuong.setIn();
            }
		}
       
      
    }
}
