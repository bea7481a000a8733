/*
 * A small tree on the farm; Start sets its z to y/_x. When clicked outside move mode and the first
 * session, it recreates the Riu prefab as an inactive child below the trunk, with the trunk's
 * sorting order, and opens the BoardTHScript panel beside it with PhaCayNho. setRiuRun shows that
 * child and starts its isRun animation. endRiu, called from ChatCayToScript.endRiu, sets isChat on
 * the trunk's Animator and clears MainCameraScript.isAddNew.
 */
using UnityEngine;

public class CayNhoScript : MonoBehaviour {
	public GameObject Riu;
	public GameObject Than;
	public GameObject Cua1;
	private Animator aniCua;
	private Animator aniThan;
	// Use this for initialization
	void Start () {
		//chinh sua do cao
		float z = this.transform.position.y/MainCameraScript._x;
		this.gameObject.transform.position += new Vector3(0,0,z);
	}
	void Update(){
	}

	public void setRiuRun(){
		Cua1.SetActive (true);
		// aniCua is assigned only in OnMouseDown, so a click must come first.
		aniCua. SetBool ("isRun", true);
	}
	public void endRiu(){
		aniThan = Than.GetComponent<Animator>();
		aniThan. SetBool ("isChat", true);
		MainCameraScript.isAddNew = false;
	}
	void OnMouseDown()
	{
		if (MainCameraScript.isClick && !MainCameraScript.isMove && !MainCameraScript.IsFirst) {
			MainCameraScript.isBoardTH = false;
			if(this.Cua1 == null){

					GameObject obj = Instantiate(Riu,transform.position + new Vector3(0f,-0.65f,0f), Quaternion.identity)as GameObject;
					obj.transform.parent = this.transform;
				obj.transform.GetChild(0).gameObject.GetComponent<Renderer>().sortingOrder = this.Than.GetComponent<Renderer>().sortingOrder;
					Cua1 = obj;
				Cua1.transform.parent = this.transform;
					aniCua = this.Cua1.GetComponentInChildren<Animator>();
					Cua1.SetActive(false);

			}else{
				
				
				Destroy(this.Cua1);
				GameObject obj = Instantiate(Riu,transform.position + new Vector3(0f,-0.65f,0f), Quaternion.identity)as GameObject;
				obj.transform.parent = this.transform;
				obj.transform.GetChild(0).gameObject.GetComponent<Renderer>().sortingOrder = this.Than.GetComponent<Renderer>().sortingOrder;
				Cua1 = obj;
                Cua1.transform.parent = this.transform;
				aniCua = this.Cua1.GetComponentInChildren<Animator>();
				Cua1.SetActive(false);

				
			}
			BoardTHScript.mBoardTH.gameObject.SetActive(true);
			BoardTHScript.mBoardTH.transform.position=transform.position+new Vector3(-0.7f,0,0);
			BoardTHScript.mBoardTH.PhaCayNho(this.gameObject);
		}
	}
}
