/*
 * Owl obstacle that drifts left at its own speed. On touching the player it hides its sprite,
 * plays particles and sound, and ends the game through DieSimple; the left-edge trigger
 * deactivates it.
 */
using UnityEngine;

public class CorujaObj : MonoBehaviour {

    public ParticleSystem particles;
    public GameObject corujaSprite;
    public float speed;

    private void OnEnable()
    {
        corujaSprite.SetActive (true);
    }

    private void FixedUpdate()
    {
        // Moving in camera space makes the owl go left on screen at speed units per second.
        transform.Translate(-Vector3.right * Time.deltaTime * speed, Camera.main.transform);
    }

    private void OnTriggerEnter2D(Collider2D coll)
    {
        if (coll.CompareTag("Player"))
        {
            corujaSprite.SetActive(false);
            particles.Play();
            this.GetComponent<AudioSource>().Play();
            coll.GetComponent<PlayerControll>().DieSimple("Killed an owl");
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
