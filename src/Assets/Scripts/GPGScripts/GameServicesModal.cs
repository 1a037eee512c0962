/*
 * Button handlers that open the platform leaderboard or achievements UI only when login succeeded,
 * and otherwise just print a message.
 */
using UnityEngine;

public class GameServicesModal : MonoBehaviour
{
    public void ShowLeaderb()
    {
        // The flag stays false until the authentication callback in LoginGameServicesClass sets
        // it.
        bool isConnect = LoginGameServicesClass.isConnectedToGoogleServices;
        if (isConnect)
        {
            Social.ShowLeaderboardUI();
        }
        else
        {
            print("Is not connected");
        }
    }

    public void ShowAchievements()
    {
        bool isConnect = LoginGameServicesClass.isConnectedToGoogleServices;
        Debug.Log("Modal Achiev isConnected = " + isConnect);
        if (isConnect)
        {
            Social.ShowAchievementsUI();
        }
        else
        {
            print("Is not connected");
        }
    }
}
