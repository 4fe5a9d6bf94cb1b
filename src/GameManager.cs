/*
 * Runs a round of the ball game and holds its shared settings. Awake wires the GameStart,
 * GameOver, Home, Pause and Resume events to handlers that switch the overlay cameras, audio state
 * and input. BallGenerator spawns each ball and counts it against a limit of nine, then calls
 * GameOver. SetTarget picks the cups that TargetSpeed and GenerateCombo aim at. Choices and
 * unlocks persist in PlayerPrefs, while purchases and ads go through ExternalInterfaceHandler with
 * Receiver as the purchase callback. CashPlay mode skips combos, the power-up screen and ads, and
 * submits its score through CashPlayHandler.
 */
using UnityEngine;
using System.Collections.Generic;

public class GameManager : MonoBehaviour {

	public ScreenManager _ScreenManager;
    /// <summary>
    /// Both sub-screen managers are emptied by ClearOtherScreens through their mcurGUIItemsManager.
    /// </summary>
    public ScreenManager _PowerUpSubScreen;
    public ScreenManager _PopUpSubScreen;
    public PopupManger popUpmanager;

    /// <summary>
    /// Set from outside through AddPowerUpScreen and destroyed by RemovePowerUpScreen;
    /// LoadPowerUpScreen does not assign it.
    /// </summary>
    private GameObject mgPowerUpScreen;
	public Environment[] _Environment;
	public Ball[] _Ball;

	/// <summary>
	/// _EnVironmentNo is meant to be 0, 1 or 2 (see SetTarget and ActivatingEnvironment) and
	/// _BallNo indexes _Ball; Awake overwrites both from PlayerPrefs.
	/// </summary>
	public int _EnVironmentNo,_BallNo;
	public Material _BallMaterial, _BgMaterial;

	public GameObject _Breaker;
	public MoreTicket[] _MoreTicket;
	/// <summary>
	/// Percent of the ball's current speed: with 10, a throw within 10% of a cup's required speed
	/// is snapped to that speed.
	/// </summary>
	public float _AccuracyPercentage;	// To find the target speed
	/// <summary>
	/// Reassigned by SetTarget; GenerateCombo picks indices 0 to 5, so it needs at least six cups,
	/// and TargetSpeed writes into nine-slot arrays, so at most nine.
	/// </summary>
	public Transform[] _Cups;   // All Target

	public GameObject _Env1Target;
	public GameObject _Env2Target;
	public GameObject _Env3Target;

	public Transform[] _Env1Cups;
	public Transform[] _Env2Cups;
	public Transform[] _Env3Cups;
	public GameObject _BallPrefab;

    /// <summary>
    /// Indexed by the continuous-hit count minus one after GenerateCombo clamps it to 10, so these
    /// arrays need ten prefabs.
    /// </summary>
    public GameObject[] _TicketIncreasor;
    public GameObject[] _ExtraPoint;
    public GameObject _BallIncreasor;
    public GameObject _BallRepresentation;
	public GameObject _TicketIcon;
	public GameObject _ExtraPointIcon;
	private GameObject mgComboIcon;


	/// <summary>
	/// Only one combo pickup exists at a time; GenerateCombo replaces it and CollectGarbageItem
	/// destroys it.
	/// </summary>
	private GameObject comboObject;	// To generate combo
	private geGameMode megameMode;	//Current game mode Enum variable
	private Vector3 mVTapPosition;  // For influencing force according to Tap

	// scripts references
	private InputManager minputManager;
	private GUIManager mguiManager;
	private ScoreManager mscoreManager;

	/// <summary>
	/// Reset to 0 by GameStart; GetRemainingBall reports nine minus this value.
	/// </summary>
	private int miballCounting = 0;	// To count how many balls player used. the game will over if this reaches 9
	public Camera _ScoreCamera;
	public Camera _HighestScoreCamera;
    public Camera _RemainingBallCamera;
	public bool mbIsRemoveAdds = false;
	/// <summary>
	/// When false, the next BallGenerator call spawns a ball without counting it and without
	/// checking the limit; BallGenerator sets it back to true afterwards, so only one ball goes
	/// uncounted.
	/// </summary>
	private bool mbIsBallCountingIncrease = false;
	public int _NoOfGameOver;
	public GameObject _Projector;
	private GameObject mprojector;
	static int miCallRate = 0;
	//Rating Stuff
	public List<Texture2D> _NotificationList = new List<Texture2D>();
	/// <summary>
	/// Indices into _NotificationList that have not been drawn yet in the current cycle of
	/// SelectNotification.
	/// </summary>
	private List<int> _CurrentList = new List<int>();
	
