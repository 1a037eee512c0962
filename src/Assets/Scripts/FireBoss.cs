using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class FireBoss : MonoBehaviour {

    public GameObject explode;
    // Use this for initialization
    void Start ()
    {
        explode.SetActive(false);
	}

    //Cria um ponto que ve a onde o objeto que atira colidiu e com o ele estando invisivel não atrapalha a visualização
    //do player, ele aciona o efeito de explosão
    private void OnTriggerEnter2D(Collider2D other)
    {
        if (other.gameObject.CompareTag("Player"))
        {
            Vector3 pos = new Vector3(other.transform.position.x, other.transform.position.y, transform.position.z);
            explode.transform.position = pos;
            explode.SetActive(true);
            other.GetComponent<PlayerControll>().DieAnimated("Deathly Eater killed you");
            StartCoroutine(DisableAfter());
        }

        if (other.gameObject.CompareTag("Left") || other.gameObject.CompareTag("Bottom")
            || other.gameObject.CompareTag("Top") || other.gameObject.CompareTag("Right"))
        {
            Disable();
        }
    }

    void Disable()
    {
        gameObject.SetActive(false);
    }

    IEnumerator DisableAfter()
    {
        yield return new WaitForSeconds(4);
        this.gameObject.SetActive(false);
    }

    void OnBecameInvisible()
    {
        Disable();
    }
}
