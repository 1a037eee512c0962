/*
 * Runs the attack on one wagon, whose child transforms are its cabins. When the wagon is picked, a
 * dementor spawns on a random cabin, waits Values.TimeToBrokeCabin seconds, breaks that cabin and
 * glides to another. When no cabins are left, it reports the wagon destroyed to LocomotiveCtrl.
 * During a boss fight the attack is paused and later resumed through PauseAtack and RestartAtack.
 * Repair hits through CabinsColl restore cabins for score, and a PhilosofalStone hit on a
 * destroyed wagon returns it to the locomotive's list and restores every cabin.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class WagonControll : MonoBehaviour
{
    public GameObject prefabDementador;
    public Sprite spriteBroke;
    public Sprite spriteAluno;

    GameManager GM;
    GameObject dementador;
    Transform currentCabin;
    List<Transform> cabins = new List<Transform>();
    int numOfCabins;

    bool lerpMove;
    public float lerpSpeed = 2f;
    LocomotiveCtrl locomotiveCtrl;
    public Values values;

    void Awake()
    {
        locomotiveCtrl = GetComponentInParent<LocomotiveCtrl>();
        GM = GameManager.instance;
        InitiateCabinsList();
    }

    public void StartSystemAtack()
    {
        lerpMove = false;
        StartAtack();
    }

    void InitiateCabinsList()
    {
        // Every child present at Awake counts as a cabin, and numOfCabins keeps the full count for
        // RenewAllCabins.
        numOfCabins = transform.childCount;

        for (int i = 0; i < numOfCabins; i++)
        {
            cabins.Add(transform.GetChild(i));
        }
    }

    void StartAtack()
    {
        // The dementor is spawned inactive so it is placed on its cabin before it appears.
        dementador = Instantiate(prefabDementador);
        dementador.SetActive(false);
        RandCabin();
        dementador.transform.SetParent(currentCabin);
        dementador.transform.position = currentCabin.position;
        dementador.SetActive(true);
        StartCoroutine("TimeToBrokecabin");
    }

    void Update()
    {
        if (lerpMove)
        {
            // The dementor glides to the newly parented cabin. Within 0.1 units the break timer
            // restarts, or the attack pauses if a boss is active.
            dementador.transform.position = Vector3.Lerp(dementador.transform.position, currentCabin.position, Time.deltaTime * lerpSpeed);
            if (Vector3.Distance(dementador.transform.position, currentCabin.position) <0.1f)
            {
                lerpMove = false;
                if (!GM.IsBoss)
                {
                    StartCoroutine("TimeToBrokecabin");
                }
                else
                {
                    PauseAtack();
                }
            }
        }
    }

    void Atack()
    {
        // With no cabins left, the dementor is hidden and the wagon is reported destroyed.
        if (cabins.Count >= 1)
        {
            RandCabin();
            dementador.transform.SetParent(currentCabin);
            lerpMove = true;
        }
        else
        {
            dementador.SetActive(false);
            locomotiveCtrl.WagonDestroyed(gameObject);
        }
    }

    IEnumerator TimeToBrokecabin()
    {
        yield return new WaitForSeconds(values.TimeToBrokeCabin);

        // If the dementor is inactive when the wait ends, LocomotiveCtrl.DementorDead is called,
        // and it picks a new wagon after Values.TimeAfterDementorTrainDead.
        if (GM.IsBoss)
        {
            PauseAtack();
        }
        else if (dementador.activeInHierarchy)
        {
            BrokeCabin();

        }
        else
        {
            locomotiveCtrl.DementorDead();
        }

    }

    void BrokeCabin()
    {
        SpriteRenderer spriteCabin = currentCabin.GetComponent<SpriteRenderer>();
        spriteCabin.sprite = spriteBroke;
        spriteCabin.enabled = true;
        // Removing the cabin before Atack keeps RandCabin from choosing it again.
        cabins.Remove(currentCabin);
        Atack();
    }

    void RandCabin()
    {
        currentCabin = cabins[Random.Range(0, cabins.Count)];
    }

    //Coll 2D
    public void RenewCabin(Transform item, int score)
    {
        // Only a live wagon scores, and a cabin still in the list is not renewed, so hits on an
        // intact cabin do nothing.
        if(locomotiveCtrl.WagonIslive(gameObject) && !cabins.Contains(item))
        {
            GM.SetScore(score, item);
            // Shows the restored sprite on the cabin for four seconds, then hides its renderer
            // again.
            StartCoroutine("ChangeSpriteInTime", item);
            cabins.Add(item);
        }
    }

    IEnumerator ChangeSpriteInTime(Transform item)
    {
        PlaySound();
        SpriteRenderer spriteCabins = item.GetComponent<SpriteRenderer>();
        spriteCabins.sprite = spriteAluno;
        spriteCabins.enabled = true;
        yield return new WaitForSeconds(4f);
        // The renderer may have been destroyed during the wait, and then Unity's bool check is
        // false.
        if (spriteCabins)
        {
            spriteCabins.enabled = false;
        }
    }

    void PlaySound()
    {
        if (!GetComponent<AudioSource>().isPlaying)
        {
            GetComponent<AudioSource>().Play();
        }
    }

    public void RestartAtack()
    {
        dementador.SetActive(true);
        StartCoroutine("TimeToBrokecabin");
    }

    public void PauseAtack()
    {
        dementador.SetActive(false);
        StopCoroutine("TimeToBrokecabin");
    }

    void OnTriggerEnter2D(Collider2D coll)
    {
        if (!locomotiveCtrl.WagonIslive(gameObject) && coll.CompareTag("PhilosofalStone"))
        { 
            // The wagon is re-added to the locomotive's list first, so that RenewCabin's live
            // check passes for each cabin.
            locomotiveCtrl.RestartWagon(gameObject);
            ImgWagonDestroyed imgDes = GetComponentInChildren<ImgWagonDestroyed>();
            imgDes.Disable();
            RenewAllCabins();
        }
    }

    void RenewAllCabins()
    {
        // Only a wagon with no cabins left is restored, and each child is renewed for 50 points.
        if (cabins.Count < 1)
        {
            for (int i = 0; i < numOfCabins; i++)
            {
                Transform item = transform.GetChild(i);
                RenewCabin(item, 50);
            }
        }
    }
}
