/*
 * A popup that initialises its GUI items manager on Start, registers with the shared popup
 * manager, and turns popup input back on when its exit completes.
 */
using UnityEngine;

public class TapOnHolePopUp : GUIItemsManager
{
	public GUIText _TotalTicketText;
	ScoreManager mScoreManager;
	public TapOnHolePopUp ()
	{

	}
	
	
	
	
	// Use this for initialization
	void Start () {
		Init();
		onExitCompleteCallBack = managerExitCallBack;
		PopupManger.instance.AddToList (gameObject);
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	
	
	public void OnSubScreenSelectedEvent( GUIItem item)
	{
		if (meState != eGUI_ITEMS_MANAGER_STATE.Settled) {
						return;
				}
		
		
		
	}
	

	
	
	public override void OnSelectedEvent(GUIItem item)
	{	
		if (meState == eGUI_ITEMS_MANAGER_STATE.Settled && _screenManager != null){
			

		}
		
		
	}
	
	
	public override void OnEntryAnimationCompleted(){}

	
	void managerExitCallBack(){
		
		// Runs as the exit-complete callback, so input comes back only after this popup has
		// finished leaving.
		PopupManger.instance.EnableInput(true);
	}
	

}
