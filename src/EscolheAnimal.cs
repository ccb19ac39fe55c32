/*
 * Runs a guessing round: narration and a sound name one animal, and the player taps it among three
 * pictures. Start builds the pool of answers from the purchases saved in PlayerPrefs.
 * SorteiaAnimal picks the answer and two distractors and lays them out, and SorteiaFrase plays a
 * phrase followed by the answer's sound. A correct tap plays the success audio and animation and
 * draws the next round at once; Update then waits for the result screen to close before the next
 * phrase, or leaves for screen 8 when the pool is empty.
 */
using Assets.Scripts;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
public class EscolheAnimal : MonoBehaviour
{

    /// <summary>
    /// Same order as AudioController.Bichos; an animal's int value passes between the two classes,
    /// and its name picks sprites, clips and success animations.
    /// </summary>
    public enum Bichos
    {
        BABU,
        GATO,
        OVELHA,
        PASSARO,
        PORCO,
        SAPO,
        VACA,
        CACHORRO,
        GALINHA,
        PATO,
        CAVALO
    }

    private bool aguardandoResposta;
    /// <summary>
    /// False until the first draw; the first answer is always BABU, and later answers come from
    /// listaAnimais.
    /// </summary>
    private bool babu;

    private Bichos animal1, animal2, animal3;

    private Image imgPosicao1, imgPosicao2, imgPosicao3;
    /// <summary>
    /// Slot from 1 to 3 that holds the right answer; EmbaralhaAnimais sets it and animalClick
    /// checks it.
    /// </summary>
    public int respostaCorreta = -1;

    private Text textoLegenda, textoSomdoAnimal;

    private GameObject telaJogo, telaAcerto, telaErro, telaFinal;
    private HorizontalLayoutGroup grupoAnimais;

    private bool fimDosAnimais;

    /// <summary>
    /// Animal values not used as an answer yet; each draw removes the value it picks, so every
    /// animal in the pool is the answer once.
    /// </summary>
    private List<int> listaAnimais = new List<int>();

    private GameObject[] animacoesAcertos;
    private GameObject acertoAtual;

    private GameController gameController;
    private AudioController audioController;

    //Metodo que retorna, em binario, quais animais foram desbloqueados pelo jogador
    string GetAnimalsBinary()
    {
        // The stored int is read as a bit string padded to four characters, where character i
        // marks animal 7 + i as purchased. For example, 5 gives "0101": GALINHA (8) and CAVALO
        // (10) are unlocked.
        int value = PlayerPrefs.GetInt("animals", 0);
        string s = System.Convert.ToString(value, 2);
        while (s.Length < 4)
        {
            s = "0" + s;
        }
        return s;

    }

    // Use this for initialization
    void Start()
    {
        string animaisComprados = GetAnimalsBinary();
        //montando a lista de animais, 
        //onde os primeiros 6 animais são liberados, os outros depende de compra
        for (int i = 1; i <= 10; i++)
        {
            // Values 1 to 6 always join the pool, while 7 to 10 join only when their character is
            // '1'. BABU (0) is not in the pool; the babu flag handles it.
            if (i > 6)
            {
                if (i == 7 && animaisComprados[0] == '0')
                    continue;
                if (i == 8 && animaisComprados[1] == '0')
                    continue;
                if (i == 9 && animaisComprados[2] == '0')
                    continue;
                if (i == 10 && animaisComprados[3] == '0')
                    continue;
            }
            listaAnimais.Add(i);
        }

        gameController = GameObject.Find("GameController").GetComponent<GameController>();
        audioController = GameObject.Find("AudioController").GetComponent<AudioController>();
        // Must run while the success animations are still active, because the tag search finds
        // only active objects; it then hides them all.
        InicializaAcertos();//Pega as cenas de acerto

        //Pega os GameObjects da tela e prepara eles
        grupoAnimais = GameObject.Find("GrupoAnimais").GetComponent<HorizontalLayoutGroup>();
        imgPosicao1 = GameObject.Find("Animal1").GetComponent<Image>();
        imgPosicao2 = GameObject.Find("Animal2").GetComponent<Image>();
        imgPosicao3 = GameObject.Find("Animal3").GetComponent<Image>();
        telaJogo = GameObject.Find("TelaJogo");
        telaAcerto = GameObject.Find("TelaAcerto");
        telaErro = GameObject.Find("TelaErro");
        telaFinal = GameObject.Find("TelaFinal");
        telaJogo.SetActive(true);
        telaErro.SetActive(false);
        telaAcerto.SetActive(false);


        textoLegenda = GameObject.Find("TxtLegenda").GetComponent<Text>();
        textoSomdoAnimal = GameObject.Find("TxtNomeSom").GetComponent<Text>();
        gameController.ultimaNarracao = -1;


        ChamaTelaFinal(false);//Deixa invisível a tela de "Parabéns, finalizou tudo"

        fimDosAnimais = false;

        aguardandoResposta = true;

        // SorteiaFrase runs before SorteiaAnimal, so the intro plays the sound of animal1's
        // default value, BABU, which is also the first answer SorteiaAnimal sets.
        SorteiaFrase();
        SorteiaAnimal();
        audioController.TocarMusica(7);

        gameController.animacaoLiberada = false;
    }

