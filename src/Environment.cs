using UnityEngine;

/// <summary>
/// One play environment, filled in the level: its root object, lock state, background colour and
/// price in tickets.
/// </summary>
[System.Serializable]
public class Environment
{
	public GameObject _EnvironMent;
	public bool _IsAvailable;
	public Color _BgColor;
	public int _PurChasingCost;
}
