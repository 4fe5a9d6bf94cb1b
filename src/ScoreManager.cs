using UnityEngine;

/// <summary>
/// Keeps the round's score, the best score, the tickets and the hits in a row. Sits on
/// GameManager's object.
/// </summary>
public class ScoreManager : MonoBehaviour
{
	#region Private Members
	private static ScoreManager mInstance = null;

	private int miTotalScore = 0;		// score of the current round
	private int miCurrentTicket = 0;	// tickets earned by the current round
	private int miContinuousHit = 0;	// throws in a row that scored
	private bool mbIsHighestScore = false;	// the last round beat the best score
	#endregion

	void Awake()
	{
		mInstance = this;
		EventManager.GameStart += GameStart;
	}

	public static ScoreManager GetInstance()
	{
		return mInstance;
	}

	// A new round starts from nothing
	private void GameStart()
	{
		miTotalScore = 0;
		miCurrentTicket = 0;
		miContinuousHit = 0;
	}

	#region Score
	public int GetTotalScore()
	{
		return miTotalScore;
	}

	public void AddScore(int piScore)
	{
		miTotalScore += piScore;
	}

	public int GetHighestScore()
	{
		return PlayerPrefs.GetInt("HighestScore");
	}

	// A round above the best becomes the best
	public void ChkForHighestScore()
	{
		if (miTotalScore > GetHighestScore())
		{
			PlayerPrefs.SetInt("HighestScore", miTotalScore);
			mbIsHighestScore = true;
		}
	}

	public bool GetHighestScoreCondition()
	{
		return mbIsHighestScore;
	}

	public void SetHighestScoreCondition(bool pbIsHighestScore)
	{
		mbIsHighestScore = pbIsHighestScore;
	}
	#endregion

	#region Ticket
	public int GetTotalTicket()
	{
		return PlayerPrefs.GetInt("TotalTicket");
	}

	// A negative count spends tickets
	public void AddExtraTicket(int piTicket)
	{
		PlayerPrefs.SetInt("TotalTicket", GetTotalTicket() + piTicket);
	}

	public int GetCurrentTicket()
	{
		return miCurrentTicket;
	}

	// At game over: one ticket for every ten points
	public void CalculateTicket()
	{
		miCurrentTicket = miTotalScore / 10;
		AddExtraTicket(miCurrentTicket);
	}
	#endregion

	#region Hits
	public int GetContinuousHit()
	{
		return miContinuousHit;
	}

	public void AddHit()
	{
		miContinuousHit++;
	}

	public void ResetHit()
	{
		miContinuousHit = 0;
	}
	#endregion
}
