using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

public class TrocaFrases : MonoBehaviour {

    // ver a legenda (texto) da tela atual
    [HideInInspector]
    public int telaAtual;
    public string textoTela;

    // tempo que vai apresentar cada bloco do texto
    public float tempoLegenda;

    // para controlar o tempo com o timer interno
    private float tempoCorrente = 0;
    private Color alfa;
    private AudioController audioController;
    private AudioSource narracaoAudioSource;
    // controlar as frases
    private int contador;
    private List<string> textos = new List<string>();
    private Text txtLegenda;

    // Use this for initialization
    void Start () {

        txtLegenda = gameObject.GetComponent<Text>();
        audioController = GameObject.Find("AudioController").GetComponent<AudioController>();
        narracaoAudioSource = audioController.narrationSource;
        // Alpha 0 copy of the caption colour, so each new chunk is set fully transparent.
        alfa = txtLegenda.color;
        alfa.a = 0;
        FormataTexto();
    }
	
	// Update is called once per frame
	void Update () {
        // Assigning textoTela starts a new caption: narration stops and the text is re-split. The
        // field is then cleared, so this runs once per assignment.
        if (textoTela != string.Empty)
        {
            narracaoAudioSource.Stop();
            FormataTexto();
        }
        else if (textos.Count > 0)
        {
            // A contador of -1 means no chunk is shown yet; the first appears at once and the
            // timer resets. Each later chunk waits for tempoLegenda seconds after the one before
            // and for narration to be silent, and resets the timer too.
            if (contador == -1)
            {
                ColocaNaTela(contador);
                tempoCorrente = 0;
            }
            else if (tempoCorrente >= tempoLegenda && !narracaoAudioSource.isPlaying)
            {
                ColocaNaTela(contador);
                tempoCorrente = 0;
            }

            tempoCorrente += Time.deltaTime;
        }
    }

    private void ColocaNaTela(int cont)
    {
        // contador moves to the index being shown, and narration receives that same chunk index.
        contador = cont + 1;
        txtLegenda.text = textos[contador];
        txtLegenda.color = alfa;

        //AQUI SETO A NARRACAO PARA TOCAR
        if (audioController.leiaParaMim)
        {
            audioController.TocarNarracao(telaAtual, contador, -1);
        }

        // musica de fundo
        audioController.TocarMusica(telaAtual);

        // se for o ultimo da lista, zera a lista para que o proximo textbox possa ser colocado
        UltimoDaLista(contador + 1);
    }

    /// <summary>
    /// Clearing after the last chunk stops Update from stepping past the end of the list.
    /// </summary>
    private void UltimoDaLista(int cont)
    {
        if (textos.Count == cont)
        {
            textos.Clear();
        }
    }

    private void FormataTexto()
    {
        textos.Clear();//volta para o inicio
        contador = -1;//para mostrar a primeira linha, que eh igual a zero

        string temp = textoTela;
        textoTela = string.Empty;

        InsereTextoNaLista(temp);
    }

    //metodo responsavel por colocar o texto na lista
    private void InsereTextoNaLista(string textoRef)
    {
        int delimitador;
        int tamanhoTotal = textoRef.Length;
        delimitador = textoRef.IndexOf('#');

        //se tiver # no texto, pega o que esta antes do #, como uma string
        if (delimitador > -1)
        {
            textos.Add(textoRef.Substring(0, delimitador));
            delimitador++;//pra pular o #
            textoRef = textoRef.Substring(delimitador, tamanhoTotal - delimitador);
            InsereTextoNaLista(textoRef);
        }
        else
        {
            textos.Add(textoRef);//insiro a ultima parte do texto
        }
    }
}
