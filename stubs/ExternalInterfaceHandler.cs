// Stand-in for the native platform services: ads, billing, analytics, leaderboard, sign-in and the
// microphone setting. Nothing is shown or charged; every request is recorded in order. Billing
// answers unpaid ("false") unless a test's own call sets PurchasesSucceed.
using System.Collections.Generic;
using UnityEngine;

public enum eEXTERNAL_REQ_TYPE
{
	InitExternalSDK,
	Initialize,
	SignIn,
	Hide_Banner_Ads,
	Show_Banner_Top_Ads,
	Show_Banner_Bottom_Ads,
	Show_FullScreen_Ads,
	InAppConsumable,
	InAppNonConsumable,
	StopLoadingScreen,
	Send_Flurry,
	RateApplication,
	Show_Score,
	Send_Score,
	MicStatus
}

public enum eEXTERNAL_Build_Type { Free, Premium, Custom, FreeWithAlphonso }

public enum eEXTERNAL_BackGround_FullAds { Activate, Deactivate }

public class ExternalInterfaceHandler : MonoBehaviour
{
	public delegate void ReceivedCallBack(eEXTERNAL_REQ_TYPE requestType, string requestedID, string result);

	private static ExternalInterfaceHandler instance = null;

	public eEXTERNAL_Build_Type BuildType = eEXTERNAL_Build_Type.Free;
	public eEXTERNAL_BackGround_FullAds ExternalBackGroundAds;
	public bool IsMicOn;
	public bool PurchasesSucceed;
	public List<string> Requests = new List<string>();

	public static ExternalInterfaceHandler Instance
	{
		get
		{
			if (instance == null)
			{
				GameObject handlerObj = new GameObject("ExternalInterfaceHandler");
				DontDestroyOnLoad(handlerObj);
				instance = handlerObj.AddComponent<ExternalInterfaceHandler>();
			}
			return instance;
		}
	}

	public void SendRequest(eEXTERNAL_REQ_TYPE pType, string pID, ReceivedCallBack pCallBack)
	{
		Requests.Add(pID == string.Empty ? pType.ToString() : pType + " " + pID);
		string result = "true";
		switch (pType)
		{
			case eEXTERNAL_REQ_TYPE.InAppConsumable:
			case eEXTERNAL_REQ_TYPE.InAppNonConsumable:
				result = PurchasesSucceed ? "true" : "false";
				break;
			case eEXTERNAL_REQ_TYPE.MicStatus:
				IsMicOn = pID == "1";
				break;
		}
		if (pCallBack != null)
			pCallBack(pType, pID, result);
	}
}
