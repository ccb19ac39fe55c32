/*
 * Runs a prize wheel that awards four animals, each stored as a bit of the PlayerPrefs integer
 * "animals" (dog 8, chicken 4, duck 2, horse 1). Each spin costs one ticket from the saved
 * "tickets" count. InitAnimals rebuilds the wheel from the owned bits and requests a rewarded
 * video, whose reward adds a ticket. GirarRoleta spends a ticket and gives the wheel a random
 * jump. Update then slows it to a stop, and VerificaRoleta reads the slot chosen by
 * RoletaMaskController and awards by sprite name. Once all four animals are owned (value 15), no
 * more ads are requested.
 */
using UnityEngine;
using UnityEngine.UI;
using GoogleMobileAds.Api;
using UnityEngine.SceneManagement;
using System;

public class MaisAnimaisScreen : MonoBehaviour
{
    public Transform trRoleta;
    public Text debug;
    /// <summary>
    /// True from a paid spin until Update brings speedRotation below zero; GirarRoleta ignores taps
    /// while it is set.
    /// </summary>
    private bool girandoRoleta;
    private float randomico;
    private float speedRotation;
    /// <summary>
    /// Stops repeated RequestRewardBasedVideo calls from attaching the same handlers to the shared
    /// ad instance more than once.
    /// </summary>
    private bool rewardBasedEventHandlersSet = false;
    private RewardBasedVideoAd rewardBasedVideo;
    private AdRequest request;
    private int tickets;
    /// <summary>
    /// Counts failed loads and is never reset here, so the switch away from child-directed requests
    /// gets exactly one extra try.
    /// </summary>
    private int videoLoadTries = 0;

	public Image animalCima;
    public Image animalDireita;
    public Image animalBaixo;
    public Image animalEsquerda;
    public Sprite imgCavalo;
    public Sprite imgGalinha;
    public Sprite imgPato;
    public Sprite imgCachorro;
    public Sprite imgNoPrize;
    public Sprite imgFreeTicket;
    public RoletaMaskController maskController;
    public Text txtTicket;
    public GameObject wonScreen;
    public GameObject grupoRoleta;
    public GameObject ticketScreen;
    public Button buttonTicket;
    public GameObject btnWatch;
    public GameObject txtNoVideos1;
    public GameObject txtNoVideos2;
    public Text btnSairTicketScreen;

    /// <summary>
    /// The values are bit weights in the saved "animals" integer; TemAnimal maps them to positions
    /// 0 to 3 of its four-digit binary string.
    /// </summary>
    private enum drawnAnimal { DOG=8, CHICKEN=4, DUCK=2, HORSE=1 };

    /// <summary>
    /// Starts with a family, child-directed request; NoVideoAvailable clears it once, and plain
    /// requests follow.
    /// </summary>
    private bool tryForChildren = true;

    private void RequestRewardBasedVideo()
    {
        string adUnitId = "YOUR_AD_UNIT_ID";


        // Get singleton reward based video ad reference.
        this.rewardBasedVideo = RewardBasedVideoAd.Instance;

        if (tryForChildren)
        {
            request = new AdRequest.Builder().AddExtra("is_designed_for_families", "true").TagForChildDirectedTreatment(true).Build();
        } else
        {
            request = new AdRequest.Builder().Build();
        }

        if (!rewardBasedEventHandlersSet)
        {
            // Called when an ad request has successfully loaded.
            rewardBasedVideo.OnAdLoaded += HandleRewardBasedVideoLoaded;
            // Called when an ad request failed to load.
            rewardBasedVideo.OnAdFailedToLoad += HandleRewardBasedVideoFailedToLoad;
            // Called when an ad is shown.
            rewardBasedVideo.OnAdOpening += HandleRewardBasedVideoOpened;
            // Called when the ad starts to play.
            rewardBasedVideo.OnAdStarted += HandleRewardBasedVideoStarted;
            // Called when the user should be rewarded for watching a video.
            rewardBasedVideo.OnAdRewarded += HandleRewardBasedVideoRewarded;
            // Called when the ad is closed.
            rewardBasedVideo.OnAdClosed += HandleRewardBasedVideoClosed;
            // Called when the ad click caused the user to leave the application.
            rewardBasedVideo.OnAdLeavingApplication += HandleRewardBasedVideoLeftApplication;

            rewardBasedEventHandlersSet = true;
        }
        
        // Load the rewarded video ad with the request.
        this.rewardBasedVideo.LoadAd(request, adUnitId);
    }

