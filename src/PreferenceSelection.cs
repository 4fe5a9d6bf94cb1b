/*
 * Drives a selection screen where the player steps through environments and balls held in
 * GameManager arrays, buys locked ones with tickets from ScoreManager, and starts play once both
 * current choices are available. The current indices live on the shared GameManager, so every
 * arrow press changes that shared state. After each change, ChkLockingCondition, AssignText and
 * ChkPostEntryAnimation redraw the lock, cost and pulse visuals from it. Awake fills the texts,
 * Start hides the arrow buttons at either end of each array, and OnSelectedEvent dispatches
 * presses by item name only while the manager state is Settled. A purchase deducts tickets, stores
 * an availability flag on the device and sets it in memory before the screen is redrawn.
 */
using UnityEngine;
using MX.Core.Management;

public class PreferenceSelection : GUIItemsManager
{
    public GUIText _EnvoronmentCostText;
    public GUITexture _EnvironmentCostBg;
    public GUITexture _EnvironmentBuyBtn;
    public GUITexture _EnvironmentLockTexture;
    public GUITexture _PlayBtn;

    public GUITexture _BallLockBg;
    public GUITexture _EnvironMentLockBg;
    public GUITexture _BallTexture;
    public GUITexture _BallLock;
    public GUIText _InformationText;
    public GUITexture _Ticket;
    public GUITexture _TicketIcon;
    public GUITexture _BallCostBg;
    public GUIText _BallCostValue;

    public GUITexture _BallBuyBtn;

    public GUIText _TicketValue;

    private ScoreManager mScoreManager;

    public GUITexture _EnvironMentRightBtn;
    public GUITexture _EnvironmentLeftBtn;
    public GUITexture _BallRightBtn;
    public GUITexture _BallLeftBtn;
    public GUITexture _EnvironmentTexture;

