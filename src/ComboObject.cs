/*
 * Tags a scene object with a combo kind from geComboType and the integer amount that combo adds;
 * it holds data only and has no behaviour of its own.
 */
using UnityEngine;


/*==========================================================================================
Class			  : ComboObject
Purpose		    : Class to Store Combo Details.
=============================================================================================*/

public enum geComboType
{
    HairLength,
    HairColor,
    ButterflyColor,
    BodyColor,
    MoustacheLength,
    IrisColor,
    IrisSettings,
    Ticket,         // this game's rewards
    ExtraBall,
    ExtraPoint
}

public class ComboObject : MonoBehaviour
{
    #region CLASSMEMBERS
    public geComboType _ecomboType;
    public int _ivalueToIncrease;
    #endregion
}