	void Awake()
	{
		enabled = true;
		// Set first so that other components can reach this object through GetInstance from their
		// own Start.
		instance = this;
		
		minputManager = GetComponent<InputManager>();
		mguiManager = GetComponent<GUIManager>();
		mscoreManager = GetComponent<ScoreManager>();
		
		//setting responses for different events
		EventManager.GameStart += GameStart;
		EventManager.GameOver += GameOver;
		EventManager.Home += Home;
        EventManager.Pause += GamePause;
        EventManager.Resume += GameResume;

		#region FirstTimeDataLoad
		// PlayerPrefs.GetInt returns 0 for a missing key, so without this first-run write
		// SetEnvironmentCondition would mark every environment and ball unavailable.
		if (PlayerPrefs.GetString("FirstTime") != "FirstTimeDone") 
		{
			SaveFirstTimeData();
			PlayerPrefs.SetString("FirstTime", "FirstTimeDone");
            popUpmanager.SaveFirstTimeData();
		}
		#endregion

		// Must run before SetEnvironmentCondition, which uses the loaded _EnVironmentNo to pick
		// the active environment and background colour.
		InitializeDataFromDevice();
        SetEnvironmentCondition();

        CashPlayHandler.Instance.Initialize(false);
	}
	
    public void ClearOtherScreens()
	{
		// To clear other screen when Resume,Gameover,Tripple goes
        if (_PowerUpSubScreen.mcurGUIItemsManager != null)
            _PowerUpSubScreen.mcurGUIItemsManager.RemoveCurrentScreen();

        if (_PopUpSubScreen.mcurGUIItemsManager != null)
            _PopUpSubScreen.mcurGUIItemsManager.RemoveCurrentScreen();

	}

	void Start () 
	{
		// Start runs after every Awake, so the managers fetched in Awake are available by now.
		mguiManager.enabled = true;
		AudioManager.instance.SoundStatefunction(AudioManager.esoundstateInGame.gui);
		AssignBallMaterial();
	}

	public static GameManager instance = null;
	
	public static GameManager GetInstance()
	{
		return instance;
	}
	/// <summary>
	/// Clears state left by the previous round: the used-ball count goes back to 0 and any split
	/// balls are destroyed. SetTarget then runs so that _Cups matches the current environment
	/// before any ball is aimed.
	/// </summary>
	private void GameStart()
	{
		if (minputManager != null)
		{
			minputManager.enabled = true;
			minputManager.SetInputStatus(geInputStatus.resetCamera);
            miballCounting = 0;
            if (minputManager.GetSplitedBall1() != null)
            {
                Destroy(minputManager.GetSplitedBall1());
            }
            if (minputManager.GetSplitedBall2() != null)
            {
                Destroy(minputManager.GetSplitedBall2());
            }
		}
		else
		{
			Debug.Log("Input manager reference is missing.");
		}
        mbIsBallCountingIncrease = true;
		SetTarget();
		_ScoreCamera.gameObject.SetActive(true);
		_HighestScoreCamera.gameObject.SetActive(true);
        _RemainingBallCamera.gameObject.SetActive(true);
		AssignBallMaterial();
		CollectGarbageItem();
		minputManager.CreateScoreText();
	}

    private void GamePause() 
	{
        _ScoreCamera.gameObject.SetActive(false);
        _HighestScoreCamera.gameObject.SetActive(false);
        _RemainingBallCamera.gameObject.SetActive(false);
        // Switches to the menu sound state; GameResume switches back to gameplay.
        AudioManager.instance.SoundStatefunction(AudioManager.esoundstateInGame.gui);
	}

    private void GameResume()
	{
		_ScoreCamera.gameObject.SetActive(true);
		_HighestScoreCamera.gameObject.SetActive(true);
        _RemainingBallCamera.gameObject.SetActive(true);
        AudioManager.instance.SoundStatefunction(AudioManager.esoundstateInGame.gameplay);
        // Reopens the power-up screen only when the current ball is waiting to be thrown and its
        // power type is NonTriple.
        if (InputManager.instance.GetInputStatus() == geInputStatus.idle && InputManager.instance.GetBall().GetComponent<BallHandler>().GetPowerType() == EmGameModes.NonTriple)
        {
            LoadPowerUpScreen();
        }
	}

