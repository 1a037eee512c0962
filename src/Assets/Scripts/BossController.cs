/*
 * Runs a boss encounter: StartBoss spawns the boss hidden at bossPosSpawn, and five seconds later
 * EnableBoss shows it, pauses the current wagon's attack and marks the GameManager as in a boss
 * fight. While the flags are set, Update glides the boss toward startPos and fades the camera
 * background toward bossColor. DisableBoss reverses this, starting the reward, fading the
 * background back and restarting the wagon attack. GameManager, UIManager and RewardControll must
 * sit on this same GameObject.
 */
using UnityEngine;

public class BossController : MonoBehaviour {

	public SpawnAndPolling spawnItens;
	public GameObject[] prefabBoss = new GameObject[1];
	public LocomotiveCtrl locomotiveCtrl;
	GameObject currentBoss;
	Values values;
	GameManager GM;
	bool isChangeColorBG;
	Camera _camera;
	Color camColor;
	public Color bossColor;
	public Transform bossPosSpawn, startPos;
	bool isStartAnim;

	void Awake () {
		values = GetComponent<Values> ();
		GM = GetComponent<GameManager> ();
		_camera = Camera.main;
	}

	void Start () {
		camColor = _camera.backgroundColor;
	}

	public void StartBoss () {
		InstantiateBoss (0);
		// EnableBoss uses the currentBoss that InstantiateBoss has just set, and the delayed call
		// finds it by method name.
		Invoke ("EnableBoss", 5f);
	}

	void InstantiateBoss (int bossIndex) {
		currentBoss = Instantiate (prefabBoss [bossIndex]);
		currentBoss.transform.position = new Vector2 (bossPosSpawn.position.x, bossPosSpawn.position.y);
		currentBoss.SetActive (false);
	}

	void Update () {
		if (isChangeColorBG) {
			// Lerping by rate times frame time covers a fraction of the remaining gap each frame,
			// about 1.2% at 60 fps, so the colour eases in.
			_camera.backgroundColor = Color.Lerp (_camera.backgroundColor, bossColor, 0.7f * Time.deltaTime);
		} else {
			_camera.backgroundColor = Color.Lerp (_camera.backgroundColor, camColor, 1f * Time.deltaTime);
		}

		if (isStartAnim && currentBoss != null) {
			currentBoss.transform.position = Vector3.Lerp (currentBoss.transform.position, startPos.position, 1f * Time.deltaTime);
			if (Vector3.Distance (currentBoss.transform.position, startPos.position) < 0.05f) {
				isStartAnim = false;
			}
		}
	}

	public void EnableBoss () {
		GetWagon ().PauseAtack ();
		GM.BossCount += 1;
		GM.IsBoss = true;
		isChangeColorBG = true;
		currentBoss.SetActive (true);
		isStartAnim = true;
		GetComponent<UIManager> ().ChangeSlider ();
	}

	public void DisableBoss () {
		GetComponent<RewardControll> ().StartReward ();
		isChangeColorBG = false;
		GetComponent<UIManager> ().ChangeSlider ();
		GM.IsBoss = false;
		GetWagon ().RestartAtack ();
	}

	private WagonControll GetWagon () {
		Transform wagon = locomotiveCtrl.GetWagonAtackPos;
		return wagon.GetComponent<WagonControll> ();
	}
}
