using UnityEngine;

/// <summary>
/// Keeps which part of the game the player is in; throwing input works only in GamePlay.
/// </summary>
public class GUIManager : MonoBehaviour
{
	public enum GuiState
	{
		HomeScreen,
		GamePlay,
		Pause,
		GameOver
	}

	#region Public Members

	public static GUIManager instance;

	public GuiState _GuiState;

	#endregion

	void Awake()
	{
		instance = this;
		// A round started from any screen is play, and any pause (the pause screen or the power-up
		// shop) stops throwing.
		EventManager.GameStart += OnGameStart;
		EventManager.Pause += OnPause;
	}

	private void OnGameStart()
	{
		_GuiState = GuiState.GamePlay;
	}

	private void OnPause()
	{
		_GuiState = GuiState.Pause;
	}

	public void SetUistateMode(GuiState pState)
	{
		_GuiState = pState;
	}
}