    // Update is called once per frame
    void Update()
    {
        //Se tiver aguardando resposta, não faz nada.
        //Se a tela estiver mostrando acerto ou erro, não faz nada.
        if (aguardandoResposta || telaAcerto.activeSelf || telaErro.activeSelf) return;

        // Reached only after a correct answer, when TelaAcerto has cleared aguardandoResposta, and
        // once both result screens are hidden. The next animal was already drawn in TelaAcerto, so
        // only the phrase and music start here.
        if (!fimDosAnimais)
        {
            aguardandoResposta = true;
            SorteiaFrase();
            audioController.TocarMusica(7);
            gameController.animacaoLiberada = false;
        }
        else
        {
            // All answers are used: stop all sound and load scene 1 with screen 8 selected.
            audioController.Silencio();
            gameController.telaId = 8;
            gameController.onLivroClick(1);
        }

    }



    //Coloca a tela de parabens visível / invisível
    void ChamaTelaFinal(bool ativar)
    {
        telaFinal.SetActive(ativar);
    }

    //Deixar as três imagens da tela em uma distancia blz
    void AjustaEspacamentoAnimais()
    {
        // The spacing is half of what the images leave of a 960-wide row, clamped to 0..150. Three
        // widths of 300 leave 60, giving a spacing of 30, and widths summing to 600 give 180,
        // capped at 150.
        float len1 = imgPosicao1.rectTransform.rect.width;
        float len2 = imgPosicao2.rectTransform.rect.width;
        float len3 = imgPosicao3.rectTransform.rect.width;

        float totalWidthOfImages = len1 + len2 + len3;

        Debug.Log("img1: " + len1);
        Debug.Log("img2: " + len2);
        Debug.Log("img3: " + len3);

        float spacingAmount = (960 - totalWidthOfImages) / 2;

        Debug.Log("espaçamento: " + spacingAmount);

        if (spacingAmount < 0)
        {
            spacingAmount = 0;
        }
        else if (spacingAmount > 150)
        {
            spacingAmount = 150;
        }

        Debug.Log("espaçamento: " + spacingAmount);

        grupoAnimais.spacing = spacingAmount;
    }

    //Sorteia quais serão os animais e armazena no gameController, já chama para organizar eles
    void SorteiaAnimal()
    {
        //Caso o primeiro animal seja o Babu, faz certas coisas
        if (!babu)
        {
            // On the first call only, BABU is the answer and the flag flips so that later rounds
            // draw from the pool.
            babu = true;
            animal1 = Bichos.BABU;
        }
        else
        {
            //Obtem um animal aleatorio da lista, porém não repete.
            int novoElem = Random.Range(0, listaAnimais.Count);
            // The int Random.Range excludes its upper bound, so any index can be drawn; removing
            // the value keeps it out of later rounds.
            animal1 = (Bichos)listaAnimais[novoElem];
            listaAnimais.Remove(listaAnimais[novoElem]);
        }

        // The distractors differ from the answer and from each other. TrazAnimalValido also keeps
        // at most one of CAVALO, VACA and OVELHA, and at most one of SAPO and PASSARO, on screen.
        animal2 = (Bichos)TrazAnimalValido((int)animal1);
        animal3 = (Bichos)TrazAnimalValido((int)animal1, (int)animal2);

        NomeSom(animal1);

        gameController.ultimoAnimal = (int)animal1;

        EmbaralhaAnimais(animal1, animal2, animal3);

        AjustaEspacamentoAnimais();//Arranja distancia entre os animais
    }

