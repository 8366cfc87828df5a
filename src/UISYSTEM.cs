/*
 * Drives the main menu's continue button and music toggle from saved PlayerPrefs values. Start
 * picks the level to continue once, while Update re-reads the settings every frame so that changes
 * made elsewhere show without reloading.
 */
using UnityEngine;
using UnityEngine.UI;

public class UISYSTEM : MonoBehaviour
{
   public static UISYSTEM instance;
    public GameObject ButtonContinue;   
    public Text ContinueText;
    public string NextLevel;
    public Button MusicOnButton;
    public Button MusicOffButton;
    private void Awake()
    {
        if(instance==null)
        {
            instance=this;

            }
    }
    

    // Start is called before the first frame update
    void Start()
    {
        // Expects current_campaign_level to hold an integer string. Example: level 4 with win1
        // saved but not win4 gives Continue Level 4; once win4 is saved it gives Continue Level 5.
        int level=int.Parse(PlayerPrefs.GetString("current_campaign_level"));
        if(!PlayerPrefs.HasKey("win1"))
        {
            NextLevel="1";
            ContinueText.text="Start Level 1";
        }
        
         else if(!PlayerPrefs.HasKey("win"+PlayerPrefs.GetString("current_campaign_level")))
         {
             NextLevel=level.ToString();
             ContinueText.text="Continue Level "+NextLevel;
         } 
         else 
         {
           NextLevel=(level+1).ToString();
             ContinueText.text="Continue Level "+NextLevel;
         }
    }

    // Update is called once per frame
    void Update()
    {
        if(PlayerPrefs.HasKey("win80"))
        {
            ButtonContinue.SetActive(false);
        }

        // A value of 1 shows the on button. Any other value, including an unset key read as 0,
        // shows the off button.
        if(PlayerPrefs.GetInt("background_music")==1)
        {
            MusicOffButton.gameObject.SetActive(false);
            MusicOnButton.gameObject.SetActive(true);
        }
        else
        {
             MusicOffButton.gameObject.SetActive(true);
            MusicOnButton.gameObject.SetActive(false);
        }
    }
}
