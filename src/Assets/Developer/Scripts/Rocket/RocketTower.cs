using UnityEngine;

public class RocketTower : SingletonBehaviour<RocketTower>
{
	public void SpawnPeople()
	{
		new GameObject("Person").transform.SetParent(transform);
	}

	public void SetScale()
	{
		transform.localScale = new Vector3(1f, SaveData.GetEngineCount() / 18f, 1f); // Follows the rocket's height
	}
}
