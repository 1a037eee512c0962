/*
 * Keeps a queue of twelve prebuilt popup texts under the Canvas. CreateFloatingText takes one,
 * places it at the screen point of a world Transform and shows it, and AddFloatingText puts one
 * back in the queue.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class FloatingTextController : MonoBehaviour
{
	FloatingText popUpText;
	GameObject canvas;
	Queue<FloatingText> popupTextFila = new Queue<FloatingText> ();
	int numOfObjectsPool = 12;

	void Start()
	{
		canvas = GameObject.Find ("Canvas");

		if (!popUpText) 
		{
			popUpText = Resources.Load<FloatingText> ("Prefabs/PopUpTextParent");
		}
		for (int i = 0; i < numOfObjectsPool; i++) {
			FloatingText floatingText = Instantiate (popUpText);
			floatingText.gameObject.SetActive (false);
			// Passing false keeps the prefab's local layout instead of preserving its world
			// position.
			floatingText.transform.SetParent (canvas.transform, false);
			popupTextFila.Enqueue(floatingText);
		}
			
	}

	public void CreateFloatingText(string text, Transform location)
	{
		// When the queue is empty or the location is null, the request is dropped with a printed
		// message and the pool does not grow.
		if (popupTextFila.Count > 0 && location != null) 
		{
			FloatingText instance = popupTextFila.Dequeue();
			Vector2 vectorPos = Camera.main.WorldToScreenPoint (location.position);
			instance.transform.position = vectorPos;
			instance.gameObject.SetActive (true);
			instance.SetText (text);
		} 
		else 
		{
			print ("No More popupTextFloatingFila " + popupTextFila.Count);
		}
	}

	public void AddFloatingText(FloatingText floatingText)
	{
		popupTextFila.Enqueue (floatingText);
	}

	void OnDisabe()
	{
		Destroy (gameObject);
	}

}
