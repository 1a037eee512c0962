/*
 * Scrolls the shared material's main texture horizontally over time and restores the saved offset
 * when disabled. Every renderer using that material scrolls too.
 */
using UnityEngine;

public class TextureFollow : MonoBehaviour {

	public float scrollSpeed;
	
	Vector2 savedOffset;
	MeshRenderer mr;

	void Start () {
		mr = GetComponent<MeshRenderer> ();
		savedOffset = mr.sharedMaterial.GetTextureOffset ("_MainTex");
	}

	void FixedUpdate()
	{
		// Wraps the offset into the range 0 to 1. With scrollSpeed 0.2 at 7 seconds, 1.4 becomes
		// 0.4.
		float x = Mathf.Repeat (Time.time * scrollSpeed, 1);
		Vector2 offset = new Vector2 (x, savedOffset.y);
		mr.sharedMaterial.SetTextureOffset ("_MainTex", offset);
	}

	void OnDisable()
	{
		mr.sharedMaterial.SetTextureOffset ("_MainTex", savedOffset);
	}
	
}