    public void OnRewardClick()
    {
        // Without a loaded video, the tap only requests a new one and rebuilds the wheel. With a
        // video, the ticket button is disabled until the loaded handler enables it again.
        if (!(rewardBasedVideo.IsLoaded()))
        {
            this.InitAnimals();
            return;
        }

        buttonTicket.interactable = false;
        if (this.ticketScreen.activeSelf)
        {
            this.ticketScreen.SetActive(false);
        }

        if (this.rewardBasedVideo.IsLoaded())
        {
            this.rewardBasedVideo.Show();
        }

        this.grupoRoleta.SetActive(true);
    }


    // Use this for initialization
    void Start ()
	{
		/*
		 * Valores dos animais ganhos:
		 * 8 = cachorro
		 * 4 = galinha
		 * 2 = pato
		 * 1 = cavalo
		 * */

        wonScreen.SetActive(false);
        // A player with no tickets and no animals gets one ticket in memory. It reaches
        // PlayerPrefs only when DecTicket or AddTicket later saves the count.
        tickets = PlayerPrefs.GetInt("tickets", 0);
        if (tickets == 0)
        {
            int animals = PlayerPrefs.GetInt("animals", 0);
            if (animals == 0)
            {
                tickets = 1;
            }
        }
        this.UpdateTicketLabel(tickets);
        // Set here too, since InitAnimals requests no ad once all four animals are won.
        this.rewardBasedVideo = RewardBasedVideoAd.Instance;
        InitAnimals();
    }

    /// <summary>
    /// Runs at start, after every prize, and after ad closes and load failures. While any bit is
    /// still clear (below 15), it requests a video and redraws the wheel; at 15 it does neither.
    /// </summary>
    private void InitAnimals()
    {
        int animals = PlayerPrefs.GetInt("animals", 0);
        if (animals < 15)
        {
            RequestRewardBasedVideo();
            this.MontaRoleta();
        }
    }

    private string GetAnimalsBinary()
    {
        int animals = PlayerPrefs.GetInt("animals", 0);
        return this.GetAnimalsBinary(animals);
    }

    /// <summary>
    /// Pads the base-2 form on the left to four digits, so 5 becomes "0101". Index 0 is the dog bit
    /// (8) and index 3 the horse bit (1).
    /// </summary>
    private string GetAnimalsBinary(int animals)
    {
        string sAnimais = Convert.ToString(animals, 2);
        while (sAnimais.Length < 4)
        { //4 é o numero de caracteres da string    
            sAnimais = "0" + sAnimais;
        }
        return sAnimais;
    }

    /// <summary>
    /// Counts set bits; 10 ("1010") gives 2, dog and duck.
    /// </summary>
    private int QtdeAnimais()
    {
        int animals = PlayerPrefs.GetInt("animals", 0);
        string sAnimals = this.GetAnimalsBinary(animals);
        int qtde = 0;
        for (int i = 0; i < sAnimals.Length; ++i)
        {            
            if (sAnimals[i] == '1')
            {
                qtde++;
            }
        }
        return qtde;
    }

    private bool TemCachorro()
    {
        return this.TemAnimal(drawnAnimal.DOG);
    }

    private bool TemGalinha()
    {
        return this.TemAnimal(drawnAnimal.CHICKEN);
    }

