/*
 * Spawns one reward object whose contents depend on GameManager.BossCount. Counts 1 to 4 give one
 * extra ammo, a stone or two, and 4, 5, 6 or 7 spells, bags and repairs. Any other count gives 7
 * of each, four stones and no ammo.
 */
using UnityEngine;

public class RewardControll : MonoBehaviour {

    private GameManager GM;
    private int bossCounter;
    public GameObject prefabRewardObj;

    private void Awake()
    {
        GM = GameManager.instance;
    }

    public void StartReward()
    {
        bossCounter = GM.BossCount;

        GameObject reward = Instantiate(prefabRewardObj );
        reward.SetActive(false);
        RewardObj rObj = reward.GetComponent<RewardObj>();
        
        switch (bossCounter)
        {
            case 1:
                rObj.Initialize(1, 4, 4, 4, 1);
                break;
            case 2:
                rObj.Initialize(1, 5, 5, 5, 1);
                break;
            case 3:
                rObj.Initialize(1, 6, 6, 6, 1);
                break;
            case 4:
                rObj.Initialize(1, 7, 7, 7, 2);
                break;
            default:
                rObj.Initialize(0, 7, 7, 7, 4);
                break;
        }

        reward.SetActive(true);
    }
}
