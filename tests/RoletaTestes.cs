/*
 * Tests the prize wheel. AbrirRoleta writes the "animals" and "tickets" preferences, picks a
 * language (Portuguese unless told otherwise) and opens the wheel from the menu. Girar spins and
 * checks the spent ticket. It reads the wheel's final angle to find the place under the pointer,
 * then checks that prize's effect on preferences, ticket count and prize screen. The tests cover
 * the gift ticket, the layout for each set of won animals, a double touch during a spin, video for
 * a ticket, and the screen shown when no video is available.
 */
using System.Linq;
using GoogleMobileAds.Api;
using UnityEngine;
using Xunit;

public class RoletaTestes : Ajuda
{
    /// <summary>
    /// Places in the order Girar indexes them by angle: 0 top, 1 right, 2 bottom, 3 left.
    /// </summary>
    private static readonly string[] Lugares = { "animalCima", "animalDireita", "animalBaixo", "animalEsquerda" };

    private static void AbrirRoleta(int animais = 0, int tickets = 0, string idioma = "btnPortugues")
    {
        Esperar(3.1f);
        Tocar(idioma);
        PlayerPrefs.SetInt("animals", animais);
        PlayerPrefs.SetInt("tickets", tickets);
        Tocar("btnMaisAnimais");
    }

    // Gira e confere que o premio e o do lugar sob o ponteiro, na tela de premio em portugues.
    private static string Girar()
    {
        string[] lugares = Lugares.Select(Sprite).ToArray();
        Transform roleta = Obj("Roleta").transform;
        int animais = PlayerPrefs.GetInt("animals");
        // "TICKETS = " has 10 characters, so the rest is the count; the spin should use one, so
        // "TICKETS = 1" expects "TICKETS = 0".
        int tickets = int.Parse(Texto("txtTicket").Substring(10)) - 1;
        Tocar("btnGirar");
        Assert.Equal("TICKETS = " + tickets, Texto("txtTicket"));
        // The prize screen must not show by 3.5 s but must show by 4.1 s.
        Esperar(3.5f);
        Assert.Null(Obj("wonScreen"));
        Esperar(0.6f);
        Assert.NotNull(Obj("wonScreen"));
        float z = roleta.rotation.eulerAngles.z;
        // Angle ranges pick the place: z of 45 to 135 gives right (1), to 225 bottom (2), to 315
        // left (3), anything else top (0); for example z = 200 gives bottom.
        string premio = lugares[z > 45 && z <= 135 ? 1 : z > 135 && z <= 225 ? 2 : z > 225 && z <= 315 ? 3 : 0];
        // Each animal sets its bit in "animals" (dog 8, chicken 4, duck 2, horse 1), a free ticket
        // adds one ticket back, and any other place wins nothing.
        var (bit, avatar, subtitulo) = premio switch
        {
            "RoletaDog_3" => (8, "CACHORRO", "o cachorro!"),
            "RoletaChicken_3" => (4, "GALINHA", "a galinha!"),
            "RoletaDuck_3" => (2, "PATO", "o pato!"),
            "RoletaHorse_3" => (1, "CAVALO", "o cavalo!"),
            "FreeTicket" => (0, "Ticket2", "um ticket!"),
            _ => (0, "noPrizeAvatar", "Você não ganhou desta vez.")
        };
        Assert.Equal(animais + bit, PlayerPrefs.GetInt("animals"));
        Assert.Equal("TICKETS = " + (premio == "FreeTicket" ? tickets + 1 : tickets), Texto("txtTicket"));
        Assert.Equal(avatar, Sprite("imgAvatar"));
        Assert.EndsWith(subtitulo, Texto("txtSubTitle"));
        return premio;
    }

    [Fact]
    public void GiroUsaOTicketDePresenteEDaOPremioSobOPonteiro()
    {
        AbrirRoleta();
        // With no tickets saved and no animals won, the wheel shows one gift ticket.
        Assert.Equal("TICKETS = 1", Texto("txtTicket"));
        Assert.StartsWith("Roleta", Girar());
        Assert.Equal("PARABÉNS!", Texto("txtTitle"));
        Tocar("btnContinuar");
        Assert.NotNull(Obj("grupoRoleta"));
        Assert.Null(Obj("wonScreen"));
    }

    [Fact]
    public void PremiosDeTicketENadaNaRoletaDeDoisAnimais()
    {
        // Twelve seeds with dog and duck won (10) and one ticket must land at least once on a free
        // ticket and once on no prize.
        string[] premios = Enumerable.Range(0, 12).Select(semente =>
        {
            Abrir("en_US.UTF-8");
            UnityEngine.Random.InitState(semente);
            AbrirRoleta(10, 1);
            return Girar();
        }).ToArray();
        Assert.Contains("FreeTicket", premios);
        Assert.Contains("NoPrize", premios);
    }

