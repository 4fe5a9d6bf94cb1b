using System.Collections;
using UnityEngine;

public class MonsterEyeMoveMent : MonoBehaviour {

    #region CLASSMEMBERS

    //Public
    public float _fSpeedX;
    public float _fSpeedY;
    private float mfXoffset;
    private float mfYoffset;
    public float _MaxXValue;
    public float _MinXvalue;
    public Material _mMyMaterial;
    private bool isCalled;

    #endregion

    #region CLASSFUNCTIONS

    //UnityFunctions
    
    // Use this for initialization
	void Start ()
    {
        _mMyMaterial.mainTextureOffset = new Vector2(0, 0);
    }
	
    // Update is called once per frame
	void Update ()
    {
        
        // Speeds are added per frame, not scaled by deltaTime, so scroll rate depends on frame
        // rate.
        mfXoffset += _fSpeedX;
        mfYoffset += _fSpeedY;
        _mMyMaterial.mainTextureOffset = new Vector2(mfXoffset, mfYoffset);
        // Only X bounces between the limits; Y keeps growing in one direction.
        if (mfXoffset >= _MaxXValue || mfXoffset <= _MinXvalue)
        {
            _fSpeedX = -_fSpeedX;
        }
        
    }

    //Custom Functions

    public IEnumerator ChangeOffSet(float ptargetOffset,float pfspeed)
    {
        // One step a frame, as AddMoveMent's moves do; a speed of zero never reaches the target.
        while (_mMyMaterial.mainTextureOffset.x != ptargetOffset)
        {
            Vector2 offset = _mMyMaterial.mainTextureOffset;
            offset.x = Mathf.MoveTowards(offset.x, ptargetOffset, pfspeed);
            _mMyMaterial.mainTextureOffset = offset;
            yield return new WaitForEndOfFrame();
        }
       
        isCalled = true;
    }

    #endregion
}
