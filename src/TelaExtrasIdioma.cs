/*
 * Switches the extras screen's button sprites, logo and back label between Portuguese and English
 * each time the object is enabled, based on the saved idioma preference.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class TelaExtrasIdioma : MonoBehaviour
{
    private Image extraLogo, pularHistoria, creditos;
    private Text botaoVoltar; 

	// Use this for initialization
	void Start ()
    {
        pularHistoria = GameObject.Find("btnPularHistoria").GetComponent<Image>();
        creditos = GameObject.Find("btnCreditos").GetComponent<Image>();
        extraLogo = GameObject.Find("Fundo").GetComponent<Image>();
        botaoVoltar = GameObject.Find("btnVoltar").GetComponent<Text>(); 
    }

    void OnEnable()
    {
        // Unity calls OnEnable before Start on the first activation, so the fields are still null
        // then, and nothing changes until the next enable.
        if (pularHistoria == null) return;

        // A value of 1 means Portuguese. Any other value, including 0 when the key was never
        // saved, picks English.
        if (PlayerPrefs.GetInt("idioma") == 1)
        {
            //POR
            pularHistoria.sprite = Resources.Load<Sprite>("pular");
            creditos.sprite = Resources.Load<Sprite>("creditos");
            extraLogo.sprite = Resources.Load<Sprite>("extra");
            botaoVoltar.text = "Voltar";
        }
        else
        {
            //ENG
            pularHistoria.sprite = Resources.Load<Sprite>("pular_eng");
            creditos.sprite = Resources.Load<Sprite>("creditos_eng");
            extraLogo.sprite = Resources.Load<Sprite>("extra_eng");
            botaoVoltar.text = "Back";
        }
    }

    // Update is called once per frame
    void Update () {
	
	}
}
