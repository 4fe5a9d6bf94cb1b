using UnityEngine;

/// <summary>
/// A button drawn by its GUITexture. A tap inside it, while it is shown and not disabled, is
/// reported to its screen's OnSelectedEvent.
/// </summary>
public class GUIItemButton : GUIItem
{
	#region Public Members

	public Texture2D _texNormalState;
	public Texture2D _texSelectedState;
	public Texture2D _texHoverState;
	public Texture2D _texDisabledState;

	#endregion

	#region Private Members

	private bool mbIsDisabled;
	// Time of this button's last Update: a button shown during the frame of a tap does not take it.
	private float mfLastUpdateTime = -1f;

	#endregion

	/// <summary>
	/// Its own flag, or its screen's DisableAllButtons.
	/// </summary>
	public bool IsDisabled
	{
		get { return mbIsDisabled || GetComponentInParent<GUIItemsManager>().AreButtonsDisabled; }
	}

	void Awake()
	{
		meGUIItemType = eGUI_ITEM_TYPE.Button;
	}

	void Update()
	{
		bool bWasShown = Time.time - mfLastUpdateTime < Time.deltaTime * 1.5f;
		mfLastUpdateTime = Time.time;

		if (bWasShown && Input.GetMouseButtonDown(0) && !IsDisabled && guiTexture.HitTest(Input.mousePosition))
			GetComponentInParent<GUIItemsManager>().OnSelectedEvent(this);
	}

	public void setDisabled(bool pbIsDisabled)
	{
		mbIsDisabled = pbIsDisabled;
		if (pbIsDisabled)
		{
			if (_texDisabledState != null)
				guiTexture.texture = _texDisabledState;
		}
		else if (_texNormalState != null)
		{
			guiTexture.texture = _texNormalState;
		}
	}
}
