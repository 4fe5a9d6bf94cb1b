/*
 * Lets the player spend tickets to buy split-ball and tap-on-hole power-ups, then return to
 * gameplay. Awake hides the banner, requests one at the top and caches the PowerUpsManager and
 * ScoreManager singletons. Start fills the ticket, count and cost texts and locks any buy button
 * whose count is already at _MaximumPowerUp. OnSelectedEvent routes each press through AddPowerUp,
 * which either charges tickets or opens the MoreTicket screen when they are short. Leaving by the
 * back button sets userdata to "back", so OnExitAnimationCompleted restores the gameplay UI state
 * and resumes the game.
 */
using UnityEngine;

public class AddPowerUpScreen : GUIItemsManager
{
	#region Public Static Variables

	#endregion

	#region Public Variables

	//Screen Title
	public GUITexture 	_Title;
	public GUITexture 	_TitleBg;
	public Vector3		_TitleBgPositionWithAds;
	public Vector3		_TitleBgPositionWithoutAds;
	public Vector3		_TitlePositionWithAds;
	public Vector3		_TitlePositionWithoutAds;

	public GUIText 	_Totaltext;
	public GUIText 	_NoOfSplitPowerUpsText;
	public GUIText 	_NoOfTapOnHolePowerUpsText;

	
	public GUIText 	_CostOfSplitBallText;
	public GUIText 	_CostOfTapOnHoleText;

	//maximum number of power ups
	public int 		_MaximumPowerUp;
	//Add Powerup Buttons
	public GUITexture 	_AddSplitBall;
	public GUITexture 	_AddTapOnHole;
	public GUITexture	_BackBtn;


	/// <summary>
	/// Texture swapped onto a buy button once its power-up count has reached the cap.
	/// </summary>
	public Texture2D	_FullTexture;



	#endregion

	#region Private Variables
	//Private Instance of PowerUpsManager
	private PowerUpsManager mPowerUpManager;
	
	private ScoreManager	mScoreManager;

	#endregion
	
	/* INITIALIZE 																						*/
	/* ************************************************************************************************	*/

