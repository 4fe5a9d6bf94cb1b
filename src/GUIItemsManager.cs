using UnityEngine;

public enum eGUI_ITEMS_MANAGER_STATE
{
	Enter,
	Settled,
	Exiting,
	ExitComplete
}

/// <summary>
/// Base of every screen. Init brings its MenuItemEntryAnim items in; setting State to Exiting takes
/// them back out. Its buttons report taps through OnSelectedEvent.
/// </summary>
public class GUIItemsManager : MonoBehaviour
{
	public delegate void actionComplete();

	#region Public Members

	public actionComplete onExitCompleteCallBack;
	public ScreenManager _screenManager;
	public string _BackToScreen;
	public eGUI_ITEMS_MANAGER_STATE meState;

	#endregion

	#region Private Members

	private MenuItemEntryAnim[] mAnims;
	private bool mbButtonsDisabled;

	#endregion

	public eGUI_ITEMS_MANAGER_STATE State
	{
		get { return meState; }
		set
		{
			meState = value;
			if (value == eGUI_ITEMS_MANAGER_STATE.Exiting)
				StartExit();
		}
	}

	/// <summary>
	/// Buttons of this screen read it through IsDisabled.
	/// </summary>
	public bool AreButtonsDisabled
	{
		get { return mbButtonsDisabled; }
	}

	#region Entry and Exit

	public void Init()
	{
		// An exit asked for before Init has already been handled.
		if (meState != eGUI_ITEMS_MANAGER_STATE.Enter)
			return;
		// Hidden items are included: a button shown later slides in when it appears.
		mAnims = GetComponentsInChildren<MenuItemEntryAnim>(true);
		foreach (MenuItemEntryAnim anim in mAnims)
			anim.StartEntry(this);
		// With no moving item the screen settles on the next frame.
		Invoke("CheckItemsArrived", Time.deltaTime);
	}

	void StartExit()
	{
		if (mAnims != null)
		{
			foreach (MenuItemEntryAnim anim in mAnims)
				anim.StartExit();
		}
		// Never ends at once: screens set userdata right after LoadScreen.
		Invoke("CheckItemsArrived", Time.deltaTime);
	}

	/// <summary>
	/// Called by the items when they arrive. Once every shown item is there, the entry or the exit
	/// is over.
	/// </summary>
	public void CheckItemsArrived()
	{
		if (meState != eGUI_ITEMS_MANAGER_STATE.Enter && meState != eGUI_ITEMS_MANAGER_STATE.Exiting)
			return;
		if (mAnims != null)
		{
			foreach (MenuItemEntryAnim anim in mAnims)
			{
				if (anim.gameObject.activeInHierarchy && !anim.IsArrived)
					return;
			}
		}
		if (meState == eGUI_ITEMS_MANAGER_STATE.Enter)
		{
			meState = eGUI_ITEMS_MANAGER_STATE.Settled;
			OnEntryAnimationCompleted();
		}
		else
		{
			meState = eGUI_ITEMS_MANAGER_STATE.ExitComplete;
			OnExitAnimationCompleted();
			if (onExitCompleteCallBack != null)
				onExitCompleteCallBack();
		}
	}

	#endregion

	#region Virtual Events

	public virtual void OnSelectedEvent(GUIItem item)
	{
	}

	public virtual void OnBackButton(string pString)
	{
	}

	public virtual void OnEntryAnimationCompleted()
	{
	}

	public virtual void OnExitAnimationCompleted()
	{
	}

	// The device back key, ignored like the buttons while they are disabled.
	public virtual void checkUserButtonInput()
	{
		if (Input.GetKeyDown(KeyCode.Escape) && meState == eGUI_ITEMS_MANAGER_STATE.Settled && !mbButtonsDisabled)
			OnBackButton(_BackToScreen);
	}

	#endregion

	private void Update()
	{
		checkUserButtonInput();
	}

	#region Buttons

	public void DisableAllButtons()
	{
		mbButtonsDisabled = true;
	}

	public void EnableAllButtons()
	{
		mbButtonsDisabled = false;
	}

	#endregion

	public void RemoveCurrentScreen()
	{
		gameObject.SetActive(false);
		Destroy(gameObject);
	}
}
