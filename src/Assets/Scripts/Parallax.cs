/*
 * Offsets its own material instance by world x, divided by scale and parallax. A larger parallax
 * makes the texture scroll slower.
 */
using UnityEngine;

public class Parallax : MonoBehaviour {

	public float parallax;

	private MeshRenderer mr;
	private Material mat;
	private Vector2 offset;

	// Use this for initialization
	void Awake () {
		mr = GetComponent <MeshRenderer>();
		mat = mr.material;
		offset = mat.mainTextureOffset;
	}

	void FixedUpdate () {
		// A parallax of zero divides by zero.
		offset.x = transform.position.x / transform.localScale.x / parallax;
		mat.mainTextureOffset = offset;
	}
}