    /// <summary>
    /// Put on a buy button once its item is available, when the button is also disabled;
    /// _BuyTexture replaces it while the item is still locked.
    /// </summary>
    public Texture2D _AvailableTexture;
    public Texture2D _BuyTexture;
    GameManager mGameManager;
    // Use this for initialization
    void Awake()
    {
        // Both managers must be fetched before AssignText, which reads them. Awake runs before
        // Start, so the cost and ticket texts are filled before the lock state is drawn.
        mGameManager = GameManager.instance;
        mScoreManager = ScoreManager.GetInstance();
        AssignText();
        ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.Show_Banner_Top_Ads, string.Empty, null);
       
        
    }

    void Start()
    {
        // Init comes first. The arrow checks below assume _EnVironmentNo and _BallNo already lie
        // in 0..Length-1. With an array of length 1, both arrows for it are hidden, because index
        // 0 is both the first and the last entry.
        Init();
     
        ChkLockingCondition();

        if (mGameManager._EnVironmentNo == mGameManager._Environment.Length - 1)
            _EnvironMentRightBtn.gameObject.SetActive(false);



        if (mGameManager._EnVironmentNo == 0)
            _EnvironmentLeftBtn.gameObject.SetActive(false);

        if (mGameManager._BallNo == mGameManager._Ball.Length - 1)
            _BallRightBtn.gameObject.SetActive(false);

        if (mGameManager._BallNo == 0)
            _BallLeftBtn.gameObject.SetActive(false);
        ChkPostEntryAnimation();
    }

    public void OnSubScreenSelectedEvent(GUIItem item)
    {
        if (meState != eGUI_ITEMS_MANAGER_STATE.Settled)
            return;
    }

    /// <summary>
    /// Does the same as a press on 5_Back: loads MainMenu, fires the home event, switches the GUI
    /// state and plays the button sound.
    /// </summary>
    public override void OnBackButton(string pString)
    {
        _screenManager.LoadScreen("MainMenu");
        EventManager.HomeTrigger();
        GUIManager.instance.SetUistateMode(GUIManager.GuiState.HomeScreen);
        AudioManager.instance.NormalButtonSoundEvent();
    }
    public override void OnExitAnimationCompleted()
    {
        // Only the value "play", set by the 5_Play branch, fires the game-start event here.
        // Resetting it to a single space keeps a later exit animation from firing the event again.
        if (_screenManager.userdata == "play")
        {
            EventManager.GameStartTrigger();
            _screenManager.userdata = " ";
        }

    }
    public override void OnSelectedEvent(GUIItem item)
    {
        // Every check below is a separate if, so one press is compared against all item names.
        // Nothing happens while the screen is not Settled or has no screen manager.
        if (meState == eGUI_ITEMS_MANAGER_STATE.Settled && _screenManager != null)
        {
            if (item.name == "2_BuyEnv")
            {
                // The ticket total must cover the cost before BuyEnvironment runs, because
                // BuyEnvironment deducts without checking. Example: with 150 tickets and a cost of
                // 200, userdata is set to SetPreference and the MoreTicket screen loads instead.
                if (mScoreManager.GetTotalTicket() >= mGameManager._Environment[mGameManager._EnVironmentNo]._PurChasingCost)
                {
                    BuyEnvironment();
                    AudioManager.instance.OnSuccessPurchase();
                }
                else
                {
                    _screenManager.userdata = "SetPreference";
                    _screenManager.LoadScreen("MoreTicket");
                    AudioManager.instance.WrongButtonClick();
                }

            }
            if (item.name == "3_BuyBall")
            {
                if (mScoreManager.GetTotalTicket() >= mGameManager._Ball[mGameManager._BallNo]._BallCost)
                {
                    BuyBall();
                    AudioManager.instance.OnSuccessPurchase();
                }
                else
                {
                    _screenManager.userdata = "SetPreference";
                    _screenManager.LoadScreen("MoreTicket");
                    AudioManager.instance.WrongButtonClick();
                }
            }

            if (item.name == "5_Play")
            {
                // The environment and ball indices are written to the device only here, when play
                // starts. Arrow presses that are not followed by Play change only the in-memory
                // values.
                _screenManager.LoadScreen("GamePlay");
               
                // OnExitAnimationCompleted checks for this value to fire the game-start event.
                _screenManager.userdata = "play";
                GameManager.instance.GameMode = geGameMode.classic;
                GUIManager.instance.SetUistateMode(GUIManager.GuiState.GamePlay);
                mGameManager.UpdateIntDataInDevice("_EnVironmentNo", mGameManager._EnVironmentNo,false);
                mGameManager.UpdateIntDataInDevice("_BallNo", mGameManager._BallNo, false);
                AudioManager.instance.NormalButtonSoundEvent();
                AudioManager.instance.OnGameEnterSound();
            }
            if (item.name == "3_ballrightBtn")
            {

                // Stepping is clamped, so at the last ball the index stays where it is. Example
                // with 3 balls: index 1 becomes 2, which hides the right arrow and shows the left
                // one.
                if (mGameManager._BallNo < mGameManager._Ball.Length - 1)
                    mGameManager._BallNo = mGameManager._BallNo + 1;

                if (mGameManager._BallNo == mGameManager._Ball.Length - 1)
                    _BallRightBtn.gameObject.SetActive(false);

                if (mGameManager._BallNo > 0)
                    _BallLeftBtn.gameObject.SetActive(true);
                AudioManager.instance.NormalButtonSoundEvent();
                // This redraw brings the lock, cost and pulse visuals in line with the new ball.
                // AssignBallMaterial runs on every press, even when the index is already at the
                // end and did not move.
                ChkLockingCondition();
                AssignText();
                ChkPostEntryAnimation();
                mGameManager.AssignBallMaterial();
            }

            if (item.name == "3_ballleftBtn")
            {

                // Mirrors the right arrow. Example with 3 balls: index 1 becomes 0, which shows
                // the right arrow and hides the left one. At index 0 the index stays at 0.
                if (mGameManager._BallNo >= 1)
                    mGameManager._BallNo = mGameManager._BallNo - 1;

                if (mGameManager._BallNo < mGameManager._Ball.Length - 1)
                    _BallRightBtn.gameObject.SetActive(true);

                if (mGameManager._BallNo == 0)
                    _BallLeftBtn.gameObject.SetActive(false);
                AudioManager.instance.NormalButtonSoundEvent();
                ChkLockingCondition();
                AssignText();
                ChkPostEntryAnimation();
                mGameManager.AssignBallMaterial();
            }
            // Logs on every Settled press, whichever item was pressed.
            Debug.Log("Envornment NO" + mGameManager._EnVironmentNo);
            if (item.name == "2_envrightBtn")
            {

                // The background colour changes only when the index actually moves, but
                // ActivatingEnvironment runs on every press.
                if (mGameManager._EnVironmentNo < mGameManager._Environment.Length - 1)
                {
                    mGameManager._EnVironmentNo = mGameManager._EnVironmentNo + 1;
                    mGameManager.ChangeBgColor(mGameManager._EnVironmentNo);
                }
                if (mGameManager._EnVironmentNo == mGameManager._Environment.Length - 1)
                    _EnvironMentRightBtn.gameObject.SetActive(false);

                if (mGameManager._EnVironmentNo > 0)
                    _EnvironmentLeftBtn.gameObject.SetActive(true);
                AudioManager.instance.NormalButtonSoundEvent();
                mGameManager.ActivatingEnvironment(mGameManager._EnVironmentNo);
                ChkLockingCondition();
                AssignText();
                ChkPostEntryAnimation();
            }

            if (item.name == "2_envleftBtn")
            {

                // Mirrors 2_envrightBtn. Example: index 1 becomes 0, which hides the left arrow
                // and shows the right one.
                if (mGameManager._EnVironmentNo >= 1)
                {
                    mGameManager._EnVironmentNo = mGameManager._EnVironmentNo - 1;
                    mGameManager.ChangeBgColor(mGameManager._EnVironmentNo);
                }
                if (mGameManager._EnVironmentNo < mGameManager._Environment.Length - 1)
                    _EnvironMentRightBtn.gameObject.SetActive(true);

                if (mGameManager._EnVironmentNo == 0)
                    _EnvironmentLeftBtn.gameObject.SetActive(false);
                AudioManager.instance.NormalButtonSoundEvent();
                mGameManager.ActivatingEnvironment(mGameManager._EnVironmentNo);
                ChkLockingCondition();
                AssignText();
                ChkPostEntryAnimation();
            }

            if (item.name == "4_Ticket")
            {
                // The ticket screen opens from here only when the build type is not Custom;
                // otherwise the press does nothing. Banner ads are hidden before the screen
                // changes.
                if (ExternalInterfaceHandler.Instance.BuildType != eEXTERNAL_Build_Type.Custom)
                {
                    AudioManager.instance.NormalButtonSoundEvent();
                  

                    ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.Hide_Banner_Ads, string.Empty, null);
                    _screenManager.userdata = "SetPreference";
                    _screenManager.LoadScreen("MoreTicket");
                }
            }
            if (item.name == "5_Back")
            {
                _screenManager.LoadScreen("MainMenu");
                EventManager.HomeTrigger();
                GUIManager.instance.SetUistateMode(GUIManager.GuiState.HomeScreen);
                AudioManager.instance.NormalButtonSoundEvent();
             
            }
        }
    }

    /// <summary>
    /// Shows Play only when both the current environment and the current ball are available.
    /// Otherwise each item is drawn on its own. A locked item shows its cost, its lock overlay and
    /// an enabled buy button with _BuyTexture. An available item hides these and gets a disabled
    /// button with _AvailableTexture.
    /// </summary>
    public void ChkLockingCondition()
    {
        if (mGameManager._Environment[mGameManager._EnVironmentNo]._IsAvailable && mGameManager._Ball[mGameManager._BallNo]._IsAvailble)
        {
            _PlayBtn.gameObject.SetActive(true);
            _InformationText.gameObject.SetActive(false);
            _EnvoronmentCostText.gameObject.SetActive(false);
            _EnvironmentCostBg.gameObject.SetActive(false);
            _EnvironmentBuyBtn.GetComponent<GUIItemButton>().setDisabled(true);
            _EnvironmentBuyBtn.texture = _AvailableTexture;
            _EnvironmentLockTexture.gameObject.SetActive(false);
            _EnvironMentLockBg.gameObject.SetActive(false);
            _BallCostBg.gameObject.SetActive(false);
            _BallCostValue.gameObject.SetActive(false);
            _BallBuyBtn.GetComponent<GUIItemButton>().setDisabled(true);
            _BallBuyBtn.texture = _AvailableTexture;
            _BallLock.gameObject.SetActive(false);
            _BallLockBg.gameObject.SetActive(false);
        }
        else
        {
            _PlayBtn.gameObject.SetActive(false);
            // The information text is shown whenever at least one of the two current items is
            // locked.
            _InformationText.gameObject.SetActive(true);
            if (mGameManager._Environment[mGameManager._EnVironmentNo]._IsAvailable)
            {
                _EnvoronmentCostText.gameObject.SetActive(false);
                _EnvironmentCostBg.gameObject.SetActive(false);
                _EnvironmentBuyBtn.GetComponent<GUIItemButton>().setDisabled(true);
                _EnvironmentBuyBtn.texture = _AvailableTexture;
                _EnvironmentLockTexture.gameObject.SetActive(false);
                _EnvironMentLockBg.gameObject.SetActive(false);
            }
            else
            {
                _EnvoronmentCostText.gameObject.SetActive(true);
                _EnvironmentCostBg.gameObject.SetActive(true);
                _EnvironmentBuyBtn.GetComponent<GUIItemButton>().setDisabled(false);
                _EnvironmentBuyBtn.texture = _BuyTexture;
                _EnvironmentLockTexture.gameObject.SetActive(true);
                _EnvironMentLockBg.gameObject.SetActive(true);

            }
            if (mGameManager._Ball[mGameManager._BallNo]._IsAvailble)
            {
                _BallCostBg.gameObject.SetActive(false);
                _BallCostValue.gameObject.SetActive(false);
                _BallBuyBtn.GetComponent<GUIItemButton>().setDisabled(true);
                _BallBuyBtn.texture = _AvailableTexture;
                _BallLock.gameObject.SetActive(false);
                _BallLockBg.gameObject.SetActive(false);
            }
            else
            {
                _BallCostBg.gameObject.SetActive(true);
                _BallCostValue.gameObject.SetActive(true);
                _BallBuyBtn.GetComponent<GUIItemButton>().setDisabled(false);
                _BallBuyBtn.texture = _BuyTexture;
                _BallLock.gameObject.SetActive(true);
                _BallLockBg.gameObject.SetActive(true);
            }
        }
    }

    /// <summary>
    /// Called after every purchase and index change, so the ticket total shows the deductions and
    /// both costs match the current indices.
    /// </summary>
    public void AssignText()
    {
        _EnvoronmentCostText.text = mGameManager._Environment[mGameManager._EnVironmentNo]._PurChasingCost.ToString();
        _TicketValue.text = mScoreManager.GetTotalTicket().ToString();
        _BallCostValue.text = mGameManager._Ball[mGameManager._BallNo]._BallCost.ToString();
    }

    /// <summary>
    /// Relies on the caller having checked the ticket total. It deducts by passing the negated cost
    /// to AddExtraTicket and writes 1 under a key built from the index; environment 2 gives
    /// "isEnViornment2Available". The in-memory flag is set before the redraw because
    /// ChkLockingCondition reads it.
    /// </summary>
    public void BuyEnvironment()
    {
        mScoreManager.AddExtraTicket(-mGameManager._Environment[mGameManager._EnVironmentNo]._PurChasingCost);
        mGameManager.UpdateIntDataInDevice("isEnViornment" + mGameManager._EnVironmentNo + "Available",1,false);
        mGameManager._Environment[mGameManager._EnVironmentNo]._IsAvailable = true;
        ChkLockingCondition();
        AssignText();
    }
    /// <summary>
    /// Same order and precondition as BuyEnvironment. For ball 3 the key is "isBall3Available".
    /// </summary>
    public void BuyBall()
    {
        mScoreManager.AddExtraTicket(-mGameManager._Ball[mGameManager._BallNo]._BallCost);
        mGameManager.UpdateIntDataInDevice("isBall" + mGameManager._BallNo + "Available", 1,false);
        mGameManager._Ball[mGameManager._BallNo]._IsAvailble = true;
        ChkLockingCondition();
        AssignText();
    }

    /// <summary>
    /// Turns the PostEntryScale component on or off. The texture's GameObject must carry that
    /// component, or GetComponent returns null and the access throws.
    /// </summary>
    void PostEntryAnimation(GUITexture pMyTexture, bool pisStart)
    {
        if (pisStart)
            pMyTexture.GetComponent<PostEntryScale>().enabled = true;
        else
            pMyTexture.GetComponent<PostEntryScale>().enabled = false;
    }

    /// <summary>
    /// A locked item gets its buy button animated; an available item stops the animation, matching
    /// the disabled button that ChkLockingCondition draws for it.
    /// </summary>
    public void ChkPostEntryAnimation()
    {
        if (mGameManager._Ball[mGameManager._BallNo]._IsAvailble)
        {
            PostEntryAnimation(_BallBuyBtn, false);
        }
        else
        {
            PostEntryAnimation(_BallBuyBtn, true);
        }
        if (mGameManager._Environment[mGameManager._EnVironmentNo]._IsAvailable)
        {
            PostEntryAnimation(_EnvironmentBuyBtn, false);
        }
        else
        {
            PostEntryAnimation(_EnvironmentBuyBtn, true);
        }
    }

    /// <summary>
    /// Each PlayerPrefs flag set to 1 causes one full-screen ad request, with "2" for the pause
    /// flag and "3" for the game-over flag. The flag is then reset to 0, so the next call does not
    /// repeat the request. If both flags are 1, two requests go out.
    /// </summary>
    void ShowFullads()
    {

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
    }
}
