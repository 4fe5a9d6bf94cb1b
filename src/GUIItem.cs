using UnityEngine;

public enum eGUI_ITEM_TYPE
{
	Button,
	Text
}

/// <summary>
/// Base of every item a screen holds: buttons and texts.
/// </summary>
public class GUIItem : MonoBehaviour
{
	public eGUI_ITEM_TYPE meGUIItemType;
}
