/*
 * Spell pickup that adds one spell to the player on contact. It deactivates when it leaves the
 * camera view or reaches the left-edge trigger, or half a second after being collected so its
 * sound can play.
 */
using UnityEngine;

public class CollectSpell : MonoBehaviour {

    private int quantity = 1;

    void OnBecameInvisible()
    {
        Disable();
    }

    void Disable()
    {
        gameObject.SetActive(false);
    }

    private void OnEnable()
    {
        GetComponentInChildren<SpriteRenderer>().enabled = true;
    }

    void OnTriggerEnter2D(Collider2D other)
    {
        if (other.CompareTag("Player"))
        {
            other.GetComponent<PlayerControll>().AddSpell(quantity);
            GetComponentInChildren<SpriteRenderer>().enabled = false;
            this.GetComponent<AudioSource>().Play();
            Invoke("Disable", 0.5f);
        }
        else if (other.CompareTag("Left"))
        {
            Disable();
        }
    }
}
