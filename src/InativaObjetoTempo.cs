using UnityEngine;

public class InativaObjetoTempo : MonoBehaviour {

    public float tempo;
    Menu menuRef;

	// Use this for initialization
	void Start () {
        menuRef = GameObject.Find("MenuInicial").GetComponent<Menu>();
    }
	
	// Update is called once per frame
	void Update () {

        // Counts down in seconds; at zero the object disables itself and OnDisable shows the menu.
        tempo -= Time.deltaTime;

        if(tempo <= 0)
        {
            this.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Also fires when the object is disabled any other way, including on scene unload.
    /// </summary>
    void OnDisable()
    {
        if (menuRef != null)
        {
            menuRef.MostraMenu();
        }
    }
}
