using UnityEngine;

/// <summary>
/// Holds a static reference to the first instance created; later instances leave it unchanged.
/// </summary>
public class ScoreManager : MonoBehaviour
{
    public static ScoreManager instance = null;
    private void Awake()
    {
        if (instance == null)
        {
            instance = this;
        }
    }
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
