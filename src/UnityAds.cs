using UnityEngine;
using UnityEngine.Advertisements;
public class UnityAds : MonoBehaviour
{
    public static UnityAds instance;
    private void Awake()
    {
        DontDestroyOnLoad(gameObject);

        // The first instance is kept across scene loads and any later copy destroys itself, so the
        // counter logic runs in one object.
        if (instance == null)
        {
            instance = this;
        }
        else
        {
            Destroy(gameObject);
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
    public void ShowVideoAd()
    {
        if (PlayerPrefs.GetInt("advertisement") == 1)
        {
            if (!PlayerPrefs.HasKey("video_ad_showed"))
            {
                PlayerPrefs.SetInt("video_ad_showed", 1);
            }
            else
            {
                // The count rises even when no ad is ready, so the >= check below shows the ad at
                // the first ready request after reaching 5.
                PlayerPrefs.SetInt("video_ad_showed", 1 + PlayerPrefs.GetInt("video_ad_showed"));
            }

            if (Advertisement.IsReady("video"))
            {
                if (PlayerPrefs.GetInt("video_ad_showed") >= 5)
                {
                    Advertisement.Show("video");
                    // The count restarts at 0, so the next ad comes five requests later.
                    PlayerPrefs.SetInt("video_ad_showed", 0);
                }
            }
        }
    }
    
    public void ShowVideoRewardAd()
    {
        if (Advertisement.IsReady("rewardedVideo"))
        {
            // The gems are given only when the video was watched to the end.
            Advertisement.Show("rewardedVideo", new ShowOptions { resultCallback = result =>
            {
                if (result == ShowResult.Finished)
                {
                    PlayerPrefs.SetInt("total_yellow_gems", PlayerPrefs.GetInt("total_yellow_gems") +1);
                    PlayerPrefs.SetInt("total_violet_gems", PlayerPrefs.GetInt("total_violet_gems") + 3);
                }
            }});
        }

    }
}
