/*
 * Instructions screen that shows banner ads on start and returns to MainMenu with a button sound,
 * either from its "Back" button once the screen has settled or through OnBackButton.
 */
using UnityEngine;

public class HowToplay : GUIItemsManager
{
	private ScoreManager mScoreManager;
	// Use this for initialization
	void Start () 
	{
		Init();
		GameManager.instance.ShowBannerAds(true,true);
	}

	public void OnSubScreenSelectedEvent( GUIItem item)
	{
		if(meState != eGUI_ITEMS_MANAGER_STATE.Settled)
			return;
	}
	public override void OnBackButton (string pString)
	{
		_screenManager.LoadScreen("MainMenu");
		AudioManager.instance.NormalButtonSoundEvent();
	}
	#region Actions
	public override void OnSelectedEvent (GUIItem item)
	{
		if(meState == eGUI_ITEMS_MANAGER_STATE.Settled && _screenManager != null)
		{
			if(item.name == "Back")
			{
				_screenManager.LoadScreen("MainMenu");
				AudioManager.instance.NormalButtonSoundEvent();
			}
		}
	}
	#endregion
}
