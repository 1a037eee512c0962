/*
 * Polls GameManager every 1.5 seconds. Each time the checkpoint count rises, it shortens the spawn
 * and destroy timers in the shared Values, spawns a checkpoint foreground and speeds up objects.
 * Every RateBoss checkpoints it reports the achievement for the current BossCount, toughens the
 * boss settings from the second boss on, starts the boss, and restores locomotive speed 7 seconds
 * later. Values, GPGSSaveData and BossController are read from this same GameObject.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class CheckpointManager : MonoBehaviour {

	GameManager GM;
	Values values;
	public SpawnForeGrounds spawForeGround;
	GPGSSaveData gpgsSaveData;
	int timesToBoss;
	bool isPlaying = true;

    void Awake()
    {
        values = GetComponent<Values>();
        // GameManager.instance is read in Awake, so it must already be set when this object wakes.
        GM = GameManager.instance;
        gpgsSaveData = GetComponent<GPGSSaveData>();
    }

    void Start () {
		StartCoroutine (CheckpointChangeValue ());
	}

	IEnumerator CheckpointChangeValue () {
		float currentCheckpoint = 0;
		while (isPlaying) {
			yield return new WaitForSeconds (1.5f);

			// Several checkpoints gained within one 1.5 second wait count as a single step.
			if (GM.GetCheckPointer > currentCheckpoint) {

				currentCheckpoint = GM.GetCheckPointer;

				// A timer is lowered only while it stays above its rate, so it never reaches zero.
				// For example, 3 with rate 1 goes to 2, then 1, then stops.
				if(values.TimeToDestroyNewWagon > values.RateDecreaseNewWagon){
					values.TimeToDestroyNewWagon -= values.RateDecreaseNewWagon;
				}

                if (values.TimeAfterDementorTrainDead > values.RateDecreaseNewDementor)
                {
                    values.TimeAfterDementorTrainDead -= values.RateDecreaseNewDementor;
                }

				if(values.TimeToBrokeCabin > values.RateDecreaseNewCabin){
					values.TimeToBrokeCabin -= values.RateDecreaseNewCabin;
				}

				spawForeGround.SpawnCheckpoint ();
				values.SpeedObjects += values.IncreaseSpeedObjects;
				timesToBoss++;

				// timesToBoss counts checkpoints since the last boss and goes back to zero when it
				// reaches RateBoss.
				if (timesToBoss == values.RateBoss) {
					timesToBoss = 0;
					gpgsSaveData.SetAchievementsGoogle (GM.BossCount);
					print ("lerpSpeed " + values.BosslerpSpeedY);
					print ("TimeToStart " + values.BossTimeToStartFollowY);
					print ("TimeTONewFollow " + values.BossTimeToNewFollowY);
					print ("BossHealth " + values.BossHeatlth);
					print ("ISBoss " + GM.BossCount);
                    if (GM.BossCount >= 1)
                    {
                        // Because the check is <= 15 before incrementing, the value tops out at
                        // 16.
                        if (values.BosslerpSpeedY <= 15)
                        {
                            values.BosslerpSpeedY++;
                        }

                        // The check comes before subtracting, so the value can end up below 0.3 by
                        // at most one BossRateNewFollowY.
                        if (values.BossTimeToStartFollowY >= 0.3f)
                        {
                            values.BossTimeToStartFollowY-= values.BossRateNewFollowY;
                        }

                        if (values.BossTimeToNewFollowY >= 0.3f)
                        {
                            values.BossTimeToNewFollowY -= values.BossRateNewFollowY;
                        }

                        if (values.BossHeatlth <= 15)
                        {
                            values.BossHeatlth++;
                        }
                    }
					StartCoroutine ("VelocityTraimPause");
					GetComponent<BossController> ().StartBoss ();
				}
			}
		}
	}

	IEnumerator VelocityTraimPause () {
		yield return new WaitForSeconds (7f);
		// Locomotive speed is only reset to player speed while BossCount is 4 or less.
		if (GM.BossCount <= 4) {
			values.LocomotiveSpeed = values.PlayerSpeed;
		}
	}
}
