/*
 * Handles the promotion screen's buttons on top of GUIItemsManager, matching each selected GUI
 * item by its name. Close puts the manager into its Exiting state and sets SelfDestroy as the
 * exit-complete callback. Play loads the GamePlay screen, switches the UI mode, fires the
 * game-start event and destroys the screen straight away.
 */
using UnityEngine;

/*==========================================================================================
Class			  : PromotionScreenScript
Purpose		    : Class for  Promotion Screen.
=============================================================================================*/
public class PromotionScreenScript : GUIItemsManager
{

    #region CLASS_MEMBERS

    private bool isCashplaySelected;

    #endregion

    #region CLASS_FUNCTIONS

    #region UNITY_FUNCTIONS
    // Use this for initialization
    void Start()
    {
        Init();
    }

    // Update is called once per frame
    void Update()
    {

    }
    #endregion

    #region VIRTUAL_FUNCTIONS
    override public void OnSelectedEvent(GUIItem item)
    {
        if (meState == eGUI_ITEMS_MANAGER_STATE.Settled)
        {
            if (item.name == "CashPlay")
            {
            }
            if (item.name == "Close")
            {
                // Unlike Play, Close does not destroy the object here; removal goes through
                // SelfDestroy, set as the callback on the next line.
                State = eGUI_ITEMS_MANAGER_STATE.Exiting;
                onExitCompleteCallBack = SelfDestroy;

            }
            if (item.name == "Play")
            {
                GameManager.instance._ScreenManager.LoadScreen("GamePlay");
                GUIManager.instance.SetUistateMode(GUIManager.GuiState.GamePlay);
                EventManager.GameStartTrigger();
                Destroy(this.gameObject);
            }
        }
    }

    public override void OnExitAnimationCompleted()
    {
        if (isCashplaySelected)
        {
            Debug.Log("***********Cashplay Initializing***********");
            Debug.Log("***********Cashplay Initialized***********");
        }
        // Input on the screen manager is re-enabled whichever button led to the exit.
        GameManager.instance._ScreenManager.EnableInput();


    }
    #endregion

    #region CUSTOM_FUNCTIONS
    void SelfDestroy()
    {
        Destroy(this.gameObject);
    }

    #endregion

    #endregion
}
