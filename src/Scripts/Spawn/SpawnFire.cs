/*
 * Keeps a stack pool for each of four projectile kinds and fires one by popping it, placing it at
 * a barrel, activating it and, for all except spells, pushing it with force. Fired objects are not
 * returned here. Stock grows again only through the Add methods, which create new instances up to
 * numOfAmmo.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class SpawnFire : MonoBehaviour {

	public Transform parent;
	public GameObject prefabBag;
	public GameObject prefabSpell;
	public GameObject prefabFireRepair;
	public GameObject prefabPhilosofalStone;

	public Transform barrelFireBack;
	public Transform barrelFireFront;
	public int numOfAmmo;
	public float forceFireBag = 250f;

	/// <summary>
	/// The Get…Count properties report the remaining stock of these stacks. GetFireBackCount
	/// reports BagsStack.
	/// </summary>
	Stack<GameObject> spellsStack = new Stack<GameObject>();
	Stack<GameObject> BagsStack = new Stack<GameObject>();
	Stack<GameObject> FireRepairStack = new Stack<GameObject>();
	Stack<GameObject> philosofalStoneStack = new Stack<GameObject>();

	public int GetSpellCount
	{
		get{ return spellsStack.Count; }
	}

	public int GetFireBackCount
	{
		get{ return BagsStack.Count; }
	}

	public int GetFireRepair
	{
		get{ return FireRepairStack.Count; }
	}

	public int GetPhilosofalStone
	{
		get{ return philosofalStoneStack.Count; }
	}


	void Start () 
	{
		// Start fills three pools with numOfAmmo objects each. The philosofal stone pool starts
		// empty and is filled only by AddPhilosofalStone.
		spellsStack = InitiateStack (spellsStack, prefabSpell);
		BagsStack = InitiateStack (BagsStack, prefabBag);
		FireRepairStack = InitiateStack (FireRepairStack, prefabFireRepair);
	}

	Stack<GameObject> InitiateStack(Stack<GameObject> stack, GameObject prefab)
	{
		for (int i = 0; i < numOfAmmo; i++) 
		{
			GameObject GOAmmo = Instantiate (prefab);
			GOAmmo.SetActive (false);
			GOAmmo.transform.SetParent (parent);
			stack.Push (GOAmmo);
		}

		return stack;
	}

	public void FireBags()
	{
		if (BagsStack.Count > 0) 
		{
			GameObject bag = BagsStack.Pop();
			bag.transform.position = barrelFireBack.position;
			Rigidbody2D rigBag = bag.GetComponent<Rigidbody2D> ();
			bag.SetActive (true);
			// Bags leave the back barrel against transform.right. The other pushed projectiles
			// leave the front barrel along it, all with the same forceFireBag.
			rigBag.AddForce (-transform.right * forceFireBag);
		}
			
	}

	public void FireSpell()
	{
		if (spellsStack.Count > 0) 
		{
			GameObject spell = spellsStack.Pop();
			spell.transform.position = barrelFireFront.position;
			// A spell gets no force here, so any motion must come from the spell object itself.
			spell.SetActive (true);
		}
	}
		

	public void FireRepairTrain()
	{
		if (FireRepairStack.Count > 0) 
		{
			GameObject fireRepair = FireRepairStack.Pop();
			fireRepair.transform.position = barrelFireFront.position;
			Rigidbody2D rigFireRepair = fireRepair.GetComponent<Rigidbody2D> ();
			fireRepair.SetActive (true);
			rigFireRepair.AddForce (transform.right * forceFireBag);
		}
	}

	public void FirePhilosofalStone()
	{
		if (philosofalStoneStack.Count > 0) 
		{
			GameObject philosofalStone = philosofalStoneStack.Pop();
			philosofalStone.transform.position = barrelFireFront.position;
			Rigidbody2D rigPhilosofalStone = philosofalStone.GetComponent<Rigidbody2D> ();
			philosofalStone.SetActive (true);
			rigPhilosofalStone.AddForce (transform.right * forceFireBag);
		}
	}

	public void AddFireRepair(int num)
	{
		// Each pass adds one object only while the stack is below numOfAmmo. With numOfAmmo 5 and
		// 3 in stock, AddFireRepair(4) adds 2.
		for (int i = 0; i < num; i++) 
		{
			if (FireRepairStack.Count < numOfAmmo) 
			{
				// Unlike InitiateStack, these instances are not parented to parent.
				GameObject GOAmmo = Instantiate (prefabFireRepair);
				GOAmmo.SetActive (false);
				FireRepairStack.Push (GOAmmo);
			}
		
		}
	}

	public void AddSpell(int num)
	{
		for (int i = 0; i < num; i++) 
		{
			if (spellsStack.Count < numOfAmmo) 
			{
				GameObject GOAmmo = Instantiate (prefabSpell);
				GOAmmo.SetActive (false);
				spellsStack.Push (GOAmmo);
			}

		}
	}

	public void AddBag(int num)
	{
		for (int i = 0; i < num; i++) 
		{
			if (BagsStack.Count < numOfAmmo) 
			{
				GameObject GOAmmo = Instantiate (prefabBag);
				GOAmmo.SetActive (false);
				BagsStack.Push (GOAmmo);
			}

		}
	}

	public void AddPhilosofalStone(int num)
	{
		for (int i = 0; i < num; i++) 
		{
			if (philosofalStoneStack.Count < numOfAmmo) 
			{
				GameObject GOAmmo = Instantiate (prefabPhilosofalStone);
				GOAmmo.SetActive (false);
				philosofalStoneStack.Push (GOAmmo);
			}

		}
	}

	public void MoreNumOfAmmo(int num)
	{
		// Raises the cap for later Add calls only. Existing stacks are not refilled.
		numOfAmmo += num;
	}
}
