/*
 * Spawns rows of prefab instances on a timer, one per SpawnInfo entry, each placed further left by
 * goSpace, and gives each instance's Move component an end position and speed. Start can first
 * create a prewarm row shifted by preWarmPosX, then delays the repeating rows by one interval. All
 * x positions are relative to relativeSpawn.
 */
using System.Collections.Generic;
using UnityEngine;

public class GOSpawner: MonoBehaviour
{	
	public GameObject goPrefab;
	
	public float goGroupCreationInterval = 4f;
	
	public float goSpeed = 0.1f;
	
	public float goSpace = 3f;
	
	public List<SpawnInfo> gos;
	
	public float posXSpawn = -12f;
	
	public float posXEnd = -12f;
	
	public bool preWarm;
	
	public float preWarmPosX;
	
	public Transform relativeSpawn;
	
	void Start ()
	{
		// Without a relative spawn transform the groups spawn relative to the origin; set before
		// the prewarm group reads it.
		if (relativeSpawn == null)
		{
			relativeSpawn = new GameObject("RelativeSpawn").transform;
			relativeSpawn.position = Vector3.zero;
		}
		
		float time = 0f;
		if (preWarm)
		{
			
			CreateGameObjectsGroupPreWarm();
			// After a prewarm row, the first regular row waits one full interval.
			time = goGroupCreationInterval;
		}
		
		// Called by name; the method name must stay in sync.
		InvokeRepeating("CreateGameObjectsGroupNormal", time, goGroupCreationInterval);
		
	}
	
	void CreateGameObjectsGroupPreWarm ()
	{
		CreateGameObjectsGroup(preWarmPosX);
	}
	
	void CreateGameObjectsGroupNormal ()
	{
		CreateGameObjectsGroup(0f);
	}
	
	void CreateGameObjectsGroup (float posX)
	{
		foreach (SpawnInfo spawnInfo in gos)
		{
			
			GameObject go = (GameObject)Object.Instantiate(goPrefab, new Vector3(posXSpawn, spawnInfo.posY, -1f) + new Vector3(relativeSpawn.position.x + posX, 0f, 0f), Quaternion.identity);
			// The z scale is set to 0; x and y both use size.
			go.transform.localScale = new Vector3(spawnInfo.size, spawnInfo.size, 0f);
			Move move = (Move)go.GetComponent(typeof(Move));
			if (move != null)
			{
				
				// The end point keeps the spawn row's y and horizontal offset, so each object
				// travels only along x, from posXSpawn to posXEnd.
				move.endPosition = new Vector3(posXEnd, spawnInfo.posY, -1f) + new Vector3(relativeSpawn.position.x + posX, 0f, 0f);
				move.speed = goSpeed;
				move.destroy = false;
			}
			
			// With goSpace 3 and three entries starting at posX 0, the x offsets are 0, -3 and -6.
			posX -= goSpace;
		}
		
	}

	[System.Serializable]
	public class SpawnInfo
	{
		public float posY;
		
		public float size;
	}
}
