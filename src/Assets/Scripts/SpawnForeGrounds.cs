/*
 * Builds an inactive pool of foreground objects under this spawner, then at random intervals moves
 * one free object of a random prefab to the spawner's x and activates it. A separate roof object
 * is placed the same way on demand.
 */
using UnityEngine;
using System.Collections;

public class SpawnForeGrounds : MonoBehaviour {

	public float rateSpawn;
	public int numOfObjects;
	public GameObject[] prefabs;
	GameObject[,] matrixPrefabs;

	public GameObject roofObj;

	bool keepSpawning;
	
	void Start () {
		
		roofObj.SetActive (false);

		keepSpawning = true;

		// Row i holds numOfObjects copies of prefabs[i], so Spawn can pick a prefab row and then
		// look for a free copy in it.
		matrixPrefabs = new GameObject[prefabs.Length, numOfObjects];

		for (int i = 0; i < prefabs.Length; i++) 
		{
			for (int j = 0; j < numOfObjects; j++) {
				
				GameObject g = Instantiate (prefabs[i]);
				g.SetActive (false);
				matrixPrefabs [i, j] = g;
				matrixPrefabs [i, j].transform.SetParent (transform);

			}

		}

		StartCoroutine(SpawnIntervals());
		
	}

	// tempo de spawn aleatório
	IEnumerator SpawnIntervals()
	{
		while (keepSpawning) 
		{
			// The float range includes both ends. With rateSpawn 5 the wait is 5 to 20 seconds.
			float rand = Random.Range (rateSpawn, rateSpawn + 15);
			yield return new WaitForSeconds (rand);
			Spawn ();
		}
	}

	void Spawn()
	{

		// The int upper bound is exclusive, so every prefab row can be picked.
		int indexRand = Random.Range (0, prefabs.Length);

		for (int i = 0; i < numOfObjects; i++) 
		{
			// The first inactive copy is reused. If all copies in the row are active, nothing
			// spawns this time and a log line is written for each busy copy.
			if (!matrixPrefabs [indexRand, i].activeInHierarchy) 
			{
				// Only x follows the spawner. The object keeps its own y and z.
				matrixPrefabs [indexRand, i].transform.position = new Vector3 (transform.position.x,
					matrixPrefabs[indexRand,i].transform.position.y,
					matrixPrefabs [indexRand, i].transform.position.z);

				matrixPrefabs [indexRand, i].transform.rotation = transform.rotation;
				matrixPrefabs [indexRand, i].SetActive (true);
				break;
			} 
			else
				Debug.Log("Aguardando obj pronto para uso - " + gameObject.name);
		}
		
	}


//	Spawn do checkpoint no maior postItem
	public void SpawnCheckpoint()
	{
		print ("CHECKPOINT");
		// An already active roof is left in place rather than moved.
		if(!roofObj.activeInHierarchy)
		{
			roofObj.transform.position = new Vector3 (transform.position.x,
				roofObj.transform.position.y,
				roofObj.transform.position.z);

			roofObj.transform.rotation = transform.rotation;
			roofObj.SetActive (true);

		}
	}
}
