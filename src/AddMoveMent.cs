/*
 * Scrolls a material's main texture offset in a stepped pattern: the X offset sweeps from 0 to
 * just past 1, then the Y offset climbs one quarter, and this repeats, wrapping Y back to 0 once
 * it reaches 1. Update drives this with two phase flags, while the XmoveMent and YmoveMent
 * coroutines chain into each other to give a frame-by-frame version of the same alternation.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class AddMoveMent : MonoBehaviour {

    #region CLASSMEMBERS

    //Public
    public float _fSpeedX;
    public float _fSpeedY;
    private float mfXoffset;
    private float mfYoffset;
    /// <summary>
    /// Starts in the X phase; each phase switch below clears one flag and sets the other.
    /// </summary>
    private bool isXmoveMent = true;
    private bool isYmoveMent;
    private float xTarget;
    private float yTarget;
    public Material _mMyMaterial;
    public int repeatCycle = 1;

    #endregion

    #region CLASSFUNCTIONS

    #region UNITYFUNCTIONS
    // Use this for initialization
    void Start()
    {
        _mMyMaterial.mainTextureOffset = new Vector2(0, 0);
        xTarget = 1;
        yTarget = 0.25f;
    }

    // Update is called once per frame
    void Update()
    {
        if (isXmoveMent)
        {
            if (mfXoffset <= xTarget)
            {
                mfXoffset += _fSpeedX * Time.deltaTime;
            }
            else
            {
                mfXoffset = 0.0f;
                isXmoveMent = false;
                isYmoveMent = true;
                // Y only wraps after a full X pass, so the last quarter row still gets its sweep;
                // e.g. with yTarget 1, Y ends just above 1, and the next finished X pass resets Y
                // to 0 and yTarget to 0.25.
                if (mfYoffset >= 1)
                {
                    mfYoffset = 0.0f;
                    yTarget = 0.25f;
                }
            }
        }
        if (isYmoveMent)
        {
            if (mfYoffset <= yTarget)
            {
                // Unlike the X step, this step is per frame and not scaled by Time.deltaTime.
                mfYoffset += _fSpeedY;
            }
            else
            {
                yTarget += 0.25f;
                isXmoveMent = true;
                isYmoveMent = false;
            }
        }
        _mMyMaterial.mainTextureOffset = new Vector2(mfXoffset, mfYoffset);

    }

    #endregion

    #region CUSTOMFUNCTIONS
    public IEnumerator XmoveMent(float target)
    {
        while (mfXoffset < target)
        {
            mfXoffset = Mathf.MoveTowards(mfXoffset, target, _fSpeedX);
            _mMyMaterial.mainTextureOffset = new Vector2(mfXoffset, mfYoffset);
            yield return new WaitForEndOfFrame();
        }
        StartCoroutine(YmoveMent(mfYoffset + 0.25f));
    }
    public IEnumerator YmoveMent(float target)
    {
        while (mfYoffset < target)
        {
            mfYoffset = Mathf.MoveTowards(mfYoffset, target, _fSpeedY);
            _mMyMaterial.mainTextureOffset = new Vector2(mfXoffset, mfYoffset);
            yield return new WaitForEndOfFrame();
        }
        StartCoroutine(XmoveMent(mfXoffset+repeatCycle));
    }
    #endregion

    #endregion
}
