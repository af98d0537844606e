using UnityEngine;

/// <summary>
/// Spawns a particle effect. With a parent the position is a local offset from it, without one it
/// is a world position. Returns the new effect, or null when there is no prefab.
/// </summary>
public static class ParticleHelper
{
	public static GameObject StartParticleEffect(Transform parent, string resourcePath, Vector3 pos)
	{
		return StartParticleEffect(parent, Resources.Load(resourcePath) as GameObject, pos);
	}

	public static GameObject StartParticleEffect(Transform parent, GameObject prefab, Vector3 pos)
	{
		if (prefab == null)
			return null;

		GameObject obj = (GameObject)Object.Instantiate(prefab);

		if (parent != null)
		{
			obj.transform.parent = parent;
			obj.transform.localPosition = pos;
		}
		else
		{
			obj.transform.position = pos;
		}

		ParticleEmitter[] emitters = obj.GetComponentsInChildren<ParticleEmitter>();
		foreach (ParticleEmitter em in emitters)
		{
			em.Simulate(0f);
		}

		return obj;
	}
}
