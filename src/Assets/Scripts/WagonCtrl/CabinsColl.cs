/*
 * Passes a repair hit on this cabin to the parent WagonControll, which decides whether it scores.
 */
using UnityEngine;

public class CabinsColl : MonoBehaviour
{
    int scoreValue = 50;

    void OnTriggerEnter2D(Collider2D coll)
    {
        if (coll.CompareTag("RepairTrain"))
        {
            WagonControll wagMng = GetComponentInParent<WagonControll>();
            wagMng.RenewCabin(transform, scoreValue);
        }
    }
}