    /// <summary>
    /// Tickets are computed and the highest score checked before the mode-specific screen is
    /// loaded. After that, particles, combo pickups and sub-screens are cleared.
    /// </summary>
    private void GameOver() 
	{
        AudioManager.instance.SoundStatefunction(AudioManager.esoundstateInGame.gui);
        AudioManager.instance.OnGameExitSound();
		_ScoreCamera.gameObject.SetActive(false);
		_HighestScoreCamera.gameObject.SetActive(false);
        _RemainingBallCamera.gameObject.SetActive(false);

        ScoreManager.GetInstance().CalculateTicket();
		
        if (minputManager != null)
		{
			minputManager.enabled = false;
		}
		else
		{
			Debug.Log("Input manager reference is missing.");
		}
		
		mguiManager._GuiState = GUIManager.GuiState.GameOver;
		mscoreManager.ChkForHighestScore();
		switch (megameMode)
		{
			case geGameMode.classic:
				_ScreenManager.LoadScreen("GameOver");
                miCallRate++;
                ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.RateApplication, string.Empty, null);
				break;
			case geGameMode.CashPlay:
                // Invoke calls the method by its name after 0.2 seconds, so renaming
                // CashPlayScoreSubmit would silently stop the score submission.
                Invoke("CashPlayScoreSubmit", 0.2f);
				break;
		}
		ParticleManager.instance.ClearParticleObject();
		CollectGarbageItem();
		ClearOtherScreens();
	}

    public void CashPlayScoreSubmit()
    {
        int iTotalScore = instance.mscoreManager.GetTotalScore();
        CashPlayHandler.Instance.SubmitScore(iTotalScore);
    }
	
    private void Home() 
	{

		// Resetting to none makes LoadPowerUpScreen do nothing, and GenerateCombo,
		// AssignBallMaterial and the ad methods behave as outside CashPlay.
		GameMode = geGameMode.none;
		_ScoreCamera.gameObject.SetActive(false);
		_HighestScoreCamera.gameObject.SetActive(false);
        _RemainingBallCamera.gameObject.SetActive(false);
        if (minputManager != null)
        {
            if (minputManager.GetSplitedBall1() != null)
            {
                Destroy(minputManager.GetSplitedBall1());
            }
            if (minputManager.GetSplitedBall2() != null)
            {
                Destroy(minputManager.GetSplitedBall2());
            }
        }
		ParticleManager.instance.ClearParticleObject();
		CollectGarbageItem();

	}

	/// <summary>
	/// Shows only the target group for _EnVironmentNo and points _Cups at its cups; any other value
	/// leaves both unchanged.
	/// </summary>
	public void SetTarget()
	{
		switch (_EnVironmentNo)
		{
			case 0:
				_Env1Target.SetActive(true);
				_Env2Target.SetActive(false);
				_Env3Target.SetActive(false);
				_Cups = _Env1Cups;
				break;
			case 1:
				_Env1Target.SetActive(false);
				_Env2Target.SetActive(true);
				_Env3Target.SetActive(false);
				_Cups = _Env2Cups;
				break;
			case 2:
				_Env1Target.SetActive(false);
				_Env2Target.SetActive(false);
				_Env3Target.SetActive(true);
				_Cups = _Env3Cups;
				break;
		}
	}

	/// <summary>
	/// Needs at least three entries in _Environment; a value outside 0 to 2 changes nothing.
	/// </summary>
	public void ActivatingEnvironment(int pSelectedEnvNo)
	{
		switch (pSelectedEnvNo)
		{
			case 0:
				_Environment[0]._EnvironMent.SetActive(true);
				_Environment[1]._EnvironMent.SetActive(false);
				_Environment[2]._EnvironMent.SetActive(false);
				break;
			case 1:
				_Environment[0]._EnvironMent.SetActive(false);
				_Environment[1]._EnvironMent.SetActive(true);
				_Environment[2]._EnvironMent.SetActive(false);
				break;
			case 2:
				_Environment[0]._EnvironMent.SetActive(false);
				_Environment[1]._EnvironMent.SetActive(false);
				_Environment[2]._EnvironMent.SetActive(true);
				break;
		}
	}

	public geGameMode GameMode
	{
		set
		{
			megameMode = value;
		}
		get
		{
			return (megameMode);
		}
	}

    /// <summary>
    /// Both arrays are sized for up to nine cups; slot i holds the result for _Cups[i].
    /// </summary>
    private float[] marrftargetDeviationSpeed = new float[9];
    
	private float[] marrftargetSpeed = new float[9];
	
	/// <summary>
	/// For each cup, ProjectileSpeed gives the speed needed to land there along the ball's current
	/// direction, and the cup whose required speed is closest to the actual speed is chosen.
	/// Example: the ball moves at 10, the closest cup needs 10.8, so the deviation is 0.8, or 8%.
	/// With _AccuracyPercentage at 10 the method returns 10.8; at 5 it returns 10 unchanged.
	/// </summary>
	public float TargetSpeed(Transform pball)
	{
		float fOutSpeed = 0f;
		// To find the speed
		for (int ifor = 0; ifor < _Cups.Length; ifor++)
		{
			fOutSpeed = ProjectileSpeed(_Cups[ifor].position, pball, true);
			marrftargetSpeed[ifor] = fOutSpeed;
			marrftargetDeviationSpeed[ifor] = Mathf.Abs(fOutSpeed - pball.rigidbody.velocity.magnitude);
		}
		
		int iLeastIndex = 0;
		float fLeastValue = marrftargetDeviationSpeed[iLeastIndex];
		for (int ifor = 1; ifor < marrftargetDeviationSpeed.Length; ifor++)
		{
			if (marrftargetDeviationSpeed[ifor] < fLeastValue)
			{
				fLeastValue = marrftargetDeviationSpeed[ifor];
				iLeastIndex = ifor;
			}
		}

		
		float fpercentage = (marrftargetDeviationSpeed[iLeastIndex]*100)/pball.rigidbody.velocity.magnitude;
        if (fpercentage <= _AccuracyPercentage)
		{
			fOutSpeed = marrftargetSpeed[iLeastIndex];				
		}		
		else
		{
			fOutSpeed = pball.rigidbody.velocity.magnitude;
		}
		return fOutSpeed;
	}

	/// <summary>
	/// Makes the next BallGenerator call spawn a ball that is not counted.
	/// </summary>
	public void ChangeBallCountingCondition()
	{
		mbIsBallCountingIncrease = false;
	}

	/// <summary>
	/// Removes the previous ball and combo icon, then spawns a new ball or ends the game. Example:
	/// after nine counted balls, miballCounting is 9 and the next call goes to GameOver, unless
	/// ChangeBallCountingCondition was called first, in which case a further ball spawns without
	/// incrementing the count.
	/// </summary>
	public void BallGenerator()
	{
		PopupManger.instance.ClearList();
		if (minputManager.GetBall() != null)
			Destroy(minputManager.GetBall());
		if (mgComboIcon != null)
		{
			Destroy(mgComboIcon);
		}
        if (miballCounting < 9 || !mbIsBallCountingIncrease)
        {
            if (mbIsBallCountingIncrease)
            	miballCounting++;
			Quaternion rot = Random.rotation;
			GameObject ball = Instantiate(_BallPrefab, _BallPrefab.transform.position, rot) as GameObject;
			// Registering the ball in EventManager.ActiveObjects comes before handing it to the
			// input manager.
			EventManager.ActiveObjects.Add(ball); 
            minputManager.AssignBallRef(ball);
			// The combo depends on the running hit streak held by ScoreManager.
			GenerateCombo(ScoreManager.GetInstance().GetContinuousHit());
            InputManager.instance.AssignTextValue();
            LoadPowerUpScreen();
        }
        else
        {
            GameOver();
        }
        mbIsBallCountingIncrease = true;
	}

	/// <summary>
	/// Keeps a single projector object and hands its transform to the current ball's BallHandler,
	/// so a ball must exist when this is called.
	/// </summary>
	public void GenerateProjector()
	{
		if (mprojector != null)
		{
			Destroy(mprojector);
		}
		mprojector = Instantiate(_Projector) as GameObject;
		mprojector.name = "Projector";
        minputManager.GetBall().GetComponent<BallHandler>().SetProjectorPosition(mprojector.transform);
		
	}

    /// <summary>
    /// Particles are cleared even when no new combo follows. The integer Random.Range excludes its
    /// upper bound, so the cup index is 0 to 5 and the reward type is 0 to 2. Example: a streak of
    /// 3 with reward 0 spawns _TicketIncreasor[2] on the chosen cup; a streak of 14 is clamped to
    /// 10 and uses index 9.
    /// </summary>
    public void GenerateCombo(int piContinuousHit)
	{
		if (GameMode == geGameMode.CashPlay)
			return;

		if (comboObject != null)
		{
			Destroy(comboObject);
		}
		// Check for symbol active or not
		ParticleManager.instance.ClearParticleObject();
		if (piContinuousHit < 1)
		{
			return;
		}
	    Vector3 vPos;
	    int icupIndex = UnityEngine.Random.Range(0, 6);
        int irewardIndex = UnityEngine.Random.Range(0, 3); 

        if (piContinuousHit > 10)
            piContinuousHit = 10;

		switch (irewardIndex)
		{
			case 0:
				comboObject = Instantiate(_TicketIncreasor[piContinuousHit - 1], _Cups[icupIndex].position, _TicketIncreasor[piContinuousHit - 1].transform.rotation) as GameObject;
				// The pickup's first child takes the name of the cup's parent object, which ties
				// the pickup to that cup.
				comboObject.transform.GetChild(0).name = _Cups[icupIndex].transform.parent.name;
				// Generate particle
				ParticleManager.instance.CreateParticle(geParticleType.comboparticle, _Cups[icupIndex].position);
				mgComboIcon = Instantiate(_TicketIcon, _Cups[icupIndex].position, _TicketIcon.transform.rotation) as GameObject;
				break;
			case 1:
				comboObject = Instantiate(_BallIncreasor, _Cups[icupIndex].position, _BallIncreasor.transform.rotation) as GameObject;
                comboObject.transform.GetChild(0).name = _Cups[icupIndex].transform.parent.name;
        	    // Generate particle
                ParticleManager.instance.CreateParticle(geParticleType.comboparticle, _Cups[icupIndex].position);
				mgComboIcon = Instantiate(_BallRepresentation, _Cups[icupIndex].position, _BallRepresentation.transform.rotation) as GameObject;
				break;
			case 2:
				comboObject = Instantiate(_ExtraPoint[piContinuousHit - 1], _Cups[icupIndex].position, _ExtraPoint[piContinuousHit - 1].transform.rotation) as GameObject;
				comboObject.transform.GetChild(0).name = _Cups[icupIndex].transform.parent.name;
				// Generate particle
				ParticleManager.instance.CreateParticle(geParticleType.comboparticle, _Cups[icupIndex].position);
				mgComboIcon = Instantiate(_ExtraPointIcon, _Cups[icupIndex].position, _ExtraPointIcon.transform.rotation) as GameObject;
				break;
		}
		vPos = comboObject.transform.position;
		// The pickup is raised 0.05 units above the cup position.
		vPos.y += 0.05f;
		comboObject.transform.position = vPos;
	}
	/// <summary>
	/// Increments the used-ball count, so GetRemainingBall drops by one.
	/// </summary>
	public void IncreaseBallCount()
	{
		miballCounting ++;
	}

	#region Equation

	// To find the speed
    public float ProjectileSpeed(Vector3 ptargetPoint, Transform pobjectToMove, bool pisVelocity)
	{
		float angle;
		Vector3 fromTo = ptargetPoint - pobjectToMove.position;
		Vector3 fromToXZ = fromTo;
		fromToXZ.y = 0;
		float ArctanThetha = Vector3.Angle(fromToXZ, fromTo);
		if (pisVelocity)
		{
            angle = Vector3.Angle(fromTo, pobjectToMove.rigidbody.velocity);
		}
		else
		{
			angle = 45;
		}
		float d = fromTo.magnitude;
		float a = d * Mathf.Abs(Physics.gravity.y) * Mathf.Cos(ArctanThetha * Mathf.Deg2Rad) * Mathf.Cos(ArctanThetha * Mathf.Deg2Rad);
		float b = Mathf.Sin(2 * angle * Mathf.Deg2Rad) * Mathf.Cos(ArctanThetha * Mathf.Deg2Rad);
		float c = 2 * Mathf.Sin(ArctanThetha * Mathf.Deg2Rad) * Mathf.Sin(angle * Mathf.Deg2Rad) * Mathf.Sin(angle * Mathf.Deg2Rad);
		float baseTerm = b - c;

		return Mathf.Sqrt(a / baseTerm);
	}

	
