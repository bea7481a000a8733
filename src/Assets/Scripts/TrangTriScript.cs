/*
 * Rebuilds placed decoration objects from the PlayerPrefs key ListTrangTri in Start and writes
 * them back in SaveData. The objects are kept in the static ListTrangTri, which Awake clears
 * because a static field outlives a scene reload.
 */
using UnityEngine;
using System.Collections.Generic;

public class TrangTriScript : MonoBehaviour {

	public GameObject prefMay;

	public static List<GameObject> ListTrangTri = new List<GameObject>();

	public static TrangTriScript mList;
	
	// Use this for initialization
	void Awake () {
		mList=this;
		ListTrangTri.Clear();
	}

	void Start(){
		SetData();
	}

	void SetData(){
		string listSave=PlayerPrefs.GetString("ListTrangTri");
		if(listSave!=null && listSave!=""){
			// Records are split on '@' and fields on '#', in the form ID#x:y:z#scaleX. ID indexes
			// ObjectsItemTrangTri, and only the x scale is stored.
			string[] list = listSave.Split('@');
			foreach(string lis in list){
				if(lis!=null&&lis!=""){
					string[] parts=lis.Split('#');
					string[] pos = parts[1].Split(':');
					GameObject g = Instantiate(ImageItemShopScript.mItem.ObjectsItemTrangTri[int.Parse(parts[0])] ,new Vector3(float.Parse(pos[0]),float.Parse(pos[1]),float.Parse(pos[2])), Quaternion.identity) as GameObject;
					g.GetComponent<ItemTrangTriScript>().setData();
					g.transform.localScale=new Vector3(float.Parse(parts[2]),1f,1f);
					g.transform.position=new Vector3(float.Parse(pos[0]),float.Parse(pos[1]),float.Parse(pos[2]));
					ListTrangTri.Add(g);
				}
			}
		}
	}

	public void SaveData(){
		string listSave=string.Empty;
		foreach (GameObject item in ListTrangTri) {
			listSave+=item.GetComponent<ItemTrangTriScript>().ID+"#"+item.transform.position.x+":"+item.transform.position.y+":"+item.transform.position.z+"#"+item.transform.localScale.x+"@";
		}
		if(listSave!=string.Empty && listSave!=null){
			// Drops the '@' appended after the last record; an empty list saves an empty string.
			PlayerPrefs.SetString("ListTrangTri",listSave.Substring(0,listSave.Length-1));
		}else{
			PlayerPrefs.SetString("ListTrangTri",listSave);
		}
	}

	// Update is called once per frame
	void Update () {

	
	}
}
