using UnityEngine;

public enum gePowerUpType
{
	splitBall = 0,
	tapHole = 1
}

/// <summary>
/// Owned power-ups and their prices, indexed by gePowerUpType; the counts are kept in PlayerPrefs.
/// </summary>
public class PowerUpsManager : MonoBehaviour
{
	[System.Serializable]
	public class PowerUp
	{
		public int _count;	// how many the player owns
		public int Cost;	// price in tickets
	}

	#region Public Members
	public static PowerUpsManager instance = null;
	public PowerUp[] _NoOfPowerUp;
	#endregion

	void Awake()
	{
		instance = this;
		// the stored counts replace the level's starting counts
		for (int ifor = 0; ifor < _NoOfPowerUp.Length; ifor++)
		{
			_NoOfPowerUp[ifor]._count = PlayerPrefs.GetInt("PowerUp" + ifor, _NoOfPowerUp[ifor]._count);
		}
	}

	public void UpdatePowerUpCounter(gePowerUpType pePowerUpType, int piChange)
	{
		int iIndex = (int)pePowerUpType;
		_NoOfPowerUp[iIndex]._count += piChange;
		PlayerPrefs.SetInt("PowerUp" + iIndex, _NoOfPowerUp[iIndex]._count);
	}
}
