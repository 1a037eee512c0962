/*
 * Disable destroys the whole GameObject instead of deactivating it.
 */
using UnityEngine;

public class ImgWagonDestroyed : MonoBehaviour
{
	public void Disable () {
		Destroy (gameObject);
	}
}
