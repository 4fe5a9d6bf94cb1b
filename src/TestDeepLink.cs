/*
 * Pressing R switches the game into cash-play mode, opens the GamePlay screen with matching UI
 * state and banner ads, and raises the game-start event.
 */
using UnityEngine;

public class TestDeepLink : MonoBehaviour
{
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.R))
        {
            GameManager.instance.GameMode = geGameMode.CashPlay;
            GameManager.instance._ScreenManager.EnableInput();
            GameManager.instance._ScreenManager.LoadScreen("GamePlay");
            GUIManager.instance.SetUistateMode(GUIManager.GuiState.GamePlay);
            GameManager.instance.ClearOtherScreens();
            GameManager.instance.ShowBannerAds(true, false);
            // The start event is raised last, once the screen, UI state and ads are already set
            // up.
            EventManager.GameStartTrigger();
        }
    }
}
