/*
 * Changes the alpha of this object's Image or Text each frame by intensidadeFade per second; a
 * negative rate fades the object out and a positive one fades it in.
 */
using UnityEngine;
using UnityEngine.UI;

public class FadeOutObject : MonoBehaviour {

    public float intensidadeFade;
    public bool objetoImagem;

    Image imagem;
    Text texto;
    Color cor;


	// Use this for initialization
	void Start () {
        if (objetoImagem)
        {
            imagem = this.gameObject.GetComponent<Image>();
        }
        else
        {
            texto = this.gameObject.GetComponent<Text>();
        }


    }
	
	// Update is called once per frame
	void Update () {

        if (objetoImagem)
        {
            cor = imagem.color;
            // Scaled by frame time, so a rate of -0.5 takes a fully opaque object to clear in 2
            // seconds.
            cor.a += intensidadeFade * Time.deltaTime;
            imagem.color = cor;
        }
        else
        {
            cor = texto.color;
            cor.a += intensidadeFade * Time.deltaTime;
            texto.color = cor;
        }

    }


}
