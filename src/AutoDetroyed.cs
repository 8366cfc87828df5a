/*
 * Destroys its own game object once more than 0.3 seconds of frame time have built up.
 */
using UnityEngine;

public class AutoDetroyed : MonoBehaviour
{
    private float Timer;
    void Start()
    {
        
    }
    void Update()
    {
        Timer += Time.deltaTime;
        if (Timer > 0.3f){
            Destroy(gameObject);
        }
    }
}
