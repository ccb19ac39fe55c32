/*
 * Controls a feedback screen shown during play. Start clears GameController.animacaoLiberada. Once
 * AudioController allows the victory screen, Update reactivates TelaJogo and counts tempo seconds
 * before deactivating this object. OnDisable then starts the screen 7 music and narration using
 * GameController's last narration and animal. On the object named TelaAcerto it also releases the
 * animation after narration has played and stopped.
 */
using UnityEngine;

public class TelaErro : MonoBehaviour {
    // só para a tela aparecer por uns X segundos
    public float tempo;
    private float currentTime;
    private AudioController audioController;
    private GameController gameController;
    private GameObject telaJogo;
    private bool narracaoComecou;

	// Use this for initialization
	void Start ()
    {
        telaJogo = GameObject.Find("TelaJogo");
        audioController = GameObject.FindGameObjectWithTag("audio").GetComponent<AudioController>();
        gameController = GameObject.Find("GameController").GetComponent<GameController>();
        // Start runs once per object, so this flag is cleared on the first enable only.
        gameController.animacaoLiberada = false;
        narracaoComecou = false;
    }
	
    void OnDisable()
    {
        audioController.TocarMusica(7);
        audioController.TocarNarracao(7, gameController.ultimaNarracao, gameController.ultimoAnimal);
    }

	// Update is called once per frame
	void Update ()
    {
        if(audioController.TelaVitoriaLiberada())
        {
            if (!telaJogo.activeSelf)
            {
                telaJogo.SetActive(true);
            }

            currentTime += Time.deltaTime;

            // currentTime adds up each frame's deltaTime, so the screen closes after tempo seconds.
            if (currentTime >= tempo)
            {
                // Reset before deactivating so the next enable counts from zero again.
                currentTime = 0;
                gameObject.SetActive(false);
            }
        }

        if (gameObject.name == "TelaAcerto")
        {
            if (!gameController.animacaoLiberada)
            {                
                if (audioController.narrationSource.isPlaying)
                {
                    // Remembers that narration was seen playing. Without this, a frame before
                    // narration starts would release the animation at once.
                    narracaoComecou = true;
                }
                else if(narracaoComecou)
                {
                    gameController.animacaoLiberada = true;
                    narracaoComecou = false;
                } 
            }            
        }
	}
}
