/*
 * Drives a projectile that, once fired, flies forward with rising speed and blows up once when it
 * enters a gem block, zombie, TNT or nuke trigger. The blast spawns an effect and a sound, then
 * searches a sphere around the impact and calls each tagged target's own break method, pushing
 * most of them with an explosion force.
 */
using UnityEngine;

public class Rocket : MonoBehaviour
{
    public GameObject tailEffect;
    public GameObject ExplosionEffect;
    public AudioClip soundExplode;


    public float radius = 2.0F;
    public float ExplosionForce = 500;

    public bool isFired;
    /// <summary>
    /// Speed in units per second, raised every frame while the rocket is fired.
    /// </summary>
    float rocketSpeed = 1;
    bool exploded;




    // Start is called before the first frame update
    void Start()
    {
        isFired = false;
    }

    // Update is called once per frame
    void Update()
    {
        // Nothing moves until another component sets isFired, since Start clears it.
        if (isFired)
        {
            transform.Translate(Vector3.forward * Time.deltaTime * rocketSpeed);
            transform.Rotate(Vector3.zero* Time.deltaTime,Space.Self);
            tailEffect.SetActive(true);
            // The increase is per frame, not per second, so after 10 frames the speed is 1 + 9 ×
            // 0.9 = 9.1, however long those frames took.
            rocketSpeed += 0.9f;
        }
        
    }
    void OnCollisionEnter(Collision collision)
    {

    }

    private void OnTriggerEnter(Collider other)
    {
        // Destroy is deferred, so a second collider in the same step must not explode the rocket again.
        if (!exploded && (other.gameObject.tag == "GemBlock" || other.gameObject.tag == "zombie" || other.gameObject.tag == "TntBlock"|| other.gameObject.tag == "NukeBlock"))
        {
            exploded = true;
            Instantiate(ExplosionEffect, transform.position, ExplosionEffect.transform.rotation);
            AudioManager.instance.audioData.PlayOneShot(soundExplode, 1);

            // The object is removed only after this frame, so transform.position stays valid for
            // the overlap search below.
            Destroy(gameObject);

            Collider[] colliders = Physics.OverlapSphere(transform.position, radius);
            foreach (Collider hit in colliders)
            {
                Rigidbody rb = hit.GetComponent<Rigidbody>();

                // Targets without a Rigidbody are skipped entirely, so they neither break nor get
                // pushed.
                if (rb != null)
                {
                    if (hit.gameObject.tag == "GemBlock")
                    {
                        hit.GetComponent<Gemblock>().Explode();
                        rb.AddExplosionForce(ExplosionForce, transform.position, radius);
                    }
                    if (hit.gameObject.tag == "TntBlock")
                    {
                        hit.GetComponent<tntBlock>().Explode();
                        // Passing radius * 20 (40 by default) as the falloff range means anything
                        // inside the 2-unit sphere gets almost the full force, while gem blocks
                        // use plain radius and farther ones get less.
                        rb.AddExplosionForce(ExplosionForce, transform.position, radius * 20);
                    }
                    if (hit.gameObject.tag == "NukeBlock")
                    {
                        // Nuke blocks are set off without any push.
                        hit.GetComponent<Nuke>().Explode();
                        print("NUKE ALL");
                    }
                    if (hit.gameObject.tag == "zombie")
                    {
                        hit.GetComponent<zombieController>().zombieExplosion();
                        rb.AddExplosionForce(ExplosionForce, transform.position, radius * 20);
                    }
                }
            }
        }
    }
}
