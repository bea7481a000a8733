/*
 * A countdown label: hidden at start, setText moves it and writes the seconds as
 * hours:minutes:seconds.
 */
using UnityEngine;

public class TimerScript : MonoBehaviour {
	public static TimerScript mTime;
	public TextMesh Text;

	void Awake(){
		mTime = this;
	}

	void Start(){
		gameObject.SetActive (false);
	}

	public void setText(Vector3 pos, double t){
		transform.position = pos;
		// Negative times show 0:00:00; hours do not wrap at 24, e.g. 90061 s gives 25:01:01.
		System.TimeSpan s = System.TimeSpan.FromSeconds (t > 0 ? t : 0);
		Text.text = (int)s.TotalHours + ":" + s.Minutes.ToString ("00") + ":" + s.Seconds.ToString ("00");
	}
}
