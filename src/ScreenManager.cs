using UnityEngine;

/// <summary>
/// Shows one screen at a time out of _Screens (prefabs, found by name). A new screen comes in once
/// the current one has finished its exit.
/// </summary>
public class ScreenManager : MonoBehaviour
{
	#region Public Members

	public GameObject[] _Screens;
	public string userdata = string.Empty;
	public GUIItemsManager mcurGUIItemsManager;

	#endregion

	#region Private Members

	// The screen to show once the current one has exited; null when none waits.
	private string msPendingScreen;

	#endregion

	void Start()
	{
		LoadScreen(_Screens[0].name);
	}

	void Update()
	{
		if (msPendingScreen == null)
			return;
		// A screen that closed itself or was removed while the load waited takes the load with it:
		// whoever closed it asked for no screen there.
		if (mcurGUIItemsManager == null)
		{
			msPendingScreen = null;
			return;
		}
		if (mcurGUIItemsManager.meState == eGUI_ITEMS_MANAGER_STATE.ExitComplete)
		{
			Destroy(mcurGUIItemsManager.gameObject);
			string sName = msPendingScreen;
			msPendingScreen = null;
			ShowScreen(sName);
		}
	}

	public void LoadScreen(string pName)
	{
		if (mcurGUIItemsManager == null)
		{
			msPendingScreen = null;
			ShowScreen(pName);
			return;
		}
		// A later call while the exit runs only changes the screen that follows.
		msPendingScreen = pName;
		if (mcurGUIItemsManager.meState == eGUI_ITEMS_MANAGER_STATE.Enter || mcurGUIItemsManager.meState == eGUI_ITEMS_MANAGER_STATE.Settled)
			mcurGUIItemsManager.State = eGUI_ITEMS_MANAGER_STATE.Exiting;
	}

	void ShowScreen(string pName)
	{
		foreach (GameObject gPrefab in _Screens)
		{
			if (gPrefab.name == pName)
			{
				GameObject gScreen = Instantiate(gPrefab) as GameObject;
				mcurGUIItemsManager = gScreen.GetComponent<GUIItemsManager>();
				mcurGUIItemsManager._screenManager = this;
				return;
			}
		}
	}

	#region Input

	public void DisableInput()
	{
		mcurGUIItemsManager.DisableAllButtons();
	}

	public void EnableInput()
	{
		mcurGUIItemsManager.EnableAllButtons();
	}

	#endregion
}
