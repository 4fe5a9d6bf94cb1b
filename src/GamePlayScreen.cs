/*
 * In-game HUD that opens the pause screen, toggles music and ball sound, and hands off to the
 * power-up store. Awake publishes the static instance, turns off background full-screen ads, shows
 * banners and hides the pause button in cash play. Start caches the input and game managers and
 * places the title for the current ad setting. The pause button and OnBackButton run the same
 * pause sequence, which also calls SetExitState on PowerUpScreen.instance when it is set.
 */
using UnityEngine;

public class GamePlayScreen : GUIItemsManager
{

	/// <summary>
	/// Set in Awake so that PowerUpScreen can call LoadAddPowerUp when the player has none of the
	/// chosen power-up.
	/// </summary>
	public static GamePlayScreen instance;
	public GUIItemButton _PauseButton;
	//Screen Title
	public GUITexture 	_Title;
	public GUITexture 	_TitleBg;
	public Vector3		_TitleBgPositionWithAds;
	public Vector3		_TitleBgPositionWithoutAds;
	public Vector3		_TitlePositionWithAds;
	public Vector3		_TitlePositionWithoutAds;

	public GameObject 	_RemainingBallText;
	public GameObject 	_ScoreText;
	public GameObject	_HighestScore;

	
	// Private Instance of RemainingBallText and ScoreText
	private GameObject      mRemainingBallText;
	private GameObject 		mScoreText;
	private GameObject		mHighestScore;

	//Private instance of PowerUpsManager
	private PowerUpsManager mPowerUpManager;

	//Private Instance of InputManager
	private InputManager minputmanager;
	//Private Instance of GameManager
	private GameManager mgameManager;
	private void Awake()
	{
		instance = this;
		//deactivate the background full screen ads.
		ExternalInterfaceHandler.Instance.ExternalBackGroundAds = eEXTERNAL_BackGround_FullAds.Deactivate;
		GameManager.instance.ShowBannerAds(true, true);

		//if it is a cash play then disable the pause button.
		if(GameManager.instance.GameMode == geGameMode.CashPlay)
		{
			_PauseButton.gameObject.SetActive(false);
		}
	}
	// Use this for initialization
	void Start () 
	{
		Init();
		//get the instance of input manager.
		minputmanager = InputManager.instance;
		//Set sound 
		AudioManager.instance.SoundStatefunction(AudioManager.esoundstateInGame.gameplay);
		//get the instance of gamemanager.
		mgameManager = GameManager.GetInstance();
		SetTitlePosition();
	}

	public override void OnBackButton (string pString)
	{
		// In cash play the back button does nothing, matching the pause button hidden in Awake.
		if(GameManager.instance.GameMode == geGameMode.CashPlay)
		{
			return;
		}
		//pause the game
		EventManager.PauseTrigger();
		//open the pause Screen
		_screenManager.LoadScreen("Pause");
		GUIManager.instance.SetUistateMode(GUIManager.GuiState.Pause);
		AudioManager.instance.NormalButtonSoundEvent();
		PopupManger.instance.HidePopUp();
		// SetExitState assigns a callback that destroys the PowerUpScreen object and switches that
		// screen to Exiting.
		if(PowerUpScreen.instance != null)
		{
			PowerUpScreen.instance.SetExitState();
		}
	}

	public override void OnExitAnimationCompleted ()
	{
	}

	public override void OnEntryAnimationCompleted ()
	{

	}
	
	public void OnSubScreenSelectedEvent( GUIItem item)
	{
		if(meState != eGUI_ITEMS_MANAGER_STATE.Settled)
			return;
	}

	#region Actions
	public override void OnSelectedEvent (GUIItem item)
	{
		if(meState == eGUI_ITEMS_MANAGER_STATE.Settled && _screenManager != null)
		{
			if(item.name == "Pause")
			{
				//pause the game
				EventManager.PauseTrigger();
				//open the pause Screen
				_screenManager.LoadScreen("Pause");
				GUIManager.instance.SetUistateMode(GUIManager.GuiState.Pause);
				AudioManager.instance.NormalButtonSoundEvent();
				PopupManger.instance.HidePopUp();
				if(PowerUpScreen.instance != null)
				{
					PowerUpScreen.instance.SetExitState();
				}
			}

			if(item.name == "soundon")
			{
				AudioManager.instance.PlayMusic(false);
			}
			
			if(item.name == "soundoff")
			{
				AudioManager.instance.PlayMusic(false);
			}

			// Each check calls GetBall again and guards against having no ball or a ball without
			// an AudioSource, so before a ball exists the press is ignored; "on" pauses the ball
			// sound and "off" resumes it.
			if(item.name == "on" && minputmanager.GetBall() != null && minputmanager.GetBall().GetComponent<AudioSource>() != null)
			{
				minputmanager.GetBall().GetComponent<AudioSource>().Pause();
			}

			if(item.name == "off" && minputmanager.GetBall() != null && minputmanager.GetBall().GetComponent<AudioSource>() != null)
			{
				minputmanager.GetBall().GetComponent<AudioSource>().Play();
			}
		}
	}

	public void LoadAddPowerUp()
	{
		// The game is paused before the store opens; AddPowerUpScreen resumes it through
		// EventManager.ResumeTrigger when the player leaves with its back button.
		EventManager.PauseTrigger();
		_screenManager.LoadScreen("AddPowerUp");
	}
	#endregion 

	public void SetTitlePosition()
	{
		
		// When ChkRemoveAddsStatus returns true, the without-ads end positions are used for the
		// title and background entry animations; Start calls this after Init.
		if(GameManager.instance.ChkRemoveAddsStatus())
		{
			_Title.GetComponent<MenuItemEntryAnim>()._EndPos =  _TitlePositionWithoutAds;
			_TitleBg.GetComponent<MenuItemEntryAnim>()._EndPos = _TitleBgPositionWithoutAds;
		}
		else
		{
			_Title.GetComponent<MenuItemEntryAnim>()._EndPos =  _TitlePositionWithAds;
			_TitleBg.GetComponent<MenuItemEntryAnim>()._EndPos = _TitleBgPositionWithAds;
		}
	
		
	}


	private void ShowFullads()
	{
		if(PlayerPrefs.GetInt("FromPause") == 1)
		{
			ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.Show_FullScreen_Ads, "2",null);
			PlayerPrefs.SetInt("FromPause",0);
		}
		
		if(PlayerPrefs.GetInt("FromGameOver") == 1)
		{
			ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.Show_FullScreen_Ads, "3",null);
			PlayerPrefs.SetInt("FromGameOver",0);
		}
	}
}
