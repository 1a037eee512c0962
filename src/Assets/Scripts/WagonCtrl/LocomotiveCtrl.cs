/*
 * Manages the locomotive's wagons. One live wagon at a time is picked at random to be attacked,
 * and a destroyed wagon is dropped from the list and replaced after a delay taken from Values.
 * Losing the last wagon ends the game through GameManager. The class also drives the locomotive
 * audio: it nudges the volume by the car's distance, fades it on game over, and replays the
 * chimney whistle every four seconds while the chimney is on screen.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class LocomotiveCtrl : MonoBehaviour
{
    public GameObject destroyedWagonSprite;

    GameObject currentWagon;
    AudioSource audioSource;
    GameManager GM;
    List<GameObject> wagons = new List<GameObject>();
    AudioSource audioLocomotive;
    public AudioSource audioChamine;
    public Values values;
    float rateVolume = 0.005f;
    float lastDist;
    bool apitarChamine;

    /// <summary>
    /// This is valid only after RandNewWagon has run in Start.
    /// </summary>
    public Transform GetWagonAtackPos
    {
        get { return currentWagon.transform; }
    }

    public bool WagonIslive(GameObject wag)
    {
        bool isLive;
        if (wagons.Contains(wag))
        {
            isLive = true;
        }
        else
        {
            isLive = false;
        }

        return isLive;
    }

    public void RestartWagon(GameObject restartWagon)
    {
        wagons.Add(restartWagon);
    }

	void Awake () {
        GM = GameManager.instance;
        // Wagons are the objects tagged Wagon that are active at Awake, and RestartWagon adds
        // revived ones back.
        wagons = new List<GameObject>(GameObject.FindGameObjectsWithTag("Wagon"));
    }

    void Start()
    {
        audioLocomotive = GetComponent<AudioSource>();
        // Both fields get the same first AudioSource, so the volume nudges and the fade act on one
        // source.
        audioSource = GetComponent<AudioSource>();
        RandNewWagon();
    }

    void RandNewWagon()
    {
        currentWagon = wagons[Random.Range(0, wagons.Count)];
        WagonControll wagMng = currentWagon.GetComponent<WagonControll>();
        wagMng.StartSystemAtack();
    }

    public void WagonDestroyed(GameObject wag)
    {
        Instantiate(destroyedWagonSprite, wag.transform, false);
        wagons.Remove(wag);

        // While wagons remain, a new target is picked after Values.TimeToDestroyNewWagon seconds.
        if (wagons.Count > 0)
        {
            StartCoroutine(TimeToDestroyNewWagon());
        }
        else
        {
            LocomotiveDestroyed();
        }
    }

    public void DementorDead()
    {
        StartCoroutine(TimeAfterDestroyDementor());
    }

    IEnumerator TimeAfterDestroyDementor()
    {
        yield return new WaitForSeconds(values.TimeAfterDementorTrainDead);
        RandNewWagon();
    }

    IEnumerator TimeToDestroyNewWagon()
    {
        yield return new WaitForSeconds(values.TimeToDestroyNewWagon);
        RandNewWagon();
    }

    void LocomotiveDestroyed()
    {
        GM.GameOver("Locomotive destroyed");
    }

    public void SetAudioStereoPan(float dist)
    {

        // The distance is scaled by 0.05, so 40 becomes 2.
        dist *= .05f;

        // Volume drops by 0.005 per call while the value moves away from zero and rises while it
        // moves back. For example, 1.5 followed by 2 lowers it.
        if (dist < 0)
        {
            if (dist < lastDist)
            {
                lastDist = dist;
                audioSource.volume -= rateVolume;
            }
            else
            {
                lastDist = dist;
                audioSource.volume += rateVolume;
            }
        }
        else if (dist > 0)
        {
            if (dist > lastDist)
            {
                lastDist = dist;
                audioSource.volume -= rateVolume;
            }
            else
            {
                lastDist = dist;
                audioSource.volume += rateVolume;
            }
        }
        else if (dist == 0)
        {
            lastDist = 0f;
            audioSource.volume = .5f;
        }
    }

    public void FadeOutSoundDie()
    {
        StartCoroutine("FadeOutSoundLocomotive");
    }

    IEnumerator FadeOutSoundLocomotive()
    {
        while (audioLocomotive.volume > .001f)
        {
            // Dividing by 4 takes a volume of 1 to zero in about four seconds, and then the source
            // is disabled.
            audioLocomotive.volume -= Time.deltaTime / 4;
            yield return null;
        }
        audioLocomotive.enabled = false;
    }

    public void ApitarChamine(bool apitar)
    {
        apitarChamine = apitar;
        if (toDo && apitarChamine)
        {
            StartCoroutine("AudioApito");
        }
    }

    bool toDo = true;

    IEnumerator AudioApito()
    {
        toDo = false;

        while (apitarChamine)
        {
            // Each pass waits before playing, so clearing the flag during a wait still lets one
            // more whistle play.
            yield return new WaitForSeconds(4f);
            audioChamine.Play();
        }
        toDo = true;
    }

}
