/*
 * Keeps the level's HUD and menus in step with saved preferences. Each frame it rereads
 * PlayerPrefs to show unlocked saw buttons, gem totals, the fire button and the music buttons, and
 * ticks the toggles for saved camera, quality, speed and saw choices. Start writes level titles
 * from GameManager's current scene name. After a loss or win, Update also fills both score panels
 * from the current_ gem counts. Other scripts reach it through the static instance, as
 * TrainController does for the move buttons.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class UIManager : MonoBehaviour
{

    /// <summary>
    /// Set only by the first instance to wake; TrainController reads the move buttons through it
    /// every frame.
    /// </summary>
    public static UIManager instance;

    /// <summary>
    /// Saw selection buttons: Update only ever switches the colored ones on, while the normal one
    /// is shown or hidden.
    /// </summary>
    public GameObject BT_normal;
    public GameObject BT_violet;
    public GameObject BT_yellow;
    public GameObject BT_blue;
    public GameObject BT_red;
    public GameObject BT_green;

    public Text level_title;
    
    public GameObject GameOverPanel;
    public GameObject WINPanel;
    public GameObject CarControlPanel;
    public GameObject MoveLeftButton;
    public GameObject MoveRightButton;
    public GameObject FireButton;
    public GameObject GamePlayPanel;

    public GameObject CornerMenuPanel;
    public GameObject startOptionPanel;

    // CornerMenu Panel Buttons
    public Toggle SlowSpeed;
    public Toggle NormalSpeed;
    public Toggle FastSpeed;
    public Toggle VeryFastSpeed;

    public Toggle NormalSaw;
    public Toggle VioletSaw;
    public Toggle YellowSaw;
    public Toggle BlueSaw;
    public Toggle RedSaw;
    public Toggle GreenSaw;

    public Toggle CameraFollowButton;
    public Toggle HighQualityButton;

    public Text total_green_gems;
    public Text total_red_gems;
    public Text total_blue_gems;
    public Text total_yellow_gems;
    public Text total_violet_gems;

    public GameObject ScorePanel;

    public Text gov_introtext;
    public Text gov_violet;
    public Text gov_yellow;
    public Text gov_blue;
    public Text gov_red;
    public Text gov_green;

    public Text win_introtext;
    public Text win_violet;
    public Text win_yellow;
    public Text win_blue;
    public Text win_red;
    public Text win_green;


    public Text GOV_LEVEL_TITLE;
    public Text WIN_LEVEL_TITLE;

    // AUDIO BUTTONS
    public Button MusicOnButton;
    public Button MusicOffButton;

    public GameObject plus_One_Violet;
    public GameObject plus_One_Yellow;
    public GameObject plus_One_Blue;
    public GameObject plus_One_Red;
    public GameObject plus_One_Green;


    void Awake()
    {
        if(instance == null)
        {
            instance = this;
        }
    }
    // Start is called before the first frame update
    void Start()
    {
        // Needs GameManager.instance already set; a scene named 3 gives "LEVEL 3 - SETTINGS".
        level_title.text = "LEVEL " + GameManager.instance.currentScene.name + " - SETTINGS";
        GOV_LEVEL_TITLE.text = "LEVEL " + GameManager.instance.currentScene.name + " - SCORE";
        WIN_LEVEL_TITLE.text = "LEVEL " + GameManager.instance.currentScene.name + " - SCORE";

    }

    // Update is called once per frame
    void Update()
    {
        // Switched on here but never off, so once a saw key is nonzero its button stays visible
        // for the rest of the scene.
        if(PlayerPrefs.GetInt("violet_saw")!=0)
        {
            BT_violet.SetActive(true);
        }

        if(PlayerPrefs.GetInt("yellow_saw")!=0)
        {
            BT_yellow.SetActive(true);
        }

        if(PlayerPrefs.GetInt("blue_saw")!=0)
        {
            BT_blue.SetActive(true);
        }

        if(PlayerPrefs.GetInt("red_saw")!=0)
        {
            BT_red.SetActive(true);
        }

        if (PlayerPrefs.GetInt("green_saw") != 0)
        {
            BT_green.SetActive(true);
        }

        // The normal saw button appears only when at least one colored saw is unlocked, and is
        // hidden otherwise.
        if(PlayerPrefs.GetInt("green_saw")!=0 || PlayerPrefs.GetInt("red_saw")!=0 || PlayerPrefs.GetInt("blue_saw")!=0 || PlayerPrefs.GetInt("yellow_saw")!=0 || PlayerPrefs.GetInt("violet_saw")!=0)
        {
            BT_normal.SetActive(true);
        }
        else
        {
            BT_normal.SetActive(false);
        }

        // Needs TrainController.instance; the button hides once the last rocket is fired or when
        // no launcher is owned.
        if(PlayerPrefs.GetInt("rocket_launcher")!=0 && TrainController.instance.totalRockets > 0)
        {
            FireButton.SetActive(true);
        }
        else
        {
            FireButton.SetActive(false);
        }

        // Music
        if (PlayerPrefs.GetInt("background_music") == 1)
        {
            // With background_music at 1 only MusicOnButton shows; any other value, including a
            // missing key, shows only MusicOffButton.
            MusicOffButton.gameObject.SetActive(false);
            MusicOnButton.gameObject.SetActive(true);
        }
        else
        {
            MusicOffButton.gameObject.SetActive(true);
            MusicOnButton.gameObject.SetActive(false);
        }


        // Totals show only when positive and are never hidden here, so a total of 0 leaves the
        // label as the scene set it.
        if (PlayerPrefs.GetInt("total_green_gems") > 0)
        {
            total_green_gems.gameObject.SetActive(true);
            total_green_gems.text = PlayerPrefs.GetInt("total_green_gems").ToString();
        }

        if (PlayerPrefs.GetInt("total_red_gems") > 0)
        {
            total_red_gems.gameObject.SetActive(true);
            total_red_gems.text = PlayerPrefs.GetInt("total_red_gems").ToString();
        }

        if (PlayerPrefs.GetInt("total_blue_gems") > 0)
        {
            total_blue_gems.gameObject.SetActive(true);
            total_blue_gems.text = PlayerPrefs.GetInt("total_blue_gems").ToString();
        }

        if (PlayerPrefs.GetInt("total_yellow_gems") > 0)
        {
            total_yellow_gems.gameObject.SetActive(true);
            total_yellow_gems.text = PlayerPrefs.GetInt("total_yellow_gems").ToString();
        }

        if (PlayerPrefs.GetInt("total_violet_gems") > 0)
        {
            total_violet_gems.gameObject.SetActive(true);
            total_violet_gems.text = PlayerPrefs.GetInt("total_violet_gems").ToString();
        }


        // Default Game Settings
        if(PlayerPrefs.GetInt("camera_follow")==1)
        {
            // Toggles are only ever set on here, every frame while the pref matches, so one whose
            // pref is 1 turns back on if the user clears it without the pref changing.
            CameraFollowButton.isOn = true;
        }

        if(PlayerPrefs.GetInt("high_quality")==1)
        {
            HighQualityButton.isOn = true;
        }

        // Speed values 1 to 4 map to slow, normal, fast and very fast; any other value ticks none.
        if(PlayerPrefs.GetInt("speed")==1)
        {
            SlowSpeed.isOn = true;
        }
        if(PlayerPrefs.GetInt("speed")==2)
        {
            NormalSpeed.isOn = true;
        }
        if(PlayerPrefs.GetInt("speed")==3)
        {
            FastSpeed.isOn = true;
        }
        if(PlayerPrefs.GetInt("speed")==4)
        {
            VeryFastSpeed.isOn = true;
        }


        // ON OFF SAWS IN SETTINGS
        if (PlayerPrefs.GetInt("green_saw") == 1)
        {
            // Unlike the BT_ buttons, these toggles need exactly 1 and are hidden otherwise, so
            // they follow the pref both ways.
            GreenSaw.gameObject.SetActive(true);
        }
        else
        {
            GreenSaw.gameObject.SetActive(false);
        }

        if (PlayerPrefs.GetInt("red_saw") == 1)
        {
            RedSaw.gameObject.SetActive(true);
        }
        else
        {
            RedSaw.gameObject.SetActive(false);
        }

        if (PlayerPrefs.GetInt("blue_saw") == 1)
        {
            BlueSaw.gameObject.SetActive(true);
        }
        else
        {
            BlueSaw.gameObject.SetActive(false);
        }

        if (PlayerPrefs.GetInt("yellow_saw") == 1)
        {
            YellowSaw.gameObject.SetActive(true);
        }
        else
        {
            YellowSaw.gameObject.SetActive(false);
        }

        if (PlayerPrefs.GetInt("violet_saw") == 1)
        {
            VioletSaw.gameObject.SetActive(true);
        }
        else
        {
            VioletSaw.gameObject.SetActive(false);
        }

        // Only the six listed names tick a toggle; an unset or unknown value ticks none.
        if(PlayerPrefs.GetString("default_saw")=="normal")
        {
            NormalSaw.isOn = true;
        }

        if (PlayerPrefs.GetString("default_saw") == "violet")
        {
            VioletSaw.isOn = true;
        }

        if (PlayerPrefs.GetString("default_saw") == "yellow")
        {
            YellowSaw.isOn = true;
        }

        if (PlayerPrefs.GetString("default_saw") == "blue")
        {
            BlueSaw.isOn = true;
        }

        if (PlayerPrefs.GetString("default_saw") == "red")
        {
            RedSaw.isOn = true;
        }

        if (PlayerPrefs.GetString("default_saw") == "green")
        {
            GreenSaw.isOn = true;
        }


        // Both score panels are refilled every frame after a loss or win, so later changes to the
        // current_ counts still show.
        if (GameManager.instance.isGameOver == true || GameManager.instance.isWin==true)
        {
            FinalScoreDisplay();
        }


    }

    public void TurnOffControlCarPanel()
    {
        CarControlPanel.SetActive(false);
    }

    /// <summary>
    /// Also needs SawController.instance and its flameEffect to be set.
    /// </summary>
    public void TurnOnGameOverPanel()
    {
        GameOverPanel.SetActive(true);
        GamePlayPanel.SetActive(false);
        SawController.instance.flameEffect.SetActive(true);
        
    }
    

    public void LoadCornerMenu()
    {
        // Plays an Animator state by name; the panel's controller must have a state called
        // CornerMenuPanel, as DisplayScore needs one called scorepanel.
        CornerMenuPanel.GetComponent<Animator>().Play("CornerMenuPanel");
    }

    public void TurnOnCarControl()
    {
        CarControlPanel.SetActive(true);
    }

    public void DisplayScore()
    {
        ScorePanel.GetComponent<Animator>().Play("scorepanel");
    }


    void FinalScoreDisplay()
    {
        // Counts 0, 2, 0, 0 and 1 (violet to green) sum to 3, so both intro texts show along with
        // the yellow and green rows.
        if(PlayerPrefs.GetInt("current_violet")+ PlayerPrefs.GetInt("current_yellow")+ PlayerPrefs.GetInt("current_blue")+ PlayerPrefs.GetInt("current_red")+ PlayerPrefs.GetInt("current_green") > 0)
        {
            gov_introtext.gameObject.SetActive(true);
            win_introtext.gameObject.SetActive(true);

        }

        // Each color writes the same count to the game-over and win panels, so whichever panel is
        // open shows it.
        if(PlayerPrefs.GetInt("current_violet") >0)
        {
            gov_violet.gameObject.SetActive(true);
            gov_violet.text = PlayerPrefs.GetInt("current_violet").ToString();


            win_violet.gameObject.SetActive(true);
            win_violet.text = PlayerPrefs.GetInt("current_violet").ToString();
        }
        if (PlayerPrefs.GetInt("current_yellow") > 0)
        {
            gov_yellow.gameObject.SetActive(true);
            gov_yellow.text = PlayerPrefs.GetInt("current_yellow").ToString();

            win_yellow.gameObject.SetActive(true);
            win_yellow.text = PlayerPrefs.GetInt("current_yellow").ToString();
        }
        if (PlayerPrefs.GetInt("current_blue") > 0)
        {
            gov_blue.gameObject.SetActive(true);
            gov_blue.text = PlayerPrefs.GetInt("current_blue").ToString();


            win_blue.gameObject.SetActive(true);
            win_blue.text = PlayerPrefs.GetInt("current_blue").ToString();
        }
        if (PlayerPrefs.GetInt("current_red") > 0)
        {
            gov_red.gameObject.SetActive(true);
            gov_red.text = PlayerPrefs.GetInt("current_red").ToString();


            win_red.gameObject.SetActive(true);
            win_red.text = PlayerPrefs.GetInt("current_red").ToString();
        }
        if (PlayerPrefs.GetInt("current_green") > 0)
        {
            gov_green.gameObject.SetActive(true);
            gov_green.text = PlayerPrefs.GetInt("current_green").ToString();


            win_green.gameObject.SetActive(true);
            win_green.text = PlayerPrefs.GetInt("current_green").ToString();
        }
    }

   

}
