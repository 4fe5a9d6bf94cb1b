using UnityEngine;

/// <summary>
/// Plays the background music of the game's state and the effects, through MusicPlayer and
/// SFXPlayer.
/// </summary>
public class AudioManager : MonoBehaviour
{
	public enum esoundstateInGame
	{
		gui,
		gameplay
	}

	#region Public Members
	public static AudioManager instance = null;
	public MusicPlayer _MusicPlayer;
	public SFXPlayer _SFXPlayer;
	#endregion

	#region Private Members
	private esoundstateInGame meSoundState = esoundstateInGame.gui;
	#endregion

	void Awake()
	{
		instance = this;
	}

	#region Music
	// The state's music starts only when the state changes or nothing is playing
	public void SoundStatefunction(esoundstateInGame peSoundState)
	{
		if (peSoundState == meSoundState && _MusicPlayer.audio.isPlaying)
			return;

		meSoundState = peSoundState;
		switch (peSoundState)
		{
			case esoundstateInGame.gui:
				_MusicPlayer.PlaySound("GuiMusic", 0.5f);
				break;
			case esoundstateInGame.gameplay:
				_MusicPlayer.PlaySound("GamePlayMusic", 1f);
				break;
		}
	}

	// The sound buttons pass false: the music's mute flips
	public void PlayMusic(bool pbIsPlay)
	{
		if (!pbIsPlay)
			_MusicPlayer.ToggleMusic();
	}
	#endregion

	#region Effects
	public void NormalButtonSoundEvent()
	{
		_SFXPlayer.PlaySound("ButtonClick");
	}

	public void WrongButtonClick()
	{
		_SFXPlayer.PlaySound("WrongClick");
	}

	public void OnSuccessPurchase()
	{
		_SFXPlayer.PlaySound("PurchaseSuccess");
	}

	public void OnGameEnterSound()
	{
		_SFXPlayer.PlaySound("GameEnter");
	}

	public void OnGameExitSound()
	{
		_SFXPlayer.PlaySound("GameExit");
	}

	public void OnAddingPowerUp()
	{
		_SFXPlayer.PlaySound("AddPowerUp");
	}
	#endregion
}