    private bool TemPato()
    {
        return this.TemAnimal(drawnAnimal.DUCK);
    }

    private bool TemCavalo()
    {
        return this.TemAnimal(drawnAnimal.HORSE);
    }

    /// <summary>
    /// Reads the flag at its string position instead of masking the integer. A value outside the
    /// enum keeps index at -1 and returns false.
    /// </summary>
    private bool TemAnimal(drawnAnimal whatAnimal)
    {
        int index = -1;
        switch (whatAnimal) {
            case drawnAnimal.DOG:
                index = 0;
                break;
            case drawnAnimal.CHICKEN:
                index = 1;
                break;
            case drawnAnimal.DUCK:
                index = 2;
                break;
            case drawnAnimal.HORSE:
                index = 3;
                break;
        }
        if (index >= 0)
        {            
            string sAnimals = this.GetAnimalsBinary();
            return (sAnimals[index] == '1');
        }
        return false;
    }

    /// <summary>
    /// Chooses a layout by how many animals are owned; with all four owned, no case runs and the
    /// faces stay as they were.
    /// </summary>
    private void MontaRoleta()
    {        
        switch(this.QtdeAnimais())
        {
            case 0:
                this.MontaRoleta4();
                break;
            case 1:
                this.MontaRoleta3();
                break;
            case 2:
                this.MontaRoleta2();
                break;            
            case 3:
                this.MontaRoleta1();                
                break;
            default:
                break;
        }
    }

    private void MontaRoleta4()
    {
        animalCima.sprite = imgCachorro;
        animalDireita.sprite = imgGalinha;
        animalBaixo.sprite = imgPato;
        animalEsquerda.sprite = imgCavalo;
        debug.text += "\nMontou a roleta.";
    }

    /// <summary>
    /// With one animal owned, only that animal's face becomes no-prize. The final else is reached
    /// only when the chicken is the owned one. Slots are top horse, right chicken, bottom duck,
    /// left dog.
    /// </summary>
    private void MontaRoleta3()
    {
        Sprite firstAnimal = imgCavalo, secondAnimal = imgGalinha, thirdAnimal = imgCachorro, fourthAnimal = imgPato;
        if (this.TemCavalo())
        {
            firstAnimal = imgNoPrize;
        } else if (this.TemPato())
        {
            fourthAnimal = imgNoPrize;
        } else if (this.TemCachorro())
        {
            thirdAnimal = imgNoPrize;
        } else
        {
            secondAnimal = imgNoPrize;
        }

        this.animalCima.sprite = firstAnimal;
        this.animalDireita.sprite = secondAnimal;
        this.animalBaixo.sprite = fourthAnimal;
        this.animalEsquerda.sprite = thirdAnimal;
    }

    /// <summary>
    /// With two owned, the two missing animals are taken in the order dog, chicken, duck, horse and
    /// placed top and bottom. Right is no-prize and left a free ticket. Example: owning dog and
    /// duck (10) gives chicken first, and the owned duck makes the second the horse.
    /// </summary>
    private void MontaRoleta2()
    {        
        Sprite firstAnimal = null, secondAnimal = null;
        if (!this.TemCachorro())
        {
            firstAnimal = imgCachorro;            
        }

        if (!this.TemGalinha())
        {
            if (firstAnimal == null)
            {
                firstAnimal = imgGalinha;
            } else
            {
                secondAnimal = imgGalinha;
            }
        }

        if (firstAnimal == null)
        {
            firstAnimal = imgPato;
            secondAnimal = imgCavalo;
        } else if (secondAnimal == null)
        {
            if (!this.TemPato())
            {
                secondAnimal = imgPato;
            } else
            {
                secondAnimal = imgCavalo;
            }
        }

        this.animalCima.sprite = firstAnimal;
        this.animalDireita.sprite = imgNoPrize;
        this.animalBaixo.sprite = secondAnimal;
        this.animalEsquerda.sprite = imgFreeTicket;
    }

