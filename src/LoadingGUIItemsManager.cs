/*
 * Startup scene that initializes the external SDK and hides banners, then after three seconds
 * initializes and signs in. SignInCallBack ignores its arguments, so the GamePlay level loads
 * whatever the sign-in status.
 */
using UnityEngine;

public class LoadingGUIItemsManager : MonoBehaviour {

	// Use this for initialization
	void Start () 
	{
		ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.InitExternalSDK, string.Empty, null);
		ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.Hide_Banner_Ads, string.Empty, null);
		Invoke("LoadGamePlay", 3f);
	}

	private void LoadGamePlay()
	{
		ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.Initialize, string.Empty, null);
	    ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.SignIn, string.Empty, SignInCallBack);
	}
	
	private void SignInCallBack(eEXTERNAL_REQ_TYPE reqType, string requestedId, string receivedStatus)
	{
		Application.LoadLevel("GamePlay");
	}
}
