/*
 * Makes a GUI texture blink by switching its GameObject on and off every 0.3 seconds of game time,
 * with Update measuring time since the last switch.
 */
using UnityEngine;

public class BulbGlow : MonoBehaviour {
	public GUITexture _BulbGlow;
	private float mfCurrentTime;
	private float mfswitchingTime = .3f;
	/// <summary>
	/// Starts true, so the first switch, at 0.3 seconds, hides the texture.
	/// </summary>
	private bool misGlow = true;
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		if(Time.time - mfCurrentTime >= mfswitchingTime)
		{
			if(misGlow)
			{
				_BulbGlow.gameObject.SetActive(false);
				misGlow = false;
				mfCurrentTime = Time.time;
			}
			else
			{
				_BulbGlow.gameObject.SetActive(true);
				misGlow = true;
				mfCurrentTime = Time.time;
			}
		}
	}
}
