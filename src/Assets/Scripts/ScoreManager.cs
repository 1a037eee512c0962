/*
 * Counts the score up while play is on, raises the high score with it, and saves both to
 * PlayerPrefs and the leaderboard on a timer and when disabled. Start launches both coroutines
 * before reading the saved high score. That order still works because each coroutine runs only to
 * its first wait in that frame.
 */
using UnityEngine;
using System.Collections;

public class ScoreManager : MonoBehaviour {

	int score,highScore,deadDementors;

	public float rateRefresh = .5F;
	public float rateSubRefresh = 10F;

	bool isPlaying;

	GameManager GM;

	public bool IsPlaying 
	{
		get{ return isPlaying; }
		set{ isPlaying = value; }
	}

	public int Score 
	{
		get{ return score; }
		set{ score = value; }
	}
		
	public int HighScore 
	{
		get{ return highScore; }
		set{ highScore = value; }
	}

	public int DeadDementors
	{
		get{ return deadDementors; }
		set{ deadDementors = value; }
	}

	void Start () {
		
		isPlaying = true;

		StartCoroutine (RefreshScore ());
		StartCoroutine (RefreshPlayerPrefs ());

		// GetInt returns 0 when no high score has been saved yet.
		highScore = PlayerPrefs.GetInt ("HighScore");

		GM = GameManager.instance;
	}

	IEnumerator RefreshScore()
	{
		while (isPlaying) {
			// With rateRefresh 0.5 the score gains 2 points a second. Clearing isPlaying ends the
			// loop only after the current wait.
			yield return new WaitForSeconds (rateRefresh);
			score++;
			if (score > highScore) {
				highScore = score;
			}
		}
	}

	IEnumerator RefreshPlayerPrefs()
	{
		while (isPlaying) {
			yield return new WaitForSeconds (rateSubRefresh);
			SetPlayerPrefs ();
		}
	}

	void OnDisable()
	{
		SetPlayerPrefs ();
	}

	void SetPlayerPrefs()
	{
		PlayerPrefs.SetInt ("Score", score);
		PlayerPrefs.SetInt ("HighScore", highScore);
		// Leaderboard GooglePlayGames
		SetLeaderboard(highScore);
	}

	void SetLeaderboard(int score)
	{
		// Needs a GPGSSaveData component on the same GameObject.
		GetComponent<GPGSSaveData> ().SetLeaderboardGoogle (score);
	}
}
