using UnityEngine;
using UnityEngine.UI;

public class Translate : MonoBehaviour {

	// Use this for initialization
	void Start () {
        Refresh();
	}

    // Update is called once per frame
    void Update () {
	
	}

    /// <summary>
    /// The text is read from the Text component on every call.
    /// </summary>
    public void Refresh()
    {
        texto = gameObject.GetComponent<Text>();
        TranslateText(texto);
    }

    // TEXTO DO GAMEOBJECT 
    private Text texto;

    // VERIFICA O IDIOMA DO DEVICE AO INICIAR O APP
    private int PegarIdiomaPadrao()
    {
        // POR
        if (Application.systemLanguage == SystemLanguage.Portuguese)
        {
            return 1;
        }
        // CHI
        else if (Application.systemLanguage == SystemLanguage.Chinese)
        {
            return 2;
        }
        // ENG
        else
        {
            return 0;
        }
    }

    // VERIFICA QUAL O IDIOMA ESCOLHIDO AO REFRESH()
    private void TranslateText(Text textRef)
    {
        int delimitador, length;
        string texto;

        texto = textRef.text;
        length = texto.Length;
        delimitador = texto.IndexOf('|');

        // The device language only serves as the default; a saved idioma value wins.
        int langatual = PegarIdiomaPadrao();
        langatual = PlayerPrefs.GetInt("idioma", langatual);
        
        // The text holds "English|Portuguese". With idioma 1, "Back|Voltar" becomes "Voltar"; with
        // 0 or 2 it becomes "Back". Text without '|' is left as is.
        if (delimitador > -1)
        {
            if (langatual == 1)
            {
                textRef.text = texto.Substring(delimitador + 1, length - (delimitador + 1));
            }
            else
            {
                textRef.text = texto.Substring(0, delimitador);
            }
        }
    }
}
