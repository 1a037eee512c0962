/*
 * Moves the player's car between three lanes chosen by up and down inputs. Button handlers only
 * set flags, which Update turns into a target height; FixedUpdate pulls the car toward that height
 * with a force, and LateUpdate clamps it to the bounds. Firing and pickup methods pass on to
 * SpawnFire, while the death methods end the game, fade the engine, hide the controls and disable
 * the collider.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using static GameManager;

[System.Serializable]
public class Boundary
{
    /// <summary>
    /// The three lane heights; yMin and yMax also bound the car in LateUpdate.
    /// </summary>
    public float yMin, yMid, yMax;
}

public class PlayerControll : MonoBehaviour {

    public Boundary boundary;
    public float speed = 0;
    Rigidbody2D bodyPlayer;
    bool up, down;
    public GameObject harry;
    public SpawnFire fire;
    public Animator carAnim;
    public Animator fireAnim;
    float clampUp, clampDown;
    public float forceY;
    Vector3 targetPosY = new Vector3();
    public UIManager uiManager;
    GameManager GM;
    AudioSource audioEngine;
    public AudioSource audioBuzina;

    /// <summary>
    /// Current lane: 0 is yMin, 1 is yMid and 2 is yMax. It starts at 1 to match the yMid target
    /// set in Start.
    /// </summary>
    int contClick = 1;

    //Pega a referencia do GameManager e a do componente Rigidbody2D
    void Start () {
        GM = GameManager.instance;
        bodyPlayer = GetComponent<Rigidbody2D>();
        targetPosY = new Vector3(transform.position.x, boundary.yMid, transform.position.z);
        harry.SetActive(false);
        audioEngine = GetComponent<AudioSource>();
    }

    //Controla decisões de cliques durante o game loop
    void Update ()
    {
        // Each press moves at most one lane. A press that would leave the range, down at lane 0 or
        // up at lane 2, is used up with no move. For example, at lane 1 a down press sets the lane
        // to 0 and the target to yMin.
        switch (contClick){
            case 2:
                if (down)
                {
                    contClick = 1;
                    down = false;
                    targetPosY = new Vector3(transform.position.x, boundary.yMid, transform.position.z);
                }
                else if (up)
                {
                    up = false;
                }
                break;
            case 1:
                if (down)
                { 
                    contClick = 0;
                    down = false;
                    targetPosY = new Vector3(transform.position.x, boundary.yMin, transform.position.z);
                }
                else if (up)             
                {           
                    contClick = 2;
                    up = false;
                    targetPosY = new Vector3(transform.position.x, boundary.yMax, transform.position.z);
                }
                break;
            case 0:
                if (up)
                {   
                    contClick = 1;
                    up = false;
                    targetPosY = new Vector3(transform.position.x, boundary.yMid, transform.position.z);
                }
                else if (down)
                {
                    down = false;
                }
                break;
            default:
                break;
        }

    }

    //Movimenta o carro no eixo Y, adicionando uma força a variavel player.
    void FixedUpdate ()
    {       
        // The force is the remaining offset times 25, so the push is strongest far from the lane
        // and fades as the car nears it.
        bodyPlayer.AddForce((targetPosY - transform.position) * 25 );
    }

    void LateUpdate()
    {
        Vector3 transPosition = transform.position;
        // This runs after physics and Update, so any overshoot from the force is cut back to
        // yMin..yMax before the frame is drawn.
        transPosition.y = Mathf.Clamp(transform.position.y, boundary.yMin, boundary.yMax);
        transform.position = transPosition;
    }

    public void BoostUp()
    {
        // This only sets a flag; Update turns it into a lane change the next time it runs. StopUp
        // and StopDown reset only the animator.
        up = true;
        carAnim.SetBool("Up", true);
    }

    public void StopUp()
    {
        carAnim.SetBool("Up", false);
    }

    public void BoostDown()
    {
        carAnim.SetBool("Down", true);
        down = true;
    }

    public void StopDown()
    {
        carAnim.SetBool("Down", false);
    }

    public void HarryOutCar()
    {
        // Ignored unless the game state is PLAYING.
        if (GM.gameState != GameState.PLAYING)
        {
            return;
        }
        carAnim.SetTrigger("HarryOut");
    }

    /// <summary>
    /// Called through CarTransAnimEvents animation events; the on-screen controls stay hidden while
    /// the character is out of the car.
    /// </summary>
    public void ActiveHarry()
    {
        uiManager.HideControlls();
        harry.SetActive(true);
    }
    public void DisableHarry()
    {
        uiManager.ShowControlls();
        harry.SetActive(false);
        carAnim.SetTrigger("HarryOut");
    }

    public void FireBack()
    {
        fireAnim.SetTrigger("FireBack");
        fire.FireBags();
    }

    public void FireFront()
    {
        fireAnim.SetTrigger("FireSpell");
    }

    public void FireRepair()
    {
        fireAnim.SetTrigger("AbreCapo");
        fire.FireRepairTrain();
    }

    public void FirePhilosofalStone()
    {
        fireAnim.SetTrigger("AbreCapo");
        // With no stones left the horn plays instead, though the hood animation still fires.
        if (fire.GetPhilosofalStone > 0)
        {
            fire.FirePhilosofalStone();
        }
        else
        {
            AudioBuzina();
        }
         
    }

    /// <summary>
    /// Unlike the spell, bag and stone methods, this method and MoreAmmo do not check the game
    /// state.
    /// </summary>
    public void AddRepairWagon(int quant)
    {
        //Adiciona vagões de reparo
        fire.AddFireRepair(quant);
    }

    public void AddSpell(int quantity)
    {
        if (GM.gameState != GameState.PLAYING)
        {
            return;
        }
        //Adiciona a quantidade de magias
        fire.AddSpell(quantity);
    }

    public void AddBag(int quant)
    {
        if (GM.gameState != GameState.PLAYING)
        {
            return;
        }
        //Adiciona a quantidade de bags de terra
        fire.AddBag(quant);
    }

    public void AddPhilosofalStone(int quant)
    {
        if (GM.gameState != GameState.PLAYING)
        {
            return;
        }
        fire.AddPhilosofalStone(quant);
    }

    public void MoreAmmo(int num)
    {
        fire.MoreNumOfAmmo(num);
    }

    /// <summary>
    /// Ends the game without the car's death animation; the owl calls it.
    /// </summary>
    public void DieSimple(string motivo)
    {
        //Seta a Ação que o GameManager criou 
        GameManager.instance.GameOver(motivo);
        DisableComponentsAtDeath();
    }

    /// <summary>
    /// Dementor and boss-fire collisions call it.
    /// </summary>
    public void DieAnimated(string motivo)
    {
        //Como este Die é chamado apenas 1 vez não tem necessidade de checar
        //quando for outros Dies é importante testar se o player esta morto ou não,
        //pois cada Dementor por exemplo chama um Die, se não verificar o player morre varias vezes
        carAnim.SetBool("GameOver", true);       
        //Seta a Ação que o GameManager criou 
        GameManager.instance.GameOver(motivo);
        DisableComponentsAtDeath();


    }

    private void DisableComponentsAtDeath()
    {
        StartCoroutine("FadeOutSound");
        uiManager.HideControlls();
        // With the collider disabled, later triggers no longer reach the player.
        GetComponent<PolygonCollider2D>().enabled = false;
    }

    public void PitchAudioEngine(bool isIncrease)
    {
        if (isIncrease)
        {
            GetComponent<AudioSource>().pitch += 0.1f;
        }
        else
        {
            GetComponent<AudioSource>().pitch -= 0.1f;
        }
    }

    IEnumerator FadeOutSound()
    {       
        // Volume falls by a quarter per second, so from a volume of 1 it nears zero in about four
        // seconds; then the source is disabled.
        while (audioEngine.volume > 0.001f)
        {
            audioEngine.volume -= Time.deltaTime / 4;
            yield return null;
        }
        audioEngine.enabled = false;
    }

    void AudioBuzina()
    {
        audioBuzina.Play();
    }
}
