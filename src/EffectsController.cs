/*
 * Spawns effects by name at a position through PoolingSystem, reached through a static instance.
 */
using UnityEngine;

public class EffectsController : MonoBehaviour
{
	public static EffectsController instance;

	private void Awake()
	{
		instance = this;
	}

	public GameObject ShowEffect(string effectName, Vector3 pos)
	{
		return PoolingSystem.Instance.InstantiateAPS(effectName, pos, Quaternion.identity);
	}
}
