/*
 * Drives the main menu screen. Awake and a delayed Custom call show or hide buttons by
 * ExternalInterfaceHandler.Instance.BuildType. Start fills the ticket total and swaps in the
 * Android leaderboard textures. OnSelectedEvent turns button presses into screen loads, purchase
 * requests and leaderboard requests once the manager is Settled. It leaves "MainMenu" in
 * _screenManager.userdata so the screens it opens can return here.
 */
using UnityEngine;

public class MainMenuScreen : GUIItemsManager {

    #region Public Members

    public GUIText		_TotalTicketText;

    #endregion

    #region Private Members

    private ScoreManager	mScoreManager;

    #endregion
    #region Public Members
    public GameManager mGameManager;

    public bool _IsAndroid;
    public GUITexture _GameCenter;
    public Texture2D _NormalAndroidGameCenterTexture;
    public Texture2D _PressedAndroidGameCenterTexture;
    public GUIItemButton _RemoveAdsBtn;
    public GameObject _LeadBoardBtn;
    public GameObject _TicketPurchaseBtn;
    public GameObject _RemoveAdBtn;
    public GameObject _MusicBtn;
    public GameObject _SFXBtn;
    public GameObject _SettingsBtn;
    #endregion
    /// <summary>
    /// Set in Awake so other code can reach the live menu; ChkRemoveAdsStatus also reads
    /// _RemoveAdsBtn through it.
    /// </summary>
    public static MainMenuScreen instance = null;
    void Awake()
    {
        instance = this;
        // In FreeWithAlphonso builds, music and SFX give way to a single Settings button. While
        // ISADSRemoved is still 0, the remove-ad button gets a different end position.
        ExternalInterfaceHandler.Instance.ExternalBackGroundAds = eEXTERNAL_BackGround_FullAds.Activate;
        if (ExternalInterfaceHandler.Instance.BuildType == eEXTERNAL_Build_Type.FreeWithAlphonso)
        {
            _MusicBtn.SetActive(false);
            _SFXBtn.SetActive(false);
            _SettingsBtn.SetActive(true);
            if (PlayerPrefs.GetInt("ISADSRemoved") == 0)
            {
                _RemoveAdBtn.GetComponent<MenuItemEntryAnim>()._EndPos = new Vector3(0.082f, 0.343f, 0.5f);
            }
        }
        else
        {
            _SettingsBtn.SetActive(false);
        }
        GameManager.instance.ShowBannerAds(false, true);
        // Runs 0.2 seconds later, after this frame's Start has run. FreeWithAlphonso builds match
        // no case in Custom and keep the layout set here.
        Invoke("Custom", 0.2f);
      
    }

    void Custom()
    {
        switch (ExternalInterfaceHandler.Instance.BuildType)
        {
            case eEXTERNAL_Build_Type.Free:
                _RemoveAdBtn.SetActive(true);
                _LeadBoardBtn.SetActive(true);
                _TicketPurchaseBtn.SetActive(true);
                break;
            case eEXTERNAL_Build_Type.Premium:
                _RemoveAdBtn.SetActive(false);
                _LeadBoardBtn.SetActive(true);
                _TicketPurchaseBtn.SetActive(true);
                break;
            // Custom builds hide remove-ads and leaderboard but leave _TicketPurchaseBtn as it
            // was. OnSelectedEvent also ignores "Ticket" in these builds.
            case eEXTERNAL_Build_Type.Custom:
                _RemoveAdBtn.SetActive(false);
                _LeadBoardBtn.SetActive(false);
                break;
        }
    }

    void Start() {

        // Runs before Init, so the remove-ads button is already hidden and disabled when the base
        // manager sets up its items.
        ChkRemoveAdsStatus();

		// mScoreManager must be assigned here, before the ticket label below reads it.
		mScoreManager	  = ScoreManager.GetInstance();

		Init();

		_TotalTicketText.text	= mScoreManager.GetTotalTicket().ToString();

        mGameManager = GameManager.GetInstance();
        // Runs only when the Android flag is set and the target and both textures are assigned.
        // All four button states get a texture, so hover and disabled show the normal image rather
        // than the old one.
        if(_IsAndroid && _GameCenter != null && _NormalAndroidGameCenterTexture && _PressedAndroidGameCenterTexture)
        {
            _GameCenter.texture = _NormalAndroidGameCenterTexture;
            GUIItemButton TempButton = _GameCenter.GetComponent<GUIItemButton>();
            TempButton._texNormalState = _NormalAndroidGameCenterTexture;
            TempButton._texSelectedState = _PressedAndroidGameCenterTexture;
            TempButton._texHoverState = _NormalAndroidGameCenterTexture;
            TempButton._texDisabledState = _NormalAndroidGameCenterTexture;
        }
    }
	

