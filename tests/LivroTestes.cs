/*
 * Tests the story book, scene 1, after the constructor waits past the splash. Pages turn forward
 * and back, swapping page image, page object, caption and music with narration, and going back
 * from page 1 returns to the menu. The next caption part waits both for its time and for the
 * narration to end. Next on page 6 opens the game. Reading alone in Portuguese plays no narration.
 * Page 8 links to the menu and to the game.
 */
using UnityEngine;
using Xunit;

public class LivroTestes : Ajuda
{
    public LivroTestes()
    {
        // Runs after the base constructor has opened the player in English, so every test starts
        // on the menu.
        Esperar(3.1f);
    }

    [Fact]
    public void LeituraNarradaPaginaAPagina()
    {
        Tocar("btnJogar");
        Assert.Equal(1, Motor.CenaAtual);
        Assert.StartsWith("Every morning, Peter", Texto("TxtLegenda"));
        // Page 1 plays the "base" music and the first narration part, "_01a_eng".
        Assert.Equal(new[] { "base", "_01a_eng" }, Tocando);
        Assert.Equal("tela1", Sprite("ImgTela"));
        Assert.NotNull(Obj("Tela1"));

        Tocar("btnProxima");
        Assert.Equal("tela2", Sprite("ImgTela"));
        Assert.NotNull(Obj("Tela2"));
        Assert.Null(Obj("Tela1"));
        Assert.StartsWith("But that morning", Texto("TxtLegenda"));
        Assert.Equal(new[] { "suspense", "_02_eng" }, Tocando);

        Tocar("btnAnterior");
        Assert.Equal("tela1", Sprite("ImgTela"));
        Assert.NotNull(Obj("Tela1"));
        Assert.Null(Obj("Tela2"));
        Tocar("btnAnterior");
        Assert.Equal(0, Motor.CenaAtual);
    }

    [Fact]
    public void LegendaSeguinteEsperaOTempoEOFimDaNarracao()
    {
        Tocar("btnJogar");
        Esperar(1.5f);
        Assert.StartsWith("Every morning", Texto("TxtLegenda"));
        // Replaying the narration keeps it busy: at 2.1 s the first caption still holds, and only
        // by 2.6 s does the second part show with "_01b_eng".
        Obj("AudioController").GetComponent<AudioController>().narrationSource.Play();
        Esperar(0.6f);
        Assert.StartsWith("Every morning", Texto("TxtLegenda"));
        Esperar(0.5f);
        Assert.StartsWith("the birds singing", Texto("TxtLegenda"));
        Assert.Contains("_01b_eng", Tocando);

        // Repeat goes back to the first caption part and its narration.
        Tocar("btnRepetir");
        Assert.StartsWith("Every morning", Texto("TxtLegenda"));
        Assert.Contains("_01a_eng", Tocando);
    }

    [Fact]
    public void ProximaNaPagina6AbreOJogo()
    {
        Tocar("btnJogar");
        // Five touches from page 1 reach page 6, whose next arrow leads on to the game.
        for (int i = 0; i < 5; i++)
            Tocar("btnProxima");
        Assert.Equal("tela6", Sprite("ImgTela"));
        Assert.Equal("seta_avancar", Sprite("btnProxima"));
        Assert.Contains("_06a_eng", Tocando);
        Tocar("btnProxima");
        Assert.Equal(2, Motor.CenaAtual);
    }

    [Fact]
    public void LeituraSozinhoNoIdiomaSemNarracao()
    {
        Tocar("btnPortugues");
        Tocar("btnLeioSozinho");
        Assert.StartsWith("Toda manhã", Texto("TxtLegenda"));
        Assert.Equal(new[] { "base" }, Tocando);
        Esperar(2.1f);
        Assert.StartsWith("os pássaros", Texto("TxtLegenda"));
        Assert.Equal(new[] { "base" }, Tocando);

        // Cada parte seguinte tambem espera tempoLegenda.
        Obj("TxtLegenda").GetComponent<TrocaFrases>().textoTela = "um#dois#tres";
        Esperar(2.1f);
        Assert.Equal("dois", Texto("TxtLegenda"));
        Esperar(1.5f);
        Assert.Equal("dois", Texto("TxtLegenda"));
        Esperar(0.6f);
        Assert.Equal("tres", Texto("TxtLegenda"));
    }

    [Fact]
    public void Pagina8ProximaVaiAoMenuEAnteriorAbreOJogo()
    {
        Tocar("btnPortugues");
        GameController gameController = Obj("GameController").GetComponent<GameController>();
        // Jumps straight to page 8 in Portuguese; the short wait lets the page be set up before
        // the checks.
        gameController.LeiaParaMim(8);
        Esperar(0.05f);
        Assert.Equal("tela8", Sprite("ImgTela"));
        Assert.Equal("fim", Sprite("btnProxima"));
        Assert.NotNull(Obj("Tela8"));
        Assert.StartsWith("Ufa! Enfim", Texto("TxtLegenda"));
        // Portuguese narration has no "_eng" suffix, and page 8 plays the "intro" music.
        Assert.Equal(new[] { "intro", "_08a" }, Tocando);
        Tocar("btnAnterior");
        Assert.Equal(2, Motor.CenaAtual);

        gameController.LeiaParaMim(8);
        Esperar(0.05f);
        Tocar("btnProxima");
        Assert.Equal(0, Motor.CenaAtual);
    }
}
