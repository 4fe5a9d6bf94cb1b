using UnityEngine;

/// <summary>
/// Slides a screen item from where the level placed it to _EndPos on entry, and back on exit,
/// then tells its manager.
/// </summary>
public class MenuItemEntryAnim : MonoBehaviour
{
	#region Public Members

	public Vector3 _EndPos;

	#endregion

	#region Private Members

	// Time a whole move takes.
	private float mfMoveTime = 0.15f;

	private GUIItemsManager mManager;
	private Vector3 mvStartPos;
	private bool mbIsMoving;
	private bool mbIsEntering;
	private bool mbIsArrived;
	// Worked out on the first frame of a move, once the screen has set its _EndPos.
	private float mfSpeed;

	#endregion

	public bool IsArrived
	{
		get { return mbIsArrived; }
	}

	public void StartEntry(GUIItemsManager pManager)
	{
		mManager = pManager;
		mvStartPos = transform.position;
		StartMove(true);
	}

	public void StartExit()
	{
		StartMove(false);
	}

	void StartMove(bool pbIsEntering)
	{
		mbIsEntering = pbIsEntering;
		mbIsMoving = true;
		mbIsArrived = false;
		mfSpeed = -1f;
	}

	void Update()
	{
		if (!mbIsMoving)
			return;

		Vector3 vTarget = mbIsEntering ? _EndPos : mvStartPos;
		if (mfSpeed < 0f)
		{
			mfSpeed = Vector3.Distance(transform.position, vTarget) / mfMoveTime;
			return;
		}

		transform.position = Vector3.MoveTowards(transform.position, vTarget, mfSpeed * Time.deltaTime);
		if (transform.position == vTarget)
		{
			mbIsMoving = false;
			mbIsArrived = true;
			mManager.CheckItemsArrived();
		}
	}
}
