/*
 * Bag pickup that adds one bag to the player on contact, and deactivates when it leaves the camera
 * view or touches the left-edge trigger.
 */
using UnityEngine;

public class CollectBag : MonoBehaviour {

    private int quantity = 1;

    void OnBecameInvisible()
    {
        Disable();
    }

    private void OnEnable()
    {
        GetComponentInChildren<SpriteRenderer>().enabled = true;
    }

    void Disable()
    {
        gameObject.SetActive(false);
    }

    void OnTriggerEnter2D(Collider2D other)
    {
        if (other.CompareTag("Player"))
        {
            other.GetComponent<PlayerControll>().AddBag(quantity);
            // Only the sprite is hidden, so the object stays active and its sound can play before
            // Disable runs half a second later; OnEnable shows the sprite again on reactivation.
            GetComponentInChildren<SpriteRenderer>().enabled = false;
            this.GetComponent<AudioSource>().Play();
            Invoke("Disable", 0.5f);
        }
        else if(other.CompareTag("Left"))
        {
            Disable();
        }
    }
}
