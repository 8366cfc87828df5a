using UnityEngine;
using UnityEngine.SceneManagement;

public class Floor : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

/// <summary>
/// Pieces that hit the floor are removed 0.1 s later.
/// </summary>
void OnCollisionEnter(Collision collision)
{
      if(collision.gameObject.tag=="piece")
      {
        Destroy(collision.gameObject,0.1f);
          
      }
}

void OnTriggerEnter(Collider other)
{
    if(other.gameObject.tag == "piece")
    {
       // Trigger contact removes the piece at once, without the collision path's delay.
       Destroy(other.gameObject);
    }
}
}
