/*
 * Static bridge from the game to an Android Java class. Each call looks up the Unity player's
 * current activity and the game's Java class, then calls a static method on it for banners,
 * full-screen ads, exit prompts or sharing. The bridge methods act only on Android.
 * ShowBannerAndroid, ShowFull, Exit and ShareGame catch any exception and do nothing with it,
 * while CheckOpen quits the application when its Java call throws. AdsClick adds 5 RUBI and
 * refreshes the bar. The delegate fields let other code assign handlers for these actions.
 */
using UnityEngine;

public class CallWindowsPhone : MonoBehaviour {
	public delegate void CallWindowsPhoneFunction(bool check, int pos = 0);
	public static CallWindowsPhoneFunction ShowAds;

	public delegate void CallWindowsPhoneFunction2();
	public static CallWindowsPhoneFunction2 CallShowFull;
	public static CallWindowsPhoneFunction2 CallShowVSer;
	public static CallWindowsPhoneFunction2 CallShare;

	public static CallWindowsPhoneFunction HienQuangCaoThoat;

	public static AndroidJavaClass ac;
	public static AndroidJavaObject jo;
	public static AndroidJavaClass jc;
	// Use this for initialization
	void Start () {
	}

	public static void CheckOpen()
	{
		if (Application.platform == RuntimePlatform.Android) {
			try{
				jc = new AndroidJavaClass("com.gallemex.farm.farmer.nongtrai.lamvuon.game.GoatFarm.GamePlay");
				jc.CallStatic("idtv");
			}catch(System.Exception ex){
				Application.Quit();		
			}
		}
	}

	public static void AdsClick()
	{
		// Caps this reward at five clicks: with NUMCLICK at 4 the player still gets 5 RUBI and
		// NUMCLICK becomes 5, after which clicks give nothing.
		if (MainCameraScript.Instance.NUMCLICK < 5) {
			MainCameraScript.Instance.RUBI += 5;
			barScript.mBar.updateValue ();
			MainCameraScript.Instance.NUMCLICK++;
		}
	}
	/// <summary>
	/// Gives 5 RUBI on every call, without checking or counting NUMCLICK.
	/// </summary>
	public static void AdsClick(string t){
		MainCameraScript.Instance.RUBI += 5;
		barScript.mBar.updateValue ();
	}
	public static void ShowBannerAndroid(bool isShow, string name =""){
		if (Application.platform == RuntimePlatform.Android) {
			try{
				ac = new AndroidJavaClass ("com.unity3d.player.UnityPlayer");
				jo = ac.GetStatic<AndroidJavaObject> ("currentActivity");
				jc = new AndroidJavaClass("com.gallemex.farm.farmer.nongtrai.lamvuon.game.GoatFarm.GamePlay");
				jc.CallStatic("setName",name);
				jc.CallStatic("setAds",isShow);
			}catch(System.Exception ex){
				
			}
		}
	}

	public static void ShowFull(){
		if (Application.platform == RuntimePlatform.Android) {
			try{
				ac = new AndroidJavaClass ("com.unity3d.player.UnityPlayer");
				jo = ac.GetStatic<AndroidJavaObject> ("currentActivity");
				jc = new AndroidJavaClass("com.gallemex.farm.farmer.nongtrai.lamvuon.game.GoatFarm.GamePlay");
				jc.CallStatic("startShowFull",jo);
			}catch(System.Exception ex){

			}
		}
	}
	public static void Exit(string name){
		if (Application.platform == RuntimePlatform.Android) {
			try{
				ac = new AndroidJavaClass ("com.unity3d.player.UnityPlayer");
				jo = ac.GetStatic<AndroidJavaObject> ("currentActivity");
				jc = new AndroidJavaClass("com.gallemex.farm.farmer.nongtrai.lamvuon.game.GoatFarm.GamePlay");
				jc.CallStatic("setName",name);
				jc.CallStatic("startExit",jo);
			}catch(System.Exception ex){
				
			}
		}
	}
	public static void ShareGame(){
		if (Application.platform == RuntimePlatform.Android) {
			try{
				ac = new AndroidJavaClass ("com.unity3d.player.UnityPlayer");
				jo = ac.GetStatic<AndroidJavaObject> ("currentActivity");
				jc = new AndroidJavaClass("com.gallemex.farm.farmer.nongtrai.lamvuon.game.GoatFarm.GamePlay");
				// Passes the activity and the game's package name to the Java share method.
				jc.CallStatic("startShareGame",jo,"com.gallemex.farm.farmer.nongtrai.lamvuon.game.GoatFarm");
			}catch(System.Exception ex){
				
			}
		}
	}
}