    /// <summary>
    /// With three owned, the single missing animal goes on top, beside two free tickets and one
    /// no-prize.
    /// </summary>
    private void MontaRoleta1()
    {
        Sprite firstAnimal;
        if (!this.TemCachorro())
        {
            firstAnimal = imgCachorro;
        } else if (!this.TemGalinha())
        {
            firstAnimal = imgGalinha;
        } else if (!this.TemPato())
        {
            firstAnimal = imgPato;
        } else
        {
            firstAnimal = imgCavalo;
        }


        this.animalCima.sprite = firstAnimal;
        this.animalDireita.sprite = imgFreeTicket;
        this.animalBaixo.sprite = imgNoPrize;
        this.animalEsquerda.sprite = imgFreeTicket;
    }


    /// <summary>
    /// Adding the weight sets the animal's bit while it is clear; every layout above places only
    /// animals not yet owned.
    /// </summary>
    private void saveAnimal(drawnAnimal whatAnimal)
    {
        int animals = PlayerPrefs.GetInt("animals", 0);
        animals += (int)whatAnimal;
        PlayerPrefs.SetInt("animals", animals);
    }
	
	// Update is called once per frame
	void Update ()
	{

	    if (girandoRoleta == true)
	    {
	        // Each frame the wheel turns by an amount scaled by deltaTime and speedRotation, which
	        // drops by 250 per second. From 1000 it hits zero after about four seconds, and only
	        // then is the prize checked.
	        trRoleta.Rotate(new Vector3(0, 0, Time.deltaTime * (trRoleta.rotation.z + speedRotation)));
	        speedRotation -= 250.0f * Time.deltaTime;

	        if (speedRotation < 0.0f)
	        {
	            speedRotation = 0.0f;
	            girandoRoleta = false;
                debug.text = "" + trRoleta.rotation.z;
                this.VerificaRoleta();
	        }
	    }	    
	}

    public void VerificaRoleta()
    {
        string prize;
        // RoletaMaskController sets posicaoRoleta from the z angle in 90-degree sectors. 0 reads
        // the top face, 1 right, 2 bottom, and 3 or any other value the left.
        switch (maskController.posicaoRoleta)
        {
            case 0:                
                prize = animalCima.sprite.name;
                break;
            case 1:
                prize = animalDireita.sprite.name;
                break;
            case 2:
                prize = animalBaixo.sprite.name;
                break;
            default:
                prize = animalEsquerda.sprite.name;
                break;
        }

        // The prize is decided by the chosen face's sprite name; any name not listed here falls
        // through to NoPrize.
        if (prize == "RoletaDog_3")
        {
            this.WonTheDog();
        } else if (prize == "RoletaChicken_3")
        {
            this.WonTheChicken();
        } else if (prize == "RoletaDuck_3")
        {
            this.WonTheDuck();
        } else if (prize == "RoletaHorse_3")
        {
            this.WonTheHorse();
        } else if (prize == "FreeTicket")
        {
            this.WonTheTicket();
        } else
        {
            this.NoPrize();
        }
    }

    private void NoPrize()
    {
        InitAnimals();
        // Texts hold English and Portuguese separated by a pipe.
        string title = "WHAT A PITY!|QUE PENA!";
        string subTitle = "You did not win at this time.|Você não ganhou desta vez.";
        Sprite avatar = Resources.Load<Sprite>("noPrizeAvatar");
        this.UpdateWonScreen(avatar, title, subTitle);
    }

    private void WonTheTicket()
    {
        AddTicket();
        string title = "COOL!|QUE LEGAL!";
        string subTitle = "You won a ticket!|Você ganhou um ticket!";
        Sprite avatar = Resources.Load<Sprite>("Ticket2");
        this.UpdateWonScreen(avatar, title, subTitle);
    }

    private void WonTheDog()
    {
        WonAnimal(drawnAnimal.DOG);
    }

