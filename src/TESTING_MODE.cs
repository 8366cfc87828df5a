using UnityEngine;

public class TESTING_MODE : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        // Sets "advertisement" to 1 each time a scene with this object starts.
        PlayerPrefs.SetInt("advertisement", 1);
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
