/*
 * Blinks the attached Image by toggling it every 0.3 seconds for as long as isOn stays true.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;

public class FlashButton : MonoBehaviour {

	bool isOn;

	Image img;

	/// <summary>
	/// On the first enable, isOn is still false, so this run ends at once. Later re-enables restart
	/// the blinking, because deactivating the object stops its coroutines.
	/// </summary>
	void OnEnable()
	{
		StartCoroutine (PiscaBotao());
	}

	void Start () {
		
		isOn = true;

		img = GetComponent<Image> ();
		StartCoroutine (PiscaBotao());
		
	}

	IEnumerator PiscaBotao()
	{
		while (isOn) 
		{
			yield return new WaitForSeconds (.3F);
			// IsActive is false while the Image is disabled, so each tick flips it.
			img.enabled = !img.IsActive ();
		}
	}
}
