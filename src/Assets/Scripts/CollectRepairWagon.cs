/*
 * Repair-wagon pickup: on player contact it adds one repair wagon through PlayerControll, hides
 * its sprite, plays a sound and deactivates half a second later. Touching the left-edge trigger
 * deactivates it at once.
 */
using UnityEngine;

public class CollectRepairWagon : MonoBehaviour {

    PlayerControll playerControll;
    private int quantity = 1;

    void Start()
    {
        playerControll = GameObject.FindGameObjectWithTag("Player").GetComponent<PlayerControll>();
    }

    private void OnEnable()
    {
        // Each activation resets the tilt to 45 degrees and shows the sprite again after a
        // previous pickup hid it.
        transform.rotation = Quaternion.Euler(0,0,45);
        GetComponent<SpriteRenderer>().enabled = true;
    }

    private void OnTriggerEnter2D(Collider2D coll)
    {
        if (coll.CompareTag("Player"))
        {
            playerControll.AddRepairWagon(quantity);
            GetComponent<SpriteRenderer>().enabled = false;
            this.GetComponent<AudioSource>().Play();
            Invoke("Disable", 0.5f);
        }
        else if (coll.CompareTag("Left"))
        {
            Disable();
        }
    }

    void Disable()
    {
        gameObject.SetActive(false);
    }


}
