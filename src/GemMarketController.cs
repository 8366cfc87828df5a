/*
 * Shows the player's five saved gem balances and credits fixed gem bundles when a purchase
 * succeeds. Update rereads the total_ PlayerPrefs keys every frame, so a bundle added by an Option
 * method appears on the next frame with no further call. Each Option method adds its bundle to the
 * stored totals, plays the collect sound and starts the PurchaseSuccess animation on the success
 * panel.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Advertisements;

public class GemMarketController : MonoBehaviour
{
    public Text violet, yellow, blue, red, green;
    public GameObject rewardVideoButton;
    public GameObject BuySuccessPanel;
    public AudioSource audioData;
    public AudioClip GemCollectingSound;
    void Start()
    {
        // Asks the ads API whether the rewardedVideo placement is ready; the answer is not kept.
        Advertisement.IsReady("rewardedVideo");
    }

    void Update()
    {
        // A missing key reads as 0, though GameManager seeds these keys in Awake.
        violet.text = PlayerPrefs.GetInt("total_violet_gems").ToString();
        yellow.text = PlayerPrefs.GetInt("total_yellow_gems").ToString();
        blue.text = PlayerPrefs.GetInt("total_blue_gems").ToString();
        red.text = PlayerPrefs.GetInt("total_red_gems").ToString();
        green.text = PlayerPrefs.GetInt("total_green_gems").ToString();
    }

    public void Option1_Success_Buy(){
        // Bundle 1 adds 500 violet and 50 yellow to the current balance, so 120 violet becomes
        // 620.
        PlayerPrefs.SetInt("total_violet_gems", PlayerPrefs.GetInt("total_violet_gems") + 500);
        PlayerPrefs.SetInt("total_yellow_gems", PlayerPrefs.GetInt("total_yellow_gems") + 50);
        audioData.PlayOneShot(GemCollectingSound, 1.0f);
        BuySuccessPanel.GetComponent<Animator>().Play("PurchaseSuccess");
    }
    public void Option2_Success_Buy(){
        // Bundle 2 adds 500 violet, 150 yellow and 25 blue.
        PlayerPrefs.SetInt("total_violet_gems", PlayerPrefs.GetInt("total_violet_gems") + 500);
        PlayerPrefs.SetInt("total_yellow_gems", PlayerPrefs.GetInt("total_yellow_gems") + 150);
        PlayerPrefs.SetInt("total_blue_gems", PlayerPrefs.GetInt("total_blue_gems") + 25);
        audioData.PlayOneShot(GemCollectingSound, 1.0f);
        BuySuccessPanel.GetComponent<Animator>().Play("PurchaseSuccess");
        
    }
    public void Option3_Success_Buy(){
        // Bundle 3 adds 200 yellow, 50 blue and 5 red.
        PlayerPrefs.SetInt("total_yellow_gems", PlayerPrefs.GetInt("total_yellow_gems") + 200);   
        PlayerPrefs.SetInt("total_blue_gems", PlayerPrefs.GetInt("total_blue_gems") + 50);   
        PlayerPrefs.SetInt("total_red_gems", PlayerPrefs.GetInt("total_red_gems") + 5);   
        audioData.PlayOneShot(GemCollectingSound, 1.0f);
        BuySuccessPanel.GetComponent<Animator>().Play("PurchaseSuccess");
    }
    public void Option4_Success_Buy(){
        // Bundle 4 adds a single green gem.
        PlayerPrefs.SetInt("total_green_gems", PlayerPrefs.GetInt("total_green_gems") + 1);
        audioData.PlayOneShot(GemCollectingSound, 1.0f);
        BuySuccessPanel.GetComponent<Animator>().Play("PurchaseSuccess");
    }
    public void Option5_Success_Buy(){
        // Bundle 5 adds 10 red and 10 green.
        PlayerPrefs.SetInt("total_red_gems", PlayerPrefs.GetInt("total_red_gems") + 10);   
        PlayerPrefs.SetInt("total_green_gems", PlayerPrefs.GetInt("total_green_gems") + 10);   
        audioData.PlayOneShot(GemCollectingSound, 1.0f);
        BuySuccessPanel.GetComponent<Animator>().Play("PurchaseSuccess");
    }
    public void Fail_Purchase(){
    }


}
