using UnityEngine;
using System.Collections.Generic;

public enum PopUpType
{
	taponHole,
	splitball
}

/// <summary>
/// Shows each power-up's help popup the first time it is used, closes the popups at each new ball
/// and switches the throwing input.
/// </summary>
public class PopupManger : MonoBehaviour
{
	#region Public Members
	public static PopupManger instance = null;
	#endregion

	#region Private Members
	private List<GameObject> mlstPopUps = new List<GameObject>();	// the popups up now
	private bool mbIsInputEnabled = true;		// throwing input
	#endregion

	void Awake()
	{
		instance = this;
	}

	// First launch: no popup seen yet
	public void SaveFirstTimeData()
	{
		PlayerPrefs.SetInt("PopUpSeen_taponHole", 0);
		PlayerPrefs.SetInt("PopUpSeen_splitball", 0);
	}

	public void CreatePopUp(PopUpType peType)
	{
		switch (peType)
		{
			case PopUpType.taponHole:
				if (PlayerPrefs.GetInt("PopUpSeen_taponHole") == 0)
				{
					PlayerPrefs.SetInt("PopUpSeen_taponHole", 1);
					// no throws until this popup closes
					EnableInput(false);
					GameManager.instance._PopUpSubScreen.LoadScreen("TapOnHolePopUp");
				}
				break;
			case PopUpType.splitball:
				if (PlayerPrefs.GetInt("PopUpSeen_splitball") == 0)
				{
					PlayerPrefs.SetInt("PopUpSeen_splitball", 1);
					GameManager.instance._PopUpSubScreen.LoadScreen("SplitBallPopUp");
				}
				break;
		}
	}

	public void AddToList(GameObject pgPopUp)
	{
		mlstPopUps.Add(pgPopUp);
	}

	// A new ball: the popups still up close and the popup sub-screen goes back to Empty
	public void ClearList()
	{
		bool bIsAnyUp = false;
		foreach (GameObject gPopUp in mlstPopUps)
		{
			if (gPopUp != null)
			{
				// a popup hidden by a pause shows again to leave
				gPopUp.SetActive(true);
				bIsAnyUp = true;
			}
		}
		mlstPopUps.Clear();
		if (bIsAnyUp)
			GameManager.instance._PopUpSubScreen.LoadScreen("Empty");
	}

	#region Pause
	public void HidePopUp()
	{
		foreach (GameObject gPopUp in mlstPopUps)
		{
			if (gPopUp != null)
				gPopUp.SetActive(false);
		}
	}

	public void ShowPopUp()
	{
		foreach (GameObject gPopUp in mlstPopUps)
		{
			if (gPopUp != null)
				gPopUp.SetActive(true);
		}
	}
	#endregion

	#region Input
	public void EnableInput(bool pbIsEnabled)
	{
		mbIsInputEnabled = pbIsEnabled;
	}

	public bool IsInputEnabled()
	{
		return mbIsInputEnabled;
	}
	#endregion
}
