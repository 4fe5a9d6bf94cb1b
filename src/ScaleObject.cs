/*
 * Pulses an object's local scale back and forth between its starting scale and _ScaleFactor,
 * moving at _ScalingSpeed units per second.
 */
using UnityEngine;

public class ScaleObject : MonoBehaviour {

	public Vector3 _ScaleFactor;
	Vector3 mvDefaultScale;
	public float _ScalingSpeed;
	Vector3 mvScaleFactor;
	// Use this for initialization
	void Start () {
		mvDefaultScale = transform.localScale;
        mvScaleFactor = _ScaleFactor;
		
	}
	
	// Update is called once per frame
	void Update () {

        // MoveTowards lands exactly on its target, so this exact Equals test is met on arrival.
        // The target then flips to the opposite end of the pulse.
        if (!transform.localScale.Equals(mvScaleFactor))
            transform.localScale = Vector3.MoveTowards(transform.localScale, mvScaleFactor, _ScalingSpeed * Time.deltaTime);
        else if (transform.localScale.Equals(_ScaleFactor))
            mvScaleFactor = mvDefaultScale;
        else
            mvScaleFactor = _ScaleFactor;

    }

	public void scaleObject(Vector3 pvTargetScale)
	{

	}
}
