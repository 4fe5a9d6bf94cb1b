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
	}

	public void SetUistateMode(GuiState pState)
	{
		_GuiState = pState;
	}
}
