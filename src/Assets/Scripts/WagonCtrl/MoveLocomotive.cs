/*
 * Each physics step sets velocity along local right from LocomotiveSpeed multiplied by deltaTime.
 */
using UnityEngine;

public class MoveLocomotive : MonoBehaviour
{
    public Values values;

    Rigidbody2D body;

    void Start()
    {
        body = GetComponent<Rigidbody2D>();
    }

    void FixedUpdate()
    {
        body.velocity = transform.right * values.LocomotiveSpeed * Time.deltaTime;
    }
}
