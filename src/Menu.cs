/*
 * Builds the start menu. It finds the panels while they are still active, hides them, and applies
 * the saved or system language. If GameController.splashScreen is false, it sets the flag and
 * shows the splash; otherwise it shows the menu with music. The buttons send the reading mode,
 * story skip or language to GameController, or load scene 3 or 4.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class Menu : MonoBehaviour {

	private GameController gameController;
	private AudioController audioController;
	private GameObject cucaSplash;
	private GameObject menuInicial;
	private GameObject extras;
	private GameObject loading;
	private Image somBichosLogo;
	private Image leiaParaMim;
	private Image leioSozinho;
	private Button botaoEUA;
	private Button botaoBRASIL;
	private Button botaoCHINA;

    public GameObject btnJogar;
    public GameObject btnPularHistoria;
    public GameObject btnMaisAnimais;


	// Use this for initialization
	private void Start () {
		//quando inicia o aplicativo e só então o Menu para mostrar a splash Screen da cuca
		gameController = GameObject.Find("GameController").GetComponent<GameController>();
		audioController = GameObject.Find("AudioController").GetComponent<AudioController>();
		cucaSplash = GameObject.Find("CucaSplash");
		menuInicial = GameObject.Find("MenuInicial");
		extras = GameObject.Find("Extras");
		loading = GameObject.Find("Loading");
		botaoEUA = GameObject.Find("btnIngles").GetComponent<Button>();
		botaoBRASIL = GameObject.Find("btnPortugues").GetComponent<Button>();
		somBichosLogo = GameObject.Find("SomBichosLogo").GetComponent<Image>();
        // 15 means all four animal bits are set. The button is looked up here while it is still
        // active, then hidden.
        if (PlayerPrefs.GetInt("animals", 0) == 15)
        {
            GameObject moreAnimals = GameObject.Find("btnMaisAnimais");
            moreAnimals.SetActive(false);
        }

		cucaSplash.SetActive(false);
		menuInicial.SetActive(false);
		extras.SetActive(false);
		loading.SetActive(false);
		audioController.Silencio(-1);
		Idioma(PlayerPrefs.GetInt("idioma", -1));
		
		if (!gameController.splashScreen){
			gameController.splashScreen = true;
			cucaSplash.SetActive(true);
		}else{
			MostraMenu();
		}
	}

	public void MostraMenu(){
		audioController.TocarMusica(0);
		menuInicial.SetActive(true);
	}

	// Update is called once per frame
	private void Update () {

	}

	private int PegarIdiomaPadrao(){
		if(Application.systemLanguage == SystemLanguage.Portuguese){
			return 1;
		}else if(Application.systemLanguage == SystemLanguage.Chinese){
			return 2;
		}else{
			return 0;
		}
	}

	/// <summary>
	/// -1 means no choice yet. The system language then gives 1 for Portuguese, 2 for Chinese and 0
	/// for anything else. The result is saved, and the button for the current language is disabled.
	/// </summary>
	public void Idioma(int qualIdioma = -1){
		if(qualIdioma == -1){
			qualIdioma = PegarIdiomaPadrao();
		}
		PlayerPrefs.SetInt("idioma", qualIdioma);
        
		if(qualIdioma == 2){
			gameController.onChina();
		}else if(qualIdioma == 1){
			gameController.onBrasil();
		}else{
			gameController.onUSA();
		}

		TrocaIdiomaHud(qualIdioma);
		botaoEUA.interactable = (qualIdioma != 0);
		botaoBRASIL.interactable = (qualIdioma != 1);
	}

	public void Narracao(bool narrado){
		loading.SetActive(true);
		if(narrado){
			gameController.LeiaParaMim(1);
		}else{
			gameController.EuLeioSozinho(1);
		}
	}

	public void TelaExtras(bool voltar = false){
		extras.SetActive(!voltar);
	}

	/// <summary>
	/// Only Portuguese (1) gets Portuguese labels and the "logo" sprite; English and Chinese both
	/// get English labels and "logo_eng".
	/// </summary>
	private void TrocaIdiomaHud(int qualIdioma){
		string sufixoIdioma = "";
		Text textoJogar = btnJogar.GetComponent<Text>();
        Text textoPularHistoria = btnPularHistoria.GetComponent<Text>();
        Text textoMaisAnimais = btnMaisAnimais.GetComponent<Text>();

        if (qualIdioma == 1)
        {
            sufixoIdioma = "";
            textoJogar.text = "Jogar!";
            textoPularHistoria.text = "Pular história!";
            textoMaisAnimais.text = "Quero mais animais!";            
        }
        else
        {
            sufixoIdioma = "_eng";
            textoJogar.text = "Play!";
            textoPularHistoria.text = "Skip Story!";
            textoMaisAnimais.text = "More animals!";
        }	
		somBichosLogo.sprite = Resources.Load<Sprite>("logo" + sufixoIdioma);
	}

	/// <summary>
	/// Skipping the story jumps to page 7 with narration on and sends the same code 2 used when the
	/// book is left from page 6.
	/// </summary>
	public void PularHistoria(){
		loading.SetActive(true);
		gameController.telaId = 7;
		audioController.leiaParaMim = true;
		gameController.onLivroClick(2);
	}

    public void Creditos()
    {
        audioController.Silencio(-1);
        SceneManager.LoadScene(3);
    }

    public void MaisAnimais()
    {
        audioController.Silencio(-1);
        SceneManager.LoadScene(4);
    }
}
