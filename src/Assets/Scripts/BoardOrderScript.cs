/*
 * Manages nine order slots, o1 to o9, each with a DonHangScript, arranged in rows of three that
 * unlock by player level. setBoardIn plays animator state 1, disables camera clicks, and shows and
 * refreshes the unlocked rows. setBoardOut plays state 2 and enables clicks again. SaveData and
 * setChuyen forward to the individual slots.
 */
using UnityEngine;

public class BoardOrderScript : MonoBehaviour {
	public GameObject o1,o2,o3,o4,o5,o6,o7,o8,o9;
	public static BoardOrderScript mBoard;
	[HideInInspector]
	public int ID;
	[HideInInspector]
	public int Coin;
    private Animator mAni;
    void Awake() {
        mBoard = this;
    }
    void Start() {
        mAni = GetComponent<Animator>();
    }

    public void SaveData()
    {
        // Saves row by row and stops at the first inactive row, relying on rows two and three
        // being visible only when the earlier rows are.
        if (o1.activeInHierarchy){
         o1.GetComponent<DonHangScript>().SaveData();
         o2.GetComponent<DonHangScript>().SaveData();
         o3.GetComponent<DonHangScript>().SaveData();
            if (o4.activeInHierarchy){
             o4.GetComponent<DonHangScript>().SaveData();
             o5.GetComponent<DonHangScript>().SaveData();
             o6.GetComponent<DonHangScript>().SaveData();
                if (o7.activeInHierarchy)
                {
                 o7.GetComponent<DonHangScript>().SaveData();
                 o8.GetComponent<DonHangScript>().SaveData();
                 o9.GetComponent<DonHangScript>().SaveData();
                }
            }
        }
    }
	public void setChuyen()
	{
		
		// ID 0 to 8 selects o1 to o9; any other value does nothing.
		switch(ID)
		{
		case 0:
			o1.GetComponent<DonHangScript>().setChuyen();
			break;
		case 1:
			o2.GetComponent<DonHangScript>().setChuyen();
			break;
		case 2:
			o3.GetComponent<DonHangScript>().setChuyen();
			break;
		case 3:
			o4.GetComponent<DonHangScript>().setChuyen();
			break;
			case 4:
			o5.GetComponent<DonHangScript>().setChuyen();
			break;
			case 5:
			o6.GetComponent<DonHangScript>().setChuyen();
			break;
			case 6:
			o7.GetComponent<DonHangScript>().setChuyen();
			break;
			case 7:
			o8.GetComponent<DonHangScript>().setChuyen();
			break;
			case 8:
			o9.GetComponent<DonHangScript>().setChuyen();
			break;
		default:
			break;
		}
	}
    void setActive() { 
       o4.SetActive(false);
       o5.SetActive(false);
       o6.SetActive(false);
       o7.SetActive(false);
       o8.SetActive(false);
       o9.SetActive(false);
    }
	public void setBoardIn()
	{
        mAni.SetInteger("mState", 1);
        MainCameraScript.isClick = false;
        o1.SetActive(true);
        o2.SetActive(true);
        o3.SetActive(true);
		
		o1.GetComponent<DonHangScript>().setDisplay();
		o2.GetComponent<DonHangScript>().setDisplay();
		o3.GetComponent<DonHangScript>().setDisplay();
        // Rows two and three are hidden first, so only the rows the current level allows end up
        // visible.
        setActive();
        // E.g. LEVEL 11 shows six slots, LEVEL 26 shows all nine, and LEVEL 10 shows three.
        if (MainCameraScript.Instance.LEVEL > 10)
        {
           o4.SetActive(true);
           o5.SetActive(true);
           o6.SetActive(true);
			
			o4.GetComponent<DonHangScript>().setDisplay();
			o5.GetComponent<DonHangScript>().setDisplay();
			o6.GetComponent<DonHangScript>().setDisplay();
        }
        if (MainCameraScript.Instance.LEVEL > 25)
        {
           o7.SetActive(true);
           o8.SetActive(true);
           o9.SetActive(true);
			
			o7.GetComponent<DonHangScript>().setDisplay();
			o8.GetComponent<DonHangScript>().setDisplay();
			o9.GetComponent<DonHangScript>().setDisplay();
        }
		
		
		// Only o1 receives setList.
		o1.GetComponent<DonHangScript>().setList();
	}
	public void setBoardOut()
	{
        mAni.SetInteger("mState", 2);
		MainCameraScript.isClick = true;
	}
    public void EndOut()
    {
        
    }
}