	private void Awake()
	{
		ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.Hide_Banner_Ads, string.Empty, null);
		ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.Show_Banner_Top_Ads, string.Empty, null);
		//get the instance of PowerUpsManager
		mPowerUpManager = PowerUpsManager.instance;
		// Both managers are cached here so they are set before Start, and every later handler
		// reads counts and tickets through them.
		mScoreManager	= ScoreManager.GetInstance();
	}

	// Use this for initialization
	private void Start () 
	{
		//initialize the screen
		Init();

		//Assign the counter
		AssignTextValue();

		// Cost texts are written only once, while AssignTextValue refreshes just the totals and
		// counts after each purchase.
		_CostOfSplitBallText.text=mPowerUpManager._NoOfPowerUp[(int)gePowerUpType.splitBall].Cost.ToString();
		_CostOfTapOnHoleText.text=mPowerUpManager._NoOfPowerUp[(int)gePowerUpType.tapHole].Cost.ToString();

		//if the counter is maximum then disable button
		if(mPowerUpManager._NoOfPowerUp[(int)gePowerUpType.splitBall]._count >= _MaximumPowerUp)
		{
			//disable button
			_AddSplitBall.GetComponent<GUIItemButton>().setDisabled(true);	
			_AddSplitBall.texture = _FullTexture;
			StopPostAnimation(_AddSplitBall);
		}
		//if the counter is maximum then disable button
		if(mPowerUpManager._NoOfPowerUp[(int)gePowerUpType.tapHole]._count >= _MaximumPowerUp)
		{	
			//disable button
			_AddTapOnHole.GetComponent<GUIItemButton>().setDisabled(true);
			_AddTapOnHole.texture = _FullTexture;
			StopPostAnimation(_AddTapOnHole);
		}
	}
	
	public override void OnEntryAnimationCompleted ()
	{

	}

	public override void OnBackButton (string pString)
	{
		//load back to the game play screen
		_screenManager.LoadScreen("GamePlay");
		// OnExitAnimationCompleted reads this flag once the exit finishes, and that is the step
		// that resumes the game.
		_screenManager.userdata = "back";
		AudioManager.instance.NormalButtonSoundEvent();
	}

	public override void OnExitAnimationCompleted ()
	{
		// Only an exit started from the back button resumes play; the MoreTicket paths set
		// userdata to "AddPowerUp" instead and skip this block.
		if(_screenManager.userdata == "back")
		{
			GUIManager.instance.SetUistateMode(GUIManager.GuiState.GamePlay);
			//play the game in backgroud
			EventManager.ResumeTrigger();
			//clear the user data
			_screenManager.userdata = string.Empty;
		}
	}
	
	public void OnSubScreenSelectedEvent( GUIItem item)
	{
		if(meState != eGUI_ITEMS_MANAGER_STATE.Settled)
			return;
	}


	public override void OnSelectedEvent (GUIItem item)
	{
		// Presses are ignored until the screen has settled and has a screen manager; each name
		// check below runs independently.
		if(meState == eGUI_ITEMS_MANAGER_STATE.Settled && _screenManager != null)
		{
			if(item.name == "back")
			{
				//load back to the game play screen
				_screenManager.LoadScreen("GamePlay");
				_screenManager.userdata = "back";
				AudioManager.instance.NormalButtonSoundEvent();
			}

			// The cap is checked before buying and again after it. For example, with cap 3, count
			// 2 and enough tickets, the purchase raises the count to 3, which locks the button,
			// and if tap-on-hole is also full, PostEntryScale is enabled on the back button.
			if(item.name == "AddSplitPowerUp" && mPowerUpManager._NoOfPowerUp[(int)gePowerUpType.splitBall]._count < _MaximumPowerUp)
			{
				AddPowerUp(gePowerUpType.splitBall);
				if(mPowerUpManager._NoOfPowerUp[(int)gePowerUpType.splitBall]._count >= _MaximumPowerUp)
				{
					_AddSplitBall.GetComponent<GUIItemButton>().setDisabled(true);
					_AddSplitBall.texture = _FullTexture;
					StopPostAnimation(_AddSplitBall);
				}
				AudioManager.instance.NormalButtonSoundEvent();
				ChkBackBtnPostAnimation();
			}
			
			if(item.name == "AddTapPowerUp" && mPowerUpManager._NoOfPowerUp[(int)gePowerUpType.tapHole]._count < _MaximumPowerUp)
			{
				AddPowerUp(gePowerUpType.tapHole);
				if(mPowerUpManager._NoOfPowerUp[(int)gePowerUpType.tapHole]._count >= _MaximumPowerUp)
				{
					_AddTapOnHole.GetComponent<GUIItemButton>().setDisabled(true);
					_AddTapOnHole.texture = _FullTexture;
					StopPostAnimation(_AddTapOnHole);
				}
				AudioManager.instance.NormalButtonSoundEvent();
				ChkBackBtnPostAnimation();
			}

			// Passes "AddPowerUp" in userdata with the MoreTicket load, the same way AddPowerUp
			// does when tickets run short.
			if(item.name == "Ticket")
			{
				_screenManager.userdata = "AddPowerUp";
				_screenManager.LoadScreen("MoreTicket");
				AudioManager.instance.NormalButtonSoundEvent();
			}
		}
	}
	#region Actions
	/* ************************************************************************************************	*/
	/* Add Powerups 																					*/
	/* ************************************************************************************************	*/
	//Add power up according to the power type
	private void AddPowerUp(gePowerUpType pePowerType)
	{
		// Each case compares the total tickets with the type's Cost. For example, 10 tickets and a
		// cost of 4 add one power-up and call AddExtraTicket(-4), leaving 6, and then refresh the
		// texts; with 3 tickets, MoreTicket opens and nothing is charged.
		switch (pePowerType) 
		{
			
			case gePowerUpType.splitBall:
				if(mScoreManager.GetTotalTicket() >= mPowerUpManager._NoOfPowerUp[(int)(gePowerUpType.splitBall)].Cost)
				{
					mPowerUpManager.UpdatePowerUpCounter(gePowerUpType.splitBall,1);
					mScoreManager.AddExtraTicket(-mPowerUpManager._NoOfPowerUp[(int)(gePowerUpType.splitBall)].Cost);
					AssignTextValue();
				}
				else
				{
					_screenManager.userdata = "AddPowerUp";
					_screenManager.LoadScreen("MoreTicket");
					
				}
				break;
	
			case gePowerUpType.tapHole:
				if(mScoreManager.GetTotalTicket() >= mPowerUpManager._NoOfPowerUp[(int)(gePowerUpType.tapHole)].Cost)
				{
					mPowerUpManager.UpdatePowerUpCounter(gePowerUpType.tapHole,1);
					mScoreManager.AddExtraTicket(-mPowerUpManager._NoOfPowerUp[(int)(gePowerUpType.tapHole)].Cost);
					AssignTextValue();
				}
				else
				{
					//load more tickets screens.
					_screenManager.userdata = "AddPowerUp";
					_screenManager.LoadScreen("MoreTicket");
				}
				break;
		}
	}

	
	/* ************************************************************************************************	*/
	/* Assign Values 																					*/
	/* ************************************************************************************************	*/
	//Assign counter value to texts
	private void AssignTextValue()
	{
		// Reads current values from the managers, so it has to run after every purchase to keep
		// the display in step.
		_Totaltext.text								= mScoreManager.GetTotalTicket().ToString();
		_NoOfSplitPowerUpsText.text					= mPowerUpManager._NoOfPowerUp[(int)gePowerUpType.splitBall]._count.ToString();
		_NoOfTapOnHolePowerUpsText.text				= mPowerUpManager._NoOfPowerUp[(int)gePowerUpType.tapHole]._count.ToString();
	}
	private void StopPostAnimation(GUITexture pmyTexture)
	{
		// GetComponent returns null when the component is missing, so every texture passed here
		// needs a PostEntryScale on its object.
		pmyTexture.gameObject.GetComponent<PostEntryScale>().enabled = false;
	}
	private void ChkBackBtnPostAnimation()
	{
		// PostEntryScale is enabled on the back button only when both power-up types are at the
		// cap, because nothing else can be bought then.
		if(mPowerUpManager._NoOfPowerUp[(int)gePowerUpType.splitBall]._count >= _MaximumPowerUp && mPowerUpManager._NoOfPowerUp[(int)gePowerUpType.tapHole]._count >= _MaximumPowerUp)
		{
			_BackBtn.gameObject.GetComponent<PostEntryScale>().enabled = true;
		}
	}
	public void SetTitlePosition()
	{
		
		// When ChkRemoveAddsStatus returns true, the without-ads end positions are used for the
		// title and background entry animations; otherwise the with-ads ones are used.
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
