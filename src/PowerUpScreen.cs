using UnityEngine;

/// <summary>
/// In-play overlay for spending owned power-ups; it destroys itself when it exits.
/// </summary>
public class PowerUpScreen : GUIItemsManager
{
	/// <summary>
	/// Set in Awake; GamePlayScreen reads it to close this overlay when pausing.
	/// </summary>
	public static PowerUpScreen instance;
	public GUIText      _NoOfSplitPowerUpText;                //number of splitpowerups text
	public GUIText		_NoOfTapOnHolePowerUpText;			 // number of tapOnhole text
	public GUITexture	_SplitPowerUp;
	public GUITexture	_TapOnHolePowerUp;

	public GUITexture	_SplitPowerUpCounterBg;
	public GUITexture	_TapOnHolePowerUpCounterBg;

	//Private instance of PowerUpsManager
	private PowerUpsManager mPowerUpManager;

	//Private Instance of InputManager
	private InputManager minputmanager;
	//Private Instance of GameManager
	private GameManager mgameManager;
	private void Awake()
	{
		instance = this;
	}
	// Use this for initialization
	private void Start () 
	{
		Init();
		//get the instance of PowerUpsManager
		mPowerUpManager = PowerUpsManager.instance;
		//get the instance of input manager.
		minputmanager = InputManager.instance;
		//get the instance of gamemanager.
		mgameManager = GameManager.GetInstance();
		//assign the counter values to power up text
		AssignTextValue();
		//Set normal sound effect
		AudioManager.instance.SoundStatefunction(AudioManager.esoundstateInGame.gameplay);

		mgameManager.AddPowerUpScreen(this.gameObject);

		//set the post animation value to false if the count is less than 1
		if(mPowerUpManager._NoOfPowerUp[(int)gePowerUpType.splitBall]._count < 1)
		{
			ClosePostEntryAnimation(_SplitPowerUp);
			ClosePostEntryAnimation(_SplitPowerUpCounterBg);
			
		}

		if(mPowerUpManager._NoOfPowerUp[(int)gePowerUpType.tapHole]._count < 1)
		{
			ClosePostEntryAnimation(_TapOnHolePowerUp);
			ClosePostEntryAnimation(_TapOnHolePowerUpCounterBg);	
		}
	}

	private void Update()
	{
	}

	public override void OnExitAnimationCompleted ()
	{

	}

	/// <summary>
	/// Runs when the exit animation completes, set by SetExitState.
	/// </summary>
	private void managerExitCallBack()
	{
		Destroy(this.gameObject);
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
			//use tap on hole power up
			if(item.name == "TapOnHole")
			{
				// With at least one owned, it is used; with none, play pauses and the shop opens.
				// The overlay exits either way.
				if(mPowerUpManager._NoOfPowerUp[(int)(gePowerUpType.tapHole)]._count >= 1)
				{
					AddPowerUp(gePowerUpType.tapHole);
					PopupManger.instance.CreatePopUp(PopUpType.taponHole);
					AudioManager.instance.OnAddingPowerUp();
				}
				else
				{
					GamePlayScreen.instance.LoadAddPowerUp();
					AudioManager.instance.NormalButtonSoundEvent();
				}

				SetExitState();
			}
			//use split ball power up
			if(item.name == "SplitBall")
			{
				//subtract the counter if user wants to use power up
				if(mPowerUpManager._NoOfPowerUp[(int)(gePowerUpType.splitBall)]._count >= 1)
				{
					AddPowerUp(gePowerUpType.splitBall);
					PopupManger.instance.CreatePopUp(PopUpType.splitball);
					AudioManager.instance.OnAddingPowerUp();
				}
				else
				{
					GamePlayScreen.instance.LoadAddPowerUp();
					AudioManager.instance.NormalButtonSoundEvent();				
				}
				//close 
				SetExitState();
			}
 			//Set sound To Normal
			if(item.name == "soundon")
			{
				AudioManager.instance.SoundStatefunction(AudioManager.esoundstateInGame.gameplay);
			}
			
			if(item.name == "soundoff")
			{
				AudioManager.instance.SoundStatefunction(AudioManager.esoundstateInGame.gameplay);
			}
		}
	}

	/* ************************************************************************************************	*/
	/* Assign Values 																					*/
	/* ************************************************************************************************	*/
	//Assign counter value to texts
	public void AssignTextValue()
	{
		_NoOfSplitPowerUpText.text						= mPowerUpManager._NoOfPowerUp[(int)gePowerUpType.splitBall]._count.ToString();
		_NoOfTapOnHolePowerUpText.text					= mPowerUpManager._NoOfPowerUp[(int)gePowerUpType.tapHole]._count.ToString();
	}

	/// <summary>
	/// Uses one power-up: the counter drops by one and the text is refreshed.
	/// </summary>
	public void AddPowerUp(gePowerUpType pePowerUpType)
	{
		switch (pePowerUpType) 
		{
			case gePowerUpType.splitBall:
				// Split ball skips the ball call when there is no ball, but still takes one off
				// the counter.
				if(minputmanager.GetBall() != null)
				{
					minputmanager.GetBall().GetComponent<BallHandler>().AddPowerUp(gePowerUpType.splitBall);
				}
				mPowerUpManager.UpdatePowerUpCounter(gePowerUpType.splitBall,-1);
				break;

			case gePowerUpType.tapHole:
				// Like split ball, with no ball the ball call is skipped and the counter still drops.
				if(minputmanager.GetBall() != null)
				{
					minputmanager.GetBall().GetComponent<BallHandler>().AddPowerUp(gePowerUpType.tapHole);
					// Tap on hole also switches input into tap-on-hole mode.
					minputmanager.SetInputStatus(geInputStatus.tapOnhole);
				}
				mPowerUpManager.UpdatePowerUpCounter(gePowerUpType.tapHole,-1);
				break;
		}
		AssignTextValue();
	}
	#endregion
	
	public void SetExitState()
	{
		// The callback is set before the state change, so the end of the exit destroys this
		// overlay.
		onExitCompleteCallBack = managerExitCallBack;
		State = eGUI_ITEMS_MANAGER_STATE.Exiting;
	}
	private void ClosePostEntryAnimation(GUITexture pMyTexture)
	{
		// The texture's object must carry a PostEntryScale, or GetComponent returns null and the
		// call throws.
		pMyTexture.GetComponent<PostEntryScale>().enabled = false;
	}
}
