/*
 * Train dementor that plays its parent's particles only inside a window set by the Left and Right
 * markers. It kills the player on contact, with an explosion at the player's position. A spell or
 * bag hit deactivates its parent and awards score.
 */
using UnityEngine;

public class DementadorTrem : MonoBehaviour {

    public GameObject explode;
    GameManager GM;
    Vector3 leftPoint;
    Vector3 rightPoint;
    public int dementorTrainValue = 250;

    void Start()
    {
        explode.SetActive(false);
        GM = GameManager.instance;
        GameObject pointR = GameObject.FindGameObjectWithTag("Right");
        GameObject pointL = GameObject.FindGameObjectWithTag("Left");
        rightPoint = pointR.transform.position;
        leftPoint = pointL.transform.position;
    }

    void Update()
    {
        // Particles stop when x + 23 is past the right marker or x + 13 is short of the left one;
        // for example, with the right marker at x = 10, an object at x = -12 is already stopped,
        // because -12 + 23 = 11 > 10.
        if(transform.position.x + 23 > rightPoint.x || transform.position.x + 13 < leftPoint.x)
        {
            GetComponentInParent<ParticleSystem>().Stop();
        }
        else
        {
            GetComponentInParent<ParticleSystem>().Play();
        }
    }

    private void OnEnable()
    {
        explode.SetActive(false);
    }

    void Disable()
    {
        gameObject.SetActive(false);
    }

    private void OnTriggerEnter2D(Collider2D other)
    {
        if (other.CompareTag("Player"))
        {
            Vector3 pos = new Vector3(other.transform.position.x, other.transform.position.y, transform.position.z);
            explode.transform.position = pos;
            explode.SetActive(true);
            other.GetComponent<PlayerControll>().DieAnimated("Dementor killed you");
            Invoke("Disable", 3f);
        }
        else if (other.CompareTag("Spell") || other.CompareTag("Bag"))
        {
            other.gameObject.SetActive(true);
            transform.parent.gameObject.SetActive(false);
            GM.SetScore(dementorTrainValue, transform);
            GM.SetDeadDementors();
        }
    }
}
