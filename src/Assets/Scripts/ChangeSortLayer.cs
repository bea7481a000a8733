/*
 * On start, moves this object's MeshRenderer, if it has one, to the sorting layer named in
 * SortLayerName.
 */
using UnityEngine;

public class ChangeSortLayer : MonoBehaviour {
	public string SortLayerName;
	public int SortLayerIndex;
	// Use this for initialization
	void Start () {
		Change (this.transform);
	}
	void Change(Transform trans){
		UnityEngine.MeshRenderer obj = this.GetComponent<MeshRenderer>();			
		if (obj!=null){
			obj.sortingLayerName = SortLayerName;
		}
	}
}