    private void WonTheChicken()
    {
        WonAnimal(drawnAnimal.CHICKEN);
    }

    private void WonTheDuck()
    {
        WonAnimal(drawnAnimal.DUCK);
    }

    private void WonTheHorse()
    {
        WonAnimal(drawnAnimal.HORSE);
    }

    /// <summary>
    /// The animal is saved before InitAnimals runs, so the rebuilt wheel already counts it.
    /// </summary>
    private void WonAnimal(drawnAnimal whatAnimal)
    {        
        string title = "CONGRATULATIONS!|PARABÉNS!";
        saveAnimal(whatAnimal);
        InitAnimals();

        string imgName;
        string subTitle;
        switch (whatAnimal)
        {
            case drawnAnimal.DOG:
                imgName = "CACHORRO";
                subTitle = "You won the dog!|Você ganhou o cachorro!";
                break;
            case drawnAnimal.CHICKEN:
                imgName = "GALINHA";
                subTitle = "You won the chicken!|Você ganhou a galinha!";
                break;
            case drawnAnimal.DUCK:
                imgName = "PATO";
                subTitle = "You won the duck!|Você ganhou o pato!";
                break;
            default:
                imgName = "CAVALO";
                subTitle = "You won the horse!|Você ganhou o cavalo!";
                break;
        }

        Sprite avatar = Resources.Load<Sprite>(imgName);

        this.UpdateWonScreen(avatar, title, subTitle);
    }

    /// <summary>
    /// wonScreen is activated before the lookups because GameObject.Find returns only active
    /// objects. The texts are assigned before Refresh is called on each Translate component.
    /// </summary>
    private void UpdateWonScreen(Sprite sprite, string title, string subtitle)
    {
        this.grupoRoleta.SetActive(false);
        this.wonScreen.SetActive(true);
        Text lbl = GameObject.Find("txtTitle").GetComponent<Text>();
        Text lbl2 = GameObject.Find("txtSubTitle").GetComponent<Text>();
        Image img = GameObject.Find("imgAvatar").GetComponent<Image>();

        lbl.text = title;
        lbl2.text = subtitle;
        img.sprite = sprite;
        Translate trans = lbl.GetComponentInParent<Translate>();
        trans.Refresh();
        trans = lbl2.GetComponentInParent<Translate>();
        trans.Refresh();
    }

    public void ContinueOnClick()
    {
        // After the fourth animal is won, the handlers are detached and the menu scene is loaded.
        if (this.QtdeAnimais() < 4)
        {
            this.wonScreen.SetActive(false);
            this.grupoRoleta.SetActive(true);
        } else
        {
            this.RemoveEvents();
            SceneManager.LoadScene(0);
        }
    }

    private void NoVideoAvailable()
    {
        // The first time videos run out, requests switch to plain ones and one more load follows.
        // After that, the watch button is hidden and the no-video texts are shown.
        if (this.tryForChildren == true)
        {
            this.tryForChildren = false;
            this.InitAnimals();
        } else
        {
            // Precisa desabilitar o botão de assistir e quebrar a esperança do player para reiniciar
            this.btnWatch.SetActive(false);
            this.txtNoVideos1.SetActive(true);
            this.txtNoVideos2.SetActive(true);
            this.btnSairTicketScreen.text = "Quit|Sair";
            this.btnSairTicketScreen.GetComponent<Translate>().Refresh();
        }
    }

    public void HandleRewardBasedVideoLoaded(object sender, EventArgs args)
    {
        this.debug.text += "\nHandleRewardBasedVideoLoaded event received";
        buttonTicket.interactable = true;
    }

    public void HandleRewardBasedVideoFailedToLoad(object sender, AdFailedToLoadEventArgs args)
    {
        this.videoLoadTries++;
        this.debug.text += "\n Try(" + this.videoLoadTries + ") HandleRewardBasedVideoFailedToLoad event received with message: " + args.Message;
        // Trace: failures 1 to 4 retry through InitAnimals, the fifth drops the child-directed
        // request and retries, and the sixth shows the no-video state.
        if (this.videoLoadTries < 5)
        {
            this.InitAnimals();
        } else
        {
            this.NoVideoAvailable();
        }
    }

