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
		GameStart = LiveHandlers(GameStart);
		if (GameStart != null)
			GameStart();
	}

	public static void HomeTrigger()
	{
		Home = LiveHandlers(Home);
		if (Home != null)
			Home();
	}

	public static void PauseTrigger()
	{
		Pause = LiveHandlers(Pause);
		if (Pause != null)
			Pause();
	}

	public static void ResumeTrigger()
	{
		Resume = LiveHandlers(Resume);
		if (Resume != null)
			Resume();
	}

	#endregion

	// Removes the handlers whose object has been destroyed.
	static GameEvent LiveHandlers(GameEvent pEvent)
	{
		if (pEvent == null)
			return null;
		foreach (GameEvent lHandler in pEvent.GetInvocationList())
		{
			if (lHandler.Target is Object && (Object)lHandler.Target == null)
				pEvent -= lHandler;
		}
		return pEvent;
	}
}
