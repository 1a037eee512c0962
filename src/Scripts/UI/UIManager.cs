/*
 * Drives the HUD from GameManager, ScoreManager and SpawnFire state. RefreshUI polls every
 * rateRefresh seconds. While PLAYING it updates the attack arrows, the distance slider, the ammo
 * counts, the scores and the distance warning. On the first MAIN_MENU state it fades in the menu
 * panel, then fills in the final scores and shows an interstitial ad.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using static GameManager;

public class UIManager : MonoBehaviour
{
	public float rateRefresh = 1F;

	public Slider distanceSlider;
	public Image handleCar;

	public GameObject leftAtack;
	public GameObject rightAtack;

	public Text textQtdSpell;
	public Text textQtdBackFire;
	public Text textQtdGreenSpell;
	public Text textQtdPhilosStone;

	public Text textScore;
	public Text textHighScore;
	public Text dementorsDead;
	public Text stage;

	public GameObject joystick;

	public GameObject panelMenu;
	public GameObject panelImage;

	public Text textScoreFinal;
	public Text textHighScoreFinal;
	public Text textDementorsDeadFinal;
	public Text txtStageFinal;

	ScoreManager scoreManager;
	GameManager GM;

	public Text reasonOfDeath;

	public GameObject bannerAdmob;


	bool isRefresh;
	bool isWarningDistance;
	bool isCoroutine = true;

	Color colorToFadeTo;
	float bufferWarningDist = 19f;

	public Animator changeSliderAnim;
	public Slider sliderBoss;

	public SpawnFire spawFire;



	void Awake()
	{
		GM = GameManager.instance;

		textQtdSpell.text = string.Empty;
		textQtdBackFire.text = string.Empty;
		textQtdPhilosStone.text = string.Empty;

		// The range is symmetric around zero: a maximum of 50 gives −50 to 50, so negative
		// distances sit on one side and positive on the other.
		distanceSlider.minValue = GM.GetMaxDistanceCarTrain () * -1F;
		distanceSlider.maxValue = GM.GetMaxDistanceCarTrain ();
	}

	void Start () 
	{
		bannerAdmob.SetActive (true);
		panelMenu.SetActive (false);
		panelImage.SetActive (false);

		isRefresh = true;
		scoreManager = GetComponent<ScoreManager> ();

		// Both arrows stay hidden until ActiveAtackIndicator sees a nonzero wagon position.
		DisableImageAtack ();

		StartCoroutine (RefreshUI ());
	}

	void DisableImageAtack()
	{
		rightAtack.SetActive (false);
		leftAtack.SetActive (false);
	}

	IEnumerator RefreshUI()
	{
		while (isRefresh) 
		{
			yield return new WaitForSeconds (rateRefresh);

			// The LOST state updates nothing here.
			if (GM.gameState == GameState.PLAYING) 
			{
				ActiveAtackIndicator ();
				SetSlider ();
				SetAmmo ();
				SetScores ();
				LimitDisTrainWarning ();
			}
			else if (GM.gameState == GameState.LOST)
			{
			}
			else if (GM.gameState == GameState.MAIN_MENU && isCoroutine) 
			{
				// The isCoroutine latch makes the menu fade start only once, although polling
				// continues.
				isCoroutine = false;
				StartCoroutine (FadeColorPanel ());
			}
		}
	}

	void LimitDisTrainWarning()
	{
		// Warns when the distance is within bufferWarningDist of either end. With a maximum of 50
		// and a buffer of 19, that means above 31 or below −31.
		if (GM.DistanceCarTrain () > (GM.GetMaxDistanceCarTrain () - bufferWarningDist) ||
			GM.DistanceCarTrain () < ((GM.GetMaxDistanceCarTrain () * -1) + bufferWarningDist)) 
		{
			// The isWarningDistance flag stops a second blink coroutine from starting. Clearing it
			// when the distance is back in range ends the running blink loop.
			if (!isWarningDistance)
				StartCoroutine (WarningDistance ());
		} 
		else 
		{
			isWarningDistance = false;
		}
	}

	IEnumerator WarningDistance()
	{
		// Saves the handle colour so it can be restored once blinking stops.
		isWarningDistance = true;
		Color currentColor = handleCar.color;
		handleCar.color = new Color (255, 0, 0, 15);
		while (isWarningDistance && isRefresh) 
		{
			yield return new WaitForSeconds (.4F);
			// Toggles the handle every 0.4 seconds to make it blink.
			handleCar.enabled = !handleCar.IsActive ();
		}
		// Leaves the handle visible with its original colour, whichever flag ended the loop.
		handleCar.enabled = true;
		handleCar.color = currentColor;
	}

	void ActiveAtackIndicator()
	{
		// A negative position shows the left arrow, a positive one shows the right arrow, and zero
		// hides both.
		if (GM.GetWagonAtackPosition () < 0) 
		{
			leftAtack.SetActive (true);
			rightAtack.SetActive (false);
		} 
		else if (GM.GetWagonAtackPosition () == 0) 
		{
			DisableImageAtack ();
		}
		else if (GM.GetWagonAtackPosition () > 0) 
		{
			rightAtack.SetActive (true);
			leftAtack.SetActive (false);
		} 
		else 
		{
			DisableImageAtack ();
		}
	}

	void SetSlider()
	{
		distanceSlider.value = GM.DistanceCarTrain ();
	}

	void SetAmmo()
	{
		// Each counter is shown as "X  " followed by the count from SpawnFire.
		textQtdSpell.text = "X  " + spawFire.GetSpellCount.ToString ();
		textQtdBackFire.text = "X  " + spawFire.GetFireBackCount.ToString ();
		textQtdGreenSpell.text = "X  " + spawFire.GetFireRepair.ToString ();
		textQtdPhilosStone.text = "X  " + spawFire.GetPhilosofalStone.ToString ();
	}

	void SetScores()
	{
		textScore.text = scoreManager.Score.ToString ();
		textHighScore.text = scoreManager.HighScore.ToString ();
		dementorsDead.text = scoreManager.DeadDementors.ToString ();
		stage.text = GM.BossCount.ToString ();
	}

	public void HideControlls()
	{
		joystick.SetActive (false);
	}

	public void ShowControlls()
	{

		joystick.SetActive (true);
	}


	// MENU FADE

	IEnumerator FadeColorPanel()
	{
		// Half a second later the banner is hidden and the menu panel appears. Its Image then
		// fades to black at alpha 220/255 over one second, ignoring time scale.
		yield return new WaitForSeconds (.5F);

		bannerAdmob.SetActive (false);

		panelMenu.SetActive (true);

		Image ImgPanel = panelMenu.GetComponent<Image>();
		colorToFadeTo = new Color (0, 0, 0, 220 / 255F);

		ImgPanel.CrossFadeColor (colorToFadeTo, 1F, true, true);

		// Waits for the fade to finish before revealing the score panel.
		yield return new WaitForSeconds (2F);

		ActivePanelScores ();
	}

	void ActivePanelScores()
	{
		// Copies the final values into the panel texts, requests the interstitial, then shows the
		// panel image.
		reasonOfDeath.text = GM.GetReasonOfDeath ();

		textScoreFinal.text = scoreManager.Score.ToString();
		textHighScoreFinal.text = scoreManager.HighScore.ToString();
		textDementorsDeadFinal.text = scoreManager.DeadDementors.ToString ();
		txtStageFinal.text = GM.BossCount.ToString();

		ShowInterstitial ();
			
		panelImage.SetActive (true);
	}

	void ShowInterstitial()
	{
		EasyGoogleMobileAds.GetInterstitialManager ().ShowInterstitial ();
	}


	public void ChangeSlider()
	{
		changeSliderAnim.SetTrigger ("changeSlider");
	}

	public void SetSliderBoss(float damage)
	{
		// Subtracts from the current value; the Slider keeps the result within its own min and
		// max.
		sliderBoss.value -= damage;
	}

}
