/*
 * Holds the central game state. Update turns START_GAME into PLAYING, and the first PLAYING frame
 * starts a coroutine that runs once per second. That coroutine ends the game when the car strays
 * too far from the locomotive, counts checkpoints outside boss fights, and sets the locomotive
 * audio from the chimney's screen position. Other scripts reach it through the static instance,
 * set IsBoss and BossCount, and report score and deaths. GameOver sets LOST, which stops the
 * per-second loop and becomes MAIN_MENU on the next frame. ScoreManager and FloatingTextController
 * must sit on this GameObject.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class GameManager : MonoBehaviour
{
    public enum GameState { START_GAME, PLAYING, LOST, WIN, MAIN_MENU };
    public GameState gameState { get; set; }
    public Transform car, centerOfLocomotive;
    public GameObject locomotive;

    private int checkpointer;
    private int bossCount;

    public Transform chamineTrain;
    private static GameManager _instance;

    /// <summary>
    /// Finds the scene's GameManager on first access and caches it; if none exists it stays null.
    /// </summary>
    public static GameManager instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = FindObjectOfType(typeof(GameManager)) as GameManager;
            }
            return _instance;
        }
    }

    ScoreManager scoreManager;
    float maxDistCarTrain = 50f;
    float checkpoint = 60f;

    string reasonOfDeath;
    Camera cameraMain;
    bool isBoss;
    float time;

    void Awake()
    {
        cameraMain = Camera.main;
    }

    public float GetCheckPointer
    {
        get { return checkpointer; }
    }

    bool toDo = true;

    void Start()
    {
        scoreManager = GetComponent<ScoreManager>();
        gameState = GameState.START_GAME;
        SetAudioTrainPosition();
    }

    public float GetMaxDistanceCarTrain()
    {
        return maxDistCarTrain;
    }

    public string GetReasonOfDeath()
    {
        return reasonOfDeath;
    }

    public float DistanceCarTrain()
    {
        // The car is placed at the height of the locomotive centre, so only the horizontal gap
        // counts.
        Vector2 myCarPos = new Vector2(car.position.x, centerOfLocomotive.position.y);
        Vector2 myTrainPos = new Vector2(centerOfLocomotive.position.x, centerOfLocomotive.position.y);
        float side = 0f;

        // The result is negative when the car is left of the locomotive: car x 10 and centre x 30
        // give -20.
        if (myCarPos.x < myTrainPos.x)
        {
            side = -1;
        }
        else
        {
            side = 1;
        }

        float distance = Vector2.Distance(myCarPos, myTrainPos) * side;

        return distance;
    }

    public int GetWagonAtackPosition()
    {
        int wagPosition = 0;
        Transform posWag = locomotive.GetComponent<LocomotiveCtrl>().GetWagonAtackPos;
        Vector3 screenPoint = cameraMain.WorldToViewportPoint(posWag.position);
        // Viewport coordinates run from 0 to 1 across the view, and z above 0 means the point is
        // in front of the camera.
        bool onScreen = screenPoint.z > 0 && screenPoint.x > 0 && screenPoint.x < 1 && screenPoint.y > 0 && screenPoint.y < 1;

        if (onScreen)
        {
            wagPosition = 0; // insido screen
        }
        else if (posWag.position.x < car.position.x)
        {
            wagPosition = -1; // Left screen
        }
        else
        {
            wagPosition = 1; // Right screen
        }

        return wagPosition;
    }

    public float DistanceCarTrainAudio()
    {
        // This uses the chimney instead of the locomotive centre and reverses the sign, so a car
        // left of the chimney gives a positive value.
        Vector2 myCarPos = new Vector2(car.position.x, chamineTrain.position.y);
        Vector2 myTrainPos = new Vector2(chamineTrain.position.x, chamineTrain.position.y);
        float side = 0f;

        if (myCarPos.x < myTrainPos.x)
        {
            side = 1;
        }
        else
        {
            side = -1;
        }

        float distance = Vector2.Distance(myCarPos, myTrainPos) * side;

        return distance;
    }

    public void SetAudioTrainPosition()
    {
        LocomotiveCtrl locomotiveCtrl = locomotive.GetComponent<LocomotiveCtrl>();
        Vector3 screenPos = cameraMain.WorldToViewportPoint(chamineTrain.position);
        bool onScreen = screenPos.z > 0 && screenPos.x > 0 && screenPos.x < 1 && screenPos.y > 0 && screenPos.y < 1;

        // On screen the volume is reset to 0.5 and the whistle loop starts. Off screen the volume
        // follows the signed chimney distance and the whistle loop is told to stop.
        if (onScreen)
        {
            locomotiveCtrl.SetAudioStereoPan(0f);
            locomotiveCtrl.ApitarChamine(true);
        }
        else
        {
            locomotiveCtrl.SetAudioStereoPan(DistanceCarTrainAudio());
            locomotiveCtrl.ApitarChamine(false);

        }
    }

    public void RestartScene()
    {
        SceneManager.LoadScene("level");
    }

    public void LoadHome(string scene)
    {
        SceneManager.LoadScene(scene);
    }

    /// <summary>
    /// LOST also ends the OneSecondRefresh loop at its next check, and the reason is kept for
    /// GetReasonOfDeath.
    /// </summary>
    public void GameOver(string motivo)
    {
        locomotive.GetComponent<LocomotiveCtrl>().FadeOutSoundDie();
        reasonOfDeath = motivo;
        scoreManager.IsPlaying = false;
        gameState = GameManager.GameState.LOST;
    }

    public void SetScore(int value, Transform location)
    {
        scoreManager.Score += value;
        ShowPopupTextScore(value, location);
    }

    public void SetHighScore(int value)
    {
        scoreManager.HighScore += value;
    }

    public void SetDeadDementors()
    {
        scoreManager.DeadDementors++;
    }

    void ShowPopupTextScore(int score, Transform location)
    {
        GetComponent<FloatingTextController>().CreateFloatingText(score.ToString(), location);
    }

    public void AddPopupTextScore(FloatingText floatingText)
    {
        GetComponent<FloatingTextController>().AddFloatingText(floatingText);
    }

    public bool IsBoss
    {
        get { return isBoss; }
        set { isBoss = value; }
    }

    public int BossCount
    {
        get
        {
            return bossCount;
        }

        set
        {
            bossCount = value;
        }
    }

    /// <summary>
    /// WIN and LOST each last one frame before becoming MAIN_MENU, which does nothing.
    /// </summary>
    void Update()
    {
        switch (gameState)
        {
            case GameManager.GameState.START_GAME:
                gameState = GameState.PLAYING;
                break;

            case GameManager.GameState.PLAYING:
                Playing();
                break;

            case GameManager.GameState.WIN:
                gameState = GameManager.GameState.MAIN_MENU;
                break;

            case GameManager.GameState.LOST:
                gameState = GameManager.GameState.MAIN_MENU;
                break;

            case GameManager.GameState.MAIN_MENU:
                break;
        }
    }

    void Playing()
    {
        if (toDo)
        {
            toDo = false;
            StartCoroutine(OneSecondRefresh());
        }
    }

    IEnumerator OneSecondRefresh()
    {
        while (gameState == GameState.PLAYING)
        {
            // The wait comes first, so the first check happens one second after play begins.
            yield return new WaitForSeconds(1);
            DeadForDistance();
            Checkpoints();
            SetAudioTrainPosition();
        }

    }

    private void DeadForDistance()
    {
        // The game ends when the gap exceeds 50 units on either side; -51, for example, ends it.
        if (DistanceCarTrain() > maxDistCarTrain || DistanceCarTrain() < maxDistCarTrain * -1)
        {
            GameOver("Lost locomotive");
        }
    }

    void Checkpoints()
    {
        // time grows by one per refresh, so 60 non-boss seconds raise checkpointer by one; seconds
        // during a boss fight are not counted.
        if (!isBoss)
        {
            time++;
            if (time >= checkpoint)
            {
                time = 0f;
                checkpointer++;
            }
        }
    }
}
