using UnityEngine;

public class CameraMoveMent : MonoBehaviour {

	public Vector3 _CameraPosAfterFirstGate;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		
		// Moves at 3 units per second. MoveTowards lands exactly on the target, so the equality
		// test is eventually met and the script disables itself.
		if(!transform.position.Equals(_CameraPosAfterFirstGate))
			transform.position = Vector3.MoveTowards(transform.position, _CameraPosAfterFirstGate, 3f*Time.deltaTime);
		else
			this.enabled = false;

	}
}
