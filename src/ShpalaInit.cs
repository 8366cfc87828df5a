using UnityEngine;

public class ShpalaInit : MonoBehaviour
{

    public bool Generatator;

    public GameObject ShpalasToInit;


    // Amount of gameobjects generated on left and right
    public int count;
    public float Dist;

    /// <summary>
    /// This is at which side the gameobject will rotate to and generate sleepers
    /// </summary>
    private Quaternion direction;

    /// <summary>
    /// This instatiates the ShpalasTo on left and right side 
    /// </summary>
    void Start () {

        // All copies share this object's rotation.
        direction = transform.rotation;

        //(tails track) Gameobjects generated on left and right side
        if (Generatator == true)
        {
            // i is raised inside the position line, so the first pair sits at one Dist either side
            // and count pairs give 2 × count copies, with none at the centre.
            for (int i = 0; i < count;) 
            {
                //Generate objects to the right side of heirogflyph

                Vector3 pos = new Vector3(transform.position.x + Dist * (++i), transform.position.y, transform.position.z);

                //Generate objects to the left side of heirogflyph
                Vector3 pos2 = new Vector3(transform.position.x - Dist * (i), transform.position.y, transform.position.z);

                //Instantiate the objects on left and right 
                Instantiate(ShpalasToInit, pos, direction); 
                Instantiate(ShpalasToInit, pos2, direction); 

            }
        }
    }

}
