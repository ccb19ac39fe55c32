/*
 * Shows a picture book one page at a time, starting from the page number stored in
 * GameController.telaId. Each page swaps in a background sprite, caption text handed to
 * TrocaFrases, and one matching animation object. The next and previous buttons change the page
 * and write it back to GameController. Leaving the book passes code 0 or 2 to
 * GameController.onLivroClick. The animation array has to be gathered before the first page loads,
 * because page loading searches only that array.
 */
using Assets.Scripts;
using UnityEngine;
using UnityEngine.UI;

public class Livro : MonoBehaviour {

    //id da tela inicial 
    private int telaId;
    //imagem de fundo do livro
    private Image telaFundo;
    //botão de ir para a tela anterior
    private GameObject botaoTelaAnterior;
    private GameObject txtLegenda;
    //texto do slide
    private Text txtLegendaText;
    private TrocaFrases trocaFrases;
    //Botões que habilitam/desabilitam com base na tela inicial
    public GameObject[] buttons;
    private Image botaoAvancar;
    // gameController atual
    private GameController gameController;
    //objetos das animações dentro do livro
    private GameObject[] animacoesTelas;
    // A animação que está sendo mostrada no momento
    private GameObject animacaoAtual;
	// Use this for initialization
	private void Start () {        
        // Counts required scene objects that were not found. The first page loads only if this
        // stays zero; otherwise the count is just logged.
        int errorCount = 0;

        gameController = GameObject.Find("GameController").GetComponent<GameController>();
        telaId = gameController.telaId;

        // Pegue todos os objetos que compoem o livro        
        telaFundo = GameObject.Find("ImgTela").GetComponent<Image>();
        botaoAvancar = GameObject.Find("btnProxima").GetComponent<Image>();

        // inicializa as animacoes e esconde todas
        InicializaAnimacoes();

        if (telaFundo == null)
            errorCount++;



        botaoTelaAnterior = GameObject.Find("btnAnterior");

        if (botaoTelaAnterior == null)
            errorCount++;

        

        txtLegenda = GameObject.Find("TxtLegenda");
        txtLegendaText = txtLegenda.GetComponent<Text>();        
        trocaFrases = txtLegenda.GetComponent<TrocaFrases>();

        if (txtLegenda == null)
            errorCount++;
        
        if (errorCount == 0)
        {
            // inicializa a tela atual
            animacaoAtual = null;            
            CarregaTela(telaId);
            IniciaTela(telaId);
        }
        else
        {
            Debug.Log("Falha ao carregar " + errorCount + " elemento(s).");
        }
	}

    private void InicializaAnimacoes()
    {
        animacoesTelas = GameObject.FindGameObjectsWithTag("animacoes");
        foreach(GameObject animacao in animacoesTelas)
        {
            animacao.SetActive(false);
        }
    }

    private void DisableButtons()
    {
        foreach (GameObject button in buttons)
        {
            button.SetActive(false);
        }
    }

    /// <summary>
    /// Loads the caption, then the Resources sprite named "tela" plus the number (page 3 gives
    /// "tela3"). The advance button's sprite changes only on pages 6 and 8, and other pages keep
    /// the last one set. The animation is loaded last.
    /// </summary>
    private void CarregaTela(int tela)
    {        
        string telaStr = "tela" + tela;

        AtualizaTextoTela(tela);

        telaFundo.sprite = Resources.Load<Sprite>(telaStr);
        // troca a imagem do botao avançar
        if (tela == 6)
            botaoAvancar.sprite = Resources.Load<Sprite>("seta_avancar");
        else if (tela == 8)
            botaoAvancar.sprite = Resources.Load<Sprite>("fim");

        LigaDesligaAnimacoes(tela);
    }

    /// <summary>
    /// Hides the previous page's animation, then scans the array for an object named "Tela" with a
    /// capital T plus the number. If nothing matches, the loop stops at the array end and no
    /// animation is shown.
    /// </summary>
    private void LigaDesligaAnimacoes(int qualTela)
    {
        int index;
        string qualAnimacao = "Tela" + qualTela;

        if (animacaoAtual != null)
        {
            animacaoAtual.SetActive(false);
            animacaoAtual = null;
        }

        index = 0;
        while(animacaoAtual == null)
        {
            if (index > animacoesTelas.Length - 1)
                break;

            string objAnimacao = animacoesTelas[index].name;

            if (qualAnimacao == objAnimacao)
            {
                animacaoAtual = animacoesTelas[index];
            }
            else
            {
                index++;
            }
        }        

        if (animacaoAtual != null)
            animacaoAtual.SetActive(true);

    }

    /// <summary>
    /// telaAtual is set for every page, but only pages 1 to 6 and 8 have a caption. Page 7 keeps
    /// the previous textoTela.
    /// </summary>
    private void AtualizaTextoTela(int tela)
    {
        // atualiza tela atual do troca frases
        trocaFrases.telaAtual = tela;

        switch (tela)
        {
            case 1:
                trocaFrases.textoTela = TextoLivro.TELA1;
                break;
            case 2:
                trocaFrases.textoTela = TextoLivro.TELA2;
                break;
            case 3:
                trocaFrases.textoTela = TextoLivro.TELA3;
                break;
            case 4:
                trocaFrases.textoTela = TextoLivro.TELA4;
                break;
            case 5:
                trocaFrases.textoTela = TextoLivro.TELA5;
                break;
            case 6:
                trocaFrases.textoTela = TextoLivro.TELA6;
                break;
            case 8:
                trocaFrases.textoTela = TextoLivro.TELA8;
                break;
            default:
                break;
        }
    }

    private void IniciaTela(int idTela)
    {
    }

    /// <summary>
    /// Pages up to 5 advance by one, so this path never goes past 6. On page 6 the buttons are
    /// hidden and code 2 is sent; on any higher page, code 0 is sent.
    /// </summary>
    public void onProximoClick()
    {
        if (telaId <= 5)
        {
            telaId++;
            gameController.telaId = telaId;
            CarregaTela(telaId);
            IniciaTela(telaId);

        }
        else if (telaId == 6)
        {
            DisableButtons();
            gameController.onLivroClick(2);
        }
        else
        {
            DisableButtons();
            gameController.onLivroClick(0);
        }
    }

    /// <summary>
    /// Page 8 goes back with code 2, pages above 1 step back and resync GameController, and page 1
    /// leaves with code 0.
    /// </summary>
    public void onAnteriorClick()
    {
        if (telaId == 8)
        {
            DisableButtons();
            gameController.onLivroClick(2);
        }
        else if (telaId > 1)
        {
            telaId--;
            gameController.telaId = telaId;
            CarregaTela(telaId);
            IniciaTela(telaId);
        }
        else
        {
            DisableButtons();            
            gameController.onLivroClick(0);
        }
    }

    public void onRepetirClick()
    {
        // Reassigns only the caption; the sprite and the animation are not reloaded.
        AtualizaTextoTela(telaId);
        IniciaTela(telaId);
    }

}
