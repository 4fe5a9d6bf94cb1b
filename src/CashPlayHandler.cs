/*
 * Lazily creates one GameObject carrying this component, keeps it across scene loads, and hands it
 * out through Instance; SubmitScore passes scores straight to CashPlayService.
 */
using UnityEngine;

public class CashPlayHandler : MonoBehaviour
{
    public static CashPlayHandler instance = null;
    private bool mbIsProlongRequired;

    public static CashPlayHandler Instance
    {
        get
        {
            if (instance == null)
            {
                GameObject CashPlayHandlerObj = new GameObject();
                CashPlayHandlerObj.name = "CashPlayHandler";
                // Without DontDestroyOnLoad the object would be destroyed on the next scene load,
                // leaving the cached instance pointing at a destroyed object.
                DontDestroyOnLoad(CashPlayHandlerObj);
                CashPlayHandlerObj.AddComponent<CashPlayHandler>();
                instance = CashPlayHandlerObj.GetComponent<CashPlayHandler>();
            }
            return instance;
        }
    }

    public void Initialize(bool pIsProlongRequired = false)
    {
        mbIsProlongRequired = pIsProlongRequired;
    }

    public void StartSession()
    {
    }

    public void SubmitScore(int pScore)
    {
        CashPlayService.SubmitScore(pScore);
    }
}
