/*
 * Plays the app's music, narration and animal sounds through three AudioSource components on one
 * object that persists across scene loads. Clips are loaded by path from Resources. Narration
 * paths come from a screen number, a step counter and the language in GameController, while animal
 * sounds reuse the names of the Bichos enum. Narration and animal sounds are timed on the audio
 * DSP clock so that one follows the other. Other scripts stop channels through Silencio or poll
 * TelaVitoriaLiberada to learn when all sound has ended.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;

public class AudioController : MonoBehaviour
{
    /// <summary>
    /// Each entry's int value is the animal index passed in from other scripts, and its name is the
    /// clip file name, so reordering or renaming entries changes which clips load.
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

    [HideInInspector]
    public bool leiaParaMim;

    private static AudioController instanceRef;
    private GameController gameController;

    /// <summary>
    /// Filled in Start from this object's own AudioSource components; their order on the object
    /// decides which one plays music, narration or animal sounds.
    /// </summary>
    private List<AudioSource> audioLista = new List<AudioSource>();

    //Controllers
    private AudioSource musicSource;
    private AudioSource animalSource;
    [HideInInspector]
    public AudioSource narrationSource;

    //Variaveis de som
    private AudioClip narrationClip;
    private AudioClip musicClip;
    private AudioClip animalClip;
    public float volumeTelaJogo;

    void Awake()
    {
        // The first instance is kept across scene loads; any later copy, such as one in a reloaded
        // scene, destroys itself at once.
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
        gameController = GameObject.Find("GameController").GetComponent<GameController>();
        // Needs at least three AudioSource components on this object: index 0 becomes music, 1
        // narration and 2 animal sounds.
        audioLista = gameObject.GetComponents<AudioSource>().ToList();

        musicSource = audioLista[0];
        narrationSource = audioLista[1];
        animalSource = audioLista[2];
    }

    // Update is called once per frame
    void Update()
    {
    }

    public void TocarMusica(int qualTela)
    {
        if (qualTela == 7)
        {
            musicSource.volume = volumeTelaJogo;
        } else
        {
            musicSource.volume = 1f;
        }

        // Screens 0 and 8 get the intro track, 1, 4 and 7 the base track, and 2, 3, 5 and 6 the
        // suspense track; any other id keeps the clip loaded last.
        if (qualTela == 0 || qualTela == 8)
        {
            musicClip = Resources.Load<AudioClip>("Music/intro");
        }
        //tela do menu e final
        else if (qualTela == 1 || qualTela == 4 || qualTela == 7)
        {
            musicClip = Resources.Load<AudioClip>("Music/base");
        }
        else if(qualTela == 2 || qualTela == 3 || qualTela == 5 || qualTela == 6)
        {
            musicClip = Resources.Load<AudioClip>("Music/suspense");
        }


        // The track restarts only when nothing is playing or the clip changes, so moving between
        // screens that share a track keeps it going without jumping back to the start.
        if (!musicSource.isPlaying || musicSource.clip != musicClip)
        {
            musicSource.clip = musicClip;
            musicSource.Play();
        }
    }

    /// <summary>
    /// Plays the error jingle at once and the error narration 0.6 s later on the DSP clock; the
    /// narration path adds "_eng" for any language other than "POR".
    /// </summary>
    public void TocarErro()
    {
        musicSource.volume = 1f;

        var somDelay = AudioSettings.dspTime;
        var delay = 0.6f;

        string sufixoIdioma;
        if (gameController.idioma == "POR")
        {
            sufixoIdioma = string.Empty;
        }
        else
        {
            sufixoIdioma = "_eng";
        }

        musicClip = Resources.Load<AudioClip>("Music/erro");
        musicSource.Stop();
        musicSource.clip = musicClip;
        musicSource.PlayOneShot(musicClip);

        narrationClip = Resources.Load<AudioClip>("Narration/erro" + sufixoIdioma);
        narrationSource.Stop();
        narrationSource.clip = narrationClip;
        // somDelay was read at the start of the method, so a dspTime of 10.0 schedules the
        // narration at 10.6.
        narrationSource.PlayScheduled(somDelay + delay);

    }

    /// <summary>
    /// On a correct answer, schedules the animal's narration 0.6 s ahead and the animal's own sound
    /// right after that narration, and plays the success jingle immediately.
    /// </summary>
    public void TocarAcerto(int qualAnimal)
    {
        musicSource.volume = 1f;
        string nomeSomAnimal;
        Bichos animal;

        string sufixoIdioma;
        if (gameController.idioma == "POR")
        {
            sufixoIdioma = string.Empty;
        }
        else
        {
            sufixoIdioma = "_eng";
        }
        var delay = 0.6f;

        animal = (Bichos)qualAnimal;
        // The clip name is the enum entry's name plus the suffix; for example, qualAnimal 4 gives
        // PORCO, or PORCO_eng outside Portuguese.
        nomeSomAnimal = animal.ToString() + sufixoIdioma;
        var somDelay = AudioSettings.dspTime;

        narrationClip = Resources.Load<AudioClip>("Narration/" + nomeSomAnimal);
        narrationSource.Stop();
        narrationSource.clip = narrationClip;
        narrationSource.PlayScheduled(somDelay + delay);

        // This is a wait relative to now: the narration length plus the 0.6 s lead. A 2.0 s clip
        // puts the animal sound 2.6 s ahead, and TocarSomAnimal turns that into an absolute DSP
        // time.
        var tempoEspera = narrationClip.length + delay;
        TocarSomAnimal(qualAnimal, tempoEspera);

        musicClip = Resources.Load<AudioClip>("Music/acerto");
        musicSource.Stop();
        musicSource.clip = musicClip;
        musicSource.PlayOneShot(musicClip);

    }

    /// <summary>
    /// tempoEspera is a delay in seconds from now. Animal clips are looked up by the bare enum
    /// name, with no language suffix.
    /// </summary>
    public void TocarSomAnimal(int qualAnimal, double tempoEspera = 0)
    {
        Bichos animal = (Bichos)qualAnimal;
        string nomeSomAnimal = animal.ToString();

        animalClip = Resources.Load<AudioClip>("Animals/" + nomeSomAnimal);
        animalSource.clip = animalClip;

        // A positive delay becomes an absolute DSP time; with the default 0 the scheduled time has
        // already passed, so the sound starts at once.
        if (tempoEspera > 0)
        {
            tempoEspera += AudioSettings.dspTime;
        }

        animalSource.PlayScheduled(tempoEspera);
    }

    /// <summary>
    /// Most screens have an "a" clip for contador 0 and a "b" clip for any other value, while
    /// screen 7 has one clip for each contador from 0 to 4. Any other screen, or a contador above 4
    /// on screen 7, leaves the previous clip in place. When animal is given on screen 7, the animal
    /// sound is scheduled to start as the narration ends.
    /// </summary>
    public void TocarNarracao(int qualTela, int contador = 0, int animal = -1)
    {
        //verificar o idioma
        string sufixoIdioma = string.Empty;
        var tempoEspera = 0d;
        if (gameController.idioma == "POR")
        {
            sufixoIdioma = string.Empty;
        }
        else
        {
            sufixoIdioma = "_eng";
        }

        //verificar qual som da tela escolhida
        switch (qualTela)
        {
            case 1:
                //soneto
                if (contador == 0)
                {
                    narrationClip = Resources.Load<AudioClip>("Narration/_01a" + sufixoIdioma);

                }
                else
                {
                    narrationClip = Resources.Load<AudioClip>("Narration/_01b" + sufixoIdioma);
                }
                break;
            case 2:
                //introducao
                narrationClip = Resources.Load<AudioClip>("Narration/_02" + sufixoIdioma);
                break;
            case 3:
                if (contador == 0)
                {
                    narrationClip = Resources.Load<AudioClip>("Narration/_03a" + sufixoIdioma);
                }
                else
                {
                    narrationClip = Resources.Load<AudioClip>("Narration/_03b" + sufixoIdioma);
                }
                break;
            case 4:
                if (contador == 0)
                {
                    narrationClip = Resources.Load<AudioClip>("Narration/_04a" + sufixoIdioma);
                }
                else
                {
                    narrationClip = Resources.Load<AudioClip>("Narration/_04b" + sufixoIdioma);
                }
                break;
            case 5:
                if (contador == 0)
                {
                    narrationClip = Resources.Load<AudioClip>("Narration/_05a" + sufixoIdioma);
                }
                else
                {
                    narrationClip = Resources.Load<AudioClip>("Narration/_05b" + sufixoIdioma);
                }
                break;
            case 6:
                if (contador == 0)
                {
                    narrationClip = Resources.Load<AudioClip>("Narration/_06a" + sufixoIdioma);
                }
                else
                {
                    narrationClip = Resources.Load<AudioClip>("Narration/_06b" + sufixoIdioma);
                }
                break;
            case 7:
                //jogo
                //pintem
                if (contador == 0)
                {
                    narrationClip = Resources.Load<AudioClip>("Narration/_07a" + sufixoIdioma);
                } //acertemjuntos
                else if (contador == 1)
                {
                    narrationClip = Resources.Load<AudioClip>("Narration/_07b" + sufixoIdioma);

                } //tea otimo
                else if (contador == 2)
                {
                    narrationClip = Resources.Load<AudioClip>("Narration/_07c" + sufixoIdioma);

                } //vamos ali
                else if (contador == 3)
                {
                    narrationClip = Resources.Load<AudioClip>("Narration/_07d" + sufixoIdioma);

                } //adivinhe
                else if (contador == 4)
                {
                    narrationClip = Resources.Load<AudioClip>("Narration/_07e" + sufixoIdioma);

                }
                break;
            case 8:
                //tela de final
                if (contador == 0)
                {
                    narrationClip = Resources.Load<AudioClip>("Narration/_08a" + sufixoIdioma);
                }
                else
                {
                    narrationClip = Resources.Load<AudioClip>("Narration/_08b" + sufixoIdioma);
                }
                break;
        }


        narrationSource.clip = narrationClip;

        //bloco de codigo para tocar narracao do "vamos ali" junto com o som do animal
        if (animal > -1 && qualTela == 7)
        {
            // The clip length is passed as a relative delay, and Play below starts the narration
            // from the same moment, so the animal sound follows the narration.
            tempoEspera = narrationSource.clip.length;
            TocarSomAnimal(animal, tempoEspera);
        }

        //Toca a narração
        narrationSource.Play();

    }

    /// <summary>
    /// -1 stops all three channels by calling itself with 0, 1 and 2; any other value outside 0 to
    /// 2 stops nothing.
    /// </summary>
    public void Silencio(int qualParar = -1)
    {
        //-1: para todo o som
        if (qualParar == -1)
        {
            Silencio(0);
            Silencio(1);
            Silencio(2);
        }
        //0: para a música
        else if (qualParar == 0)
        {
            musicSource.Stop();
        }
        //1: para o som do animal
        else if (qualParar == 1)
        {
            animalSource.Stop();
        }
        //2: para a narração
        else if (qualParar == 2)
        {
            narrationSource.Stop();
        }

    }

    /// <summary>
    /// True only when music, narration and animal sound have all stopped.
    /// </summary>
    public bool TelaVitoriaLiberada()
    {
        return !narrationSource.isPlaying && !animalSource.isPlaying && !musicSource.isPlaying;
    }

}
