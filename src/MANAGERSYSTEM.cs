/*
 * Awake seeds PlayerPrefs defaults for quality, camera, speed, saws, gems, music, ads and campaign
 * progress, writing each key only when it is missing, so other scripts such as AudioManager and
 * CameraFollow find values on first launch. It also resets the rocket count from the launcher
 * level. Update keeps the remove-ad button in step with the ad flag on the main menu, and the
 * public methods act as button handlers that load scenes, quit, open confirmation panels through
 * the "askwindow" animator state and record ad removal.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class MANAGERSYSTEM : MonoBehaviour
{
   
    /// <summary>
    /// The first instance to wake is kept; later ones do not replace it.
    /// </summary>
    public static MANAGERSYSTEM instance;

    public bool isMainMenu;

    public GameObject panel_askremovead;

    public GameObject removeadsuccess;

    public GameObject buttonRemovead;

    /// <summary>
    /// Filled in Start from the scene that is active at that point.
    /// </summary>
    public Scene currentScene;

    void Awake()
    {
      if (instance == null)
        {
            instance = this;
        }


// Each HasKey guard writes its default only once, so a setting the player has changed is kept on
// later launches.
if(!PlayerPrefs.HasKey("high_quality"))
{
    PlayerPrefs.SetInt("high_quality",1);
}

if(!PlayerPrefs.HasKey("camera_follow"))
{
    PlayerPrefs.SetInt("camera_follow",1);
}

if(!PlayerPrefs.HasKey("speed"))
{
    // Speed is an integer level, with 2 as the default.
    PlayerPrefs.SetInt("speed",2); //medium
}

//saw management
if(!PlayerPrefs.HasKey("default_saw"))
{
    // The chosen saw is stored as a string, while each colored saw is an integer flag starting at
    // 0.
    PlayerPrefs.SetString("default_saw","normal");
}
if(!PlayerPrefs.HasKey("green_saw"))
{
    PlayerPrefs.SetInt("green_saw",0);
}
if(!PlayerPrefs.HasKey("red_saw"))
{
    PlayerPrefs.SetInt("red_saw",0);
}
if(!PlayerPrefs.HasKey("blue_saw"))
{
    PlayerPrefs.SetInt("blue_saw",0);
}
if(!PlayerPrefs.HasKey("yellow_saw"))
{
    PlayerPrefs.SetInt("yellow_saw",0);
}
if(!PlayerPrefs.HasKey("violet_saw"))
{
    PlayerPrefs.SetInt("violet_saw",0);
}
if(!PlayerPrefs.HasKey("rocket_launcher"))
{
    PlayerPrefs.SetInt("rocket_launcher",0);
}


    // Both branches of each block write the same value, so total_rockets is reset to equal
    // rocket_launcher on every Awake, whether or not the key exists. For example, rocket_launcher
    // 3 gives total_rockets 3. A launcher value outside 0 to 5 leaves total_rockets untouched.
    if(PlayerPrefs.GetInt("rocket_launcher")==0)
    {
        //Rocket
        if(!PlayerPrefs.HasKey("total_rockets"))
        {
            PlayerPrefs.SetInt("total_rockets",0);
        }
        else{ //prev purchase
            PlayerPrefs.SetInt("total_rockets",0);
        }
    }
    if(PlayerPrefs.GetInt("rocket_launcher")==1)
    {
        //Rocket
        if(!PlayerPrefs.HasKey("total_rockets"))
        {
            PlayerPrefs.SetInt("total_rockets",1);
        }
        else{ //prev purchase
            PlayerPrefs.SetInt("total_rockets",1);
        }
    }
    if(PlayerPrefs.GetInt("rocket_launcher")==2)
    {
        //Rocket
        if(!PlayerPrefs.HasKey("total_rockets"))
        {
            PlayerPrefs.SetInt("total_rockets",2);
        }
        else{ //prev purchase
            PlayerPrefs.SetInt("total_rockets",2);
        }
    }
   

    if(PlayerPrefs.GetInt("rocket_launcher")==3)
    {
        //Rocket
        if(!PlayerPrefs.HasKey("total_rockets"))
        {
            PlayerPrefs.SetInt("total_rockets",3);
        }
        else{ //prev purchase
            PlayerPrefs.SetInt("total_rockets",3);
        }
    }
    if(PlayerPrefs.GetInt("rocket_launcher")==4)
    {
        //Rocket
        if(!PlayerPrefs.HasKey("total_rockets"))
        {
            PlayerPrefs.SetInt("total_rockets",4);
        }
        else{ //prev purchase
            PlayerPrefs.SetInt("total_rockets",4);
        }
    }
    if(PlayerPrefs.GetInt("rocket_launcher")==5)
    {
        //Rocket
        if(!PlayerPrefs.HasKey("total_rockets"))
        {
            PlayerPrefs.SetInt("total_rockets",5);
        }
        else{ //prev purchase
            PlayerPrefs.SetInt("total_rockets",5);
        }
    }
    // Gem totals start at zero for every color.
    if(!PlayerPrefs.HasKey("total_green_gems"))
    {
        PlayerPrefs.SetInt("total_green_gems",0);
    }
    if(!PlayerPrefs.HasKey("total_red_gems"))
    {
        PlayerPrefs.SetInt("total_red_gems",0);
    }
    if(!PlayerPrefs.HasKey("total_blue_gems"))
    {
        PlayerPrefs.SetInt("total_blue_gems",0);
    }
    if(!PlayerPrefs.HasKey("total_yellow_gems"))
    {
        PlayerPrefs.SetInt("total_yellow_gems",0);
    }
    if(!PlayerPrefs.HasKey("total_violet_gems"))
    {
        PlayerPrefs.SetInt("total_violet_gems",0);
    }

    // AudioManager.Start plays music only when this is 1.
    if(!PlayerPrefs.HasKey("background_music"))
    {
        PlayerPrefs.SetInt("background_music",1);
    }

    if(!PlayerPrefs.HasKey("advertisement"))
    {
        // A value of 1 keeps ads on; RemoveAd_Success sets it to 0.
        PlayerPrefs.SetInt("advertisement",1);
    }
    if(!PlayerPrefs.HasKey("current_campaign_level"))
    {
        
        // Stored as a string, like the numeric level scene names.
        PlayerPrefs.SetString("current_campaign_level","1");
    }
    }
    
    // Start is called before the first frame update
    void Start()
    {
       //get current scene
       currentScene = SceneManager.GetActiveScene();
    }

    // Update is called once per frame
    void Update()
    {
        // Runs every frame on the main menu, so the button hides on the frame after
        // RemoveAd_Success; elsewhere buttonRemovead is not touched.
        if(isMainMenu)
        {
            if(PlayerPrefs.GetInt("advertisement")==0)
            {
                buttonRemovead.SetActive(false);
            }else{
                buttonRemovead.SetActive(true);
            }
        }
    }
public void QuitGame()
{
    Application.Quit();
}

public void CampaignScene()
{
    SceneManager.LoadScene("Campaign");
}
public void SurvivalScene()
{
    SceneManager.LoadScene("Survival");
}
public void UpgradeScene()
{
    SceneManager.LoadScene("Upgrade");
}
public void TutorialScene()
{
    SceneManager.LoadScene("Tutorial");
}
public void MainMenu()
{
    SceneManager.LoadScene("MainMenu");
}
public void GemMarket()
{
    SceneManager.LoadScene("Gem Market");
}
public void AskForQuit()
{

// This takes the first object tagged "askwindow"; if none exists, the GetComponent call throws.
GameObject.FindGameObjectWithTag("askwindow").GetComponent<Animator>().Play("askwindow"); //play ask for panel
   
}
public void AskForremovead()
{
    panel_askremovead.GetComponent<Animator>().Play("askwindow");
}

public void RemoveAd_Success()
{
    // Persisting 0 also hides the remove-ad button through Update on the main menu.
    PlayerPrefs.SetInt("advertisement",0); //0 for false
    removeadsuccess.GetComponent<Animator>().Play("askwindow");
}
/// <summary>
/// Does nothing, so a failed removal leaves the advertisement flag unchanged.
/// </summary>
public void Removead_failed()
{

}
}
