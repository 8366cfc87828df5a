/*
 * Shows or hides the five coloured saw objects each frame from their PlayerPrefs unlock flags, so
 * a changed flag appears on the next frame.
 */
using UnityEngine;

public class Canvas : MonoBehaviour
{
    public GameObject violetsaw;
    public GameObject yellowsaw;
    public GameObject bluesaw;
    public GameObject redsaw;
    public GameObject greensaw;
    void Start()
    {
        
    }

    void Update()
    {
        // Only exactly 1 counts as unlocked; a missing key reads as 0, and 0 or any other value
        // hides the saw.
        if (PlayerPrefs.GetInt("violet_saw") == 1){
            violetsaw.SetActive(true);
        }else{
            violetsaw.SetActive(false);
        }
        if (PlayerPrefs.GetInt("yellow_saw") == 1){
            yellowsaw.SetActive(true);
        }else{
            yellowsaw.SetActive(false);
        }
        if (PlayerPrefs.GetInt("red_saw") == 1){
            redsaw.SetActive(true);
        }else{
            redsaw.SetActive(false);
        }
        if (PlayerPrefs.GetInt("blue_saw") == 1){
            bluesaw.SetActive(true);
        }else{
            bluesaw.SetActive(false);
        }
        if (PlayerPrefs.GetInt("green_saw") == 1){
            greensaw.SetActive(true);
        }else{
            greensaw.SetActive(false);
        }
    }
}
