/*
 * Steps through a tutorial of quantPartsTuto slides with a Next button. Each press fires the
 * animator's "next" trigger and updates an "n / total" counter. The last slide swaps in the finish
 * sprite, and the press after it closes the panel.
 */
using UnityEngine;
using UnityEngine.UI;

public class TutorialControll : MonoBehaviour
{
	
	public Animator animator;

	public GameObject panelTutorial;
	public Sprite spriteBtnConcluido;
	public Sprite spriteBtnNext;

	public GameObject btnExit;
	public GameObject btnNext;

	public Text txtContador;

	public GameObject bannerAds;

	int tutoCount;
	int quantPartsTuto = 10;

	// Use this for initialization
	void Start ()
	{
		panelTutorial.SetActive (false);
		btnExit.SetActive (true);
		btnNext.GetComponent<Image> ().sprite = spriteBtnNext;
	}

	public void NextTuto()
	{
		// With quantPartsTuto 10, presses 1 to 8 just advance. Press 9 reaches the last slide,
		// shows "10 / 10", hides Exit and swaps the sprite. Press 10 closes the tutorial.
		tutoCount += 1;

		print ("Tuto count " + tutoCount);

		if (tutoCount < (quantPartsTuto - 1) ) 
		{
			AnimarProxSlide ();
			SetTxtContador ();
		} 
		else if (tutoCount == (quantPartsTuto - 1)) 
		{
			btnExit.SetActive (false);
			btnNext.GetComponent<Image> ().sprite = spriteBtnConcluido;

			AnimarProxSlide ();
			SetTxtContador ();
		}
		else if (tutoCount > (quantPartsTuto - 1))
		{

			CloseTutorial ();
		}
	}

	void AnimarProxSlide()
	{
		animator.SetTrigger ("next");
	}

	public void ShowTutorial()
	{
		bannerAds.SetActive (false);

		// The counter must be reset here, because closing the panel leaves tutoCount at its last
		// value.
		tutoCount = 0;

		SetTxtContador ();

		btnExit.SetActive (true);
		btnNext.GetComponent<Image> ().sprite = spriteBtnNext;

		panelTutorial.SetActive (true);
	}

	public void CloseTutorial()
	{
		bannerAds.SetActive (true);
		panelTutorial.SetActive (false);
	}

	void SetTxtContador()
	{
		txtContador.text = (tutoCount + 1).ToString () + " / " + quantPartsTuto.ToString ();
	}
}
