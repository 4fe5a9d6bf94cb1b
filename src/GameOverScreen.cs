/*
 * Shows the end-of-round results and routes the player to retry, home or the ticket store. Awake
 * requests a full-screen ad, and Start fills the score and ticket texts, hides Home and Retry, and
 * counts game overs to decide when to show a promotion. Update blinks the bulb glow each frame.
 * When the entry animation ends, OnEntryAnimationCompleted settles the new-high-score badge,
 * reports the score externally and shows the buttons again half a second later.
 */
using UnityEngine;

public class GameOverScreen : GUIItemsManager
{
	#region Public Static Variables

	#endregion

	#region Public Variables

	//Screen Title
	public GUITexture 	_Title;
	public GUITexture 	_TitleBg;

	public GUITexture 	_BulbGlow;

	public Vector3		_TitleBgPositionWithAds;
	public Vector3		_TitleBgPositionWithoutAds;
	public Vector3		_TitlePositionWithAds;
	public Vector3		_TitlePositionWithoutAds;

	public GUIText 		_ScoreText;
	public GUIText 		_HighestScoreText;
	public GUIText 		_TotalTicket;
	public GUIText 		_TicketEarned;
	public GUITexture	_NewHighScore;

	//notification sprite.
	public GUITexture   _Notification;
	public GUITexture	_HighScore;
	public GUIText		_HighScoerValue;
	
	public GameObject 	_HomeBtn;
	public GameObject 	_RetryBtn;
	public GameObject 	_PromotionScreen;

	#endregion
	/// <summary>
	/// Time of the last glow toggle; with mfswitchingTime at 0.3, the glow changes state every 0.3
	/// seconds.
	/// </summary>
	private float 		mfCurrentTime;
	private float       mfswitchingTime = 0.3f;

	/// <summary>
	/// Tracks which way Update toggles the glow next.
	/// </summary>
	private bool		misGlow = true;
	#region Private Variables

	//Score Manager
	private ScoreManager 	mScoreManager;
	#endregion
	/* INITIALIZE 																						*/
	/* ************************************************************************************************	*/
	private void Awake()
	{
		mScoreManager = ScoreManager.GetInstance();

		ExternalInterfaceHandler.Instance.ExternalBackGroundAds = eEXTERNAL_BackGround_FullAds.Activate;
		ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.Show_FullScreen_Ads, "3",null);
	}

	// Use this for initialization
	private void Start () 
	{
		//disable buttons
		_HomeBtn.SetActive(false);
		// Home and Retry stay hidden until EnableButton runs after the entry animation, so they
		// cannot be pressed early.
		_RetryBtn.SetActive(false);
		//initialize the screen
		Init();

		//assign values to text
		_ScoreText.text = mScoreManager.GetTotalScore().ToString();
		_HighestScoreText.text = mScoreManager.GetHighestScore().ToString();
		_TotalTicket.text = mScoreManager.GetTotalTicket().ToString();
		_TicketEarned.text = mScoreManager.GetCurrentTicket().ToString();

		//Sound (when the game over comes sounds will reduced)
		AudioManager.instance.SoundStatefunction(AudioManager.esoundstateInGame.gui);

		//assign the notification value.
		_Notification.texture = GameManager.instance.SelectNotification();

		//Check for High Score Condition
		if(mScoreManager.GetHighestScoreCondition())
			_NewHighScore.gameObject.SetActive(true);
		else
			_NewHighScore.gameObject.SetActive(false);

		// The counter lives on GameManager across rounds. When it reaches 4, input is disabled,
		// the counter resets to 0 and the promotion prefab is spawned, so starting from 0 the
		// promotion appears on every fourth game over.
		GameManager.instance._NoOfGameOver += 1;
		if(GameManager.instance._NoOfGameOver >= 4)
		{
			_screenManager.DisableInput();
			GameManager.instance._NoOfGameOver = 0;
			Instantiate(_PromotionScreen);
		}

		// Persisted flag; ShowFullads in GamePlayScreen requests an ad when the flag is 1 and then
		// sets it back to 0.
		PlayerPrefs.SetInt("FromGameOver",1);
	}


	private void Update()
	{
		// for switching the glow on the screen.
		if(_BulbGlow != null && Time.time - mfCurrentTime >= mfswitchingTime)
		{
			if(misGlow)
			{
				_BulbGlow.gameObject.SetActive(false);
				misGlow = false;
				mfCurrentTime = Time.time;
			}
			else
			{
				_BulbGlow.gameObject.SetActive(true);
				misGlow = true;
				mfCurrentTime = Time.time;
			}
		}

		checkUserButtonInput();
		

	}



	public void OnSubScreenSelectedEvent( GUIItem item)
	{
		if(meState != eGUI_ITEMS_MANAGER_STATE.Settled)
			return;
	}

	public override void checkUserButtonInput ()
	{
		base.checkUserButtonInput ();
	}

	public override void OnBackButton (string pString)
	{
		_screenManager.LoadScreen("SetPreference");
		GUIManager.instance.SetUistateMode(GUIManager.GuiState.HomeScreen);
		EventManager.HomeTrigger();
		AudioManager.instance.NormalButtonSoundEvent();
	}

	public override void OnEntryAnimationCompleted ()
	{
		// Clearing the condition after showing the badge keeps the badge from appearing on a later
		// game over that sets no new record.
		if(mScoreManager.GetHighestScoreCondition())
		{
			_NewHighScore.gameObject.SetActive(true);
			mScoreManager.SetHighestScoreCondition(false);
		}

		// The score is sent as text, built by concatenating it with an empty string.
		ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.Send_Score, mScoreManager.GetTotalScore() + string.Empty, null);
		// Invoke finds the method by name, so renaming EnableButton means changing this string
		// too.
		Invoke("EnableButton", 0.5f);
	}


	private void EnableButton()
	{
		_HomeBtn.SetActive(true);
		_RetryBtn.SetActive(true);
	}
	
	#region Actions
	public override void OnSelectedEvent (GUIItem item)
	{
		if(meState == eGUI_ITEMS_MANAGER_STATE.Settled && _screenManager != null)
		{
			if(item.name == "Retry")
			{
				_screenManager.LoadScreen("GamePlay");
				EventManager.GameStartTrigger();
				AudioManager.instance.NormalButtonSoundEvent();
			}
			
			if(item.name == "Home")
			{
				_screenManager.LoadScreen("SetPreference");
				GUIManager.instance.SetUistateMode(GUIManager.GuiState.HomeScreen);
				EventManager.HomeTrigger();
				AudioManager.instance.NormalButtonSoundEvent();
			}

			if(item.name == "CashPlay")
			{
			}
			if(item.name == "Ticket")
			{
				_screenManager.userdata = "GameOver";
				_screenManager.LoadScreen("MoreTicket");
				AudioManager.instance.NormalButtonSoundEvent();
			}
		}
	}

	public void SetTitlePosition()
	{
		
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
	#endregion
}
