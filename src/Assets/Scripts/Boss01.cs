using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using static GameManager;

public class Boss01 : MonoBehaviour
{
    GameManager GM;
    Values values;
    public GameObject firePrefab;
    GameObject[] fires = new GameObject[3];
    bool isFire;
    bool isLerp;
    GameObject playerPos;
    Vector3 nextPosY;
    public GameObject dementorAncor;
    float vel = 20;
    public Transform barrelFire;
    List<GameObject> positionsY;

    //Pega a referencia da Classe Values que está no GameControll
    void Awake()
    {
        GM = GameManager.instance;
        GameObject gameControll = GameObject.FindGameObjectWithTag("GC");
        values = gameControll.GetComponent<Values>();
        //Seta a vida do Boss atraves da varivael da Classe Values
        GetComponentInParent<HealthBoss>().Health = values.BossHeatlth;
        //Pega a referencia das tags Position que estão no level
        positionsY = new List<GameObject>(GameObject.FindGameObjectsWithTag("position"));
    }

    //Inicia o valor inical da variavel playerPos que retorna o valor passado para ela
    //nos parametros, na variavel NextPosY adiciona a ela o valor que esta setado no dementadorAnchor
    void Start ()
    {
        playerPos = GameObject.FindGameObjectWithTag("Player");
        nextPosY = new Vector3(dementorAncor.transform.position.x,playerPos.transform.position.y,dementorAncor.transform.position.z);
        StartCoroutine("ChangePositionY");
        InitiateFires();
	}
  
    void InitiateFires()
    {
        for (int i = 0; i < fires.Length; i++)
        {
            GameObject fire = Instantiate(firePrefab);
            fires[i] = fire;
            fires[i].SetActive(false);
            fires[i].transform.position = transform.position;
        }
    }

    void Disable()
    {
        this.gameObject.SetActive(false);
    }

    //Inicia tirar vida do boss
    private void OnTriggerEnter2D(Collider2D other)
    {
        if (other.CompareTag("Spell") || other.CompareTag("Bag"))
        {
            HealthBoss Hb = GetComponentInParent<HealthBoss>();
            Hb.DecreaseHealth();
        }
    }

    public void DestroyFires()
    {
        for (int i = 0; i < fires.Length; i++)
        {
            Destroy(fires[i].gameObject);
        }
    }

    void OnDisable()
    {
        if (this.gameObject.activeInHierarchy)
        {
            DestroyFires();
        }
       
    }

    //Movimenta os tiros atraves de vetores multiplicados pela velocidade vezes o tempo em segundos
    //e move a ancora do boss ate a proxima posição no eixo Y
    private void FixedUpdate()
    {
        if (isFire)
        {
            fires[0].transform.Translate(new Vector3(-0.15f,0.047f,0) * Time.deltaTime * vel, Camera.main.transform);
            fires[1].transform.Translate(new Vector3(-0.25f,0, 0) * Time.deltaTime * vel, Camera.main.transform);
            fires[2].transform.Translate(new Vector3(-0.15f,-0.047f,0) * Time.deltaTime * vel, Camera.main.transform);
        }

        if (isLerp)
        {          
             dementorAncor.transform.position = Vector3.Lerp(dementorAncor.transform.position, nextPosY, Time.deltaTime * values.BosslerpSpeedY);
            if (Vector3.Distance(dementorAncor.transform.position, nextPosY) < 0.15f)
            {
                isLerp = false;
            }
        }
    }
    
    void Fire()
    {
        if(!fires[0].activeSelf && !fires[1].activeSelf && !fires[2].activeSelf)
        {
            for (int i = 0; i < fires.Length; i++)
            {
                fires[i].transform.position = barrelFire.position;
                fires[i].SetActive(true);               
            }
            isFire = true;
        }
    }

    IEnumerator ChangePositionY()
    {
        //Tempo para começar a seguir o Y do player
        yield return new WaitForSeconds(values.BossTimeToStartFollowY);
        //Enquanto o jogo estiver rodando ele segue eixo Y pelo tempo do BossTimeToNewFollowY
        while (GM.gameState == GameState.PLAYING)
        {
            yield return new WaitForSeconds(values.BossTimeToNewFollowY);
            int randY = Random.Range(0, positionsY.Count);
            nextPosY = new Vector3(dementorAncor.transform.position.x, positionsY[randY].transform.position.y, dementorAncor.transform.position.z);
            isLerp = true;
            Fire();
        }
    }
}
