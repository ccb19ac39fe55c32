// The player: does the engine's part. It builds each scene's objects (as the saved scenes would),
// runs frames, and reads taps from standard input, printing the screen after each line.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public static class Jogador
{
    /// <summary>
    /// Reads until standard input ends, so a session of N input lines prints N+1 screens: one at
    /// start and one after each line, with any message printed before it.
    /// </summary>
    public static void Main()
    {
        Iniciar();
        Console.Write(Tela());
        string linha;
        while ((linha = Console.ReadLine()) != null)
        {
            // Trim lets trailing spaces or a carriage return still match a button name exactly.
            string resposta = Executar(linha.Trim());
            if (resposta != null)
                Console.WriteLine(resposta);
            Console.Write(Tela());
        }
    }

    // Carrega a cena 0 e roda um quadro.
    public static void Iniciar()
    {
        // These indices are what SceneManager.LoadScene receives, and Motor.CarregarCena looks
        // them up in a dictionary, so loading an index with no builder throws
        // KeyNotFoundException.
        Motor.RegistrarCena(0, CenaMenu);
        Motor.RegistrarCena(1, CenaLivro);
        Motor.RegistrarCena(2, CenaJogo);
        Motor.RegistrarCena(3, CenaCreditos);
        Motor.RegistrarCena(4, CenaRoleta);
        Motor.CarregarCena(0);
        Motor.RodarQuadro();
    }

    // "wait S" deixa passar S segundos; o nome de um botao na tela o toca, e tres quadros rodam:
    // uma cena aberta pelo toque carrega no fim do primeiro, comeca no segundo e mostra no terceiro.
    public static string Executar(string linha)
    {
        int quadros = 3;
        // A line such as "wait soon" fails the parse and falls through to being tried as a button
        // name. With Passo at 1/60, "wait 2" gives 120 frames and "wait 0.01" gives round(0.6) =
        // 1. A negative time gives a negative count, so the loop below runs no frames.
        if (linha.StartsWith("wait ") && float.TryParse(linha.Substring(5), NumberStyles.Float, CultureInfo.InvariantCulture, out float segundos))
            quadros = (int)Math.Round(segundos / Motor.Passo);
        else if (!Motor.Tocar(linha))
            return "There is nothing called \"" + linha + "\" to tap.";
        for (int i = 0; i < quadros; i++)
            Motor.RodarQuadro();
        return null;
    }

    // A cena, uma linha por objeto ativo que mostra algo, e os sons tocando.
    public static string Tela()
    {
        StringBuilder tela = new StringBuilder("scene " + Motor.CenaAtual + "\n");
        // Motor.Objetos copies the list in creation order, so the lines follow the order in which
        // the scene builders below call Obj.
        foreach (GameObject go in Motor.Objetos.Where(o => o.activeInHierarchy))
        {
            List<string> partes = new List<string>();
            Text texto = go.GetComponent<Text>();
            // An empty text adds nothing, so a button with an empty label falls to the image
            // branch below.
            if (texto != null && texto.text != "")
                partes.Add(texto.text.Replace("\n", " "));
            Image imagem = go.GetComponent<Image>();
            Button botao = go.GetComponent<Button>();
            // A button with neither image nor text is still listed. When there is no image, or the
            // image has neither an override nor a sprite, the brackets are empty, as in "btnSom:
            // []".
            if (imagem != null || (botao != null && partes.Count == 0))
                partes.Add("[" + (imagem?.overrideSprite ?? imagem?.sprite)?.name + "]");
            if (botao != null && !botao.interactable)
                partes.Add("(disabled)");
            if (go.GetComponent<Animator>() != null)
                partes.Add("(animation)");
            // Objects with none of these parts, such as plain containers, get no line.
            if (partes.Count > 0)
                tela.Append(go.name + ": " + string.Join(" ", partes) + "\n");
        }
        // Every AudioSource of every live object is checked, active in hierarchy or not. Each one
        // that is playing gives its own line, so the three sources on AudioController can give up
        // to three lines.
        foreach (AudioSource som in Motor.Objetos.SelectMany(o => o.GetComponents<AudioSource>()))
            if (som.isPlaying)
                tela.Append("playing: " + som.clip.name + "\n");
        return tela.ToString();
    }

    /// <summary>
    /// Each new GameObject adds itself to Motor's list when constructed. The order of calls here
    /// therefore fixes both the screen order and the order in which Awake and OnEnable run after
    /// the builder returns.
    /// </summary>
    private static GameObject Obj(string nome, GameObject pai = null)
    {
        GameObject go = new GameObject(nome);
        if (pai != null)
            go.transform.SetParent(pai.transform);
        return go;
    }

    /// <summary>
    /// Only the Button and its listener are added; callers add Text or Image as they need.
    /// </summary>
    private static GameObject Botao(string nome, GameObject pai, UnityAction acao)
    {
        GameObject go = Obj(nome, pai);
        go.AddComponent<Button>().onClick.AddListener(acao);
        return go;
    }

    /// <summary>
    /// Returns the object it was given, so calls can be chained after Obj or Botao. With traduz
    /// true, a Translate component sits beside the Text.
    /// </summary>
    private static GameObject Texto(GameObject go, string texto, bool traduz = false)
    {
        go.AddComponent<Text>().text = texto;
        if (traduz)
            go.AddComponent<Translate>();
        return go;
    }

    /// <summary>
    /// CarregarCena runs this with Motor.construindo set and only afterwards calls Awake and
    /// OnEnable on the new objects. Fields assigned after AddComponent, like volumeTelaJogo and
    /// tempo here, are therefore already set when those callbacks run.
    /// </summary>
    private static void CenaMenu()
    {
        Obj("GameController").AddComponent<GameController>();
        GameObject audio = Obj("AudioController");
        audio.tag = "audio";
        audio.AddComponent<AudioSource>().loop = true;
        audio.AddComponent<AudioSource>();
        audio.AddComponent<AudioSource>();
        audio.AddComponent<AudioController>().volumeTelaJogo = 0.3f;

        GameObject splash = Obj("CucaSplash");
        splash.AddComponent<Image>();
        splash.AddComponent<InativaObjetoTempo>().tempo = 3;
        FadeOutObject fade = splash.AddComponent<FadeOutObject>();
        fade.objetoImagem = true;
        fade.intensidadeFade = -0.3f;

        // The lambdas below capture the variable menu, not its current null value. It is assigned
        // further down, before any tap can come, since taps only reach Motor.Tocar after the
        // builder returns.
        Menu menu = null;
        GameObject extras = Obj("Extras");
        extras.AddComponent<TelaExtrasIdioma>();
        Obj("Fundo", extras).AddComponent<Image>();
        // The Extras buttons are built before MenuInicial and its Menu exist. This button object
        // is handed to the menu only at the end.
        GameObject pular = Texto(Botao("btnPularHistoria", extras, () => menu.PularHistoria()), "");
        pular.AddComponent<Image>();
        Botao("btnCreditos", extras, () => menu.Creditos()).AddComponent<Image>();
        Texto(Botao("btnVoltar", extras, () => menu.TelaExtras(true)), "");
        Texto(Obj("Loading"), "Loading...");

        GameObject inicial = Obj("MenuInicial");
        menu = inicial.AddComponent<Menu>();
        Obj("SomBichosLogo", inicial).AddComponent<Image>();
        Botao("btnPortugues", inicial, () => menu.Idioma(1));
        Botao("btnIngles", inicial, () => menu.Idioma(0));
        // Texto returns the GameObject, so btnJogar and btnMaisAnimais receive the button object
        // itself, carrying an empty Text.
        menu.btnJogar = Texto(Botao("btnJogar", inicial, () => menu.Narracao(true)), "");
        Botao("btnLeioSozinho", inicial, () => menu.Narracao(false));
        menu.btnMaisAnimais = Texto(Botao("btnMaisAnimais", inicial, () => menu.MaisAnimais()), "");
        Botao("btnExtras", inicial, () => menu.TelaExtras());
        menu.btnPularHistoria = pular;
    }

    /// <summary>
    /// Livro gets its buttons in the order next, previous, repeat. btnAnterior and btnRepetir have
    /// no Image or Text, so Tela shows them as empty brackets.
    /// </summary>
    private static void CenaLivro()
    {
        GameObject legenda = Texto(Obj("TxtLegenda"), "");
        TrocaFrases troca = legenda.AddComponent<TrocaFrases>();
        troca.tempoLegenda = 2;
        troca.textoTela = "";
        GameObject tela = Obj("ImgTela");
        tela.AddComponent<Image>();
        tela.AddComponent<RatioFixer>();
        Livro livro = null;
        GameObject proxima = Botao("btnProxima", null, () => livro.onProximoClick());
        proxima.AddComponent<Image>();
        GameObject anterior = Botao("btnAnterior", null, () => livro.onAnteriorClick());
        GameObject repetir = Botao("btnRepetir", null, () => livro.onRepetirClick());
        // Each of these objects is tagged animacoes and gets an Animator, so
        // FindGameObjectsWithTag("animacoes") returns them in this array's order while they are
        // active.
        foreach (string nome in new[] { "Tela1", "Tela2", "Tela3", "Tela4", "Tela5", "Tela6", "Tela8" })
        {
            GameObject animacao = Obj(nome);
            animacao.tag = "animacoes";
            animacao.AddComponent<Animator>();
        }
        livro = Obj("Livro").AddComponent<Livro>();
        livro.buttons = new[] { proxima, anterior, repetir };
    }

    private static void CenaJogo()
    {
        EscolheAnimal jogo = null;
        GameObject telaJogo = Obj("TelaJogo");
        GameObject grupo = Obj("GrupoAnimais", telaJogo);
        grupo.AddComponent<HorizontalLayoutGroup>();
        // The three Animal buttons share the same listener. Motor.Tocar sets
        // EventSystem.current.currentSelectedGameObject to the tapped button before invoking it,
        // which is the only thing that tells them apart.
        for (int i = 1; i <= 3; i++)
            Botao("Animal" + i, grupo, () => jogo.animalClick()).AddComponent<Image>();
        Texto(Obj("TxtLegenda", telaJogo), "");
        Texto(Obj("TxtNomeSom", telaJogo), "");
        Botao("btnSom", telaJogo, () => jogo.onSomClick());
        Botao("btnVoltar", telaJogo, () => jogo.VoltarClick());
        GameObject acerto = Obj("TelaAcerto");
        acerto.AddComponent<Image>();
        // TelaAcerto and TelaErro below both use the TelaErro component with tempo 2.
        acerto.AddComponent<TelaErro>().tempo = 2;
        // TelaAcerto gets one child per name of EscolheAnimal.Bichos, in declaration order, so a
        // value added to that enum adds an object here.
        foreach (string nome in Enum.GetNames(typeof(EscolheAnimal.Bichos)))
        {
            GameObject animacao = Obj(nome, acerto);
            animacao.tag = "acertos";
            animacao.AddComponent<Animator>();
            animacao.AddComponent<LiberaAnimacao>();
        }
        GameObject erro = Obj("TelaErro");
        erro.AddComponent<Image>();
        erro.AddComponent<TelaErro>().tempo = 2;
        Texto(Obj("TelaFinal"), "");
        jogo = Obj("Jogo").AddComponent<EscolheAnimal>();
    }

    private static void CenaCreditos()
    {
        // Rolagem moves only groupTexto's own position field. Transform.position here is a plain
        // field with no parent link, so the two text children keep their own positions.
        GameObject grupo = Obj("groupTexto");
        grupo.AddComponent<Rolagem>();
        Texto(Obj("Portugues", grupo), "Créditos");
        Texto(Obj("Ingles", grupo), "Credits");
        SairCreditos sair = null;
        // btnVoltar sits at the root, outside the scrolling group.
        Botao("btnVoltar", null, () => sair.VoltarMenu());
        sair = Obj("Creditos").AddComponent<SairCreditos>();
    }

    private static void CenaRoleta()
    {
        // tela is captured by the button lambdas below and assigned near the end, after every
        // object it is given has been built.
        MaisAnimaisScreen tela = null;
        GameObject grupo = Obj("grupoRoleta");
        GameObject roleta = Obj("Roleta", grupo);
        roleta.AddComponent<Image>();
        // The four places are created in the order top, right, bottom, left. lugares[0..3] feed
        // both the mask's animal1..animal4 and MaisAnimaisScreen's matching fields, so reordering
        // this array changes both.
        Image[] lugares = new[] { "animalCima", "animalDireita", "animalBaixo", "animalEsquerda" }.Select(n => Obj(n, roleta).AddComponent<Image>()).ToArray();
        for (int i = 1; i <= 4; i++)
        {
            GameObject luz = Obj("Luz" + i, grupo);
            luz.AddComponent<Animator>();
            luz.AddComponent<LightAnimation>();
        }
        Botao("btnGirar", grupo, () => tela.GirarRoleta());
        // Fora do grupo, para que os tickets aparecam tambem nas outras telas.
        Text txtTicket = Texto(Obj("txtTicket"), "").GetComponent<Text>();
        Texto(Botao("btnVoltar", grupo, () => tela.VoltarClick()), "Back|Voltar", true);
        RoletaMaskController mascara = Obj("Mascara", grupo).AddComponent<RoletaMaskController>();
        mascara.roleta = roleta.transform;
        mascara.animal1 = lugares[0];
        mascara.animal2 = lugares[1];
        mascara.animal3 = lugares[2];
        mascara.animal4 = lugares[3];

        GameObject won = Obj("wonScreen");
        Texto(Obj("txtTitle", won), "", true);
        Texto(Obj("txtSubTitle", won), "", true);
        Obj("imgAvatar", won).AddComponent<Image>();
        Botao("btnContinuar", won, () => tela.ContinueOnClick());

        GameObject ticketScreen = Obj("ticketScreen");
        // SetActive(false) during the builder only stores the flag, because Motor.construindo is
        // set. The children are then inactive in hierarchy, so CarregarCena's synchronization
        // gives their behaviours no Awake or OnEnable until ticketScreen is activated.
        ticketScreen.SetActive(false);
        GameObject watch = Botao("btnWatch", ticketScreen, () => tela.OnRewardClick());
        GameObject semVideos1 = Texto(Obj("txtNoVideos1", ticketScreen), "There are no videos now.|Não há vídeos agora.", true);
        semVideos1.SetActive(false);
        GameObject semVideos2 = Texto(Obj("txtNoVideos2", ticketScreen), "Please try again later.|Tente de novo mais tarde.", true);
        semVideos2.SetActive(false);
        GameObject sair = Texto(Botao("btnSairTicketScreen", ticketScreen, () => tela.OnTicketScreenQuitClick()), "Back|Voltar", true);
        Text debug = Texto(Obj("debug"), "").GetComponent<Text>();

        tela = Obj("MaisAnimais").AddComponent<MaisAnimaisScreen>();
        tela.trRoleta = roleta.transform;
        tela.debug = debug;
        tela.animalCima = lugares[0];
        tela.animalDireita = lugares[1];
        tela.animalBaixo = lugares[2];
        tela.animalEsquerda = lugares[3];
        // Resources.Load gives null when there is no PNG of this name under Resources. The same
        // path returns the same Sprite object each time.
        tela.imgCachorro = Resources.Load<Sprite>("RoletaDog_3");
        tela.imgGalinha = Resources.Load<Sprite>("RoletaChicken_3");
        tela.imgPato = Resources.Load<Sprite>("RoletaDuck_3");
        tela.imgCavalo = Resources.Load<Sprite>("RoletaHorse_3");
        tela.imgFreeTicket = Resources.Load<Sprite>("FreeTicket");
        tela.imgNoPrize = Resources.Load<Sprite>("NoPrize");
        tela.maskController = mascara;
        tela.txtTicket = txtTicket;
        tela.wonScreen = won;
        tela.grupoRoleta = grupo;
        tela.ticketScreen = ticketScreen;
        // buttonTicket and btnWatch refer to the same object, one as its Button and one as the
        // GameObject.
        tela.buttonTicket = watch.GetComponent<Button>();
        tela.btnWatch = watch;
        tela.txtNoVideos1 = semVideos1;
        tela.txtNoVideos2 = semVideos2;
        // This field receives the Text on the quit button, not its Button.
        tela.btnSairTicketScreen = sair.GetComponent<Text>();
    }
}

// O que a animacao da cena faz: os creditos sobem 100 unidades por segundo.
public class Rolagem : MonoBehaviour
{
    /// <summary>
    /// Time.deltaTime is fixed at Motor.Passo, so each frame adds 100/60 ≈ 1.67 to y, and "wait 3"
    /// (180 frames) moves the group 300 units.
    /// </summary>
    private void Update()
    {
        transform.position.y += 100f * Time.deltaTime;
    }
}
