using UnityEngine;

public enum geInputStatus
{
	idle,			// the ball waits for a swipe
	resetCamera,	// the next ball is due
	tapOnhole,		// the ball waits for a tapped hole
	ballThrown		// the ball is on its way
}

/// <summary>
/// Reads the player's swipes and taps during play: throws the ball, splits it, puts it in a tapped
/// hole, and keeps the score texts. Sits on GameManager's object.
/// </summary>
public class InputManager : MonoBehaviour
{
	#region Public Members
	public static InputManager instance = null;
	public Camera _UserCamera;

	public float _SwipeYawFactor = 1f;		// how much a sideways swipe turns the throw
	public float _ThrowAngle = 45f;			// elevation of every throw, in degrees
	public float _SwipeSpeedFactor = 20f;	// speed for a swipe one screen long
	public float _MinSwipe = 0.05f;			// shortest upward swipe that throws, in screen heights
	public float _SplitAngle = 10f;			// turn of each split ball, in degrees

	public GameObject _ScoreTextPrefab;
	public GameObject _HighestScoreTextPrefab;
	public GameObject _RemainingBallTextPrefab;
	#endregion

	#region Private Members
	private geInputStatus meInputStatus = geInputStatus.idle;
	private GameObject mgBall;
	private GameObject mgSplitedBall1;
	private GameObject mgSplitedBall2;
	private Vector3 mvPressPosition;		// where the swipe started
	private bool mbIsSwiping = false;
	private GameObject mgScoreText;
	private GameObject mgHighestScoreText;
	private GameObject mgRemainingBallText;
	#endregion

	void Awake()
	{
		instance = this;
	}

	void Update()
	{
		switch (meInputStatus)
		{
			case geInputStatus.resetCamera:
				// The next ball waits while paused, and does not come once the player went home
				if (IsInPlay())
				{
					meInputStatus = geInputStatus.idle;
					GameManager.instance.BallGenerator();
				}
				break;

			case geInputStatus.idle:
				if (IsInPlay() && PopupManger.instance.IsInputEnabled())
					ChkSwipe();
				break;

			case geInputStatus.tapOnhole:
				if (IsInPlay())
					ChkTapOnHole();
				break;
		}
	}

	// Throwing input works only in the GamePlay state.
	private bool IsInPlay()
	{
		return GUIManager.instance._GuiState == GUIManager.GuiState.GamePlay;
	}

	#region Status
	public void SetInputStatus(geInputStatus peInputStatus)
	{
		meInputStatus = peInputStatus;
	}

	public geInputStatus GetInputStatus()
	{
		return meInputStatus;
	}
	#endregion

	#region Ball
	public void AssignBallRef(GameObject pgBall)
	{
		// The last throw's split balls go with its ball
		if (mgSplitedBall1 != null)
			Destroy(mgSplitedBall1);
		if (mgSplitedBall2 != null)
			Destroy(mgSplitedBall2);
		mgSplitedBall1 = null;
		mgSplitedBall2 = null;
		mgBall = pgBall;
	}

	public GameObject GetBall()
	{
		return mgBall;
	}

	public GameObject GetSplitedBall1()
	{
		return mgSplitedBall1;
	}

	public GameObject GetSplitedBall2()
	{
		return mgSplitedBall2;
	}
	#endregion

	#region Swipe
	// A swipe: pressed off the buttons, then released
	private void ChkSwipe()
	{
		if (Input.GetMouseButtonDown(0))
		{
			mbIsSwiping = !IsOverButton();
			if (mbIsSwiping)
			{
				mvPressPosition = Input.mousePosition;
				GameManager.instance.SetTapPosition(mvPressPosition);
			}
		}

		if (mbIsSwiping && Input.GetMouseButtonUp(0))
		{
			mbIsSwiping = false;
			ThrowBall(Input.mousePosition);
		}
	}

	private bool IsOverButton()
	{
		GUIItemButton[] arrButtons = FindObjectsOfType(typeof(GUIItemButton)) as GUIItemButton[];
		foreach (GUIItemButton button in arrButtons)
		{
			if (button.guiTexture.HitTest(Input.mousePosition))
				return true;
		}
		return false;
	}

