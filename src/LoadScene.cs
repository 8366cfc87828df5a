/*
 * Public scene loaders meant for UI buttons. Level scenes are named by their number as text, so
 * the fixed Level_N methods and Load_Specific_Level reach the same scenes, while
 * Load_Continue_Level loads whatever name UISYSTEM.instance holds in NextLevel.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class LoadScene : MonoBehaviour
{

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

/// <summary>
/// An argument of 7 becomes the scene name "7", the same scene Level_7 loads.
/// </summary>
public void Load_Specific_Level(int number)
{
    SceneManager.LoadScene(number.ToString());
}
    public void Load_Continue_Level()
    {
        // UISYSTEM.instance must already be set when this runs, or the call throws a
        // NullReferenceException.
        SceneManager.LoadScene(UISYSTEM.instance.NextLevel);
    }
    public void Level_1()
    {
        SceneManager.LoadScene("1");
    }

    public void Level_2()
    {
        SceneManager.LoadScene("2");
        // LoadScene only requests the switch, which completes in a later frame, so this message is
        // logged before scene 2 appears.
        print("Load scene 2");
    }
    public void Level_3()
    {
        SceneManager.LoadScene("3");
    }
    public void Level_4()
    {
        SceneManager.LoadScene("4");
    }
    public void Level_5()
    {
        SceneManager.LoadScene("5");
    }
    public void Level_6()
    {
        SceneManager.LoadScene("6");
    }
    public void Level_7()
    {
        SceneManager.LoadScene("7");
    }
    public void Level_8()
    {
        SceneManager.LoadScene("8");
    }
    public void Level_9()
    {
        SceneManager.LoadScene("9");
    }
    public void Level_10()
    {
        SceneManager.LoadScene("10");
    }
    public void Level_11()
    {
        SceneManager.LoadScene("11");
    }
    public void Level_12()
    {
        SceneManager.LoadScene("12");
    }
    public void Level_13()
    {
        SceneManager.LoadScene("13");
    }
    public void Level_14()
    {
        SceneManager.LoadScene("14");
    }
}
