// Stand-in for Path-o-logical's PoolManager: pools found by name; a pool reuses despawned instances
// of a prefab or clones a new one under itself.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace PathologicalGames
{
	public static class PoolManager
	{
		public static readonly Dictionary<string, SpawnPool> Pools = new Dictionary<string, SpawnPool>();
	}

	public class SpawnPool : MonoBehaviour
	{
		public string poolName = "";
		readonly Dictionary<Transform, Transform> prefabOf = new Dictionary<Transform, Transform>();

		void Awake()
		{
			PoolManager.Pools[poolName] = this;
		}

		public Transform Spawn(Transform prefab, Vector3 pos, Quaternion rot)
		{
			Transform instance = prefabOf.Keys.FirstOrDefault(t => prefabOf[t] == prefab && !t.gameObject.activeSelf);
			if (instance == null)
			{
				instance = (Transform)Instantiate(prefab, pos, rot);
				instance.parent = transform;
				prefabOf[instance] = prefab;
			}
			instance.position = pos;
			instance.rotation = rot;
			instance.gameObject.SetActive(true);
			return instance;
		}

		public void Despawn(Transform instance)
		{
			if (prefabOf.ContainsKey(instance))
				instance.gameObject.SetActive(false);
			else
				Debug.LogError("SpawnPool " + poolName + ": " + instance.name + " is not an instance of this pool");
		}
	}
}