    public void HandleRewardBasedVideoOpened(object sender, EventArgs args)
    {
        this.debug.text += "\nHandleRewardBasedVideoOpened event received";
    }

    public void HandleRewardBasedVideoStarted(object sender, EventArgs args)
    {
        this.debug.text += "\nHandleRewardBasedVideoStarted event received";
    }

    public void HandleRewardBasedVideoClosed(object sender, EventArgs args)
    {
        this.debug.text += "\nHandleRewardBasedVideoClosed event received";
        // Closing an ad starts loading the next one, so the ticket button can be enabled again.
        this.InitAnimals();
    }

    public void HandleRewardBasedVideoRewarded(object sender, Reward args)
    {
        string type = args.Type;
        double amount = args.Amount;
        this.debug.text += "\nHandleRewardBasedVideoRewarded event received for " + amount.ToString() + " " + type;
        // Amount and type are only logged; each reward event adds one ticket.
        AddTicket();
    }

    public void HandleRewardBasedVideoLeftApplication(object sender, EventArgs args)
    {
        this.debug.text += "\nHandleRewardBasedVideoLeftApplication event received";
    }


    public void VoltarClick()
    {
        // Handlers are detached from the shared ad instance before the scene changes, so later ad
        // events no longer reach this screen.
        this.RemoveEvents();
        SceneManager.LoadScene(0);
    }

    public void RemoveEvents()
    {
        rewardBasedVideo.OnAdLoaded -= HandleRewardBasedVideoLoaded;
        rewardBasedVideo.OnAdFailedToLoad -= HandleRewardBasedVideoFailedToLoad;
        rewardBasedVideo.OnAdOpening -= HandleRewardBasedVideoOpened;
        rewardBasedVideo.OnAdStarted -= HandleRewardBasedVideoStarted;
        rewardBasedVideo.OnAdRewarded -= HandleRewardBasedVideoRewarded;
        rewardBasedVideo.OnAdClosed -= HandleRewardBasedVideoClosed;
        rewardBasedVideo.OnAdLeavingApplication -= HandleRewardBasedVideoLeftApplication;
    }

    //Função para acionar o sorteio do premio
    public void GirarRoleta()
    {
        // A tap while the wheel is still spinning does nothing.
        if (girandoRoleta)
        {
            return;
        }

        if (this.tickets > 0)
        {
            this.DecTicket();

            // Applies a random jump of 3060 to 3420 degrees (8.5 to 9.5 turns) at once, so the
            // wheel starts its slowdown from a random sector.
            randomico = UnityEngine.Random.Range(3060f, 3420f);
            trRoleta.Rotate(Vector3.forward * randomico);
            speedRotation = 1000.0f;
            girandoRoleta = true;
        } else
        {
            this.grupoRoleta.SetActive(false);
            this.ticketScreen.SetActive(true);
        }
    }

    private void DecTicket()
    {
        // Refuses to go below zero; the saved value and the label change only on an actual
        // decrement.
        if (this.tickets <= 0)
        {
            return;
        }

        this.tickets--;
        PlayerPrefs.SetInt("tickets", this.tickets);
        this.UpdateTicketLabel(this.tickets);
    }

    private void AddTicket()
    {
        this.tickets++;
        PlayerPrefs.SetInt("tickets", this.tickets);
        this.UpdateTicketLabel(this.tickets);        
    }

    private void UpdateTicketLabel(int ticketValue)
    {
        this.txtTicket.text = "TICKETS = " + ticketValue;
    }

    public void OnTicketScreenQuitClick()
    {
        this.ticketScreen.SetActive(false);
        this.grupoRoleta.SetActive(true);
    }

}
