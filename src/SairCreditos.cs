/*
 * Runs the credits scene. On start it hides the credits block for the language not selected in
 * GameController, and each frame it returns to scene 0 once the text group's world y position
 * reaches 5000.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class SairCreditos : MonoBehaviour
{
    private GameObject creditosPortugues;
    private GameObject creditosIngles;
    private Transform groupTexto;
    private GameController gameController;

    // Use this for initialization
    void Start ()
    {
        groupTexto = GameObject.Find("groupTexto").transform;
        gameController = GameObject.Find("GameController").GetComponent<GameController>();

        // Any idioma other than "POR" hides the Portuguese block, so the English credits show for
        // every other value.
        if (gameController.idioma == "POR")
        {
            creditosIngles = GameObject.Find("Ingles");
            creditosIngles.SetActive(false);
        }
        else
        {
            creditosPortugues = GameObject.Find("Portugues");
            creditosPortugues.SetActive(false);
        }
    }
	
	// Update is called once per frame
	void Update ()
    {
        if(groupTexto.position.y >= 5000)
        {
            VoltarMenu();
        }
	}

    public void VoltarMenu()
    {
        SceneManager.LoadScene(0);
    }
}
