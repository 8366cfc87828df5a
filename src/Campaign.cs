/*
 * Holds inspector references to a campaign info panel and a text object.
 */
using UnityEngine;

public class Campaign : MonoBehaviour
{
    public GameObject CampaignInfoPanel;
    public GameObject Text;
    void Start()
    {
        
    }
    void Update()
    {
        
    }
}
