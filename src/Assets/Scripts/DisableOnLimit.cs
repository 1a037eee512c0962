/*
 * Deactivates its GameObject when it touches a 2D trigger tagged Left.
 */
using UnityEngine;

public class DisableOnLimit : MonoBehaviour {

	void OnTriggerEnter2D(Collider2D coll){
		if(coll.CompareTag("Left")){
			gameObject.SetActive(false);
		}
	}
}
