using UnityEngine;

/// <summary>
/// One ball skin, filled in the level: its lock state, texture and price in tickets.
/// </summary>
[System.Serializable]
public class Ball
{
	public bool _IsAvailble;
	public Texture2D _BallTexture;
	public int _BallCost;
}
