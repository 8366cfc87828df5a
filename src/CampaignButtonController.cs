/*
 * Sets up one campaign level button. The button is green if its level has a win flag and yellow
 * otherwise, and it is clickable only for level 1 or when the previous level has been won. Update
 * keeps the first child's Text showing the level number.
 */
using UnityEngine;
using UnityEngine.UI;

public class CampaignButtonController : MonoBehaviour
{
    Color my_blue = Color.HSVToRGB(145, 100, 50, true);
    public int Level_Scene_Campaign;
    Button button;
    Text ChildText;
    void Start()
    {
        ChildText = this.gameObject.transform.GetChild(0).gameObject.GetComponent<Text>();

        button = this.gameObject.GetComponent<Button>();

        if (PlayerPrefs.HasKey("win" + Level_Scene_Campaign.ToString())){
            GetComponent<Image>().color = Color.green;
        }else{
            GetComponent<Image>().color = Color.yellow;
        }
        if (Level_Scene_Campaign == 1){
            button.enabled = true;
        }else{
            // Level 5, for example, unlocks once the key win4 exists.
            if (!PlayerPrefs.HasKey("win" + (Level_Scene_Campaign-1).ToString())){
                button.enabled = false;
            }else{
                button.enabled = true;
            }
        }
    }

    void Update()
    {
        ChildText.text = "LEVEL " + Level_Scene_Campaign.ToString();
    }
}
