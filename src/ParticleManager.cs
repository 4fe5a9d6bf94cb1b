/*
 * Instantiates effect prefabs at a requested position and records each copy, so that one
 * ClearParticleObject call can destroy them all and empty the list; instance is set to the most
 * recently awakened ParticleManager.
 */
using UnityEngine;
using System.Collections.Generic;

public enum geParticleType
{
	comboparticle
}

/// <summary>
/// Creates the effect particles and keeps them until they are cleared.
/// </summary>
public class ParticleManager : MonoBehaviour
{
	#region Public Members
	public static ParticleManager instance = null;
	public GameObject _ComboParticle;
	#endregion

	#region Private Members
	private List<GameObject> mlstParticles = new List<GameObject>();
	#endregion

	void Awake()
	{
		instance = this;
	}

	public void CreateParticle(geParticleType peParticleType, Vector3 pvPosition)
	{
		switch (peParticleType)
		{
			case geParticleType.comboparticle:
				// The copy keeps the prefab's own rotation; only its position comes from the
				// caller.
				mlstParticles.Add(Instantiate(_ComboParticle, pvPosition, _ComboParticle.transform.rotation) as GameObject);
				break;
		}
	}

	public void ClearParticleObject()
	{
		foreach (GameObject gParticle in mlstParticles)
		{
			if (gParticle != null)
				Destroy(gParticle);
		}
		mlstParticles.Clear();
	}
}