    //Retorna um animal valido, passando dois animais.
    int TrazAnimalValido(int primeiro, int segundo = -1)
    {
        int retorno;
        bool valido = false;
        bool temAnimalGrande = false, temSapoOuPassaro = false;
        // Flags whether an animal already chosen is a large one (CAVALO, VACA, OVELHA) or is SAPO
        // or PASSARO; segundo is -1 when only the answer is known.
        if(primeiro == (int)Bichos.CAVALO || primeiro == (int)Bichos.VACA || primeiro == (int)Bichos.OVELHA)
        {
            temAnimalGrande = true;
        }
        else if(segundo > -1)
        {
            if(segundo == (int)Bichos.CAVALO || segundo == (int)Bichos.VACA || segundo == (int)Bichos.OVELHA)
            {
                temAnimalGrande = true;
            }
        }

        if (primeiro == (int)Bichos.SAPO || primeiro == (int)Bichos.PASSARO)
        {
            temSapoOuPassaro = true;
        }
        else if (segundo > -1)
        {
            if (segundo == (int)Bichos.SAPO || segundo == (int)Bichos.PASSARO)
            {
                temSapoOuPassaro = true;
            }
        }

        retorno = -1;

        // Draws until a candidate passes all four checks: each failed check jumps back with
        // continue, so reaching the end means satisfeitos is 4. Candidates come from CustomRange,
        // so BABU is never a distractor. With VACA as the answer, for example, a drawn OVELHA is
        // redrawn.
        while (!valido)
        {
            int satisfeitos = 0;
            //assume que o elemento sorteado e valido
            retorno = CustomRange();

            //compara com o primeiro
            if (retorno != primeiro)
                satisfeitos++;
            else
                continue;

            //compara com o segundo
            if (retorno != segundo)
                satisfeitos++;
            else
                continue;

            //se tem animal compara com o animal
            if (temAnimalGrande)
            {
                if (retorno != (int)Bichos.CAVALO && retorno != (int)Bichos.VACA && retorno != (int)Bichos.OVELHA)
                    satisfeitos++;
                else
                    continue;
            }
            else
            {
                satisfeitos++;
            }

            if (temSapoOuPassaro)
            {
                if (retorno != (int)Bichos.SAPO && retorno != (int)Bichos.PASSARO)
                    satisfeitos++;
                else
                    continue;
            }
            else
            {
                satisfeitos++;
            }

            valido = satisfeitos == 4;
        }

        return retorno;
    }

    //Traz a quantidade de animais que o jogador já comprou
    int QtdeAnimais()
    {
        string animaisComprados = GetAnimalsBinary();
        int quantidade = 0;
        for (int i = 0; i < animaisComprados.Length; i++)
        {
            if (animaisComprados[i] == '1')
                quantidade++;
        }
        return quantidade;
    }

    //Traz um random de animais que estão liberados
    int CustomRange()
    {
        // Lists the unlocked animals, 1 to 6 plus 7 + i for each '1' at position i, and returns
        // one at random; "0101" gives {1..6, 8, 10}, eight choices.
        int ranNum;
        int quantidadeAdicionais = QtdeAnimais();
        int[] vet = new int[quantidadeAdicionais + 6];

        for (int i = 0; i < 6; ++i)
        {
            vet[i] = i + 1;
        }
        Debug.Log(vet);
        int index = 6;
        if (quantidadeAdicionais > 0)
        {
            string animaisComprados = GetAnimalsBinary();
            for (int i = 0; i < animaisComprados.Length; i++)
            {
                if (animaisComprados[i] == '1')
                {
                    vet[index] = i + 7;
                    index++;
                }
            }
        }

        ranNum = Random.Range(0, vet.Length);
        int result = vet[ranNum];

        return result;
    }

