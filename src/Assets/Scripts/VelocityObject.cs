/*
 * Speed pickup: when the player touches it, it plays its own sound and passes isIncrese to both
 * SpeedController and the player's engine pitch, so one flag sets the direction of both changes.
 */
using UnityEngine;

public class VelocityObject : MonoBehaviour {

    public bool isIncrese;
    SpeedController speedCtrl;

    void Start()
    {
        GameObject gameControll = GameObject.FindGameObjectWithTag("GC");
        speedCtrl = gameControll.GetComponent<SpeedController>();
    }

    void Disable()
    {
        gameObject.SetActive(false);
    }

    private void OnTriggerEnter2D(Collider2D other)
    {
        if (other.CompareTag("Player"))
        {
            this.GetComponent<AudioSource>().Play();
            speedCtrl.IncreasePlayerSpeed(isIncrese);
            other.GetComponent<PlayerControll>().PitchAudioEngine(isIncrese);
        }
        else if (other.CompareTag("Left"))
        {
            // Only the Left trigger deactivates it; touching the player leaves it active.
            Disable();
        }
    }
}
