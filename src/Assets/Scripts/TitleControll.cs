/*
 * Handlers for title-screen buttons: load the "level" scene, play the button sound, show or hide
 * the About panel, and open a store page chosen by the inspector flags.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class TitleControll : MonoBehaviour
{
	public AudioSource audioBtnPlay;

	public GameObject PanelAbout;

	public bool googlePlay;
	public bool amazon;

	// Use this for initialization
	void Start ()
	{
	

		PanelAbout.SetActive (false);
	}

	public void LoadScene ()
	{
		SceneManager.LoadScene ("level");
	}

	public void SoundBtnPlay ()
	{
		audioBtnPlay.Play ();
	}

	public void ShowAbout()
	{
		PanelAbout.SetActive (true);
	}

	public void CloseAbout()
	{
		PanelAbout.SetActive (false);
	}

	public void MoreApps()
	{
		// googlePlay takes priority when both flags are set. With neither flag set, nothing opens.
		if (googlePlay) {

			Application.OpenURL ("https://play.google.com/store/apps/details?id=com.example.quizgame");
		} else if (amazon) {
			Application.OpenURL("https://www.amazon.com/dp/B000000000");
		}
	}
}
