/*
 * A single audio manager that survives scene loads; later copies destroy themselves in Awake. The
 * first copy reads "SoundOn" and "MusicOn" from PlayerPrefs, treating a missing value as true, and
 * starts the background music. Effects play on a static pool of AudioSources on this object.
 * SaveInfor stores "True" or "False", which Convert.ToBoolean reads back.
 */
using UnityEngine;
using System.Collections.Generic;

public class FarmAudios : MonoBehaviour 
{

	public static FarmAudios Instance;
	private static bool _create = false;
	public List<AudioClip> Clips;
	public AudioSource bg1Sound;

	public static List<AudioSource> ListAudioSources = new List<AudioSource>();
	
	public static bool OnSound = true;

	public static bool OnMusic = true;
	
	void Awake()
	{
		if(!_create)
		{
			_create = true;
			Instance = this;
			DontDestroyOnLoad(gameObject);
			string a = PlayerPrefs.GetString("SoundOn");
			string b = PlayerPrefs.GetString("MusicOn");
			if(a == string.Empty || a == null) {
				OnSound = true;
			} else {
				OnSound = System.Convert.ToBoolean(a);
			}
			if(b == string.Empty || b == null) {
				OnMusic = true;
			} else {
				OnMusic = System.Convert.ToBoolean(b);
			}
			PlayBgSound1(OnMusic);
		}
		else
		{
			Destroy(gameObject);
		}
	}
	
	void Start () {
	}

	public void PlayBgSound1(bool play)
	{
		if(play && OnMusic)
		{
			bg1Sound.Play();
		}
		else
		{
			if(bg1Sound != null)
			{
				bg1Sound.Stop();
			}
		}
	}
	
	public void PlaySoundEffect(int index)
	{
		if(OnSound)
		{
			AudioSource au = GetAudio();
			if(au == null)
				return;
			au.clip = Clips[index];
			au.loop = false;
			au.Play();
		}
	}
	
	public AudioSource GetAudio()
	{
			foreach(AudioSource au in ListAudioSources)
			{
				if(!au.isPlaying)
				{
					return au;
				}
			}
			// Idle sources are reused first. New ones are added while the pool has at most 5, so
			// it tops out at 6, and further effects are skipped while all 6 are playing.
			if(ListAudioSources.Count > 5)
				return null;
			AudioSource newau = gameObject.AddComponent<AudioSource>();
			ListAudioSources.Add(newau);
			newau.playOnAwake = false;
		return newau;
	}

	public void SaveInfor()
	{
		PlayerPrefs.SetString("MusicOn", OnMusic.ToString());
		PlayerPrefs.SetString("SoundOn", OnSound.ToString());
	}
}
