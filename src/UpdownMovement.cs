/*
 * Bobs an object up and down between two heights fixed from its starting y. Start stores the upper
 * and lower bounds. Update then moves the object at _moveMentSpeed units per second in the current
 * direction and flips _movementType when a bound is reached. The inspector value of _movementType
 * picks the first direction.
 */
using UnityEngine;


/*==========================================================================================
Class			  : UpdownMovement
Purpose		    : Class for updown movement i.e 3D Symbols.
=============================================================================================*/

public enum geMovementType
{
    up,
    down
}


public class UpdownMovement : MonoBehaviour {
    #region CLASS_MEMBERS
    
    public geMovementType _movementType;
    public float _UpMovmentLimit;
    public float _DownMovementLimit;
    public float _moveMentSpeed;
    private float mfUpMovementLimit;
    private float mfDownMovementLimit;

    #endregion

    #region CLASS_FUNCTIONS

    #region UNITY_FUNCTIONS

    // Use this for initialization
    void Start ()
    {
        // These bounds are absolute world heights taken once, so moving the object later does not
        // shift them; e.g. a start y of 2 with limits 0.5 and 1 gives a range from 1 to 2.5.
        mfUpMovementLimit = this.transform.position.y + _UpMovmentLimit;
        mfDownMovementLimit = this.transform.position.y - _DownMovementLimit;
       
    }

    // Update is called once per frame
    void Update ()
    {
        switch (_movementType)
        {
            case geMovementType.up:
                // The frame that crosses a bound can overshoot by up to one step, and the next
                // frame only flips the direction without moving.
                if (transform.position.y < mfUpMovementLimit)
                {
                    this.transform.Translate(transform.up * _moveMentSpeed * Time.deltaTime);
                }
                else
                {
                    _movementType = geMovementType.down;
                }
                break;
            case geMovementType.down:
                if (transform.position.y > mfDownMovementLimit)
                {
                    this.transform.Translate(-transform.up* _moveMentSpeed * Time.deltaTime);
                }
                else
                {
                    _movementType = geMovementType.up;
                }
                break;
            default:
                break;
        }
    }
    #endregion

    #region CUSTOM_FUNCTIONS

    #endregion

    #endregion
}
