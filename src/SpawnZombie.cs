/*
 * Spawns zombie prefabs here at random intervals while a backward ray finds a surface that is not
 * a TNT, gem or nuke block, and destroys itself once the game is over.
 */
using UnityEngine;

public class SpawnZombie : MonoBehaviour
{
    RaycastHit hit;

    public GameObject ZombiePrefab;

    private float lastSpawnTime;
    public int minSpawnTime=2;
    public int maxSpawnTime=4;
    private float spawnTime;
    float timer;

    // Start is called before the first frame update
    void Start()
    {
        UpdateSpawnTime();
    }

    // Update is called once per frame
    void Update()
    {
        if(GameManager.instance.isGameOver == true)
        {
            Destroy(gameObject);
        }

        // If the ray hits nothing or hits a listed block, no spawn happens but time keeps passing,
        // so the first clear frame after the delay spawns at once.
        if (Physics.Raycast(transform.position, transform.TransformDirection(Vector3.back), out hit))
        {
            if (hit.collider.gameObject.tag == "TntBlock" || hit.collider.gameObject.tag =="GemBlock" || hit.collider.gameObject.tag == "NukeBlock")
            {
            }

            else
            {

                if (Time.time >= lastSpawnTime + spawnTime)
                {
                    Spawn();

                }
            }
        }
    }

    private void Spawn()
    {
        Instantiate(ZombiePrefab, transform.position, ZombiePrefab.transform.rotation);
        UpdateSpawnTime();
    }

    private void UpdateSpawnTime()
    {
        lastSpawnTime = Time.time;
        // Integer Random.Range excludes the maximum, so the defaults 2 and 4 give a delay of 2 or
        // 3 seconds.
        spawnTime = Random.Range(minSpawnTime, maxSpawnTime);

    }
}
