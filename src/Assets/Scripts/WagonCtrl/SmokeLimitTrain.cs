/*
 * Plays the particle system only while a point 13 units right of this object stays between the x
 * positions of the Left and Right tagged objects.
 */
using UnityEngine;

public class SmokeLimitTrain : MonoBehaviour
{
    Vector3 leftPoint, rightPoint;

    /// <summary>
    /// Both positions are captured once here, so later movement of either marker is not followed.
    /// </summary>
    void Start()
    {
        GameObject right = GameObject.FindGameObjectWithTag("Right");
        GameObject left = GameObject.FindGameObjectWithTag("Left");

        rightPoint = right.transform.position;
        leftPoint = left.transform.position;
    }

    void Update()
    {
        if(transform.position.x +13 > rightPoint.x || transform.position.x + 13 < leftPoint.x)
        {
            GetComponent<ParticleSystem>().Stop();
        }
        else
        {
            GetComponent<ParticleSystem>().Play();
        }
    }
}
