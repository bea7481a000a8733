/*
 * Clicking flips the sound and music flags, saves them, and passes the music flag to PlayBgSound1.
 * The sprite then switches to On or Off, following the sound flag.
 */
using UnityEngine;

public class SoundScript : MonoBehaviour {

	public Sprite On , Off;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
	}
	
	void OnClick(){
		FarmAudios.OnSound = !FarmAudios.OnSound;
		FarmAudios.OnMusic = !FarmAudios.OnMusic;
		FarmAudios.Instance.SaveInfor ();
		FarmAudios.Instance.PlayBgSound1 (FarmAudios.OnMusic);
		if(FarmAudios.OnSound){
			this.gameObject.GetComponent<UI2DSprite>().sprite2D = On;
		}else{
			this.gameObject.GetComponent<UI2DSprite>().sprite2D = Off;
		}
	}
}
