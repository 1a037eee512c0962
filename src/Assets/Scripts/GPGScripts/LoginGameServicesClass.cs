/*
 * Activates Play Games as the Social platform in Awake and authenticates in Start. It keeps the
 * result in a static flag and, after a successful login, sends the saved HighScore to the
 * leaderboard one second later.
 */
using UnityEngine;
using GooglePlayGames;

public class LoginGameServicesClass : MonoBehaviour
{

    public static bool isConnectedToGoogleServices
    {
        get; set;
    }

    void Awake()
    {
        PlayGamesPlatform.DebugLogEnabled = false;
        // Activation happens in Awake so the platform is in place before any Social call made in
        // Start.
        PlayGamesPlatform.Activate();
    }

    void Start()
    {
        print("KJK " + PlayerPrefs.GetInt("HighScore"));
        LogginGoogleServices();
    }

    public void LogginGoogleServices()
    {
        // The flag is static, so any later instance skips authenticating once a login has
        // succeeded.
        if (!isConnectedToGoogleServices)
        {
            Social.localUser.Authenticate((bool success) =>
            {
                if (success)
                {
                    Debug.Log("Authentication successful");
                    // Invoke runs the method later, so the flag assigned below is already set when
                    // SetScoreOnStart checks it. GPGSSaveData must be on this same object.
                    Invoke("SetScoreOnStart", 1f);
                }
                else
                {
                    Debug.Log("Authentication failed");
                }
                isConnectedToGoogleServices = success;
            });
        }

    }

    void SetScoreOnStart()
    {
        if (isConnectedToGoogleServices)
        {
            int score = PlayerPrefs.GetInt("HighScore");
            GetComponent<GPGSSaveData>().SetLeaderboardGoogle(score);
        }
    }
}
