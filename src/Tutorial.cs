/*
 * Switches between three tutorial panels. Each public method shows one of the car, stone or saw
 * panels and hides the other two, so only the chosen one is visible after a call.
 */
using UnityEngine;
using UnityEngine.UI;


public class Tutorial : MonoBehaviour
{

    /// <summary>
    /// All three must be assigned in the inspector, since each switch method touches every panel.
    /// </summary>
    public GameObject carPanel;
    public GameObject stonepanel;
    public GameObject sawpanel;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void CarcontrolPanel()
    {
        carPanel.SetActive(true);
        stonepanel.SetActive(false);
        sawpanel.SetActive(false);
    }

    public void StonePanel()
    {
        carPanel.SetActive(false);
        stonepanel.SetActive(true);
        sawpanel.SetActive(false);
    }

    public void SawPanel()
    {
        carPanel.SetActive(false);
        stonepanel.SetActive(false);
        sawpanel.SetActive(true);
    }
}