    //Embaralha os animais na tela
    void EmbaralhaAnimais(Bichos animalPos1, Bichos animalPos2, Bichos animalPos3)
    {
        int acertoPos = -1;

        string nomeImagem1 = animalPos1.ToString();
        string nomeImagem2 = animalPos2.ToString();
        string nomeImagem3 = animalPos3.ToString();
        
        // A VACA or CAVALO always lands in slot 3, because the chosen slot value selects the
        // layout that puts that argument's sprite in imgPosicao3. If neither is present, the
        // answer slot is random in 1..3.
        if (animalPos1 == Bichos.VACA || animalPos1 == Bichos.CAVALO)
        {
            acertoPos = 3;
        }
        else if (animalPos2 == Bichos.VACA || animalPos2 == Bichos.CAVALO)
        {
            acertoPos = 1;
        }
        else if (animalPos3 == Bichos.VACA || animalPos3 == Bichos.CAVALO)
        {
            acertoPos = 2;
        }
        else
        {
            acertoPos = Random.Range(1, 4);
        }
        
        //gera o sorteio de posição da resposta e coloca na tela
        if (acertoPos == 1)
        {
            imgPosicao1.overrideSprite = Resources.Load<Sprite>(nomeImagem1);
            imgPosicao3.overrideSprite = Resources.Load<Sprite>(nomeImagem2);
            imgPosicao2.overrideSprite = Resources.Load<Sprite>(nomeImagem3);
        }
        else if (acertoPos == 2)
        {
            imgPosicao2.overrideSprite = Resources.Load<Sprite>(nomeImagem1);
            imgPosicao1.overrideSprite = Resources.Load<Sprite>(nomeImagem2);
            imgPosicao3.overrideSprite = Resources.Load<Sprite>(nomeImagem3);
        }
        else
        {
            imgPosicao3.overrideSprite = Resources.Load<Sprite>(nomeImagem1);
            imgPosicao1.overrideSprite = Resources.Load<Sprite>(nomeImagem2);
            imgPosicao2.overrideSprite = Resources.Load<Sprite>(nomeImagem3);
        }

        //Gambis para arrumar o tamanho da imagem to jpg para to png
        imgPosicao1.SetNativeSize();
        imgPosicao2.SetNativeSize();
        imgPosicao3.SetNativeSize();

        respostaCorreta = acertoPos;
    }

    public void animalClick()
    {
        // Uses the name of the selected UI object. Only Animal1, Animal2 or Animal3 matching
        // respostaCorreta counts as correct, and any other tap goes to the error screen.
        string animalClicado = EventSystem.current.currentSelectedGameObject.name;

        if (animalClicado == "Animal1" && respostaCorreta == 1)
        {
            this.TelaAcerto();
        }
        else if (animalClicado == "Animal2" && respostaCorreta == 2)
        {
            this.TelaAcerto();
        }
        else if (animalClicado == "Animal3" && respostaCorreta == 3)
        {
            this.TelaAcerto();
        }
        else
        {
            this.TelaErro();
        }
    }

    public void VoltarClick()
    {
        gameController.telaId = 6;
        audioController.Silencio();//Parar todo o audio
        gameController.onLivroClick(1);//Voltar pra tela inicial
    }

