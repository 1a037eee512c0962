using UnityEngine;

public class MoveObjs : MonoBehaviour {

    public float speed = 0;
    Values values;
	
    //Pega a referencia da Classe Values que está no GameControll
    void Awake()
    {
        GameObject gameControll = GameObject.FindGameObjectWithTag("GC");
        values = gameControll.GetComponent<Values>();
    }
	
	//Todo FixedUpdate seta a posição atual do elemento, multiplicando pela velocidade vezes o deltatime.
	//O DeltaTime é o tempo que a máquina leva para encontrar frames em segundo, 
    //essa váriavel serve para que o jogo esteja constante em qualquer plataforma, ou seja, 
    //o jogo rodara na mesma velocidade independente da velocidade da máquina.
    //É utilizada muito para fazer movimentos e animações durante o loop do jogo

    void FixedUpdate ()
    {
        transform.Translate(-Vector3.right * Time.deltaTime * (values.SpeedObjects + speed), Camera.main.transform);
    }

}
