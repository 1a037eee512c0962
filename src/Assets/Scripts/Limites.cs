/*
 * Prints a message when a Bag-tagged collider enters this trigger.
 */
using UnityEngine;

public class Limites : MonoBehaviour {

	void OnTriggerEnter2D(Collider2D coll){
		if(coll.CompareTag("Bag")){
			print("BAG");
		}
	}
}
