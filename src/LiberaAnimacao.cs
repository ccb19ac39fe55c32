using UnityEngine;

public class LiberaAnimacao : MonoBehaviour {

    Animator animatorController;
    GameController gameController;
	// Use this for initialization
	void Start () {
        animatorController = this.gameObject.GetComponent<Animator>();
        gameController = GameObject.Find("GameController").GetComponent<GameController>();
    }
	
	// Update is called once per frame
	void Update () {

        // Once the flag is set the animation starts; clearing it later does not stop it.
        if (gameController.animacaoLiberada)
        {
            animatorController.SetBool("StartAnimation", true);
        }

    }
}
