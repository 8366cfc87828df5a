/*
 * Runs a gem shop for rocket launcher tiers and saws, with all state kept in PlayerPrefs. Each
 * frame Update reads the five gem totals, shows and caches them, and recomputes which purchases
 * are affordable, setting flags, status texts and saw button colours. The public purchase methods
 * trust those flags, then write the new tier or saw ownership and the reduced totals back to
 * PlayerPrefs, play the success clip and start a panel animation. Because costs are subtracted
 * from the cached totals, each purchase uses the gem counts read on the latest frame.
 */
using UnityEngine;
using UnityEngine.UI;
public class UpgradeController : MonoBehaviour
{
    /// <summary>
    /// Awake sets this to the first instance that wakes; later instances leave it unchanged.
    /// </summary>
    public static UpgradeController instance;
    
    public GameObject buttonVIOLET;
    public GameObject buttonYellow;
    public GameObject buttonBLUE;
    public GameObject buttonRED;
    public GameObject buttonGREEN;

    public Text violet;
    public Text yellow;
    public Text blue;
    public Text red;
    public Text green;


    /// <summary>
    /// Costs for the five rocket launcher tiers, each paired with a green gem cost: tier 1 is 300
    /// violet and 1 green, rising to 50 red and 20 green for tier 5.
    /// </summary>
    private int rk1_violet=300;
    private int rk1_green=1;
    private int rk2_yellow=200;
    private int rk2_green=2;
    private int rk3_blue=150;
    private int rk3_green=3;
    private int rk4_red=25;
    private int rk4_green=10;
    private int rk5_red=50;
    private int rk5_green=20;
    /// <summary>
    /// Saw costs. Each saw consumes gems of its own colour and, except the violet one, of the
    /// colour before it; for example, the red saw takes 50 blue and 30 red.
    /// </summary>
    private int VIOLETSAW_burn_violet=500;
    private int YELLOWSAW_burn_violet=400;
    private int YELLOWSAW_burn_yellow=300;
    private int BLUESAW_burn_yellow=200;
    private int BLUESAW_burn_blue=100;
    private int REDSAW_burn_blue=50;
    private int REDSAW_burn_red=30;
    private int GREENSAW_burn_red=15;
    private int GREENSAW_burn_green=20;

    public AudioSource audioData;
    public AudioClip Success_Music;
    /// <summary>
    /// Recomputed every frame and read by the purchase methods. At most one can be true: the flag
    /// for the tier directly above the saved rocket_launcher value.
    /// </summary>
    public bool enough_upgrade_rk1;
    public bool enough_upgrade_rk2;
    public bool enough_upgrade_rk3;
    public bool enough_upgrade_rk4;
    public bool enough_upgrade_rk5;
    /// <summary>
    /// Saw affordability, recomputed each frame from gem totals alone, so a saw can read as
    /// affordable even when it is already owned; its button is disabled in that case.
    /// </summary>
    private bool enough_violetsaw;
    private bool enough_yellowsaw;
    private bool enough_bluesaw;
    private bool enough_redsaw;
    private bool enough_greensaw;

    public Text rText1;
    public Text rText2;
    public Text rText3;
    public Text rText4;
    public Text rText5;
    public Text sText1;
    public Text sText2;
    public Text sText3;
    public Text sText4;
    public Text sText5;

    public GameObject Success_Rocket_Panel;
    public GameObject Fail_Rocket_Panel;
    public GameObject Success_saw_panel;
    public GameObject Fail_saw_panel;

    public GameObject PriceOBJ1;
    public GameObject PriceOBJ2;
    public GameObject PriceOBJ3;
    public GameObject PriceOBJ4;
    public GameObject PriceOBJ5;

    /// <summary>
    /// Mirror the saved saw keys each frame: true when the key is nonzero.
    /// </summary>
    public bool VioletSaw_Generated;
    public bool YellowSaw_Generated;
    public bool BlueSaw_Generated;
    public bool RedSaw_Generated;
    public bool GreenSaw_Generated;

   

    /// <summary>
    /// Copies of the PlayerPrefs totals taken in Update. The purchase methods subtract costs from
    /// these rather than rereading PlayerPrefs.
    /// </summary>
    int total_violet_gems;
    int total_yellow_gems;
    int total_blue_gems;
    int total_red_gems;
    int total_green_gems;
    private void Awake()
    {
        if(instance==null)
        {
            instance=this;

            }
    }
    private void Start()
    {
        
         
         
        

    }