	public override void	OnEntryAnimationCompleted()
	{
	}

	public	 void	OnSubScreenSelectedEvent(GUIItem item)
	{
		if (meState != eGUI_ITEMS_MANAGER_STATE.Settled) {return;}
    }

    public	override void	OnSelectedEvent(GUIItem item)
	{
	    // Presses are ignored until the screen is Settled and has a screen manager, so taps during
	    // entry or exit animations do nothing.
	    if (meState == eGUI_ITEMS_MANAGER_STATE.Settled && _screenManager != null)
	    {
		    if(item.name == "Enter")
		    {
                // Forces classic mode and enables camera movement before play. It records
                // "MainMenu" so the preference screen can come back here.
                GameManager.instance.GameMode = geGameMode.classic;
   	    	    _screenManager.LoadScreen("SetPreference");
                AudioManager.instance.NormalButtonSoundEvent();
                InputManager.instance._UserCamera.GetComponent<CameraMoveMent>().enabled = true;
                _screenManager.userdata = "MainMenu";
		    }
            if(item.name == "CashPlay")
            {
            }
            if(item.name=="Ticket" && ExternalInterfaceHandler.Instance.BuildType!=eEXTERNAL_Build_Type.Custom)
            {
                // Sets both return paths. MoreTicketScreen uses userdata first and falls back to
                // _BackToScreen.
                _BackToScreen = "MainMenu";
                _screenManager.userdata = "MainMenu";
                _screenManager.LoadScreen("MoreTicket");
                AudioManager.instance.NormalButtonSoundEvent();
            }
             if (item.name == "soundon")
             {
                AudioManager.instance.PlayMusic(false);
             }
             if (item.name == "soundoff")
             {
                 AudioManager.instance.PlayMusic(false);
             }
            if (item.name == "RemoveAddsBtn")
            {
                // Requests non-consumable purchase "1" with the reply sent to GameManager's
                // Receiver. A second request logs a "RemoveAds" event through Send_Flurry.
                ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.InAppNonConsumable, "1", mGameManager.Receiver);
                ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.Send_Flurry, "RemoveAds", null);
                AudioManager.instance.NormalButtonSoundEvent();
            }
             if (item.name == "HelpBtn")
             {
                 _screenManager.LoadScreen("HowToplay");
                 AudioManager.instance.NormalButtonSoundEvent();
             }
            
            if (item.name == "GameCenter")
            {
                ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.Show_Score, string.Empty, null);
                AudioManager.instance.NormalButtonSoundEvent();
            }
            
            if (item.name == "Settings")
            {
                _screenManager.LoadScreen("Settings");
                AudioManager.instance.NormalButtonSoundEvent();
            }
             
	    }
    }

    public void ChkRemoveAdsStatus()
    {
        // PlayerPrefs.GetInt gives 0 for a missing key, so the button stays unless the flag was
        // stored as 1 or the build is Premium.
        if(PlayerPrefs.GetInt("ISADSRemoved")==1 || ExternalInterfaceHandler.Instance.BuildType == eEXTERNAL_Build_Type.Premium )
        {
            _RemoveAdBtn.SetActive(false);
            // Besides hiding the object, this disables the button and clears its disabled and
            // current textures, so nothing of it is drawn or pressable.
            _RemoveAdsBtn.setDisabled(true);
            instance._RemoveAdsBtn._texDisabledState = null; 
            _RemoveAdsBtn.GetComponent<GUITexture>().texture = null;

        }
    }


    void ShowFullads()
    {
        // FromPause is set to 1 by PauseScreen when its entry animation finishes. Each flag
        // triggers one full-screen ad ("2" or "3") and is reset to 0, so it fires once. Both can
        // fire in one call.
        if (PlayerPrefs.GetInt("FromPause") == 1)
        {
            ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.Show_FullScreen_Ads, "2", null);
            PlayerPrefs.SetInt("FromPause", 0);
        }
        if (PlayerPrefs.GetInt("FromGameOver") == 1)
        {
            ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.Show_FullScreen_Ads, "3", null);
            PlayerPrefs.SetInt("FromGameOver", 0);
        }
        ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.Hide_Banner_Ads,string.Empty,null);
    }


}
