/*
 * Spell projectile that speeds up to the right with a small random vertical jitter. When it hits
 * an enemy it shows an explosion there, stops moving and destroys itself 1.5 seconds later.
 */
using UnityEngine;

public class FireSpell : MonoBehaviour {

    float move;
    public float speed = 1;
    public GameObject explodeSpell;
    bool isXplode;

    private void Awake()
    {
        explodeSpell.SetActive(false);
    }

    private void FixedUpdate()
    {
        if (!isXplode)
        {
            // move accumulates, so each step travels farther: with speed 1 and 0.02 s steps, the
            // spell moves 0.02, then 0.04, then 0.06 units.
            move += Time.deltaTime * speed;
            float randomYDeviation = Random.Range(-0.04f, 0.04f);
            transform.position = new Vector3(transform.position.x + move, transform.position.y + randomYDeviation, 0);
        }
    }

    private void OnTriggerEnter2D(Collider2D other)
    {
        if (other.CompareTag("Right"))
        {
            Invoke("Disable", 3);
        }
        else if (other.CompareTag("Left"))
        {
            Disable();
        }
        else if (other.CompareTag("Enemy"))
        {
            explodeSpell.transform.position = other.transform.position;
            explodeSpell.SetActive(true);
            isXplode = true;
            Invoke("Disable", 1.5f);
        }
    }

    void Disable()
    {
        Destroy(this.gameObject);
    }
}
