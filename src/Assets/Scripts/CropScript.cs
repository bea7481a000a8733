/*
 * Tracks one crop's growth from its planting time, in seconds since the Unix epoch, through five
 * sprites until it is ready to harvest. Watering moves the planting time back by a quarter of
 * TimeCrop, which makes the crop a quarter further along.
 */
using UnityEngine;
using System;

public class CropScript : MonoBehaviour {
	public int IdCrop;
	public int LevelCrop;
	public double TimeCrop;
	[HideInInspector]
	public double TimePlant;
	public Sprite[] SpritesCrop;
	[HideInInspector]
	public bool isHarv=false;
	public double tCL;
	void Update () {
		if (!isHarv) {
			// Seconds since planting, checked against TimeCrop in quarters. With TimeCrop 400 and
			// _t 250, sprite 2 is shown and tCL is 150.
			double _t = (System.DateTime.UtcNow - MainCameraScript.Jan1st1970).TotalSeconds - TimePlant;
			if (_t >= TimeCrop) {
				isHarv = true;
				GetComponent<SpriteRenderer>().sprite = SpritesCrop[4];
			}else if (_t >= 3*TimeCrop/4){
				GetComponent<SpriteRenderer>().sprite = SpritesCrop[3];
			}else if (_t >= 2*TimeCrop/4){
				GetComponent<SpriteRenderer>().sprite = SpritesCrop[2];
			}else if (_t >= 1*TimeCrop/4){
				GetComponent<SpriteRenderer>().sprite = SpritesCrop[1];
			}else {
				GetComponent<SpriteRenderer>().sprite = SpritesCrop[0];
			}
			tCL = TimeCrop - _t;
		}
	}
	public void setTimePlant(double t) {
		TimePlant = t;
	}
	public void setTimeWater() {
		TimePlant -= TimeCrop / 4;
	}
}
