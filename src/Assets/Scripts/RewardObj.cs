/*
 * Reward pickup that moves to a random object tagged position when it starts. On player contact it
 * passes each positive stored amount to the matching PlayerControll method, then hides, plays its
 * sound and destroys itself 2.8 seconds later.
 */
using System.Collections.Generic;
using UnityEngine;

public class RewardObj : MonoBehaviour {

    /// <summary>
    /// Set through Initialize; zero or negative amounts are skipped on pickup.
    /// </summary>
    [SerializeField]
    private int numOfAmmo, spellFire, bagFire, repairCabinFire, filosofalStoneFire;
    List<GameObject> positions;

    private void Start()
    {
        positions = new List<GameObject>(GameObject.FindGameObjectsWithTag("position"));
        // Integer Random.Range leaves out its upper bound, so with three positions the index is 0,
        // 1 or 2.
        int randPos = Random.Range(0, positions.Count);
        transform.position = positions[randPos].transform.position;
    }

    public void Initialize(int numOfAmmo, int spell, int bag, int repairCabin, int filosofalStone)
    {
        this.numOfAmmo = numOfAmmo;
        spellFire = spell;
        bagFire = bag;
        repairCabinFire = repairCabin;
        filosofalStoneFire = filosofalStone;
    }

    private void OnTriggerEnter2D(Collider2D other)
    {
        if (other.CompareTag("Player"))
        {
            PlayerControll playerControll = other.GetComponent<PlayerControll>();
            if (numOfAmmo > 0) { playerControll.MoreAmmo(numOfAmmo); }
            if (spellFire > 0) { playerControll.AddSpell(spellFire); }
            if (bagFire > 0) { playerControll.AddBag(bagFire); }
            if (repairCabinFire > 0) { playerControll.AddRepairWagon(repairCabinFire); }
            if (filosofalStoneFire > 0) { playerControll.AddPhilosofalStone(filosofalStoneFire); }
            DestroyAfter();
        }
        else if (other.CompareTag("Left"))
        {
            Destroy();
        }
    }

    void DestroyAfter()
    {
        GetComponent<AudioSource>().Play();
        // The collider is disabled first so a second pickup cannot happen during the 2.8-second
        // delay, while the sound keeps playing.
        GetComponent<Collider2D>().enabled = false;
        GetComponent<SpriteRenderer>().enabled = false;
        Invoke("Destroy", 2.8f);
    }

    void Destroy()
    {
        Destroy(this.gameObject);
    }

}
