/*
 * Lists ticket packs and passes purchase presses to GameManager. Start builds one cost and
 * description label per pack from GameManager._MoreTicket and shows the ticket total. Back, by
 * button or back key, returns to the screen named in _screenManager.userdata, or to _BackToScreen
 * when that is empty.
 */
using UnityEngine;

public class MoreTicketScreen : GUIItemsManager {

    public GUIText[] _Cost;
    public GUIText[] _Description;
    public GUIText _TotalTicket;
    GameManager mgameManager;
    ScoreManager mScoremanager;
    public static MoreTicketScreen instance;
    void Awake()
    {
        instance = this;
        // Hides any banner, then requests a bottom banner while this screen is open.
        ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.Hide_Banner_Ads,string.Empty,null);
        ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.Show_Banner_Bottom_Ads,string.Empty,null);
    }
   
	void Start() {
        

		Init();

        mgameManager = GameManager.instance;

        // The loop follows _Cost.Length, so _Description and GameManager._MoreTicket need at least
        // as many entries. With a pack of _Cost 0.99 and _NoOfTicket 50, the labels read "$ 0.99"
        // and "50 Tickets".
        for(int i=0;i<_Cost.Length;i++)
        {
            _Cost[i].text = "$ "+mgameManager._MoreTicket[i]._Cost;
            _Description[i].text = mgameManager._MoreTicket[i]._NoOfTicket + " Tickets";
        }

        mScoremanager = ScoreManager.GetInstance();
        AssignText();

	}

	public	 void	OnSubScreenSelectedEvent(GUIItem item)
	{
		if (meState != eGUI_ITEMS_MANAGER_STATE.Settled) {return;}
	}

	public	override void	OnBackButton(string pString)
	{
        // userdata is used once and then cleared, so a later back press falls through to
        // _BackToScreen instead of the old caller.
        if (_screenManager.userdata != string.Empty)
        {
            _screenManager.LoadScreen(_screenManager.userdata);
            _screenManager.userdata = string.Empty;
         
        }
        else
        {
            _screenManager.LoadScreen(_BackToScreen);
        }
       
        AudioManager.instance.NormalButtonSoundEvent();
	}

	public	override void	OnSelectedEvent(GUIItem item)
	{
		if (meState == eGUI_ITEMS_MANAGER_STATE.Settled && _screenManager != null)
		{
		    // Buy1 to Buy5 pass pack numbers 1 to 5 to InAppCalling.
		    if(item.name == "Buy1")
            {
                mgameManager.InAppCalling(1);
            }
		    if(item.name == "Buy2")
            {
                mgameManager.InAppCalling(2);
            }
		    if (item.name == "Buy3")
            {
                mgameManager.InAppCalling(3);
            }
		    if (item.name == "Buy4")
            {
                mgameManager.InAppCalling(4);
            }
		    if (item.name == "Buy5")
            {
                mgameManager.InAppCalling(5);
            }
            if (item.name == "Back")
        	{
                if (_screenManager.userdata != string.Empty)
                {
                    _screenManager.LoadScreen(_screenManager.userdata);
                    _screenManager.userdata = string.Empty;

                }
                else
                {
                    _screenManager.LoadScreen(_BackToScreen);
                }
                AudioManager.instance.NormalButtonSoundEvent();
        	}
            
		}
	}

    /// <summary>
    /// Reads the total again on each call, so calling it again refreshes the label. mScoremanager
    /// is only set in Start, so calling it before then throws.
    /// </summary>
    public void AssignText()
    {
        _TotalTicket.text = mScoremanager.GetTotalTicket() + "";

    }
}
