/*
 * Reports scores and achievements through Unity's Social API and only logs whether each callback
 * succeeded. The leaderboard gets a raw score, while the achievement is picked from a boss count
 * by GetAchievementsID and reported at full progress.
 */
using UnityEngine;

public class GPGSSaveData : MonoBehaviour
{

    public void SetLeaderboardGoogle(int score)
    {
        // The callback runs when the platform answers. A failure is only logged and is not
        // retried.
        Social.ReportScore(score, "LEADERBOARD_ID", (bool success) =>
        {
            if (success)
            {
                Debug.Log("Set score to Leaderboard success");
            }
            else
            {
                Debug.Log("Set score to Leaderboard fail");
            }
        });
    }

    public void SetAchievementsGoogle(int bossCount)
    {          
        // A progress of 100 marks the achievement as fully completed.
        Social.ReportProgress(GetAchievementsID(bossCount), 100.0f, (bool success) =>
        {
            if (success)
            {                
                Debug.Log("Set progress to Achievements success");
            }
            else
            {
                Debug.Log("Set progress to Achievements fail");
            }
        });
    }

    /// <summary>
    /// Converts the count to text and switches on the digits "0" through "9", mapping them in order
    /// to the ten Achievements fields. For example, a count of 3 gives harryPotter_04. Any other
    /// count, such as a negative number or 10 and above, matches no case, so id keeps its initial
    /// value.
    /// </summary>
    string GetAchievementsID(int bossCount) {
        string currentBossCount = bossCount.ToString();
        Achievements achievements = new Achievements();
        string id = string.Empty;


        switch (currentBossCount)
        {
            case "0":
            id = achievements.helgaHufflepuff_01;
            break;

            case "1":
            id = achievements.godricGryffindoor_02;
            break;

            case "2":
            id = achievements.albusDumbledore_03;
            break;

            case "3":
            id = achievements.harryPotter_04;
            break;

            case "4":
            id = achievements.rowenaRavenclaw_05;
            break;

            case "5":
            id = achievements.salazarSlytherin_06;
            break;

            case "6":
            id = achievements.bertieBott_07;
            break;

            case "7":
            id = achievements.carlottaPinkstone_08;
            break;

            case "8":
            id = achievements.herpoTheFoul_09;
            break;

            case "9":
            id = achievements.montagueKnightley_10;
            break;
        }

        Debug.Log("GPGS return key :" + id);
        return id;
    }
}
