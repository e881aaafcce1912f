// Stand-in for the pooling asset: PoolManager.Pools by name, and SpawnPool, a script on a scene
// object that registers itself under its pool name, reuses despawned copies of a prefab and
// keeps the spawned ones in order.
using System.Collections.Generic;
using UnityEngine;

public static class PoolManager
{
	public static readonly Dictionary<string, SpawnPool> Pools = new Dictionary<string, SpawnPool>();
}

public class SpawnPool : MonoBehaviour
{
	public string poolName = "pool";
	readonly List<Transform> spawned = new List<Transform>();
	readonly List<Transform> despawned = new List<Transform>();
	readonly Dictionary<Transform, Transform> prefabOf = new Dictionary<Transform, Transform>();

	void Awake() { PoolManager.Pools[poolName] = this; }

	public int Count { get { return spawned.Count; } }
	public Transform this[int index] { get { return spawned[index]; } }

	public Transform Spawn(Transform prefab)
	{
		Transform instance = despawned.Find(t => prefabOf[t] == prefab);
		if (instance != null)
			despawned.Remove(instance);
		else
		{
			instance = (Transform)Instantiate(prefab);
			instance.parent = transform;
			prefabOf[instance] = prefab;
		}
		spawned.Add(instance);
		instance.gameObject.SetActive(true);
		return instance;
	}

	public void Despawn(Transform instance)
	{
		instance.gameObject.SetActive(false);
		spawned.Remove(instance);
		despawned.Add(instance);
	}
}
