/*
 * An explosive that goes off when a SawBlade hits it or 0.1 s after Explode is called. On
 * detonation it plays its sound through AudioManager's shared source, hides itself and spawns the
 * effect. It then scans for rigidbodies within radius: it destroys gem blocks, passes the blast on
 * to TNT blocks and zombies, and pushes both with explosion force. Pieces that hit it are
 * destroyed after 0.1 s.
 */
using UnityEngine;

public class Nuke : MonoBehaviour {

public GameObject exlosionEffect;

    AudioSource audioData;
    public AudioClip explosionSound;

    public float radius = 2f;
    public float ExplosionForce = 500f;
    
    // Use this for initialization
    void Start () {
        // AudioManager.instance must be set by its Awake before this Start, or this line throws.
        audioData = AudioManager.instance.audioData;

    }
	
	// Update is called once per frame
	void Update () {
	
	}

    void OnTriggerEnter(Collider other)
    {
    }

    void OnCollisionEnter(Collision collision)
    {
        if(collision.gameObject.tag=="SawBlade")
        {
                tntExplode();
        }


        if (collision.gameObject.tag == "piece")
        {
            Destroy(collision.gameObject,0.1f);
        }

    }
    
     // Called from other Objects
    public void Explode()
    {
		// Invoke finds the method by its string name, so renaming tntExplode breaks this call
		// without a compile error.
		Invoke("tntExplode",0.1f);
    }

    public void tntExplode()
    {

        audioData.PlayOneShot(explosionSound, 1F);

        this.gameObject.SetActive(false);

        Instantiate(exlosionEffect, transform.position, transform.rotation);

        // Only colliders with a Rigidbody are handled below. Tagged objects without one are
        // ignored.
        Collider[] colliders = Physics.OverlapSphere(transform.position,radius);

        foreach (var nearbyObject in colliders)
        {
            Rigidbody rb = nearbyObject.GetComponent<Rigidbody>();

            if (rb != null)
            {

                if(nearbyObject.gameObject.tag=="GemBlock")
                {
                    Destroy(nearbyObject.gameObject);
                }
                 //Explode all TNT
                if(nearbyObject.gameObject.tag == "TntBlock"){
                    nearbyObject.GetComponent<tntBlock>().Explode();
                    // The force falloff radius is 20 times the search radius, e.g. 40 for the
                    // default of 2, so nearby bodies get close to the full 500 force.
                    rb.AddExplosionForce(ExplosionForce, transform.position, radius*20);
                }
                //Explode all zombies
                if(nearbyObject.gameObject.tag =="zombie"){
                    nearbyObject.GetComponent<zombieController>().zombieExplosion();
                    rb.AddExplosionForce(ExplosionForce, transform.position, radius*20);
                }


            }
        }
    }
}
