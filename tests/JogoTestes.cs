/*
 * Tests the guessing game, scene 2, reached from the extras panel by skipping the story, with the
 * "animals" preference set first. JogarTudo touches the right figure, waits out the celebration
 * and repeats until the scene changes, recording each question's three figures and its answer. The
 * tests use it to check which animals are asked, and that the three choices follow their rules
 * across random seeds. Other tests check the timing of narration, animal sound and animation after
 * a right answer, the error screen's timing and return, the sound button and the back button.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class JogoTestes : Ajuda
{
    /// <summary>
    /// The seven animals asked when none has been won: BABU first, then six more, which is why two
    /// touched questions plus five from JogarTudo make seven.
    /// </summary>
    private static readonly string[] Livres = { "BABU", "GATO", "OVELHA", "PASSARO", "PORCO", "SAPO", "VACA" };

    /// <summary>
    /// One-based position of the right figure, which is why it is joined to "Animal" and subtracted
    /// by one to index Figuras.
    /// </summary>
    private static int Resposta => Obj("Jogo").GetComponent<EscolheAnimal>().respostaCorreta;

    private static string[] Figuras => new[] { Sprite("Animal1"), Sprite("Animal2"), Sprite("Animal3") };

    private static void AbrirJogo(int animais = 0)
    {
        // 3.1 s passes the splash so the menu buttons exist; the preference is written before the
        // game is opened.
        Esperar(3.1f);
        PlayerPrefs.SetInt("animals", animais);
        Tocar("btnExtras");
        Tocar("btnPularHistoria");
    }

    // Joga ate o fim, acertando cada pergunta; devolve as figuras de cada pergunta e a resposta.
    private static List<(string[] figuras, string resposta)> JogarTudo()
    {
        List<(string[] figuras, string resposta)> perguntas = new List<(string[] figuras, string resposta)>();
        // The last right answer leaves scene 2 (for page 8 of scene 1), which ends the loop; 6 s
        // outlasts the celebration, which closes within 1 + 0.7 + 4 s in the test below.
        while (Motor.CenaAtual == 2)
        {
            string[] figuras = Figuras;
            int resposta = Resposta;
            perguntas.Add((figuras, figuras[resposta - 1]));
            Tocar("Animal" + resposta);
            Esperar(6);
        }
        return perguntas;
    }

    [Fact]
    public void JogoInteiroComecaNoBabuETerminaNaPagina8()
    {
        AbrirJogo();
        Assert.Equal(2, Motor.CenaAtual);
        Assert.Equal("GIBBER", Texto("TxtNomeSom"));
        Assert.Equal("BABU", Figuras[Resposta - 1]);
        Assert.Contains("_07a_eng", Tocando);

        Tocar("Animal" + Resposta);
        Assert.NotNull(Obj("TelaAcerto"));
        Assert.Null(Obj("TelaJogo"));
        // At 1 s the English narration plays while the animation flag is still false; by 1.7 s the
        // animal's own sound plays and the flag is true.
        Animator animacao = Obj("BABU").GetComponent<Animator>();
        Esperar(1f);
        Assert.Contains("BABU_eng", Tocando);
        Assert.False(animacao.GetBool("StartAnimation"));
        Esperar(0.7f);
        Assert.Contains("BABU", Tocando);
        Assert.True(animacao.GetBool("StartAnimation"));
        Esperar(4);
        Assert.Null(Obj("TelaAcerto"));
        Assert.NotEqual("GIBBER", Texto("TxtNomeSom"));

        // A segunda animacao tambem espera a narracao acabar.
        string segundo = Figuras[Resposta - 1];
        Tocar("Animal" + Resposta);
        animacao = Obj(segundo).GetComponent<Animator>();
        Esperar(1f);
        Assert.False(animacao.GetBool("StartAnimation"));
        Esperar(0.7f);
        Assert.True(animacao.GetBool("StartAnimation"));
        Esperar(4);

        List<(string[] figuras, string resposta)> perguntas = JogarTudo();
        Assert.Equal(5, perguntas.Count);
        // BABU is Livres[0] and was answered first, and `segundo` second, so the five later
        // answers must be exactly the other five animals, compared after sorting.
        Assert.Equal(Livres.Skip(1).Where(a => a != segundo).OrderBy(a => a), perguntas.Select(p => p.resposta).OrderBy(a => a));
        Assert.Equal(1, Motor.CenaAtual);
        Assert.Equal("tela8", Sprite("ImgTela"));
        Tocar("btnProxima");
        Assert.Equal(0, Motor.CenaAtual);
    }

    [Fact]
    public void ErroMostraATelaDeErroEDepoisAMesmaPergunta()
    {
        AbrirJogo();
        string[] figuras = Figuras;
        // Resposta % 3 + 1 never equals Resposta: 1 gives 2, 2 gives 3, 3 gives 1, so this is
        // always a wrong touch.
        Tocar("Animal" + (Resposta % 3 + 1));
        Assert.NotNull(Obj("TelaErro"));
        Assert.Null(Obj("TelaJogo"));
        Assert.Equal(new[] { "erro" }, Tocando);
        Esperar(0.6f);
        Assert.Contains("erro_eng", Tocando);
        // Com os sons parados o jogo volta, e a tela de erro fecha tempo (2 s) depois.
        int quadros = 0;
        while (Obj("TelaJogo") == null)
            Motor.RodarQuadro();
        for (; Obj("TelaErro") != null; quadros++)
            Motor.RodarQuadro();
        Assert.Equal(2f, quadros * Motor.Passo, 0.01f);
        Assert.Equal(figuras, Figuras);
        Assert.Equal("GIBBER", Texto("TxtNomeSom"));
        Assert.Contains("_07a_eng", Tocando);
    }

    [Fact]
    public void BotaoDeSomRepeteOSomDoAnimal()
    {
        AbrirJogo();
        Esperar(3);
        Assert.Equal(new[] { "base" }, Tocando);
        Tocar("btnSom");
        Assert.Equal(new[] { "base", "BABU" }, Tocando);
    }

    [Fact]
    public void VoltarLevaAPagina6()
    {
        AbrirJogo();
        Tocar("btnVoltar");
        Assert.Equal(1, Motor.CenaAtual);
        Assert.Equal("tela6", Sprite("ImgTela"));
    }

    [Fact]
    public void AnimaisGanhosEntramNoJogo()
    {
        // Bits of "animals" match the wheel prizes: 5 = 4 + 1, chicken plus horse, so GALINHA and
        // CAVALO join the seven free animals.
        AbrirJogo(5);
        List<(string[] figuras, string resposta)> perguntas = JogarTudo();
        string[] esperados = Livres.Concat(new[] { "GALINHA", "CAVALO" }).ToArray();
        Assert.Equal(esperados.OrderBy(a => a), perguntas.Select(p => p.resposta).OrderBy(a => a));
        Assert.All(perguntas.SelectMany(p => p.figuras), a => Assert.Contains(a, esperados));
    }

    [Fact]
    public void AlternativasSeguemAsRegras()
    {
        string[] grandes = { "CAVALO", "VACA", "OVELHA" };
        // Eight seeds with all four won animals (15): each question has three different figures,
        // at most one of the large ones, never SAPO with PASSARO, and VACA or CAVALO only in the
        // third place.
        for (int semente = 0; semente < 8; semente++)
        {
            Abrir("en_US.UTF-8");
            UnityEngine.Random.InitState(semente);
            AbrirJogo(15);
            foreach ((string[] figuras, string _) in JogarTudo())
            {
                Assert.Equal(3, figuras.Distinct().Count());
                Assert.True(figuras.Count(grandes.Contains) <= 1);
                Assert.False(figuras.Contains("SAPO") && figuras.Contains("PASSARO"));
                int lugar = System.Array.FindIndex(figuras, a => a == "VACA" || a == "CAVALO");
                Assert.True(lugar == -1 || lugar == 2);
            }
        }
    }
}
