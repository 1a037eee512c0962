using UnityEngine;
using UnityEngine.UI;

public class HealthBoss : MonoBehaviour {

    public GameObject sliderPrefab;
    Slider healthSlider;
    GameManager GM;
    GameObject GC;
    public int Boss01Value = 500;
    /// <summary>
    /// Starting health; Start also uses it as the slider's maximum.
    /// </summary>
    float health = 5.0f;

    //Propriedade para pegar e setar a vida do boss
    public float Health
    {
        get { return health; }
        set { health = value; }
    }

    //Pega a referencia da classe do Gamemanager e do GameControll
    private void Awake()
    {
        GC = GameObject.FindGameObjectWithTag("GC");
        GM = GameManager.instance;
    }
   
    void Start ()
    {
        SetaParametrosSlider();
    }


    void SetaParametrosSlider()
    {
        //Pega a referencia da Tag Slider e armazena no GameObject SliderBoss, a partir deste
        //objeto seta seus valores
        GameObject sliderObj = GameObject.FindGameObjectWithTag("SliderBoss");
        healthSlider = sliderObj.GetComponentInChildren<Slider>();
        healthSlider.minValue = 0;
        // Read when Start runs, so a Health set earlier changes the bar's scale.
        healthSlider.maxValue = health;
        healthSlider.value = health;
    }
    //Diminiu a vida cada vez que uma magia bate no Boss e 
    //envia a referencia do UIManager que contem as funções para
    //diminuir o valor do Slider de vida do boss
    public void DecreaseHealth()
    {
        // Each hit removes 1 from both health and the slider; starting from 5, the fifth hit
        // triggers the block below.
        float quant = 1f;
        health -= quant;
        UIManager UI = GC.GetComponent<UIManager>();
        UI.SetSliderBoss(quant);
        //Verifica se chegou a 0 envia no pontuação e chama o Disable 
        //deixando um tempo no efeito de explosão
        if (health == 0)
        {
            GM.SetScore(Boss01Value, transform);
            // The 0.4 s delay leaves time for the explosion effect; Invoke finds Disable by its
            // name.
            Invoke("Disable", 0.4f);
        }
    }

    void Disable()
    {
        BossController BC = GC.GetComponent<BossController>();
        // The BossController is told before this object is destroyed.
        BC.DisableBoss();
        Destroy(this.gameObject);
    }
   
}
