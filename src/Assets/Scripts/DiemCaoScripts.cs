/*
 * A high-score panel. Start wires the back and open buttons and downloads the score list as XML.
 * Each entry becomes a row cloned into Grid. The panel slides in and out by setting the Animator
 * integer mState to 1 or 2. While it is open, MainCameraScript.isClick is false, and when
 * MainCameraScript.isSave is set, the next opening reloads the list.
 */
using UnityEngine;
using System.Collections;
using System.Xml;
using System.Collections.Generic;

public class DiemCaoScripts : MonoBehaviour {

	public GameObject ItemDiemCao;
	public GameObject Grid;
	public GameObject BtBack;
	public GameObject BtHigh;

	public UILabel LbThongBao;

	public static DiemCaoScripts mDiem;

	private Animator mAni;

	// Use this for initialization
	void Awake () {
		mDiem = this;
	}
	void Start () {
		UIEventListener.Get (BtBack).onClick += new UIEventListener.VoidDelegate (BtBackOnClick);
		UIEventListener.Get (BtHigh).onClick += new UIEventListener.VoidDelegate (BtHighOnClick);

		LbThongBao.text = "Loading...";

		StartCoroutine (LoadData ());
		mAni = GetComponent<Animator> ();
	}
	void BtBackOnClick(GameObject go){
		SetBoardOut ();
	}
	void BtHighOnClick(GameObject go){
		gameObject.SetActive (true);
		SetBoardIn ();
	}
	public void SetBoardIn () {
		if (MainCameraScript.isSave) {
			StartCoroutine (LoadData ());
			MainCameraScript.isSave = false;
		}
		MainCameraScript.isClick = false;
		mAni.SetInteger ("mState", 1);
	}
	public void SetBoardOut () {
		MainCameraScript.isClick = true;
		mAni.SetInteger ("mState", 2);
	}
	/// <summary>
	/// Only deactivates the panel; SetBoardOut starts the slide-out but leaves the object active.
	/// </summary>
	public void EndOut () {
		gameObject.SetActive (false);
	}
	IEnumerator LoadData () {
		// Removes the rows from the previous load first, so reloading does not duplicate them.
		while (Grid.transform.childCount > 0) {
			NGUITools.Destroy (Grid.transform.GetChild (0).gameObject);
		}
		string url = "http://score.example:8089/sc/GetDC?game_id=446&page=1";

		WWW www = new WWW (url);
		yield return www;
		if (www.error == null) {
			XmlDocument xml = new XmlDocument ();
			xml.XmlResolver = null;
			xml.LoadXml (www.text);
			// Each child of the document's last node is one entry: its second child node is the
			// name and its third is the score, and the rank prefix comes from its position, as in
			// "1. " plus the name.
			XmlNodeList diems = xml.LastChild.ChildNodes;
			if (diems.Count > 0) {
				for (int i=0; i<diems.Count; i++) {
					XmlNode dataNode = diems [i];
					DuLieuDiemCao diemcao = new DuLieuDiemCao () {
						Name = (i + 1).ToString () + ". " + dataNode.ChildNodes [1].InnerText,
						Score = dataNode.ChildNodes [2].InnerText
					};
					// The data is written into the prefab before AddChild copies it, so each new
					// row carries that entry's name and score.
					ItemDiemCao.GetComponent<ItemDiemCaoScripts> ().KhoiTao (diemcao);
					NGUITools.AddChild (Grid, ItemDiemCao);
				}
				Grid.GetComponent<UIGrid> ().Reposition ();
				LbThongBao.text = string.Empty;
				// A load that finishes while the panel is not open, such as the one started in
				// Start, hides the panel again.
				if (mAni.GetInteger ("mState") != 1) {
					gameObject.SetActive (false);
				}
			} else {
				LbThongBao.text = "Error load data, please try again";
			}
		}else  {
			LbThongBao.text = "Error. Check connect internet";
		}
	}
}
