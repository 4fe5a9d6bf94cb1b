/*
 * Runs the pause overlay. Awake asks for a full-screen ad; Start hides the three action buttons,
 * places the title for the current ad state and shows a bottom banner. The buttons return half a
 * second after the entry animation ends. Resume and back leave "Resume" in userdata, and
 * OnExitAnimationCompleted reads it to restart play once the overlay has animated out.
 */
using UnityEngine;

public class PauseScreen : GUIItemsManager 
{

    #region Public members

    public GUITexture _Title;

    public GUITexture _TitleBg;

    public Vector3 _TitleBgPositionWithAds;

    public Vector3 _TitleBgPositionWithoutAds;

    public Vector3 _TitlePositionWithAds;

    public Vector3 _TitlePositionWithoutAds;

    public GameObject _ResumeBtn;

    public GameObject _HomeBtn;

    public GameObject _RetryBtn;

    #endregion


    void Awake()
    {
          ExternalInterfaceHandler.Instance.ExternalBackGroundAds = eEXTERNAL_BackGround_FullAds.Activate;
          ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.Show_FullScreen_Ads,"2",null);
    }
	void Start() {
        // Buttons stay hidden until EnableButton, so they can't be tapped while the overlay
        // animates in.
        _ResumeBtn.SetActive(false);
        _RetryBtn.SetActive(false);
        _HomeBtn.SetActive(false);
		Init();

        SetTitlePosition();

        ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.Show_Banner_Bottom_Ads,string.Empty,null);
 	}

    public override void OnBackButton(string pString)
    {
        // Works like the Resume button: the actual resume waits for OnExitAnimationCompleted.
        _screenManager.LoadScreen("GamePlay");
        _screenManager.userdata = "Resume";
        AudioManager.instance.NormalButtonSoundEvent();
    }

    public override void OnExitAnimationCompleted()
    {
        // Only a "Resume" exit switches the GUI to gameplay, fires the resume event and shows the
        // popup. The value is then cleared so later exits don't resume again.
        if (_screenManager.userdata == "Resume")
        {
            GUIManager.instance.SetUistateMode(GUIManager.GuiState.GamePlay);
            EventManager.ResumeTrigger();
            _screenManager.userdata = string.Empty;
            PopupManger.instance.ShowPopUp();
        }
    }


	public override void	OnEntryAnimationCompleted()
    {
       
        // Leaves a flag for MainMenuScreen.ShowFullads, which shows one ad for it and clears it.
        PlayerPrefs.SetInt("FromPause",1);
        Invoke("EnableButton",0.5f);
	}
    void EnableButton()
    {
        _ResumeBtn.SetActive(true);
        _RetryBtn.SetActive(true);
        _HomeBtn.SetActive(true);
    }

	public	 void	OnSubScreenSelectedEvent(GUIItem item)
	{
		if (meState != eGUI_ITEMS_MANAGER_STATE.Settled) {return;}
	}

	public	override void	OnSelectedEvent(GUIItem item)
	{
		if (meState == eGUI_ITEMS_MANAGER_STATE.Settled && _screenManager != null)
		{
		    if(item.name == "Retry")
            {
                // Retry sets no userdata, so the exit handler won't resume. The game-start event
                // begins a new round instead.
                _screenManager.LoadScreen("GamePlay");
                GUIManager.instance.SetUistateMode(GUIManager.GuiState.GamePlay);
                EventManager.GameStartTrigger();
                AudioManager.instance.NormalButtonSoundEvent();
            }
		    if(item.name == "Resume")
            {
                _screenManager.LoadScreen("GamePlay");
 	            _screenManager.userdata = "Resume";
                AudioManager.instance.NormalButtonSoundEvent();
            }
		    if (item.name == "Home")
            {
                _screenManager.LoadScreen("MainMenu");
                EventManager.HomeTrigger();
				GUIManager.instance.SetUistateMode(GUIManager.GuiState.HomeScreen);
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
		}
	}
    
    public void SetTitlePosition()
    {
        // When GameManager reports ads removed, title and background use the no-ads end positions;
        // otherwise they use the with-ads ones.
        if (GameManager.instance.ChkRemoveAddsStatus())
        {
            _Title.GetComponent<MenuItemEntryAnim>()._EndPos = _TitlePositionWithoutAds;
            _TitleBg.GetComponent<MenuItemEntryAnim>()._EndPos = _TitleBgPositionWithoutAds;
        }
        else
        {
            _Title.GetComponent<MenuItemEntryAnim>()._EndPos = _TitlePositionWithAds;
            _TitleBg.GetComponent<MenuItemEntryAnim>()._EndPos = _TitleBgPositionWithAds;
        }
    }
      
}
