/*
 * Gives each test class a fresh English run of the player from its constructor. Its helpers touch
 * buttons, advance time, and read objects, texts, sprites and the sounds now playing. Parallel
 * tests are turned off for the assembly because every helper works through static state.
 */
using System;
using System.Linq;
using GoogleMobileAds.Api;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Cada teste comeca de uma execucao nova do jogador, em ingles.
public abstract class Ajuda
{
    protected Ajuda()
    {
        Abrir("en_US.UTF-8");
    }

    protected static void Abrir(string lang)
    {
        Environment.SetEnvironmentVariable("LANG", lang);
        // Engine, ad stub and random seed are reset before Jogador.Iniciar, so each start reads
        // the new LANG and draws the same choices.
        Motor.Reiniciar();
        RewardBasedVideoAd.Reiniciar();
        UnityEngine.Random.InitState(7);
        Jogador.Iniciar();
    }

    protected static void Tocar(string nome)
    {
        Assert.Null(Jogador.Executar(nome));
    }

    protected static void Esperar(float segundos)
    {
        Jogador.Executar(FormattableString.Invariant($"wait {segundos}"));
    }

    protected static string Tela => Jogador.Tela();

    protected static GameObject Obj(string nome) => GameObject.Find(nome);

    protected static string Texto(string nome) => Obj(nome).GetComponent<Text>().text;

    protected static string Sprite(string nome)
    {
        Image imagem = Obj(nome).GetComponent<Image>();
        return (imagem.overrideSprite ?? imagem.sprite)?.name;
    }

    /// <summary>
    /// Substring(9) drops the "playing: " prefix, so the line "playing: intro" gives "intro".
    /// </summary>
    protected static string[] Tocando => Tela.Split('\n').Where(l => l.StartsWith("playing: ")).Select(l => l.Substring(9)).ToArray();
}
