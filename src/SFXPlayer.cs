/*
 * Plays sound effects by clip name on this object's AudioSource, keeping the volume and mute flag
 * in PlayerPrefs so they carry over between sessions. Awake runs Init, which loads or seeds both
 * prefs and builds the name list that PlaySound searches. PlaySound therefore finds nothing until
 * Init has run. GamePaused and GameResumed reach beyond this object: they stop every AudioSource
 * in the scene, then restart each one at the playback time saved in a shared dictionary.
 */
using System.Collections.Generic;
using UnityEngine;

public class SFXPlayer : MonoBehaviour
{
	#region Private Members
	private bool mbMute;
	private bool mbSlowDown;
	/// <summary>
	/// Holds the playback time of each source; GamePaused fills it and GameResumed reads it.
	/// </summary>
	private Dictionary<AudioSource, float> mdTime = new Dictionary<AudioSource, float>();
	#endregion

	#region Public Members
	public AudioClip[] _SFXArray = new AudioClip[0];
	[HideInInspector] public string[] _ClipNames = new string[0];
	[HideInInspector] public float _Volume = 1.0f;

	private string _StorageName = "SFXVolume";
	private string _MuteName = "SFXVolumeMute";
	#endregion

	#region Accesser Purpose
	public bool MuteStatus { get { return mbMute;} }

	void Awake() { Init(); }
	#endregion

	void Init()
	{
		//set volume
		if (_StorageName != string.Empty)
		{
			if (PlayerPrefs.HasKey(_StorageName))
			{
				_Volume = PlayerPrefs.GetFloat(_StorageName);
			}
			else //add New key
			{
				PlayerPrefs.SetFloat(_StorageName,_Volume);		
			}
		}
		
		//Set MuteState
		mbMute = false;
		if (_MuteName!= string.Empty) 
		{
			if (PlayerPrefs.HasKey(_MuteName))
			{
				// Any stored value other than 1 counts as unmuted.
				mbMute = (PlayerPrefs.GetInt(_MuteName) == 1) ? true :false;
			}
			else //add New key
			{
				PlayerPrefs.SetInt(_MuteName,(mbMute)?1:0);		
			}
		}

		//sets the volume of the sound effects
		audio.volume = _Volume;

		//Sets the ClipNames to the names of the available sfx clips
		_ClipNames=new string[_SFXArray.Length];
		// Names are copied in array order, so index i in _ClipNames matches clip i in _SFXArray,
		// which PlaySound relies on.
		for(int i=0;i<_SFXArray.Length;i++)
		{ 
			_ClipNames[i] = _SFXArray[i].name;
		}
	}

	#region Property
	public float Volume 
	{ 
		get
		{  return _Volume;	}
		set	
		{
			_Volume = value;
			audio.volume =  _Volume;
			PlayerPrefs.SetFloat(_StorageName,_Volume);
		}
	}
	#endregion

	#region Toggle Mute Play 
	public void ToggleSFX()
	{
		// The new state flips the stored pref rather than mbMute, so the pref and the field must
		// stay in step.
		mbMute = (PlayerPrefs.GetInt(_MuteName) == 1) ? false : true;	
		PlayerPrefs.SetInt(_MuteName,(mbMute)?1:0);		
		
		if (mbMute) 
			audio.Pause();
		else 
			audio.Play();
	}
	#endregion

	#region Sounds play
	/// <summary>
	/// Plays the sound.
	/// </summary>
	/// <param name='fileName'>
	/// The name of the sound file to be played.
	/// </param>
	/// <param name='pVolume'>
	/// Volume of the sound file being played.
	/// </param>
	public void PlaySound(string fileName="", float pVolume =1.0f)
	{
		if(_ClipNames.Length == 0) 
		{
			Debug.Log("Add SFX Clip in Array First");	
			return;
		}
		
		bool foundFile=false;
		int fileNum=0;
		// The loop does not stop at a match, so when names repeat, the last clip wins.
		for(int i=0;i<_ClipNames.Length;i++)
		{	
			if(_ClipNames[i] == fileName)
			{
				foundFile = true;
				fileNum=i;
			}
		}

		if(foundFile)
		{
			if (!mbMute)
			{ 
				// The final volume is the requested level scaled by the saved one; for example,
				// 0.5 * 0.8 gives 0.4.
				audio.PlayOneShot(_SFXArray[fileNum],pVolume * _Volume);
			}
		}
		else
		{
			print ("SFXPlayer :" +fileName+" Clip is not Found");	
		}
	}
	#endregion

	#region General aids
	public void Pause() { audio.Pause(); }

	public void Resume() { audio.Play(); }

	public void Stop() { audio.Stop(); }

	public void OnSlowDown(bool pState = true)
	{
		if(pState)
			audio.pitch = 0.5f;
		else
			audio.pitch = 1.0f;

		mbSlowDown = pState;
	}

	#region TimeScale
	public void GamePaused()
	{
		AudioSource[] l_aAllOtherSounds = FindObjectsOfType(typeof(AudioSource)) as AudioSource[];
		foreach (AudioSource l_aSound in l_aAllOtherSounds)
		{
			// Each source's time is kept for its resume.
			mdTime[l_aSound] = l_aSound.time;
			l_aSound.Stop();
		}
	}
	
	public void GameResumed()
	{
		AudioSource[] l_aAllOtherSounds = FindObjectsOfType(typeof(AudioSource)) as AudioSource[];
		foreach (AudioSource l_aSound in l_aAllOtherSounds)
		{
			l_aSound.Play();
			// A source with no saved entry resumes from 0, the float default.
			l_aSound.time = mdTime.GetValueOrDefault(l_aSound);
		}
		
	}
	#endregion
	#endregion
}