    /*Metodo que "escolhe" uma frase ao acaso dentre 5 dependendo em qual fase o jogo se encontra, 
   ou seja, se jogador já pintou o babu e/ou outros bichos*/
    void SorteiaFrase()
    {
        // The first call plays the intro (contador 0) and sets ultimaNarracao to 0. Later calls
        // cycle 1, 2, 3, 4, 1 through GameController.ultimaNarracao, and each phrase schedules the
        // answer's sound to start when the narration ends.
        var tempoEspera = 0d;
        int numeroSorteado = 0;
        if (!babu)
        {
            audioController.TocarNarracao(7);
            textoLegenda.text = TextoLivro.TELA7_0;
            tempoEspera = audioController.narrationSource.clip.length;
            audioController.TocarSomAnimal((int)animal1, tempoEspera);
            gameController.ultimaNarracao = 0;
            return;
        }

        else
        {
            if (gameController.ultimaNarracao < 4)
            {
                numeroSorteado = gameController.ultimaNarracao + 1;
            }
            else
            {
                numeroSorteado = 1;
            }
            gameController.ultimaNarracao = numeroSorteado;
        }

        switch (numeroSorteado)
        {
            case 1:
                audioController.TocarNarracao(7, 1);
                textoLegenda.text = TextoLivro.TELA7_1;
                tempoEspera = audioController.narrationSource.clip.length;
                audioController.TocarSomAnimal((int)animal1, tempoEspera);
                break;
            case 2:
                audioController.TocarNarracao(7, 2);
                textoLegenda.text = TextoLivro.TELA7_2;
                tempoEspera = audioController.narrationSource.clip.length;
                audioController.TocarSomAnimal((int)animal1, tempoEspera);
                break;
            case 3:
                audioController.TocarNarracao(7, 3);
                textoLegenda.text = TextoLivro.TELA7_3;
                tempoEspera = audioController.narrationSource.clip.length;
                audioController.TocarSomAnimal((int)animal1, tempoEspera);
                break;
            case 4:
                audioController.TocarNarracao(7, 4);
                textoLegenda.text = TextoLivro.TELA7_4;
                tempoEspera = audioController.narrationSource.clip.length;
                audioController.TocarSomAnimal((int)animal1, tempoEspera);
                break;

        }
    }

    /*Método mostra pra criança de qual animal ela está escutando o som.*/
    void NomeSom(Bichos qualAnimal)
    {
        // SONS is indexed by the enum value, so its order has to follow Bichos.
        textoSomdoAnimal.text = TextoLivro.SONS[(int)qualAnimal];
    }


    void TelaAcerto()
    {
        // The sound and animation use animal1 before SorteiaAnimal replaces it with the next
        // answer; reversing that order would celebrate the wrong animal.
        telaJogo.SetActive(false);
        telaAcerto.SetActive(true);


        audioController.TocarAcerto((int)animal1);
        AnimacaoAcerto((int)animal1);

        if (listaAnimais.Count > 0)
        {
            SorteiaAnimal();
        }
        else
        {
            fimDosAnimais = true;
            ChamaTelaFinal(true);
        }

        aguardandoResposta = false;
    }

    /// <summary>
    /// aguardandoResposta stays true, so after the error screen closes the same round goes on with
    /// no new draw.
    /// </summary>
    void TelaErro()
    {
        telaJogo.SetActive(false);
        telaErro.SetActive(true);
        audioController.Silencio();
        audioController.TocarErro();
    }

    void InicializaAcertos()
    {
        animacoesAcertos = GameObject.FindGameObjectsWithTag("acertos");

        foreach (GameObject item in animacoesAcertos)
        {
            item.SetActive(false);
        }
    }

    /// <summary>
    /// Hides the previous success animation and shows the one whose object name equals the enum
    /// name, found by a linear scan of animacoesAcertos.
    /// </summary>
    void AnimacaoAcerto(int qualAnimal)
    {
        int i;
        string nomeAnimal, nomeTemporario;

        nomeAnimal = ((Bichos)qualAnimal).ToString();

        if (acertoAtual != null)
        {
            acertoAtual.SetActive(false);
            acertoAtual = null;
        }

        i = 0;
        while (acertoAtual == null)
        {
            nomeTemporario = animacoesAcertos[i].name;
            if (nomeAnimal == nomeTemporario)
            {
                acertoAtual = animacoesAcertos[i];
            }
            else
            {
                i++;
            }
        }

        acertoAtual.SetActive(true);
    }

    //Evento de click no som, toca o som do animal que estiver sendo mostrado
    public void onSomClick()
    {
        // Replays the current answer's sound at once, with a delay of 0.
        audioController.TocarSomAnimal((int)animal1);
    }
}