	private void ThrowBall(Vector3 pvReleasePosition)
	{
		// The swipe in screen fractions
		float fdx = (pvReleasePosition.x - mvPressPosition.x) / Screen.width;
		float fdy = (pvReleasePosition.y - mvPressPosition.y) / Screen.height;
		if (fdy < _MinSwipe)
			return;

		// Sideways swipe turns the throw around world up; the elevation is fixed
		float fYaw = Mathf.Atan2(fdx * _SwipeYawFactor, fdy);
		float fElevation = _ThrowAngle * Mathf.Deg2Rad;
		Vector3 vDirection = new Vector3(Mathf.Sin(fYaw) * Mathf.Cos(fElevation), Mathf.Sin(fElevation), Mathf.Cos(fYaw) * Mathf.Cos(fElevation));
		float fSpeed = Mathf.Sqrt(fdx * fdx + fdy * fdy) * _SwipeSpeedFactor;

		Rigidbody ballBody = mgBall.GetComponent<Rigidbody>();
		ballBody.isKinematic = false;
		ballBody.velocity = vDirection * fSpeed;
		// Aim assist: a speed close to one that reaches a hole becomes that speed
		fSpeed = GameManager.instance.TargetSpeed(mgBall.transform);
		ballBody.velocity = vDirection * fSpeed;
		GameManager.instance.GenerateProjector();
		meInputStatus = geInputStatus.ballThrown;

		BallHandler ballHandler = mgBall.GetComponent<BallHandler>();
		ballHandler.OnThrown();
		if (ballHandler.GetPowerType() == EmGameModes.Triple)
		{
			mgSplitedBall1 = CreateSplitBall(-_SplitAngle);
			mgSplitedBall2 = CreateSplitBall(_SplitAngle);
		}
	}

	// A copy of the thrown ball, its flight turned by pfAngle degrees around world up
	private GameObject CreateSplitBall(float pfAngle)
	{
		GameObject gSplitBall = Instantiate(mgBall) as GameObject;
		Rigidbody splitBody = gSplitBall.GetComponent<Rigidbody>();
		splitBody.isKinematic = false;
		splitBody.velocity = Quaternion.AngleAxis(pfAngle, Vector3.up) * mgBall.GetComponent<Rigidbody>().velocity;
		BallHandler ballHandler = gSplitBall.GetComponent<BallHandler>();
		// the projector follows the main ball only
		ballHandler.SetProjectorPosition(null);
		ballHandler.OnThrown();
		return gSplitBall;
	}
	#endregion

	#region Tap On Hole
	// A tap on a hole puts the ball in it
	private void ChkTapOnHole()
	{
		if (Input.GetMouseButtonDown(0) && !IsOverButton())
		{
			RaycastHit hit;
			if (Physics.Raycast(_UserCamera.ScreenPointToRay(Input.mousePosition), out hit) && BallHandler.IsHole(hit.collider))
			{
				meInputStatus = geInputStatus.ballThrown;
				mgBall.GetComponent<BallHandler>().PutInHole(hit.collider);
			}
		}
	}
	#endregion

	#region Texts
	// The score, best and balls-left texts, made once under their cameras so they show with them
	public void CreateScoreText()
	{
		if (mgScoreText != null)
			return;
		mgScoreText = CreateText(_ScoreTextPrefab, GameManager.instance._ScoreCamera);
		mgHighestScoreText = CreateText(_HighestScoreTextPrefab, GameManager.instance._HighestScoreCamera);
		mgRemainingBallText = CreateText(_RemainingBallTextPrefab, GameManager.instance._RemainingBallCamera);
	}

	private GameObject CreateText(GameObject pgPrefab, Camera pCamera)
	{
		GameObject gText = Instantiate(pgPrefab) as GameObject;
		gText.transform.parent = pCamera.transform;
		return gText;
	}

	public void AssignTextValue()
	{
		mgScoreText.GetComponent<GUIText>().text = ScoreManager.GetInstance().GetTotalScore().ToString();
		mgHighestScoreText.GetComponent<GUIText>().text = ScoreManager.GetInstance().GetHighestScore().ToString();
		mgRemainingBallText.GetComponent<GUIText>().text = GameManager.instance.GetRemainingBall().ToString();
	}
	#endregion
}
