using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class DiabreteObj : MonoBehaviour {

    public float speed = 0.1f, spreedRotate;
    Values values;
    /// <summary>
    /// True while the object flies left; false after a Spell or Bag hit, until TimeToDisable puts
    /// it back.
    /// </summary>
    bool isTranslate = true;
    Vector3 startPosition;
    Quaternion startRotation;
    public ParticleSystem particleShock;
    int scoreValue = 70;

    private void Awake()
    {
        GameObject GC = GameObject.FindGameObjectWithTag("GC");
        values = GC.GetComponent<Values>();
    }

    void Start()
    {
        //Pega os valores iniciais de rotação e posição para caso ele fique invisivel a varivel startPosition
        //seta o valor exato de quando ele iniciou
        startPosition = transform.position;
        startRotation = transform.rotation;

    }

    private void OnEnable()
    {
        // Reset on every activation: deactivating stops TimeToDisable, which would otherwise leave
        // it stuck spinning.
        isTranslate = true;
        GetComponent<Animator>().Play("DiabreteAnim");
    }

    void FixedUpdate()
    {
        if (isTranslate)
        {
            // Global speed plus this object's own speed, along the camera's axes; e.g.
            // SpeedObjects 2 and speed 0.1 move it 2.1 units per second.
            transform.Translate(-Vector3.right * Time.deltaTime * (values.SpeedObjects+speed), Camera.main.transform);
        }
        else
        {
            Rotate();
        }
    }

    void Rotate()
    {
        //Coloca na variavel q a rotação espeficica no eixo de 
        //Z o objeto que instanciou este script
        Quaternion target = transform.rotation;
        //Pega na variavel da cima esta rotação e pega os graus de inclinação no eixo Z
        float newZRotation = target.eulerAngles.z;
        //Despois é passado para a variavel rotação em Z os graus de rotação
        //vezes a variavel speedRotate, sendo que é definida no inspector do objeto e identifica a velocidade da rotação, 
        //vezes o tempo da maquina. Percorrendo os frames.
        newZRotation += spreedRotate * Time.deltaTime;
        //Passa o calculo para a variavel target, usando o Quaternion que passa como parametros 
        //os eixos de rotação X (0 pq sendo 2D não e usado), Y(0 pq sendo 2D não e usado), Z(atraves da variavel criada para este calculo)
        target = Quaternion.Euler(0, 0, newZRotation);
        // Only Z changes; e.g. spreedRotate 90 at a 0.02 s step adds 1.8 degrees.
        transform.rotation = target;
    }

    private void OnTriggerEnter2D(Collider2D coll)
    {
        //Pega as referencias das colisões 
        if (isTranslate)
        {
            if (coll.CompareTag("Left"))
            {
                Disable();
            }
            else if (coll.CompareTag("Player"))
            {
                particleShock.Play();
                coll.GetComponent<PlayerControll>().HarryOutCar();
                GetComponent<AudioSource>().Play();
            }
            //Pega a referencia dos tiros aplicados no objeto para que seja anulado o efeito de 
            //movimento de translação e rotação com as forças fisicas
            if (coll.CompareTag("Spell") || coll.CompareTag("Bag"))
            {
                isTranslate = false;
                //Para a animação
                GetComponent<Animator>().Stop();
                //Gera um força aleatoria
                float force = Random.Range(-100, 100);
                //Adiciona ao RigidBody o valor das forçase direcções em eixo X e Y da variavel force 
                GetComponent<Rigidbody2D>().AddForce(new Vector2(force, force));
                GameManager.instance.SetScore(scoreValue,transform);
                //Coloca Uma corotina para que os movimentos continuem rolando antes de voltar a matriz de sprites
                StartCoroutine(TimeToDisable());
            }


        }

    }

    //Ao ser desativada esta corotina elimina os efeitos de posição e força e retorna a posição inical
    IEnumerator TimeToDisable()
    {
        // Lets the pushed, spinning object stay visible for a moment before it is reset.
        yield return new WaitForSeconds(1.5F);
        transform.position = startPosition;
        transform.rotation = startRotation;
        // Clears the push so the next activation does not start with leftover velocity.
        GetComponent<Rigidbody2D>().velocity = Vector2.zero;
        isTranslate = true;
        Disable();
    }

    //Desativa o Objeto
    void Disable()
    {
        gameObject.SetActive(false);
    }


}
