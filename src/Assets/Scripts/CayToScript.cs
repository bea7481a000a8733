/*
 * A large tree; Start sets its z to y/_x. When clicked outside move mode and the first session, it
 * opens the BoardTHScript panel with PhaCayTo. The Cua prefab is created on the first click as an
 * inactive child just below the trunk, with the trunk's sorting order, and later clicks keep it.
 * setCuaRun shows it and starts isRun. endCua, called from ChatCayToScript.endCua, sets isChat on
 * the trunk's Animator and clears MainCameraScript.isAddNew.
 */
using UnityEngine;

public class CayToScript : MonoBehaviour {
	public GameObject Cua;
	public GameObject Than;
	public GameObject Cua1;
	private Animator aniCua;
	private Animator aniThan;
	// Use this for initialization
	void Start () {
		float z = this.transform.position.y/MainCameraScript._x;
		this.gameObject.transform.position += new Vector3(0,0,z);
	}
	
	public void setCuaRun(){
		Cua1.SetActive (true);
		aniCua. SetBool ("isRun", true);
	}
	public void endCua(){
		aniThan = Than.GetComponent<Animator>();
		aniThan. SetBool ("isChat", true);
		MainCameraScript.isAddNew = false;
	}
	void OnMouseDown()
	{
		if (MainCameraScript.isClick && !MainCameraScript.isMove && !MainCameraScript.IsFirst) {
			MainCameraScript.isBoardTH = false;
			if(this.Cua1 == null){
					
					GameObject obj = Instantiate(Cua,transform.position + new Vector3(0f,-0.09f,0f), Quaternion.identity)as GameObject;
					obj.transform.parent = this.transform;
				obj.transform.GetChild(0).gameObject.GetComponent<Renderer>().sortingOrder = this.Than.GetComponent<Renderer>().sortingOrder;
					Cua1 = obj;
				Cua1.transform.parent = this.transform;
					aniCua = this.Cua1.GetComponentInChildren<Animator>();
					Cua1.SetActive(false);
				
			}
			if(BoardTHScript.mBoardTH!=null){
				BoardTHScript.mBoardTH.gameObject.SetActive(true);
				BoardTHScript.mBoardTH.transform.position=transform.position+new Vector3(-1f,0,0);
				BoardTHScript.mBoardTH.PhaCayTo(this.gameObject);
			}
		}
	}
}
