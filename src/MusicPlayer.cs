using UnityEngine;

/// <summary>
/// Plays one background clip at a time on the attached audio source and keeps its volume and mute
/// state in PlayerPrefs under the two keys below.
/// </summary>
public class MusicPlayer : MonoBehaviour
{
	#region Private Members
	private bool mbMute;
	private bool mbSlowDown;
	#endregion

	#region Public Members
	public AudioClip[] _BGMusicArray = new AudioClip[0];
	[HideInInspector] public string[] _ClipNames = new string[0];
	[HideInInspector] public float _Volume = 1.0f;

	private string _StorageName = "BGVolume";
	private string _MuteName = "BGVolumeMute";
	#endregion

	#region Accesser Purpose
	public bool MuteStatus { get { return mbMute;} }
	#endregion

	#region MonoBehaviour Functions
	void Awake() { Init(); }
	#endregion

	#region Functions

	/// <summary>
	/// Runs from Awake, so stored settings are loaded before any other script can call PlaySound.
	/// </summary>
	void Init()
	{
		//set volume
		if (_StorageName != string.Empty)
		{
			// The first run writes the default so later reads find a key.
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

		//sets the volume of the background music
		audio.volume = _Volume;
		//Sets the ClipNames to the names of the available background music clips
		_ClipNames=new string[_BGMusicArray.Length];
		for(int i=0;i<_BGMusicArray.Length;i++)
		{ 
			// Names are cached once here, so clips added to the array later cannot be found by
			// name.
			_ClipNames[i] = _BGMusicArray[i].name;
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
			// Each change is written to PlayerPrefs at once, so it persists into the next session.
			PlayerPrefs.SetFloat(_StorageName,_Volume);
		}
	}
	#endregion

	#region Toggle Mute 
	public void ToggleMusic()
	{
		// The new state comes from the stored value rather than mbMute, so the saved key decides
		// which way it flips.
		mbMute = (PlayerPrefs.GetInt(_MuteName) == 1) ? false : true;	
		PlayerPrefs.SetInt(_MuteName,(mbMute)?1:0);		

		if (mbMute) 
			audio.Pause();
		else 
			audio.Play();
	}
	#endregion

	#region Play Sounds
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
		// check to make sure they actually entered clip names
		if(_ClipNames.Length == 0) 
		{
			Debug.Log("Add Music Clip in Array First");	
			return;
		}
		bool foundFile=false;
		int fileNum=0;

		//iterate through the avaliable sound clips
		for(int i=0;i<_ClipNames.Length;i++)
		{
			
			// The loop does not stop at a match, so with duplicate names the last index wins.
			if(_ClipNames[i] == fileName)
			{
				foundFile = true;
				fileNum=i;
			}
		}
		
		//if the requested sound file is found, play it
		if(foundFile)
		{
			// The clip is assigned even while muted, so the last requested track is the one
			// ToggleMusic later resumes.
			audio.clip =_BGMusicArray[fileNum];

			if(!mbMute) 
			{
				//sets the volume of the sound then plays it
				audio.volume = pVolume * _Volume;

				// The played volume is scaled, e.g. pVolume 0.5 with _Volume 0.8 gives 0.4.
				audio.Play();
		
			}
		}
		else
		{
			Debug.Log("Music Player : " +fileName+" Clip is not Found");	
		}
	}
	#endregion

	#region General aids
	public void Pause() { audio.Pause(); }

	public void Resume() { audio.Play(); }

	public void Stop() { audio.Stop(); }

	/// <summary>
	/// Sets the slowed-down pitch.
	/// </summary>
	/// <param name='pState'>
	/// DO SlowDown if true else  default.
	/// </param>
	public void OnSlowDown(bool pState = true)
	{
		if(pState)
			audio.pitch = 0.5f;
		else
			audio.pitch = 1.0f;

		// Remembered so GameResumed can restore the slowed pitch.
		mbSlowDown = pState;
	}

	#region TimeScale
	public void GamePaused()
	{
		// Pitch goes back to normal while paused and is restored on resume.
		audio.pitch = 1f;
	}
	
	public void GameResumed()
	{
		if(mbSlowDown)
			audio.pitch = 0.5f;
		else
			audio.pitch = 1.0f;
	}
	#endregion
		
	#endregion
	#endregion
}
