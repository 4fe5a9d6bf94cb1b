using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Game-wide events. Handlers of destroyed objects (a level left behind) are dropped when an event
/// fires, so only the live level hears it.
/// </summary>
public static class EventManager
{
	public delegate void GameEvent();

	#region Events

	public static event GameEvent GameStart, GameOver, Home, Pause, Resume;

	#endregion

	// The balls in play.
	public static List<GameObject> ActiveObjects = new List<GameObject>();

	#region Triggers

	public static void GameStartTrigger()
	{
		Raise(ref GameStart);
	}

	public static void HomeTrigger()
	{
		Raise(ref Home);
	}

	public static void PauseTrigger()
	{
		Raise(ref Pause);
	}

	public static void ResumeTrigger()
	{
		Raise(ref Resume);
	}

	#endregion

	// Removes the handlers whose object has been destroyed, then calls the rest.
	static void Raise(ref GameEvent pEvent)
	{
		if (pEvent == null)
			return;
		foreach (GameEvent handler in pEvent.GetInvocationList())
		{
			if (handler.Target is Object && (Object)handler.Target == null)
				pEvent -= handler;
		}
		if (pEvent != null)
			pEvent();
	}
}
