/*
 * Pools hidden copies of each prefab, then spawns them one at a time at random intervals. Start
 * builds the pool as children of this spawner and only then starts the SpawnIntervals coroutine,
 * so Spawn never runs before the pool exists. Each Spawn first calls VerifyBoss, which reads
 * GameManager's boss flag and boss count and sets how many prefab rows can be picked. It then
 * activates one free copy of a random prefab at a random spawn height.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class SpawnAndPolling : MonoBehaviour {

	public float minRateSpawn;
	public float maxRateSpawn;

	public int minObjSpawn;
	public int maxObjSpawn;

	public int numOfObjects;
	public GameObject[] prefabs;
	GameObject[,] matrixPrefabs;
	public Transform[] posSpawn;

	bool keepSpawning;

	GameManager GM;

	void Awake()
	{
		GM = GameManager.instance;
	}

	void Start () {
		
		keepSpawning = true;

		// Rows are prefab kinds and columns are the numOfObjects copies of each kind.
		matrixPrefabs = new GameObject[prefabs.Length, numOfObjects];

		for (int i = 0; i < prefabs.Length; i++) 
		{
			for (int j = 0; j < numOfObjects; j++) {
				GameObject g = Instantiate (prefabs[i], transform.position, Quaternion.identity);
				g.SetActive (false);
				matrixPrefabs [i, j] = g;
				matrixPrefabs [i, j].transform.SetParent (transform);
			}

		}

		// These assignments replace any inspector values, so rows 0–4 are eligible until
		// VerifyBoss changes the maximum.
		minObjSpawn = 0;
		maxObjSpawn = 5;

		StartCoroutine(SpawnIntervals());
		
	}

	IEnumerator SpawnIntervals()
	{
		while (keepSpawning) 
		{
			float rand = Random.Range (minRateSpawn, maxRateSpawn);
			yield return new WaitForSeconds (rand);
			Spawn ();
		}
	}

	void Spawn()
	{
		//VERIFICAR SE O TREM MORREU
		VerifyBoss();


		// Integer Random.Range excludes the maximum, so maxObjSpawn 5 picks rows 0–4, and
		// maxObjSpawn 1 always picks row 0.
		int rand = Random.Range (minObjSpawn, maxObjSpawn);

		// Takes the first inactive copy in the row. If every copy is active, nothing spawns this
		// tick and only the log lines appear.
		for (int j = 0; j < numOfObjects; j++) 
		{
			if (!matrixPrefabs [rand, j].activeInHierarchy) 
			{
				int posRand = Random.Range (0, posSpawn.Length);
				// Keeps the spawner's x and z and takes only the height from the chosen spawn
				// point.
				matrixPrefabs [rand, j].transform.position = new Vector3 (transform.position.x,
					posSpawn [posRand].position.y, transform.position.z);
				matrixPrefabs [rand, j].SetActive (true);
				break;
			}
			else
				Debug.Log("Aguardando obj pronto para uso - " + gameObject.name);
		}
	}

	//VERIFICAR SE O TREM MORREU
	void VerifyBoss()
	{
		//VERIFICA SE NÃO É BOSS
		if (!GM.IsBoss) 
		{
			// Outside a boss fight: count 0 gives 5 rows, 1 gives 6, 2 gives 7, and 3 or more
			// opens every prefab row.
			switch (GM.BossCount) 
			{
			case 0:
				maxObjSpawn = 5;
				break;
			case 1:
				maxObjSpawn = 6;
				break;
			case 2:
				maxObjSpawn = 7;
				break;
			default:
				maxObjSpawn = prefabs.Length;
				break;
			}
		}
		else 
		{
			// VERIFICA SE É O PRIMEIRO TREM E QUANTOS FORAM DESTRUIDOS
			if (GM.BossCount <= 3) 
			{
				// During the first boss fights only row 0 can spawn.
				maxObjSpawn = 1;
			}
			else 
			{
				// For later boss fights: count 4 gives 5 rows, 5 gives 6, 6 gives 7, and beyond
				// that every row.
				switch (GM.BossCount) 
				{
				case 4:
					maxObjSpawn = 5;
					break;
				case 5:
					maxObjSpawn = 6;
					break;
				case 6:
					maxObjSpawn = 7;
					break;
				default:
					maxObjSpawn = prefabs.Length;
					break;
				}
			}
		} 
	}
}
