using UnityEngine;

public class FireArTerra : MonoBehaviour {

    public GameObject xplode;
    public GameObject bagMesh;
    private float timeToDisable = 1.2f;
    private bool isRotate = true;

    private void Awake()
    {
        xplode.SetActive(false);
    }

    private void FixedUpdate()
    {
        if (isRotate)
        {
            Rotate();
        } 
    }

    private void OnEnable()
    { 
        isRotate = true;
        bagMesh.SetActive(true);
        xplode.SetActive(false);
    }

    private void Rotate()
    {
        //Coloca na variavel q a rotação espeficica no eixo de 
        //Z o objeto que instanciou este script
        Quaternion target = transform.rotation;
        //Pega na variavel da cima esta rotação e pega os graus de inclinação no eixo Z
        float newZRotation = target.eulerAngles.z;
        //Despois é passado para a variavel rotação em Z os graus de rotação
        //vezes 500, sendo que 500 identifica a velocidade da rotação, vezes o tempo da maquina
        //Percorrendo os frames.
        newZRotation += 500 * Time.deltaTime;
        //Passa o calculo para a variavel target, usando o Quaternion que passa como parametros 
        //os eixos de rotação X (0 pq sendo 2D não e usado), Y(0 pq sendo 2D não e usado), Z(atraves da variavel criada para este calculo)
        target = Quaternion.Euler(0, 0, newZRotation);
        transform.rotation = target;
    }

    private void OnTriggerEnter2D(Collider2D other)
    {
        //Desativa o Objeto
        if (other.CompareTag("Bottom"))
        {
            Disable();
        }
    }

    private void OnCollisionEnter2D(Collision2D coll)
    {
        if (coll.gameObject.CompareTag("Locomotive") || coll.gameObject.CompareTag("Wagon") || coll.gameObject.CompareTag("Ground") )
        {
            isRotate = false;
            Xplode();
        }
    }

    private void Disable()
    {
        xplode.SetActive(false);
        isRotate = false;
        gameObject.SetActive(false);
    }
    private void Xplode()
    {
        xplode.SetActive(true);
        bagMesh.SetActive(false);
        Invoke("Disable", timeToDisable);
    }

    }