    /// <summary>
    /// Won animals drop from the wheel, replaced by NoPrize or FreeTicket: with 4 (chicken) the
    /// chicken leaves the layout; with 14 only the horse remains. The gift ticket shows only when
    /// no animal has been won.
    /// </summary>
    [Theory]
    [InlineData(0, "TICKETS = 1", "RoletaDog_3", "RoletaChicken_3", "RoletaDuck_3", "RoletaHorse_3")]
    [InlineData(1, "TICKETS = 0", "NoPrize", "RoletaChicken_3", "RoletaDuck_3", "RoletaDog_3")]
    [InlineData(4, "TICKETS = 0", "RoletaHorse_3", "NoPrize", "RoletaDuck_3", "RoletaDog_3")]
    [InlineData(12, "TICKETS = 0", "RoletaDuck_3", "NoPrize", "RoletaHorse_3", "FreeTicket")]
    [InlineData(3, "TICKETS = 0", "RoletaDog_3", "NoPrize", "RoletaChicken_3", "FreeTicket")]
    [InlineData(14, "TICKETS = 0", "RoletaHorse_3", "FreeTicket", "NoPrize", "FreeTicket")]
    public void LugaresDaRoletaSeguemOsAnimaisGanhos(int animais, string tickets, params string[] lugares)
    {
        AbrirRoleta(animais);
        Assert.Equal(tickets, Texto("txtTicket"));
        Assert.Equal(lugares, Lugares.Select(Sprite));
    }

    [Fact]
    public void QuatroGanhosContinuarVaiAoMenuSemMaisAnimais()
    {
        AbrirRoleta(14, 20);
        // With dog, chicken and duck won (14) and 20 tickets, it spins until the horse is won,
        // after which Continue goes to the menu without the more-animals button.
        while (Girar() != "RoletaHorse_3")
            Tocar("btnContinuar");
        Tocar("btnContinuar");
        Assert.Equal(0, Motor.CenaAtual);
        Assert.NotNull(Obj("btnJogar"));
        Assert.Null(Obj("btnMaisAnimais"));
    }

    [Fact]
    public void ToqueDuranteOGiroNaoGastaOutroTicket()
    {
        AbrirRoleta(0, 2);
        Tocar("btnGirar");
        // The second touch comes during the spin and is ignored: one of two tickets is left and
        // the ticket screen does not open.
        Tocar("btnGirar");
        Assert.Equal("TICKETS = 1", Texto("txtTicket"));
        Assert.Null(Obj("ticketScreen"));
        Esperar(6);
        Assert.NotNull(Obj("wonScreen"));
        Assert.Null(Obj("ticketScreen"));
    }

    [Fact]
    public void VoltarComOsQuatroAnimaisVaiAoMenu()
    {
        AbrirRoleta(15);
        Tocar("btnVoltar");
        Assert.Equal(0, Motor.CenaAtual);
    }

    [Fact]
    public void VideoDaUmTicket()
    {
        AbrirRoleta();
        // Spends the gift ticket, so the next spin has none and opens the ticket screen, where
        // watching the video gives one ticket.
        Girar();
        Tocar("btnContinuar");
        Tocar("btnGirar");
        Assert.Null(Obj("grupoRoleta"));
        Assert.NotNull(Obj("ticketScreen"));
        Tocar("btnWatch");
        Assert.Null(Obj("ticketScreen"));
        Assert.NotNull(Obj("grupoRoleta"));
        Assert.Equal("TICKETS = 1", Texto("txtTicket"));
        Assert.True(RewardBasedVideoAd.Instance.IsLoaded());
    }

    [Fact]
    public void SemVideoDepoisDasTentativasMostraAMensagem()
    {
        // With no videos, loading tries reach Try(6) but not Try(7), and the ad request has no
        // extras and no child-directed tag.
        RewardBasedVideoAd.SemVideos = true;
        AbrirRoleta();
        Assert.Contains("Try(5)", Texto("debug"));
        Assert.Contains("Try(6)", Texto("debug"));
        Assert.DoesNotContain("Try(7)", Texto("debug"));
        Assert.Empty(RewardBasedVideoAd.Instance.UltimoPedido.Extras);
        Assert.Null(RewardBasedVideoAd.Instance.UltimoPedido.TagForChildDirectedTreatment);

        Girar();
        Tocar("btnContinuar");
        Tocar("btnGirar");
        // Without a video the ticket screen offers no watch button, only the message and an exit
        // back to the wheel.
        Assert.Null(Obj("btnWatch"));
        Assert.Equal("Não há vídeos agora.", Texto("txtNoVideos1"));
        Assert.NotNull(Obj("txtNoVideos2"));
        Assert.Equal("Sair", Texto("btnSairTicketScreen"));
        Tocar("btnSairTicketScreen");
        Assert.NotNull(Obj("grupoRoleta"));
        Tocar("btnVoltar");
        Assert.Equal(0, Motor.CenaAtual);
    }
}
