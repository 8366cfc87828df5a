using UnityEngine;

public class Piece : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }


    /// <summary>
    /// Any collision or trigger contact removes the piece, so debris lasts only until it touches
    /// something.
    /// </summary>
    void OnCollisionEnter(Collision collision)
    {
        Destroy(gameObject);

    }
    private void OnTriggerEnter(Collider other)
    {
        Destroy(gameObject);
    }
}
