/*
 * Holds the first AudioManager to wake in a static instance so other scripts can share its
 * sources; Nuke, for example, plays its sound through audioData. On start it picks a random
 * background track and plays it looped only when the player has background music turned on.
 */
using UnityEngine;

public class AudioManager : MonoBehaviour
{
    public static AudioManager instance;

    public AudioSource audioData;

    public AudioSource audioData2; //play decoration music

    public AudioClip GemCollectingMP3;
    public AudioClip GameWinMusic;
     public AudioClip GameOverMusic;

    public AudioClip music1; //playing background music
    public AudioClip music2;
    public AudioClip music3;
    public AudioClip music4;

    void Awake()
    {
      
      
      // A later AudioManager leaves the existing instance in place.
      if (instance == null)
        {
            instance = this;
        }

        
    }
    void Start()
    {
            // Random.Range with ints excludes the upper bound, so this yields 2, 3 or 4 and music1
            // is never picked.
            int random_number = Random.Range(2,5);  //random music which will be played
            if(random_number==2)
            {
               audioData2.clip = music2;
            }
            if(random_number==3)
            {
               audioData2.clip = music3;
            }
            if(random_number==4)
            {
               audioData2.clip = music4;
            }
            // The clip is set even when music is off; only playback depends on this flag.
            if(PlayerPrefs.GetInt("background_music")==1)
            {
               audioData2.volume = 0.3f;
               audioData2.Play();
               audioData2.loop = true;
            }

    }

    // Update is called once per frame
    void Update()
    {
    }
}
