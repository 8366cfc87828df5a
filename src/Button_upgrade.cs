/*
 * Colours one upgrade tier button each frame from the stored rocket_launcher level. The owned tier
 * turns green and is disabled, and lower tiers are hidden. The next tier is yellow and clickable,
 * and higher tiers are red and disabled. For example, a stored level of 2 makes tier 3 yellow,
 * tier 4 red and tier 1 hidden.
 */
using UnityEngine;
using UnityEngine.UI;

public class Button_upgrade : MonoBehaviour
{
    public int Rocket_launcher_button;
    void Start()
    {
        
    }

    void Update()
    {
        if (PlayerPrefs.GetInt("rocket_launcher") == Rocket_launcher_button){
            this.gameObject.GetComponent<Image>().color = Color.green;
            this.gameObject.GetComponent<Button>().enabled = false;
        }else if(Rocket_launcher_button < PlayerPrefs.GetInt("rocket_launcher")){
            this.gameObject.SetActive(false);
        }else if (PlayerPrefs.GetInt("rocket_launcher") == Rocket_launcher_button - 1){
            this.gameObject.GetComponent<Image>().color = Color.yellow;
            this.gameObject.GetComponent<Button>().enabled = true;
        }else{
            this.gameObject.GetComponent<Image>().color = Color.red;
            this.gameObject.GetComponent<Button>().enabled = false;
        }
    }
}
