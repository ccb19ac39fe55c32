using UnityEngine;

public class LightAnimation : MonoBehaviour {


    Animator animatorRef;

	// Use this for initialization
	void Start () {

        animatorRef = this.gameObject.GetComponent<Animator>();
        // Random speed from 1 up to 3 so several lights do not pulse in step.
        animatorRef.SetFloat("velocidade", Random.Range(1f, 3f));

    }
	
	// Update is called once per frame
	void Update () {
	
	}
}
