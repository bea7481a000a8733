/*
 * Keeps a static reference to the parked truck, which XeVeScript.endRun shows again.
 */
using UnityEngine;

public class XeScript : MonoBehaviour {
	public static XeScript mXe;

	void Awake(){
		mXe = this;
	}
}
