/*
 * Drives the player's train through its Rigidbody. Arrow keys or public calls push it left or
 * right, and releasing either key stops it dead. The up key fires the next rocket from the
 * launcher chosen at start by the stored rocket_launcher value. totalRockets counts down and picks
 * which rocket object is detached and flagged as fired. Each frame it hides the opposite move
 * button while moving and deactivates the train once GameManager reports game over.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class TrainController : MonoBehaviour
{
    /// <summary>
    /// Set only by the first instance to wake; later instances leave the first reference in place.
    /// </summary>
    public static TrainController instance;

    /// <summary>
    /// Set by MoveLeft and MoveRight and cleared only by setZeroVelocity; Update reads them to hide
    /// the opposite move button.
    /// </summary>
    bool moveleft;
    bool moveright;
    bool stopleft;
    bool stopright;

    /// <summary>
    /// Only the launcher matching the stored level is activated in Start; the others keep their
    /// scene state.
    /// </summary>
    public GameObject RocketLauncher1;
    public GameObject RocketLauncher2;
    public GameObject RocketLauncher3;
    public GameObject RocketLauncher4;
    public GameObject RocketLauncher5;

    /// <summary>
    /// Rockets per launcher level by suffix; FireRocket releases a level's rockets in numbered
    /// order as totalRockets falls.
    /// </summary>
    public GameObject rocket1_L5;
    public GameObject rocket2_L5;
    public GameObject rocket3_L5;
    public GameObject rocket4_L5;
    public GameObject rocket5_L5;
    public GameObject rocket1_L4;
    public GameObject rocket2_L4;
    public GameObject rocket3_L4;
    public GameObject rocket4_L4;

    public GameObject rocket1_L3;
    public GameObject rocket2_L3;
    public GameObject rocket3_L3;

    public GameObject rocket1_L2;
    public GameObject rocket2_L2;

    public GameObject rocket1_L1;

    /// <summary>
    /// Rockets left: set from the launcher level in Start, reduced by one per shot, and read by
    /// UIManager to show or hide the fire button.
    /// </summary>
    public int totalRockets;

    public AudioClip soundLaunch;
    
    

    /// <summary>
    /// Magnitude passed to AddForce once per press, not a speed held each frame.
    /// </summary>
    public float TrainSpeed;
    public AudioClip motorSound;
    public AudioSource audioData;

    Rigidbody rb;


    void Awake()
    {
        if (instance==null)
        {
            instance = this;
        }

        // Cached in Awake so the move methods and the wall trigger can use it even if called
        // before Start.
        rb = GetComponent<Rigidbody>();
    }

    // Start of application 
    void Start()
    {
        moveleft = false;
        moveright = false;

        
        // Values 1 to 5 pick a launcher and rocket count. Any other value, including 0 for a
        // missing key, activates none and leaves totalRockets at its inspector value.
        if(PlayerPrefs.GetInt("rocket_launcher")==5)
        {
            RocketLauncher5.SetActive(true);
            totalRockets = 5;
        }
        if(PlayerPrefs.GetInt("rocket_launcher")==4)
        {
            RocketLauncher4.SetActive(true);
            totalRockets = 4;
        }
        if(PlayerPrefs.GetInt("rocket_launcher")==3)
        {
            RocketLauncher3.SetActive(true);
            totalRockets = 3;
        }
        if(PlayerPrefs.GetInt("rocket_launcher")==2)
        {
            RocketLauncher2.SetActive(true);
            totalRockets = 2;
        }
        if (PlayerPrefs.GetInt("rocket_launcher") == 1)
        {
            RocketLauncher1.SetActive(true);
            totalRockets = 1;
        }
    }

    void Update()
    {


        // Only key transitions act: a press applies one push and a release stops the train, so
        // holding a key does not keep adding force.
        if (Input.GetKeyDown(KeyCode.LeftArrow))
        {
            MoveLeft();
        }
        // Releasing either arrow clears both flags and all velocity, even if the other arrow is
        // still held.
        if (Input.GetKeyUp(KeyCode.LeftArrow))
        {
            setZeroVelocity();
        }
        if (Input.GetKeyDown(KeyCode.RightArrow))
        {
            MoveRight();
        }
        if (Input.GetKeyUp(KeyCode.RightArrow))
        {
            setZeroVelocity();
        }

        // Fire rocket using UP button
        if(Input.GetKeyDown(KeyCode.UpArrow))
        {
            FireRocket();
        }

        // Moving left hides the right button and vice versa; both return only after
        // setZeroVelocity clears the flags.
        if (moveleft)
        {
            UIManager.instance.MoveRightButton.SetActive(false);
        }
        else if (moveright)
        {
            UIManager.instance.MoveLeftButton.SetActive(false);
        }
        else
        {
            UIManager.instance.MoveRightButton.SetActive(true);
            UIManager.instance.MoveLeftButton.SetActive(true);
        }

        // Once inactive, this object gets no more Update calls, so input stops after game over.
        if(GameManager.instance.isGameOver == true)
        {
            gameObject.SetActive(false);
        }

    }

    private void OnCollisionEnter(Collision collision)
    {
    }

    private void OnTriggerEnter(Collider other)
    {
        // Touching a wall trigger kills velocity and spin but leaves the move flags set, so a
        // button stays hidden until a stop.
        if (other.gameObject.tag == "wall")
        {
            rb.velocity = Vector3.zero;
            rb.angularVelocity = Vector3.zero;
        }    
    }

    public void FireRocket()
    {
        // Example at level 4 with four rockets: the first press releases rocket1_L4 and
        // totalRockets becomes 3, and the next press releases rocket2_L4. At 0, presses do
        // nothing.
        if (totalRockets > 0)
        {
            if (PlayerPrefs.GetInt("rocket_launcher") == 5)
            {
                if (totalRockets == 5) // Full Rockets
                {
                    // Unparenting first keeps the rocket from following the train's later movement
                    // before it is flagged as fired.
                    rocket1_L5.transform.SetParent(null);
                    rocket1_L5.GetComponent<Rocket>().isFired = true;
                    
                }
                if (totalRockets == 4) // Rocket Count 4
                {
                    rocket2_L5.transform.SetParent(null);
                    rocket2_L5.GetComponent<Rocket>().isFired = true;
                }
                if (totalRockets == 3) // Rocket Count 3
                {
                    rocket3_L5.transform.SetParent(null);
                    rocket3_L5.GetComponent<Rocket>().isFired = true;
                }
                if (totalRockets == 2) // Rocket Count 2
                {
                    rocket4_L5.transform.SetParent(null);
                    rocket4_L5.GetComponent<Rocket>().isFired = true;
                }
                if (totalRockets == 1) //Rocket Count 1
                {
                    rocket5_L5.transform.SetParent(null);
                    rocket5_L5.GetComponent<Rocket>().isFired = true;
                }
            }
            if (PlayerPrefs.GetInt("rocket_launcher") == 4)
            {
                if(totalRockets == 4) // Full Rockets
                {
                    rocket1_L4.transform.SetParent(null);
                    rocket1_L4.GetComponent<Rocket>().isFired = true;
                }
                if(totalRockets == 3) // Rocket Count 3
                {
                    rocket2_L4.transform.SetParent(null);
                    rocket2_L4.GetComponent<Rocket>().isFired = true;
                }
                if(totalRockets == 2) // Rocket Count 2
                {
                    rocket3_L4.transform.SetParent(null);
                    rocket3_L4.GetComponent<Rocket>().isFired = true;
                }
                if(totalRockets == 1) // Rocket Count 1
                {
                    rocket4_L4.transform.SetParent(null);
                    rocket4_L4.GetComponent<Rocket>().isFired = true;
                }
                
            }
            if(PlayerPrefs.GetInt("rocket_launcher")==3)
            {
                if(totalRockets == 3) // Full Rockets
                {
                    rocket1_L3.transform.SetParent(null);
                    rocket1_L3.GetComponent<Rocket>().isFired = true;
                }
                if (totalRockets == 2) // Rocket Count 2
                {
                    rocket2_L3.transform.SetParent(null);
                    rocket2_L3.GetComponent<Rocket>().isFired = true;
                }
                if (totalRockets == 1) // Rocket Count 1
                {
                    rocket3_L3.transform.SetParent(null);
                    rocket3_L3.GetComponent<Rocket>().isFired = true;
                }
            }
            if(PlayerPrefs.GetInt("rocket_launcher")==2)
            {
                if (totalRockets == 2) // Full Rockets
                {
                    rocket1_L2.transform.SetParent(null);
                    rocket1_L2.GetComponent<Rocket>().isFired = true;
                }
                if(totalRockets == 1) // Rocket Count 1
                {
                    rocket2_L2.transform.SetParent(null);
                    rocket2_L2.GetComponent<Rocket>().isFired = true;
                }
            }
            if (PlayerPrefs.GetInt("rocket_launcher") == 1)
            {
                if(totalRockets == 1) // Full Rocket
                {
                    rocket1_L1.transform.SetParent(null);
                    rocket1_L1.GetComponent<Rocket>().isFired = true;
                }
               
            }

            // The sound plays through AudioManager's source and the count drops once per shot,
            // after the level branch has run.
            AudioManager.instance.audioData.PlayOneShot(soundLaunch, 0.5f);
            totalRockets--;
        }
        

    }


    public void MoveLeft()
    {
        // Negative local right pushes left; the force is applied once, and the body keeps the
        // velocity it gains until something stops it.
        rb.AddForce(transform.right * -TrainSpeed);
        moveleft = true;
        // The Animator on this object needs left, right and stop triggers.
        GetComponent<Animator>().SetTrigger("left");
    }

    public void MoveRight()
    {
        moveright = true;
        GetComponent<Animator>().SetTrigger("right");
        rb.AddForce(transform.right * TrainSpeed);


    }

    /// <summary>
    /// Stops outright rather than braking, by zeroing the velocities directly.
    /// </summary>
    public void setZeroVelocity()
    {
        GetComponent<Animator>().SetTrigger("stop");
        moveleft = false;
        moveright = false;
        rb.velocity = Vector3.zero;
        // Spin is cleared too, so rotation picked up from a push or a collision ends with the
        // stop.
        rb.angularVelocity = Vector3.zero;
    }

}
