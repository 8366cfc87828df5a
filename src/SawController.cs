/*
 * Drives a spinning saw blade that moves at a fixed speed and ends the round when it reaches a
 * game-over zone. Start gives the rigidbody an initial push and reads the speed setting from
 * PlayerPrefs. Update then holds the blade at that speed and at a fixed height every frame.
 * Collisions destroy "piece" objects or play a cutting sound. A trigger tagged "gameover" sets the
 * GameManager flag, which also makes Update hide the blade on later frames.
 */
using System.Collections; using System.Collections.Generic; using UnityEngine;

public class SawController : MonoBehaviour
{
	public static SawController instance;
	public string type;
	public GameObject flameEffect;
	public GameObject CollionHeat_prefab;
	public AudioSource audioData;
	public AudioClip sawCuttingSound;
	public AudioClip fireMatch;
	void Awake()
	{
		if (instance == null)
		{
			instance = this;
		}
	}

	private Rigidbody rb;
	private bool first_collision;

	private Vector3 constant_velocity;
	private int speed = 0;

	public float xAngle;
	public float yAngle;

	public float Initial_ImpulseForce = 1.0f; public float zAngle = 0.01f;

	// Start is called before the first frame update
	void Start()
	{
		rb = GetComponent<Rigidbody>();
		// The push vector is the Target object's world position scaled by Initial_ImpulseForce,
		// not a direction measured from the blade.
		rb.AddForce(GameObject.Find("Target").transform.position * Initial_ImpulseForce, ForceMode.Force);
		first_collision = false;

		// Speed levels 1 to 4 map to 5, 7, 10 and 13; any other stored value leaves speed at 0,
		// which stops the blade in Update.
		if (PlayerPrefs.GetInt("speed") == 1)
		{
			speed = 5;
		}
		if (PlayerPrefs.GetInt("speed") == 2)
		{
			speed = 7;
		}
		if (PlayerPrefs.GetInt("speed") == 3)
		{
			speed = 10;
		}
		if (PlayerPrefs.GetInt("speed") == 4)
		{
			speed = 13;
		}
	}

	// Update is called once per frame
	void Update()
	{
		// Only the direction of travel is kept each frame, so bounces change course but not pace;
		// a velocity of (3,0,4) at level 2 becomes (4.2,0,5.6).
		rb.velocity = speed * rb.velocity.normalized;
		// Pinning y at 0.41 keeps the blade on the playing plane whatever the collisions do.
		transform.position = new Vector3(transform.position.x, 0.41f, transform.position.z);

		this.gameObject.transform.Rotate(Vector3.up * Time.deltaTime * 3, Space.Self);
		if (GameManager.instance.isGameOver)
		{
			this.gameObject.SetActive(false);
		}
	}

	void OnCollisionEnter(Collision collision)
	{
		if (collision.gameObject.tag == "piece")
		{
			Destroy(collision.gameObject);
		}

		// Hitting a piece destroys it without the cutting sound; any other hit plays the sound.
		if (collision.gameObject.tag != "piece")
		{
			audioData.PlayOneShot(sawCuttingSound, 0.2f);
		}
		if (collision.gameObject.tag == "checkvelocity")
		{
			constant_velocity = rb.velocity;
			first_collision = true;

		}


		if (PlayerPrefs.GetInt("high_quality") == 1)
		{
			// The heat effect spawns at the first contact point, and only for surfaces that are
			// not pieces, TNT, zombies or ground.
			if (collision.gameObject.tag != "piece" && collision.gameObject.tag != "TntBlock" && collision.gameObject.tag != "zombie" && collision.gameObject.tag != "ground")
			{
				ContactPoint contact = collision.contacts[0];
				Instantiate(CollionHeat_prefab, contact.point, CollionHeat_prefab.transform.rotation);
			}
		}

	}

	void OnTriggerEnter(Collider other)
	{
		if (other.gameObject.tag == "gameover")
		{
			audioData.PlayOneShot(fireMatch, 0.2f);
			GameManager.instance.isGameOver = true;
			this.gameObject.SetActive(false);
		}
	}
}
