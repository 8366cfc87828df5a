/*
 * Makes a TNT block blow up when a saw blade hits it. The explosion plays a sound on the shared
 * AudioManager source, hides the block and spawns an effect. Every collider within radius that has
 * a rigidbody and is tagged as a gem, TNT or zombie gets that object's own explode call and a
 * push. Neighbouring TNT goes off through Explode, which waits 0.2 seconds, so chain reactions
 * spread step by step rather than all in one frame.
 */
using System.Collections; using System.Collections.Generic; using UnityEngine;

public class tntBlock : MonoBehaviour
{
	public static tntBlock instance;
	public GameObject exlosionEffect;
	private AudioSource audioData;
	public AudioClip explosionSound;

	public float radius = 2f;
	public float ExplosionForce = 500f;

	void Awake()
	{
		if (instance == null)
		{
			instance = this;
		}
	}
	// Start is called before the first frame update
	void Start()
	{
		audioData = AudioManager.instance.audioData;
	}

	// Update is called once per frame
	void Update()
	{

	}

	void OnCollisionEnter(Collision collision)
	{
		if (collision.gameObject.tag == "SawBlade")
		{
			tntExplode();
		}

		if (collision.gameObject.tag == "piece")
		{
			// Pieces that touch the block are removed after a 0.1 second delay.
			Destroy(collision.gameObject, 0.1f);
		}
	}

	public void Explode()
	{
		// The delay is what staggers a chain of TNT blocks.
		Invoke("tntExplode", 0.2f);
	}
	
	public void tntExplode()
	{
		audioData.PlayOneShot(explosionSound, 1.0f);
		this.gameObject.SetActive(false);
		Instantiate(exlosionEffect, transform.position, transform.rotation);
		foreach (Collider nearbyObject in Physics.OverlapSphere(transform.position, radius))
		{
			Rigidbody rb = nearbyObject.GetComponent<Rigidbody>();
			if (rb != null)
			{
				if (nearbyObject.gameObject.tag == "GemBlock")
				{
					// Gems are pushed with the plain radius, so the force falls off quickly: a gem
					// 1 unit away at radius 2 gets about half of 500.
					nearbyObject.GetComponent<Gemblock>().Explode();
					rb.AddExplosionForce(ExplosionForce, transform.position, radius);
				}

				if (nearbyObject.gameObject.tag == "TntBlock")
				{
					nearbyObject.GetComponent<tntBlock>().Explode();
					// TNT and zombies use twenty times the radius, so anything found within 2
					// units gets nearly full force, about 487 of 500 at 1 unit.
					rb.AddExplosionForce(ExplosionForce, transform.position, radius * 20);
				}

				if (nearbyObject.gameObject.tag == "zombie")
				{
					nearbyObject.GetComponent<zombieController>().zombieExplosion();
					rb.AddExplosionForce(ExplosionForce, transform.position, radius * 20);
				}
			}
		}
	}

}
