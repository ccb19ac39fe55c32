using UnityEngine;
using UnityEngine.UI;

public class RoletaMaskController : MonoBehaviour
{
    public Transform roleta;
    public Image animal1;
    public Image animal2;
    public Image animal3;
    public Image animal4;

    /// <summary>
    /// Stays -1 until the first Update, then holds 0 to 3 for top, right, bottom and left.
    /// </summary>
    public int posicaoRoleta = -1;
    private Image[] listAnimals;
    private Color animalOff;
    private Color animalOn;

    // Use this for initialization
    void Start()
    {
        // "On" is the starting colour with alpha 0, so the selected slot's image turns transparent
        // while the others keep the starting colour.
        this.animalOff = animal1.color;
        this.animalOn = animal1.color;
        this.animalOn.a = 0;

        listAnimals = new Image[4];
        listAnimals[0] = animal1;
        listAnimals[1] = animal2;
        listAnimals[2] = animal3;
        listAnimals[3] = animal4;        
    }

    // Update is called once per frame
    void Update()
    {
        this.VerifyAnimal(roleta.rotation.eulerAngles);
    }

    private void VerifyAnimal(Vector3 pos)
    {
        float z = pos.z;
        // eulerAngles.z is in [0, 360). Angles above 315 fall to the else branch and also give
        // slot 0; for example, 200 degrees gives slot 2.
        if (z > -45f && z <= 45f)
        {
            this.OnAnimal(0);
        } else if (z > 45f && z <= 135f)
        {
            this.OnAnimal(1);
        } else if (z > 135f && z <= 225f)
        {
            this.OnAnimal(2);
        } else if (z > 225f && z <= 315f)
        {
            this.OnAnimal(3);
        } else
        {
            this.OnAnimal(0);
        }
    }

    private void OnAnimal(int whichOne)
    {
        this.posicaoRoleta = whichOne;

        // Every other slot is reset, so a sector skipped in one frame, or a turn the other way,
        // leaves only the selected slot transparent.
        foreach (Image animal in this.listAnimals)
        {
            animal.color = this.animalOff;
        }
        this.listAnimals[whichOne].color = this.animalOn;
    }
}