#endregion //Equation
	
	#region Ball_Movement_And_Utilities
	/// <summary>
	/// Example: three counted balls leave 6.
	/// </summary>
	public int GetRemainingBall()
	{
		return (9 - miballCounting);
	}

    //Thish method will set tap position to keep track of swipe tap position. That is, where is user tapping on Screen
	public void SetTapPosition(Vector3 ptappos)
	{
        mVTapPosition = ptappos;
	}

    //thish method will get the tap position where user tapping on Screen
	public Vector3 GetTapPosition()
	{
        return mVTapPosition;
	}

	#endregion


	#region EnvironmentSetting
	// To read data from device if pisFromDevice, otherwise to update data in device
	public string UpdateStringDataInDevice(string pkey,string pvalue,bool pisFromDevice)
	{
        if (pisFromDevice)
        {
            return PlayerPrefs.GetString(pkey);
        }
        else
        {
            PlayerPrefs.SetString(pkey, pvalue);
            return string.Empty;
        }
	}

	/// <summary>
	/// On a read, a missing key yields 0, which SetEnvironmentCondition treats as unavailable. A
	/// write always returns 0.
	/// </summary>
	public int UpdateIntDataInDevice(string pkey,int pvalue,bool pisFromDevice)
	{
        if (pisFromDevice)
        {
            return PlayerPrefs.GetInt(pkey);
        }
        else
        {
            PlayerPrefs.SetInt(pkey, pvalue);
            return 0;
        }
	}

	public float UpdateFloatDataInDevice(string pkey,float pvalue,bool pisFromDevice)
	{
        if (pisFromDevice)
        {
            return PlayerPrefs.GetFloat(pkey);
        }
        else
        {
            PlayerPrefs.SetFloat(pkey, pvalue);
            return 0f;
        }
	} 


	/// <summary>
	/// Only a stored 1 marks an item available. The key names must match SaveFirstTimeData exactly,
	/// spelling included. _EnVironmentNo must be a valid index for the final colour lookup.
	/// </summary>
	public void SetEnvironmentCondition()
	{
		for (int pienv = 0; pienv < _Environment.Length; pienv++)
		{
            if (UpdateIntDataInDevice("isEnViornment" + pienv + "Available", 1, true) == 1)
			{
				_Environment[pienv]._IsAvailable = true;
			}
			else
			{
				_Environment[pienv]._IsAvailable = false;
			}
		}

		for (int pienv = 0; pienv < _Ball.Length; pienv++)
		{
			if (UpdateIntDataInDevice("isBall" + pienv + "Available", 1, true) == 1)
			{
				_Ball[pienv]._IsAvailble = true;
			}
			else
			{
				_Ball[pienv]._IsAvailble = false;
			}
		}		

		for (int pienv = 0; pienv < _Environment.Length; pienv++)
		{
			if (pienv == _EnVironmentNo)
			{
				_Environment[pienv]._EnvironMent.SetActive(true);
			}
			else
			{
				_Environment[pienv]._EnvironMent.SetActive(false);
			}
		}
		_BgMaterial.color = _Environment[_EnVironmentNo]._BgColor;
	}

	public void ChangeBgColor(int pSelectedEnvNo)
	{
		_BgMaterial.color = _Environment[pSelectedEnvNo]._BgColor;
	}

	/// <summary>
	/// CashPlay ignores the saved choices and forces environment 0, its background colour and the
	/// first ball texture.
	/// </summary>
	public void AssignBallMaterial()
	{
		if (GameMode == geGameMode.CashPlay)
		{
			ActivatingEnvironment(0);
			ChangeBgColor(0);
			_BallMaterial.mainTexture = _Ball[0]._BallTexture;
		}
		else
		{
			_BallMaterial.mainTexture = _Ball[_BallNo]._BallTexture;
		}
	}

	/// <summary>
	/// Copies the availability flags and the selected environment and ball from the inspector into
	/// PlayerPrefs, and starts with ads not removed.
	/// </summary>
	public void SaveFirstTimeData()
	{
		#region Environment Setting
		for (int pienv = 0; pienv < _Environment.Length; pienv++)
		{
			if (_Environment[pienv]._IsAvailable)
			{
                UpdateIntDataInDevice("isEnViornment" + pienv + "Available", 1, false);
			}
			else
			{
                UpdateIntDataInDevice("isEnViornment" + pienv + "Available", 0, false);
			}
		}

		for (int pienv = 0; pienv < _Ball.Length; pienv++)
		{
			if (_Ball[pienv]._IsAvailble)
			{
                UpdateIntDataInDevice("isBall" + pienv + "Available", 1, false);
			}
			else
			{
                UpdateIntDataInDevice("isBall" + pienv + "Available", 0, false);
			}
		}
		
		UpdateIntDataInDevice("_EnVironmentNo", _EnVironmentNo, false);
		UpdateIntDataInDevice("_BallNo", _BallNo, false);

		PlayerPrefs.SetInt("ISADSRemoved",0);

		#endregion		
	}

	public void InitializeDataFromDevice()
	{
		#region SoundSetting
		// remove Adds

		if (PlayerPrefs.GetInt("ISADSRemoved") == 1 || ExternalInterfaceHandler.Instance.BuildType == eEXTERNAL_Build_Type.Premium)
		{
            mbIsRemoveAdds = true;
		}
		else
		{
            mbIsRemoveAdds = false;
		}
		#endregion
		// The 0 passed here is ignored on a read; a missing key still yields 0.
		_EnVironmentNo = UpdateIntDataInDevice("_EnVironmentNo", 0, true);
		_BallNo = UpdateIntDataInDevice("_BallNo", 0, true);
	}
    /// <summary>
    /// Only classic mode opens the power-up screen; CashPlay and none do nothing.
    /// </summary>
    public void LoadPowerUpScreen()
    {
        switch (megameMode)
        {
            case geGameMode.classic:
                _PowerUpSubScreen.LoadScreen("PowerUpScreen");
                break;
            case geGameMode.CashPlay:
                break;
        }
    }

    public void RemovePowerUpScreen()
    {
        if (mgPowerUpScreen != null)
            Destroy(mgPowerUpScreen);
    }

    public void AddPowerUpScreen(GameObject pgObject)
    {
        mgPowerUpScreen = pgObject;
    }


    //adds
    public bool ChkRemoveAddsStatus()
    {
        return mbIsRemoveAdds;
    }

    #endregion

    public void CollectGarbageItem()
	{
		if (comboObject != null)
			Destroy(comboObject);
		if (mgComboIcon != null)
		{
			Destroy(mgComboIcon);
		}
	}


	#region RATING_Method
	/// <summary>
	/// Draws textures at random without repeats until each one has been shown once, then refills
	/// the index list. Example: with three textures, the first three calls return each once in
	/// random order and the fourth starts a new cycle. An empty list returns null.
	/// </summary>
	public Texture2D SelectNotification()
	{
		if(_NotificationList.Count == 0)
			return null;
		
		Texture2D returnTex;
		int iSize = _CurrentList.Count;
		if (iSize <= 0)
		{
			for (int ifor = 0; ifor < _NotificationList.Count; ifor++)
			{
				_CurrentList.Add(ifor);
			}
			iSize = _CurrentList.Count;
		}
		int iindex = UnityEngine.Random.Range(0, iSize);
		returnTex = _NotificationList[_CurrentList[iindex]];
		_CurrentList.RemoveAt(iindex);
		return returnTex;
	}

	#endregion //RATING_Method
    #region In_App_Methods

    /// <summary>
    /// Callback passed with purchase requests in InAppCalling. The loading screen is always stopped
    /// first. A result of "false" ends here, and any other result is handled as a success.
    /// </summary>
    public void Receiver(eEXTERNAL_REQ_TYPE requestType, string requestedID, string result)
    {
        ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.StopLoadingScreen, string.Empty, null);
        if (result == "false")
        {
            return;
        }
        if (requestType == eEXTERNAL_REQ_TYPE.InAppConsumable)
        {
            AudioManager.instance.OnSuccessPurchase();
            ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.Send_Flurry, "InAppPurchase" + _ScreenManager.userdata, null);
            // Consumable IDs "1" to "5" map to _MoreTicket[0] to [4], so that array needs five
            // entries; "6" grants nothing.
            switch (requestedID)
            {
                case "1":
                    mscoreManager.AddExtraTicket(_MoreTicket[0]._NoOfTicket);
                    ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.Send_Flurry, "shop1000TicketPurchaseSuccessfull", null);
                    break;

                case "2":
                    mscoreManager.AddExtraTicket(_MoreTicket[1]._NoOfTicket);
                    ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.Send_Flurry, "shop4500TicketPurchaseSuccessfull", null);
                    break;

                case "3":
                    mscoreManager.AddExtraTicket(_MoreTicket[2]._NoOfTicket);
                    ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.Send_Flurry, "shop7500TicketPurchaseSuccessfull", null);
                    break;

                case "4":
                    mscoreManager.AddExtraTicket(_MoreTicket[3]._NoOfTicket);
                    ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.Send_Flurry, "shop18000TicketPurchaseSuccessfull", null);
                    break;

                case "5":
                    mscoreManager.AddExtraTicket(_MoreTicket[4]._NoOfTicket);
                    ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.Send_Flurry, "shop40000TicketPurchaseSuccessfull", null);
                    break;

                case "6":
                    break;

            }
            if (MoreTicketScreen.instance != null)
            {
                MoreTicketScreen.instance.AssignText();
            }
        }
        else if (requestType == eEXTERNAL_REQ_TYPE.InAppNonConsumable)
        {
            switch (requestedID)
            {
                case "1":
                    // The ad-removal flag is kept in memory and in PlayerPrefs, so
                    // InitializeDataFromDevice restores it on the next launch.
                    mbIsRemoveAdds = true;
                    PlayerPrefs.SetInt("ISADSRemoved", 1);
                    if (MainMenuScreen.instance != null)
                    {
                        MainMenuScreen.instance._RemoveAdsBtn.setDisabled(true);
                        MainMenuScreen.instance._RemoveAdsBtn._texDisabledState = null;
                        MainMenuScreen.instance._RemoveAdsBtn.GetComponent<GUITexture>().texture = null;
                    }

                    AudioManager.instance.OnSuccessPurchase();
                    ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.Send_Flurry, "RemoveAddsDirectPurchaseSuccessful", null);
                    break;

                case "2":
                    break;

                case "3":
                    break;

            }

        }
        else if (requestType == eEXTERNAL_REQ_TYPE.RateApplication)
        {
            ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.Send_Flurry, "RatingProcessed", null);
        }

    }
    #endregion
    #region Ads_Methods

    /// <summary>
    /// Full-screen ads are skipped in CashPlay or when pIsShow is false.
    /// </summary>
    public void ShowFullAds(bool pIsShow = true)
    {
        if (megameMode == geGameMode.CashPlay || !pIsShow)
            return;

		ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.Show_FullScreen_Ads, string.Empty, null);
    }

    public void ShowBannerAds(bool isTop = true, bool isVisible = true)
    {
        // In CashPlay, or when not visible, the banner is hidden rather than shown.
        if (megameMode == geGameMode.CashPlay || !isVisible)
        {
            ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.Hide_Banner_Ads, string.Empty, null);
            return;
        }
        if (isTop)
        {
            ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.Show_Banner_Top_Ads, string.Empty, null);
        }
        else
        {
            ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.Show_Banner_Bottom_Ads, string.Empty, null);
        }
    }

    #endregion
    /// <summary>
    /// IDs 1 to 5 send an analytics event and then request the matching consumable purchase, with
    /// Receiver as callback; other IDs do nothing.
    /// </summary>
    public void InAppCalling(int ID)
    {
        switch (ID)
        {
            case 1:
				ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.Send_Flurry, "shop1000Ticket", null);
				ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.InAppConsumable, "1", Receiver);
                break;
            case 2:
				ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.Send_Flurry, "shop4500Ticket", null);
				ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.InAppConsumable, "2", Receiver);
                break;
            case 3:
				ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.Send_Flurry, "shop7500Ticket", null);
				ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.InAppConsumable, "3", Receiver);
                break;
            case 4:
				ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.Send_Flurry, "shop18000Ticket", null);
				ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.InAppConsumable, "4", Receiver);
                break;
            case 5:
				ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.Send_Flurry, "shop40000Ticket", null);
				ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.InAppConsumable, "5", Receiver);
                break;
            case 6:
                break;
        }
    }

    void OnApplicationPause(bool pPause)
    {
        // Unity passes false when the app returns from a pause; in CashPlay a score of 0 is then
        // submitted.
        if (!pPause)
        {
            if (GameMode == geGameMode.CashPlay)
            {
                CashPlayHandler.Instance.SubmitScore(0);
            }
        }
    }

}
