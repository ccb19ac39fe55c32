/*
 * Tests the menu, scene 0, and the credits, scene 3. The splash shows for about 3 s, then the menu
 * starts its intro music. Language buttons relabel the menu, swap the logo, store the "idioma"
 * preference and disable their own button. The system language picks the default, and the saved
 * language holds on return without the splash. The extras panel shows art in the language. Credits
 * show only the chosen language's group, and return to the menu by button or after scrolling.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTestes : Ajuda
{
    [Fact]
    public void AberturaMostraSplashEDepoisOMenuComMusica()
    {
        Assert.NotNull(Obj("CucaSplash"));
        Assert.Null(Obj("MenuInicial"));
        // Nothing plays during the splash.
        Assert.Empty(Tocando);
        Esperar(3.1f);
        Assert.Null(Obj("CucaSplash"));
        Assert.NotNull(Obj("MenuInicial"));
        Assert.Equal(new[] { "intro" }, Tocando);
    }

    [Fact]
    public void BotoesDeIdiomaTrocamRotulosLogoEPreferencia()
    {
        Esperar(3.1f);
        Assert.Equal("Play!", Texto("btnJogar"));
        Assert.Equal("logo_eng", Sprite("SomBichosLogo"));
        // The button of the current language cannot be touched; the check below with Portuguese
        // shows the same.
        Assert.False(Obj("btnIngles").GetComponent<Button>().interactable);

        Tocar("btnPortugues");
        Assert.Equal("Jogar!", Texto("btnJogar"));
        Assert.Equal("Quero mais animais!", Texto("btnMaisAnimais"));
        Assert.Equal("logo", Sprite("SomBichosLogo"));
        // "idioma" holds 0 for English and 1 for Portuguese.
        Assert.Equal(1, PlayerPrefs.GetInt("idioma"));
        Assert.False(Obj("btnPortugues").GetComponent<Button>().interactable);

        Tocar("btnIngles");
        Assert.Equal("More animals!", Texto("btnMaisAnimais"));
        Assert.Equal(0, PlayerPrefs.GetInt("idioma"));
    }

    [Fact]
    public void BotaoDoIdiomaAtualNaoFazNada()
    {
        Esperar(3.1f);
        Tocar("btnPortugues");
        // Tela is the whole text screen, so an identical snapshot shows the second touch changed
        // nothing.
        string antes = Tela;
        Tocar("btnPortugues");
        Assert.Equal(antes, Tela);
    }

    [Theory]
    [InlineData("pt_BR.UTF-8", 1, "Jogar!", "logo")]
    [InlineData("zh_CN.UTF-8", 2, "Play!", "logo_eng")]
    public void IdiomaDoSistemaEOPadrao(string lang, int idioma, string jogar, string logo)
    {
        Abrir(lang);
        Esperar(3.1f);
        Assert.Equal(idioma, PlayerPrefs.GetInt("idioma"));
        Assert.Equal(jogar, Texto("btnJogar"));
        Assert.Equal(logo, Sprite("SomBichosLogo"));
    }

    [Fact]
    public void IdiomaSalvoValeAoVoltarAoMenu()
    {
        Esperar(3.1f);
        Tocar("btnPortugues");
        Tocar("btnExtras");
        Tocar("btnCreditos");
        Tocar("btnVoltar");
        Assert.Equal(0, Motor.CenaAtual);
        // Coming back from the credits skips the splash and restarts the intro music.
        Assert.Null(Obj("CucaSplash"));
        Assert.Equal("Jogar!", Texto("btnJogar"));
        Assert.Equal(new[] { "intro" }, Tocando);
    }

    [Fact]
    public void PainelDeExtrasAbreComArteDoIdiomaEVolta()
    {
        Esperar(3.1f);
        Tocar("btnExtras");
        // English art carries the "_eng" suffix; the Portuguese case below uses the plain names.
        Assert.Equal("extra_eng", Sprite("Fundo"));
        Assert.Equal("creditos_eng", Sprite("btnCreditos"));
        Assert.Equal("Back", Texto("btnVoltar"));
        Tocar("btnVoltar");
        Assert.Null(Obj("Extras"));

        Tocar("btnPortugues");
        Tocar("btnExtras");
        Assert.Equal("extra", Sprite("Fundo"));
        Assert.Equal("pular", Sprite("btnPularHistoria"));
        Assert.Equal("Pular história!", Texto("btnPularHistoria"));
        Assert.Equal("Voltar", Texto("btnVoltar"));
    }
}

public class CreditosTestes : Ajuda
{
    [Theory]
    [InlineData("btnIngles", "Ingles", "Portugues")]
    [InlineData("btnPortugues", "Portugues", "Ingles")]
    public void SoOsCreditosDoIdiomaEVoltar(string idioma, string mostrado, string escondido)
    {
        Esperar(3.1f);
        Tocar(idioma);
        Tocar("btnExtras");
        Tocar("btnCreditos");
        Assert.Equal(3, Motor.CenaAtual);
        // The credits scene plays no sound.
        Assert.Empty(Tocando);
        Assert.NotNull(Obj(mostrado));
        Assert.Null(Obj(escondido));
        Tocar("btnVoltar");
        Assert.Equal(0, Motor.CenaAtual);
    }

    [Fact]
    public void RolagemChegandoA5000VoltaAoMenu()
    {
        Esperar(3.1f);
        Tocar("btnExtras");
        Tocar("btnCreditos");
        // Still in the credits after 49 s, back on the menu by 50.1 s.
        Esperar(49);
        Assert.Equal(3, Motor.CenaAtual);
        Esperar(1.1f);
        Assert.Equal(0, Motor.CenaAtual);
    }
}
