/// <summary>
/// Text GUI item that scales its font to the screen width when it starts and marks itself as a Text
/// item.
/// </summary>
public class GUIItemText : GUIItem
{

    public GUIItemText()
    { 
    }

	// Use this for initialization
	void Start ()
    {
        // Multiplies the font size by the screen width divided by 426, truncating; at 852 pixels
        // wide, size 14 becomes 28.
        guiText.fontSize = (int)(UnityEngine.Screen.width / 426f * guiText.fontSize);
        meGUIItemType = eGUI_ITEM_TYPE.Text;
	}
	
	
}
