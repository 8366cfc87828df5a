using UnityEngine;

/// <summary>
/// Rises at 0.5 units per second and is removed after 6 seconds or on touching the ceiling,
/// whichever comes first.
/// </summary>
public class GemMove : MonoBehaviour
{
    
    private float Timer = 0;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        Move();

        Timer += Time.deltaTime;

        
        if(Timer > 6)
        {
            Destroy(gameObject);
        }
    }
    void Move()
    {
        transform.Translate(Vector3.up * Time.deltaTime * 0.5f);
    }

    private void OnTriggerEnter(Collider other)
    {
        if(other.gameObject.tag == "ceiling")
        {
            Destroy(gameObject);
        }
    }
}
