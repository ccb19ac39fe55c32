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
    public static void Main()
    {
        Iniciar();
        Console.Write(Tela());
        string linha;
        while ((linha = Console.ReadLine()) != null)
        {
            string resposta = Executar(linha.Trim());
            if (resposta != null)
                Console.WriteLine(resposta);
            Console.Write(Tela());
        }
    }

    // Carrega a cena 0 e roda um quadro.
    public static void Iniciar()
    {
        Motor.RegistrarCena(0, CenaMenu);
        Motor.RegistrarCena(3, CenaCreditos);
        Motor.CarregarCena(0);
        Motor.RodarQuadro();
    }

    // "wait S" deixa passar S segundos; o nome de um botao na tela o toca e roda um quadro. Uma
    // cena aberta pelo toque roda tambem seus dois primeiros quadros (Start, e o que ele mostra).
    public static string Executar(string linha)
    {
        if (linha.StartsWith("wait ") && float.TryParse(linha.Substring(5), NumberStyles.Float, CultureInfo.InvariantCulture, out float segundos))
        {
            for (int i = 0; i < Math.Round(segundos / Motor.Passo); i++)
                Motor.RodarQuadro();
            return null;
        }
        if (!Motor.Tocar(linha))
            return "There is nothing called \"" + linha + "\" to tap.";
        if (Motor.RodarQuadro())
        {
            Motor.RodarQuadro();
            Motor.RodarQuadro();
        }
        return null;
    }

    // A cena, uma linha por objeto ativo que mostra algo, e os sons tocando.
    public static string Tela()
    {
        StringBuilder tela = new StringBuilder("scene " + Motor.CenaAtual + "\n");
        foreach (GameObject go in Motor.Objetos.Where(o => o.activeInHierarchy))
        {
            List<string> partes = new List<string>();
            Text texto = go.GetComponent<Text>();
            if (texto != null && texto.text != "")
                partes.Add(texto.text.Replace("\n", " "));
            Image imagem = go.GetComponent<Image>();
            Button botao = go.GetComponent<Button>();
            if (imagem != null || (botao != null && partes.Count == 0))
                partes.Add("[" + (imagem?.overrideSprite ?? imagem?.sprite)?.name + "]");
            if (botao != null && !botao.interactable)
                partes.Add("(disabled)");
            if (go.GetComponent<Animator>() != null)
                partes.Add("(animation)");
            if (partes.Count > 0)
                tela.Append(go.name + ": " + string.Join(" ", partes) + "\n");
        }
        foreach (AudioSource som in Motor.Objetos.SelectMany(o => o.GetComponents<AudioSource>()))
            if (som.isPlaying)
                tela.Append("playing: " + som.clip.name + "\n");
        return tela.ToString();
    }

    private static GameObject Obj(string nome, GameObject pai = null)
    {
        GameObject go = new GameObject(nome);
        if (pai != null)
            go.transform.SetParent(pai.transform);
        return go;
    }

    private static GameObject Botao(string nome, GameObject pai, UnityAction acao)
    {
        GameObject go = Obj(nome, pai);
        go.AddComponent<Button>().onClick.AddListener(acao);
        return go;
    }

    private static GameObject Texto(GameObject go, string texto, bool traduz = false)
    {
        go.AddComponent<Text>().text = texto;
        if (traduz)
            go.AddComponent<Translate>();
        return go;
    }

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

        Menu menu = null;
        GameObject extras = Obj("Extras");
        extras.AddComponent<TelaExtrasIdioma>();
        Obj("Fundo", extras).AddComponent<Image>();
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
        menu.btnJogar = Texto(Botao("btnJogar", inicial, () => menu.Narracao(true)), "");
        Botao("btnLeioSozinho", inicial, () => menu.Narracao(false));
        menu.btnMaisAnimais = Texto(Botao("btnMaisAnimais", inicial, () => menu.MaisAnimais()), "");
        Botao("btnExtras", inicial, () => menu.TelaExtras());
        menu.btnPularHistoria = pular;
    }

    private static void CenaCreditos()
    {
        GameObject grupo = Obj("groupTexto");
        grupo.AddComponent<Rolagem>();
        Texto(Obj("Portugues", grupo), "Créditos");
        Texto(Obj("Ingles", grupo), "Credits");
        SairCreditos sair = null;
        Botao("btnVoltar", null, () => sair.VoltarMenu());
        sair = Obj("Creditos").AddComponent<SairCreditos>();
    }
}

// O que a animacao da cena faz: os creditos sobem 100 unidades por segundo.
public class Rolagem : MonoBehaviour
{
    private void Update()
    {
        transform.position.y += 100f * Time.deltaTime;
    }
}
