/*
 * Lets the player redeem a typed gift code for gems. Update shows the input panel only until the
 * FREEGEMSTONE key exists, so once that code is claimed the panel stays hidden. ReceiveGIFT
 * compares the field text exactly against three codes.
 */
using UnityEngine;
using UnityEngine.UI;

public class GiftcodeManage : MonoBehaviour
{
    public GameObject panel_input_giftcode;
    public InputField giftcode;
    public AudioClip gem_sound;
    public AudioSource audioDATA;
    public GameObject giftcodereceived_panel;
    void Start()
    {
        
    }

    void Update()
    {
        if (!PlayerPrefs.HasKey("FREEGEMSTONE")){
            panel_input_giftcode.SetActive(true);
        }else{
            panel_input_giftcode.SetActive(false);
        }
    }

    public void ReceiveGIFT(){
        // The first two codes replace all five totals with fixed amounts instead of adding to
        // them. They set no flag, so the panel stays visible afterward.
        if (giftcode.text == "5550100000"){
            PlayerPrefs.SetInt("total_green_gems", 100);
            PlayerPrefs.SetInt("total_red_gems", 200);
            PlayerPrefs.SetInt("total_blue_gems", 20000);
            PlayerPrefs.SetInt("total_yellow_gems", 20000);
            PlayerPrefs.SetInt("total_violet_gems", 20000);
            audioDATA.PlayOneShot(gem_sound);
        }
        if (giftcode.text == "25051988"){
            PlayerPrefs.SetInt("total_green_gems", 50);
            PlayerPrefs.SetInt("total_red_gems", 100);
            PlayerPrefs.SetInt("total_blue_gems", 1000);
            PlayerPrefs.SetInt("total_yellow_gems", 1000);
            PlayerPrefs.SetInt("total_violet_gems", 1000);
            audioDATA.PlayOneShot(gem_sound);
        }
        // This code adds to the existing totals, so 10 red becomes 12. It then sets the flag that
        // hides the input panel from then on.
        if (giftcode.text == "FREEGEMSTONE"){
            PlayerPrefs.SetInt("total_red_gems", 2 + PlayerPrefs.GetInt("total_red_gems"));
            PlayerPrefs.SetInt("total_blue_gems", 5 + PlayerPrefs.GetInt("total_blue_gems"));
            PlayerPrefs.SetInt("total_yellow_gems", 50 + PlayerPrefs.GetInt("total_yellow_gems"));
            PlayerPrefs.SetInt("total_violet_gems", 99 + PlayerPrefs.GetInt("total_violet_gems"));
            audioDATA.PlayOneShot(gem_sound);
            giftcodereceived_panel.GetComponent<Animator>().Play("askwindow");
            PlayerPrefs.SetInt("FREEGEMSTONE", 1);
        }

    }

}
