/*
 * Handles the settings screen: back navigation, sound presses, a privacy link and a mic opt-out
 * toggle whose two buttons follow ExternalInterfaceHandler.IsMicOn.
 */
using UnityEngine;

public class SettingsScreenScript : GUIItemsManager
{

    public GameObject _OptOutOn;
    public GameObject _OptOutOff;


    void Start()
    {
        Init();
        // Polls the mic state every half second, starting at once, so the buttons follow IsMicOn
        // whenever it changes.
        InvokeRepeating("SetMicButtonStatus", 0f, 0.5f);
    }

    public override void OnBackButton(string pString)
    {
        _screenManager.LoadScreen("MainMenu");
        AudioManager.instance.NormalButtonSoundEvent();
    }

    public override void OnSelectedEvent(GUIItem item)
    {
        if (meState == eGUI_ITEMS_MANAGER_STATE.Settled && _screenManager != null)
        {
            if (item.name == "Back")
            {
                _screenManager.LoadScreen("MainMenu");
                AudioManager.instance.NormalButtonSoundEvent();
            }
            if (item.name == "soundon")
                AudioManager.instance.PlayMusic(false);

            if (item.name == "soundoff")
                AudioManager.instance.PlayMusic(false);

            // The request sends "1" or "0". MicCallback redraws the buttons as soon as the handler
            // answers, without waiting for the next poll.
            if (item.name == "OptOutOn")
            {
                ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.MicStatus, "1", MicCallback);
            }
            else if (item.name == "OptOutOff")
            {
                ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.MicStatus, "0", MicCallback);
            }
            else if (item.name == "PrivacyPolicy")
                Application.OpenURL("http://melvinor.com/privacy-policy/");

        }

    }

    void MicCallback(eEXTERNAL_REQ_TYPE requestType, string requestedID, string result)
    {
        SetMicButtonStatus();
    }

    /// <summary>
    /// Shows the button for the opposite action: while the mic is on, only OptOutOff is visible,
    /// and while it is off, only OptOutOn is.
    /// </summary>
    void SetMicButtonStatus()
    {
        bool bIsMicOn = ExternalInterfaceHandler.Instance.IsMicOn;

        if (bIsMicOn)
        {
            _OptOutOff.gameObject.SetActive(true);
            _OptOutOn.gameObject.SetActive(false);
        }
        else
        {
            _OptOutOff.gameObject.SetActive(false);
            _OptOutOn.gameObject.SetActive(true);
        }
    }
}
