using Assets.Scripts;
using GoogleMobileAds.Api;
using UnityEngine;
using UnityEngine.SceneManagement;

public class GameController : MonoBehaviour
{
    private BannerView bannerView;
    private AdRequest request;


    #region AD MOB CODE
    void RequestBanner()
    {
        string adUnitId;
#if UNITY_ANDROID
        adUnitId = "ca-app-pub-0000000000000000/0000000000";
#elif UNITY_IPHONE
        adUnitId = "";
#else
        adUnitId = "";
#endif

        // Cria um banner na parte inferior da tela.
        bannerView = new BannerView(adUnitId, AdSize.SmartBanner, AdPosition.Bottom);
        request = new AdRequest.Builder().Build();
        bannerView.LoadAd(request);
        bannerView.Hide();
    }
    #endregion



    private GameObject taltabexSplash;
    private GameObject menuInicial;
    //Controllers
    private AudioController audioController;

    private static GameController instanceRef;
    [HideInInspector]
    public int telaId;
    [HideInInspector]
    public bool splashScreen;

    [HideInInspector]
    public int ultimaNarracao;
    [HideInInspector]
    public int ultimoAnimal;

    public bool animacaoLiberada;
    [HideInInspector]
    public string idioma;
    void Awake()
    {
        if (instanceRef == null)
        {
            instanceRef = this;
            DontDestroyOnLoad(gameObject);
        }
        else
        {
            DestroyImmediate(gameObject);
        }
    }

    // Use this for initialization
    void Start()
    {
        audioController = GameObject.Find("AudioController").GetComponent<AudioController>();
        telaId = 0;
    }

    // Update is called once per frame
    void Update()
    {

    }

    public void onLivroClick(int qualCena)
    {
        SceneManager.LoadScene(qualCena);
    }

    public void LeiaParaMim(int qualTela = 1)
    {
        audioController.leiaParaMim = true;
        telaId = qualTela;
        this.onLivroClick(1);
    }

    public void EuLeioSozinho(int qualTela = 1)
    {
        audioController.leiaParaMim = false;
        telaId = qualTela;
        this.onLivroClick(1);
    }

    public void onBrasil()
    {
        idioma = "POR";
        TextoLivro.PreparaIdioma(idioma);
    }

    public void onUSA()
    {
        idioma = "ENG";
        TextoLivro.PreparaIdioma(idioma);
    }

    public void onChina()
    {
        idioma = "CHI";
        TextoLivro.PreparaIdioma(idioma);
    }

}
