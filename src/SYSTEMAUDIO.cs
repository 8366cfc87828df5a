/*
 * Picks one of three music clips at random for a shared audio source. If the stored
 * background_music setting is 1, it plays that clip looped at half volume. UI calls can stop or
 * resume it, and each call saves the new setting.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class SYSTEMAUDIO : MonoBehaviour
{

    public AudioSource audioData2;
    public AudioClip music2;
    public AudioClip music3;
    public AudioClip music4;

    void Start()
    {
        // Picks one of the 3 available sounds (2, 3 or 4)
        int randomsound = Random.Range(2, 5);
        if (randomsound == 2)
        {
            audioData2.clip = music2;
        }
        if (randomsound == 3)
        {
            audioData2.clip = music3;
        }
        if (randomsound == 4)
        {
            audioData2.clip = music4;
        }

        // A missing key reads as 0, so music stays off until MusicOn has stored 1.
        if (PlayerPrefs.GetInt("background_music") == 1)
        {
            audioData2.volume = 0.5f;
            audioData2.Play();
            audioData2.loop = true;
        }
    }

    void Update()
    {

    }

    public void MusicOff()
    {
        audioData2.Stop();
        PlayerPrefs.SetInt("background_music", 0);
    }

    public void MusicOn()
    {
        PlayerPrefs.SetInt("background_music", 1);
        audioData2.Play();
    }
}
