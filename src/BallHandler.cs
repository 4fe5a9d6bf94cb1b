using UnityEngine;

public enum EmGameModes
{
	NonTriple,
	Triple		// splits into three when thrown
}

/// <summary>
/// Sits on the ball: keeps its power-up, moves the projector under it, scores the hole it enters
/// and, when every ball of the throw is done, asks for the next ball.
/// </summary>
public class BallHandler : MonoBehaviour
{
	#region Public Members
	public float _MissHeight = -2f;		// a thrown ball below this height has missed
	#endregion

	#region Private Members
	private EmGameModes mePowerType = EmGameModes.NonTriple;
	private Transform mtProjector;
	private bool mbIsThrown = false;
	private bool mbIsDone = false;		// scored or missed; the ball no longer reacts
	private bool mbIsScored = false;
	private float mfThrowTime;
	private float mfMissTime = 4f;		// a thrown ball still out after this long has missed
	#endregion

	void Update()
	{
		// The projector keeps under the ball
		if (mtProjector != null)
			mtProjector.position = new Vector3(transform.position.x, mtProjector.position.y, transform.position.z);

		if (mbIsThrown && !mbIsDone && (transform.position.y < _MissHeight || Time.time - mfThrowTime >= mfMissTime))
			BallDone();
	}

	void OnTriggerEnter(Collider other)
	{
		if (mbIsThrown && !mbIsDone && IsHole(other))
			EnterHole(other);
	}

	#region Power Up
	public void AddPowerUp(gePowerUpType pePowerUpType)
	{
		switch (pePowerUpType)
		{
			case gePowerUpType.splitBall:
				// InputManager splits the ball when it is thrown
				mePowerType = EmGameModes.Triple;
				break;
			case gePowerUpType.tapHole:
				// the ball stays put; InputManager waits for the tapped hole
				break;
		}
	}

	public EmGameModes GetPowerType()
	{
		return mePowerType;
	}
	#endregion

	public void SetProjectorPosition(Transform ptProjector)
	{
		mtProjector = ptProjector;
	}

	public void OnThrown()
	{
		mbIsThrown = true;
		mfThrowTime = Time.time;
	}

	#region Hole
	// A hole is named "Hole<k>_<points>"
	public static bool IsHole(Collider pCollider)
	{
		return pCollider.name.StartsWith("Hole");
	}

	// Tap on hole: the ball goes straight into the tapped hole
	public void PutInHole(Collider pHole)
	{
		OnThrown();
		transform.position = pHole.transform.position;
		EnterHole(pHole);
	}

	private void EnterHole(Collider pHole)
	{
		string sHoleName = pHole.name;
		ScoreManager.GetInstance().AddScore(int.Parse(sHoleName.Substring(sHoleName.LastIndexOf('_') + 1)));
		mbIsScored = true;

		// A combo on this hole gives its reward
		ComboObject[] arrCombos = FindObjectsOfType(typeof(ComboObject)) as ComboObject[];
		foreach (ComboObject combo in arrCombos)
		{
			if (combo.transform.GetChild(0).name == sHoleName)
			{
				switch (combo._ecomboType)
				{
					case geComboType.Ticket:
						ScoreManager.GetInstance().AddExtraTicket(combo._ivalueToIncrease);
						break;
					case geComboType.ExtraBall:
						GameManager.instance.ChangeBallCountingCondition();
						break;
					case geComboType.ExtraPoint:
						ScoreManager.GetInstance().AddScore(combo._ivalueToIncrease);
						break;
				}
				Destroy(combo.gameObject);
			}
		}
		BallDone();
	}
	#endregion

	#region Throw End
	private void BallDone()
	{
		mbIsDone = true;
		rigidbody.velocity = Vector3.zero;
		rigidbody.isKinematic = true;
		ChkThrowDone();
	}

	// When every ball of the throw is done: the throw is a hit if any of them scored, and the next
	// ball is due
	private void ChkThrowDone()
	{
		InputManager inputManager = InputManager.instance;
		if (inputManager.GetInputStatus() != geInputStatus.ballThrown)
			return;

		GameObject[] arrBalls = { inputManager.GetBall(), inputManager.GetSplitedBall1(), inputManager.GetSplitedBall2() };
		bool bIsAnyScored = false;
		foreach (GameObject gBall in arrBalls)
		{
			if (gBall == null)
				continue;
			BallHandler ballHandler = gBall.GetComponent<BallHandler>();
			if (!ballHandler.mbIsDone)
				return;
			bIsAnyScored = bIsAnyScored || ballHandler.mbIsScored;
		}

		if (bIsAnyScored)
			ScoreManager.GetInstance().AddHit();
		else
			ScoreManager.GetInstance().ResetHit();
		inputManager.SetInputStatus(geInputStatus.resetCamera);
		inputManager.AssignTextValue();
	}
	#endregion
}