    // Update is called once per frame
    void Update()
    {
       
        
        // Reads the totals afresh every frame, so the labels follow changes written by the
        // purchase methods; a missing key shows 0.
        violet.text=PlayerPrefs.GetInt("total_violet_gems").ToString();
        yellow.text=PlayerPrefs.GetInt("total_yellow_gems").ToString();
        blue.text=PlayerPrefs.GetInt("total_blue_gems").ToString();
        red.text=PlayerPrefs.GetInt("total_red_gems").ToString();
        green.text=PlayerPrefs.GetInt("total_green_gems").ToString();

         total_violet_gems=PlayerPrefs.GetInt("total_violet_gems");
         total_yellow_gems=PlayerPrefs.GetInt("total_yellow_gems");
         total_blue_gems=PlayerPrefs.GetInt("total_blue_gems");
         total_red_gems=PlayerPrefs.GetInt("total_red_gems");
         total_green_gems=PlayerPrefs.GetInt("total_green_gems");

         //ROCKER==========
          // Only the tier after the owned one can be bought, so every flag is cleared first.
          enough_upgrade_rk1=enough_upgrade_rk2=enough_upgrade_rk3=enough_upgrade_rk4=enough_upgrade_rk5=false;

          // Tier 0 is the starting value and also what GetInt returns when the key is unset.
          // Example: 350 violet and 2 green pass 350>=300 and 2>=1, so tier 1 becomes buyable.
          if(PlayerPrefs.GetInt("rocket_launcher")==0)   //Default, for upgrade with violet, green
          {
              if(total_violet_gems>=rk1_violet && total_green_gems>=rk1_green)

              {
                  enough_upgrade_rk1=true;
                  rText1.text="Upgrade Now";
              }
              else
              {
                  rText1.text="Not enough gems";
                  enough_upgrade_rk1=false;
              }
          }

          // Each tier block fires only when the saved tier equals the one below it. The matching
          // text gets Upgrade Now or Not enough gems, while the other tiers' flags stay false.
          if(PlayerPrefs.GetInt("rocket_launcher")==1)   //after default, for upgrade with yellow, green
          {
              if(total_yellow_gems>=rk2_yellow && total_green_gems>=rk2_green)

              {
                  enough_upgrade_rk2=true;
                   rText2.text="Upgrade Now";
              }
              else
              {
                  rText2.text="Not enough gems";
                  enough_upgrade_rk2=false;
              }
          }

            if(PlayerPrefs.GetInt("rocket_launcher")==2)   //for upgrade with blue, green
          {
              if(total_blue_gems>=rk3_blue && total_green_gems>=rk3_green)

              {
                  enough_upgrade_rk3=true;
                   rText3.text="Upgrade Now";
              }
              else
              {
                  rText3.text="Not enough gems";
                  enough_upgrade_rk3=false;
              }
          }

            if(PlayerPrefs.GetInt("rocket_launcher")==3)   //for upgrade with red, green
          {
              if(total_red_gems>=rk4_red && total_green_gems>=rk4_green)

              {
                  enough_upgrade_rk4=true;
                   rText4.text="Upgrade Now";
              }
              else
              {
                  rText4.text="Not enough gems";
                  enough_upgrade_rk4=false;
              }
          }

            if(PlayerPrefs.GetInt("rocket_launcher")==4)   //for upgrade with red, green
          {
              // The single & evaluates both comparisons; for bools the result is the same as with
              // &&.
              if((total_red_gems>=rk5_red & total_green_gems>=rk5_green))

              {
                  enough_upgrade_rk5=true;
                   rText5.text="Upgrade Now";
              }
              else
              {
                  rText5.text="Not enough gems";
                  enough_upgrade_rk5=false;
              }
          }

          // Runs after the affordability pass, so the slot for the owned tier is relabelled TYPE
          // n. For example, a saved tier of 2 sets rText2 to TYPE 2, while rText3 shows the status
          // for buying tier 3.
          if(PlayerPrefs.GetInt("rocket_launcher")==1)
          {
            rText1.text="TYPE 1";
          }
          if(PlayerPrefs.GetInt("rocket_launcher")==2)
          {
            rText2.text="TYPE 2";
          }
          if(PlayerPrefs.GetInt("rocket_launcher")==3)
          {
            rText3.text="TYPE 3";
          }
          if(PlayerPrefs.GetInt("rocket_launcher")==4)
          {
            rText4.text="TYPE 4";
          }
          if(PlayerPrefs.GetInt("rocket_launcher")==5)
          {
            rText5.text="TYPE 5";
          }

          //SAW
          if(PlayerPrefs.GetInt("violet_saw")==0)
          {
              // An unowned saw (key 0 or unset) keeps its button clickable and yellow. The else
              // branch marks an owned saw ready, hides its price object, disables the button and
              // turns it green.
              VioletSaw_Generated=false;
               buttonVIOLET.GetComponent<Button>().enabled=true;
               buttonVIOLET.GetComponent<Image>().color=Color.yellow;
          }
          else
          {
              VioletSaw_Generated=true;
              sText1.text="Ready for use";
              PriceOBJ1.SetActive(false);
               buttonVIOLET.GetComponent<Button>().enabled=false;
               buttonVIOLET.GetComponent<Image>().color=Color.green;
          }
          if(PlayerPrefs.GetInt("yellow_saw")==0)
          {
              YellowSaw_Generated=false;
              buttonYellow.GetComponent<Button>().enabled=true;
               buttonYellow.GetComponent<Image>().color=Color.yellow;
          }
          else
          {
              YellowSaw_Generated=true;
              sText2.text="Ready for use";
              PriceOBJ2.SetActive(false);
              buttonYellow.GetComponent<Button>().enabled=false;
               buttonYellow.GetComponent<Image>().color=Color.green;
          }
          if(PlayerPrefs.GetInt("blue_saw")==0)
          {
              BlueSaw_Generated=false;
              buttonBLUE.GetComponent<Button>().enabled=true;
               buttonBLUE.GetComponent<Image>().color=Color.yellow;
          }
          else
          {
              BlueSaw_Generated=true;
              sText3.text="Ready for use";
              PriceOBJ3.SetActive(false);
              buttonBLUE.GetComponent<Button>().enabled=false;
              buttonBLUE.GetComponent<Image>().color=Color.green;
          }
          if(PlayerPrefs.GetInt("red_saw")==0)
          {
              RedSaw_Generated=false;
              buttonRED.GetComponent<Button>().enabled=true;
               buttonRED.GetComponent<Image>().color=Color.yellow;
          }
          else
          {
              RedSaw_Generated=true;
              sText4.text="Ready for use";
              PriceOBJ4.SetActive(false);
              buttonRED.GetComponent<Button>().enabled=false;
               buttonRED.GetComponent<Image>().color=Color.green;
          }
           if(PlayerPrefs.GetInt("green_saw")==0)
          {
              GreenSaw_Generated=false;
              buttonGREEN.GetComponent<Button>().enabled=true;
              buttonGREEN.GetComponent<Image>().color=Color.yellow;
          }
          else
          {
              GreenSaw_Generated=true;
              sText5.text="Ready for use";
              PriceOBJ5.SetActive(false);
              buttonGREEN.GetComponent<Button>().enabled=false;
               buttonGREEN.GetComponent<Image>().color=Color.green;
          }
          
          // The affordability pass runs after the ownership pass, so Not enough gems would replace
          // Ready for use on an owned saw; the nested check restores it. Example: owning the
          // violet saw with 120 violet gems left gives 120<500, and the label is then set back to
          // Ready for use.
          if(total_violet_gems>=VIOLETSAW_burn_violet)
          {
              enough_violetsaw=true;
          }
          else
          {
              enough_violetsaw=false;
              sText1.text="Not enough gems";
              if(PlayerPrefs.GetInt("violet_saw")==1)
              {
                  sText1.text="Ready for use";
              }
          }
          // The yellow saw needs both colours: 450 violet with 250 yellow fails because 250<300.
          if(total_violet_gems>=YELLOWSAW_burn_violet && total_yellow_gems>=YELLOWSAW_burn_yellow)
          {
              enough_yellowsaw=true;
          }
          else
          {
              enough_yellowsaw=false;
              sText2.text="Not enough gems";
              if(PlayerPrefs.GetInt("yellow_saw")==1)
              {
                  sText2.text="Ready for use";
              }
          }
            if(total_yellow_gems>=BLUESAW_burn_yellow && total_blue_gems>=BLUESAW_burn_blue)
          {
              enough_bluesaw=true;
          }
          else
          {
              enough_bluesaw=false;
              sText3.text="Not enough gems";
              if(PlayerPrefs.GetInt("blue_saw")==1)
              {
                  sText3.text="Ready for use";
              }
          }
          if(total_blue_gems>=REDSAW_burn_blue && total_red_gems>=REDSAW_burn_red)
          {
              enough_redsaw=true;
          }
          else
          {
              enough_redsaw=false;
              sText4.text="Not enough gems";
              if(PlayerPrefs.GetInt("red_saw")==1)
              {
                  sText4.text="Ready for use";
              }
          }
          if(total_red_gems>=GREENSAW_burn_red && total_green_gems>=GREENSAW_burn_green)
          {
              enough_greensaw=true;
          }
          else
          {
              enough_greensaw=false;
              sText5.text="Not enough gems";
              if(PlayerPrefs.GetInt("green_saw")==1)
              {
                  sText5.text="Ready for use";
              }
          }


    }
    /// <summary>
    /// Acts only if the latest Update found tier 1 affordable. Example: with 320 violet and 4 green
    /// cached, it saves tier 1 and writes 20 violet and 3 green, and the next Update then evaluates
    /// tier 2. On failure only the fail panel animates, using the same state name as the success
    /// panel.
    /// </summary>
    public  void UpgrateRK1()
    {
       if(enough_upgrade_rk1==true)
       {
         PlayerPrefs.SetInt("rocket_launcher",1);
        PlayerPrefs.SetInt("total_violet_gems",total_violet_gems-rk1_violet);
         PlayerPrefs.SetInt("total_green_gems",total_green_gems-rk1_green);
         audioData.PlayOneShot(Success_Music,1f);
         
         Success_Rocket_Panel.GetComponent<Animator>().Play("upgrade_rocketlauncher_success");
       }
       else
       {
        
         Fail_Rocket_Panel.GetComponent<Animator>().Play("upgrade_rocketlauncher_success");
       } 
    }
    /// <summary>
    /// Same pattern for tier 2, charging 200 yellow and 2 green. The flag can only be true while
    /// the saved tier is 1.
    /// </summary>
    public  void UpgrateRK2()
    {
       if(enough_upgrade_rk2==true)
       {
         PlayerPrefs.SetInt("rocket_launcher",2);
         PlayerPrefs.SetInt("total_yellow_gems",total_yellow_gems-rk2_yellow);
         PlayerPrefs.SetInt("total_green_gems",total_green_gems-rk2_green);
            audioData.PlayOneShot(Success_Music,1f);
         Success_Rocket_Panel.GetComponent<Animator>().Play("upgrade_rocketlauncher_success");
       }
       else
       {
         Fail_Rocket_Panel.GetComponent<Animator>().Play("upgrade_rocketlauncher_success");
       } 
    }
    /// <summary>
    /// Tier 3 charges 150 blue and 3 green; for example, 160 blue and 5 green leave 10 blue and 2
    /// green.
    /// </summary>
    public  void UpgrateRK3()
    {
       if(enough_upgrade_rk3==true)
       {
         PlayerPrefs.SetInt("rocket_launcher",3);
         PlayerPrefs.SetInt("total_blue_gems",total_blue_gems-rk3_blue);
         PlayerPrefs.SetInt("total_green_gems",total_green_gems-rk3_green);
            audioData.PlayOneShot(Success_Music,1f);
         Success_Rocket_Panel.GetComponent<Animator>().Play("upgrade_rocketlauncher_success");
       }
       else
       {
         Fail_Rocket_Panel.GetComponent<Animator>().Play("upgrade_rocketlauncher_success");
       } 
    }
    /// <summary>
    /// Tier 4 charges 25 red and 10 green and needs a saved tier of 3.
    /// </summary>
    public  void UpgrateRK4()
    {
       if(enough_upgrade_rk4==true)
       {
         PlayerPrefs.SetInt("rocket_launcher",4);
         PlayerPrefs.SetInt("total_red_gems",total_red_gems-rk4_red);
         PlayerPrefs.SetInt("total_green_gems",total_green_gems-rk4_green);
            audioData.PlayOneShot(Success_Music,1f);
         Success_Rocket_Panel.GetComponent<Animator>().Play("upgrade_rocketlauncher_success");
       }
       else
       {
         Fail_Rocket_Panel.GetComponent<Animator>().Play("upgrade_rocketlauncher_success");
       } 
    }
    /// <summary>
    /// Tier 5 is the highest tier set here and charges 50 red and 20 green. Once it is saved, no
    /// tier block in Update matches, so every upgrade flag stays false.
    /// </summary>
    public  void UpgrateRK5()
    {
       if(enough_upgrade_rk5==true)
       {
         PlayerPrefs.SetInt("rocket_launcher",5);
         PlayerPrefs.SetInt("total_red_gems",total_red_gems-rk5_red);
         PlayerPrefs.SetInt("total_green_gems",total_green_gems-rk5_green);
            audioData.PlayOneShot(Success_Music,1f);
         Success_Rocket_Panel.GetComponent<Animator>().Play("upgrade_rocketlauncher_success");
       }
       else
       {
         Fail_Rocket_Panel.GetComponent<Animator>().Play("upgrade_rocketlauncher_success");
       } 
    }

