using UnityEngine;

/// <summary>
/// Walks forward until blocked and explodes into 27 cubes when hit by a saw, rocket or barrier.
/// </summary>
public class zombieController : MonoBehaviour
{

    // Start is called before the first frame update
    void Start()
    {
        
    }

    private bool isMoving=false;
    public Texture black;
    float cubeSize = 0.1f;
    int cubeRow = 3;
    public GameObject SmallExplosionEffect;
    public AudioClip ZombieExplosionSound;

    // Update is called once per frame
    void Update()
    {
        
        // Every zombie destroys itself on game over, clearing the lane.
        if(GameManager.instance.isGameOver == true)
        {
            Destroy(gameObject);
        }

        RaycastHit hitAhead;
        //If there is surface in the front then move forward
        if (Physics.Raycast(transform.position, transform.TransformDirection(Vector3.forward), out hitAhead))
        {
            // A gem or TNT block in front stops the walk; a miss with nothing ahead also stops it,
            // as Translate runs only on a hit.
            if(hitAhead.collider.gameObject.tag != "GemBlock" && hitAhead.collider.gameObject.tag != "TntBlock") 
            {
                transform.Translate(Vector3.forward * Time.deltaTime * 0.5f);
                GetComponent<Animator>().SetTrigger("walk");
            } 
            
            
        }

        // Keep y-axis 
        RaycastHit hitBelow;
        if(Physics.Raycast(transform.position, transform.TransformDirection(Vector3.down), out hitBelow))
        {
            if(hitBelow.collider.gameObject.tag == "ground")
            {
                // Pins height to 0.3 while over ground so physics contacts cannot lift or sink the
                // body.
                transform.position = new Vector3(transform.position.x, 0.3f, transform.position.z);
            }
        }
    }

    string type = "zombie";
    
    private void OnCollisionEnter(Collision other)
    {
        if(other.gameObject.tag == "Barrier")
        {


            zombieExplosion();
            Destroy(gameObject);
            // Touching the barrier ends the game as well as killing this zombie.
            GameManager.instance.isGameOver = true;
        }

        if (other.gameObject.tag == "SawBlade")
        {
            
            zombieExplosion();

            Destroy(gameObject);
        }

        if(other.gameObject.tag == "Rocket")
        {
            zombieExplosion();
            Destroy(gameObject);
        }


        if (other.gameObject.tag == "zombie") //check if Gameobject collided with another Zombie-on Collision stop moving
        {
            
            isMoving = false;
        }
        else
        {
            
            isMoving = true;
        }

    }

    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "gameover")
        {
            GameManager.instance.isGameOver = true; //Game Over when Zombie reaches controller
            zombieExplosion();
            SawController.instance.audioData.PlayOneShot(SawController.instance.fireMatch,0.2f);
            Destroy(gameObject);
        }
    }

    //Explode the Zombie
    public void zombieExplosion()
    {

        // loop 3 times to create 3x3x3 pieces in x,y,z coordinates
        for (int x = 0; x < cubeRow; x++)
        {
            for (int y = 0; y < cubeRow; y++)
            {
                for (int z = 0; z < cubeRow; z++)
                {
                    
                    creatPiece(x, y, z);
                }
            }
        }

        //get the total explosion power of adjust radious
        Vector3 explosionPos = transform.position;

        //add explosive force to nearby rigid bodies (force,postion,radius)
       
        Collider[] colliders = Physics.OverlapSphere(explosionPos, 1);

        foreach (Collider hit in colliders)
        {
            Rigidbody rb = hit.GetComponent<Rigidbody>();

            if (rb != null && hit.gameObject.tag == "piece")
            {
                
                rb.AddExplosionForce(0.0003f, transform.position, 1f);
            }
        }

        Instantiate(SmallExplosionEffect,transform.position,transform.rotation);
        AudioManager.instance.audioData2.PlayOneShot(ZombieExplosionSound, 0.1f);

    }

    /// <summary>
    /// To create a single cube
    /// </summary>
    void creatPiece(int x, int y, int z)
    {
        //create the piece in the right position and size
        GameObject piece;
        piece = GameObject.CreatePrimitive(PrimitiveType.Cube);
        piece.GetComponent<Renderer>().material.mainTexture = black;
       
        //Move to the correct position
        piece.transform.position = transform.position + new Vector3(x * cubeSize, y * cubeSize, z * cubeSize);
        piece.transform.localScale = new Vector3(cubeSize, cubeSize, cubeSize);

        //The means a singble cube in the explosion
        piece.AddComponent<Rigidbody>();
        piece.GetComponent<Rigidbody>().mass = 0.000001f;
        piece.tag = "piece";

        // Hides the zombie as soon as the first piece exists so the pieces are not blocked by its
        // collider; repeating it for later pieces changes nothing.
        gameObject.SetActive(false);

    }



}
