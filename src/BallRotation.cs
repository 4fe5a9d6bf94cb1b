using UnityEngine;


/*==========================================================================================
Class			  : BallRotation
Purpose		    : Class for BallRotation.
=============================================================================================*/

public class BallRotation : MonoBehaviour
{

    #region CLASS_MEMBERS
    public bool _IsEnvironMentRotation;
    public int _RotationSpeed;
    public int miRotationSpeed;

    #endregion

    #region CLASS_FUNCTIONS

    #region UNITY_FUNCTIONS

    // Use this for initialization
    void Start()
    {
        miRotationSpeed = _RotationSpeed;
    }

    // Update is called once per frame
    void Update()
    {
        if (_IsEnvironMentRotation)
        {
            // The two checks turn the spin around near 0 and 360 degrees, giving a rocking motion
            // within that range.
            transform.Rotate(Vector3.forward * Time.deltaTime * miRotationSpeed, Space.Self);
            // eulerAngles.z is read back as 0 to 360, so each check looks at where the next step
            // would land and turns before a step crosses 0 or 360.
            if (this.transform.eulerAngles.z + Time.deltaTime * miRotationSpeed >= 359)
            {
                miRotationSpeed = -_RotationSpeed;
            }
            if (this.transform.eulerAngles.z + Time.deltaTime * miRotationSpeed <= 1)
            {
                miRotationSpeed = _RotationSpeed;
            }
        }
        else
        {
           // Non-environment balls spin about the diagonal axis at 100 degrees per second, with no
           // limit.
           transform.Rotate(new Vector3(1, 1, 1) * Time.deltaTime * 100.0f);
        }

    }
    #endregion

    #region CUSTOM_FUNCTIONS

    #endregion

    #endregion
}
