using UnityEngine;

public class DementadorObject : MonoBehaviour {

    public GameObject explode;
    PlayerControll playerControll;
    GameManager GM;
    public int dementorValue = 100;

    //Pega a referencia do Script com os efeitos, desativa o efeito de explosão, e pega 
    //a referencia do Player
	void Start () {
        explode.SetActive(false);
        GM = GameManager.instance;
        playerControll = GameObject.FindGameObjectWithTag("Player").GetComponent<PlayerControll>();
    }

    void Disable()
    {
        gameObject.SetActive(false);
    }

    private void OnTriggerEnter2D(Collider2D other)
    {
        //Ativa os efeitos 
        if (other.CompareTag("Player"))
        {
            explode.SetActive(true);
            playerControll.DieAnimated("Dementor killed you");
            GetComponentInChildren<SpriteRenderer>().enabled = false;
            GetComponent<MoveObjs>().enabled = false;
            Invoke("Disable", 15f);
        }
        //Desativa o Objeto
        else if(other.CompareTag("Left"))
        {
            Disable();              
        }
        //Verifica se foi atingido pra dar os pontos e desativar o objeto
        else if (other.CompareTag("Spell") || other.CompareTag("Bag"))
        {
            GM.SetScore(dementorValue, transform);
            GM.SetDeadDementors();
            Disable();
        }
    }

}