    /// <summary>
    /// Marks the violet saw owned and makes it the default_saw, charging 500 violet gems. Each saw
    /// method overwrites default_saw, so the most recently made saw becomes the default.
    /// </summary>
    public void Violet_SAW_made()
    {
        if(enough_violetsaw==true)
        {
            PlayerPrefs.SetInt("violet_saw",1);
            PlayerPrefs.SetString("default_saw","violet");
            PlayerPrefs.SetInt("total_violet_gems",total_violet_gems-VIOLETSAW_burn_violet);
            audioData.PlayOneShot(Success_Music,1f);
            Success_saw_panel.GetComponent<Animator>().Play("upgrade_rocketlauncher_success");
        }
        else
        {
            Fail_saw_panel.GetComponent<Animator>().Play("upgrade_rocketlauncher_success");
        }

    }
    /// <summary>
    /// Charges 400 violet and 300 yellow; for example, 900 violet and 300 yellow leave 500 and 0.
    /// </summary>
    public void Yellow_SAW_made()
    {
        if(enough_yellowsaw==true)
        {
            PlayerPrefs.SetInt("yellow_saw",1);
            PlayerPrefs.SetString("default_saw","yellow");
            PlayerPrefs.SetInt("total_violet_gems",total_violet_gems-YELLOWSAW_burn_violet);
            PlayerPrefs.SetInt("total_yellow_gems",total_yellow_gems-YELLOWSAW_burn_yellow);
            audioData.PlayOneShot(Success_Music,1f);
            Success_saw_panel.GetComponent<Animator>().Play("upgrade_rocketlauncher_success");
        }
        else
        {
          
            Fail_saw_panel.GetComponent<Animator>().Play("upgrade_rocketlauncher_success");
        }
        

    }
    /// <summary>
    /// Charges 200 yellow and 100 blue, and also logs success or failure to the console through
    /// print.
    /// </summary>
    public void Blue_SAW_made()
    {
        if(enough_bluesaw==true)
        {
            PlayerPrefs.SetInt("blue_saw",1);
            PlayerPrefs.SetString("default_saw","blue");
            PlayerPrefs.SetInt("total_yellow_gems",total_yellow_gems-BLUESAW_burn_yellow);
            PlayerPrefs.SetInt("total_blue_gems",total_blue_gems-BLUESAW_burn_blue);
            audioData.PlayOneShot(Success_Music,1f);
             Success_saw_panel.GetComponent<Animator>().Play("upgrade_rocketlauncher_success");
            print("OK BLUE SAW");
        }
        else
        {
            print("NOT BLUE SAW");
            Fail_saw_panel.GetComponent<Animator>().Play("upgrade_rocketlauncher_success");
        }

    }
    /// <summary>
    /// Charges 50 blue and 30 red gems and makes red the default saw.
    /// </summary>
    public void Red_SAW_made()
    {
        if(enough_redsaw==true)
        {
            PlayerPrefs.SetInt("red_saw",1);
            PlayerPrefs.SetString("default_saw","red");
            PlayerPrefs.SetInt("total_blue_gems",total_blue_gems-REDSAW_burn_blue);
            PlayerPrefs.SetInt("total_red_gems",total_red_gems-REDSAW_burn_red);
            audioData.PlayOneShot(Success_Music,1f);
            Success_saw_panel.GetComponent<Animator>().Play("upgrade_rocketlauncher_success");
        }
        else
        {
            Fail_saw_panel.GetComponent<Animator>().Play("upgrade_rocketlauncher_success");
        }

    }
    /// <summary>
    /// Charges 15 red and 20 green gems. The rocket tiers spend the same green gems, so buying this
    /// saw can leave a rocket tier unaffordable on the next frame.
    /// </summary>
    public void Green_SAW_made()
    {
        if(enough_greensaw==true)
        {
            PlayerPrefs.SetInt("green_saw",1);
            PlayerPrefs.SetString("default_saw","green");
            PlayerPrefs.SetInt("total_red_gems",total_red_gems-GREENSAW_burn_red);
            PlayerPrefs.SetInt("total_green_gems",total_green_gems-GREENSAW_burn_green);
            audioData.PlayOneShot(Success_Music,1f);
            Success_saw_panel.GetComponent<Animator>().Play("upgrade_rocketlauncher_success");
        }
        else
        {
            Fail_saw_panel.GetComponent<Animator>().Play("upgrade_rocketlauncher_success");
        }

    }
    
   
}
