/*
 * Runs a level. Awake fills in missing PlayerPrefs defaults, Start resets the per-run gem counters
 * and records the active scene, and Update checks each frame for game over or for a win. A win is
 * declared once no objects tagged GemBlock, zombie or TntBlock remain. The first GameManager to
 * wake is exposed as a shared instance. The public methods serve as UI callbacks: they load
 * scenes, store speed and saw choices in PlayerPrefs and mirror them onto UIManager toggles, save
 * settings, control music and retexture the live saw blade.
 */
using UnityEngine.SceneManagement;
using UnityEngine;

public class GameManager : MonoBehaviour
{
    public string gameName = "SAW BLADE 3D";
    public Texture normalsaw_texture;
    public Texture violetsaw_texture;
    public Texture yellowsaw_texture;
    public Texture bluesaw_texture;
    public Texture redsaw_texture;
    public Texture greensaw_texture;
    /// <summary>
    /// Selects survival mode; when false, the level counts as campaign and current_campaign_level
    /// is kept up to date in Start and Update.
    /// </summary>
    public bool isSurvival;
    /// <summary>
    /// Only the first GameManager to run Awake claims this reference; later ones leave it pointing
    /// at the first.
    /// </summary>
    public static GameManager instance;
    /// <summary>
    /// Captured in Start; its name keys the win flag, the saved campaign level, restarts and the
    /// next-level arithmetic.
    /// </summary>
    public Scene currentScene;
    public GameObject greensaw;
    public GameObject redsaw;
    public GameObject bluesaw;
    public GameObject yellowsaw;
    public GameObject violetsaw;
    public GameObject normalsaw;
    /// <summary>
    /// Reset to false in Start; once true, Update shows the game over panel on every frame.
    /// </summary>
    public bool isGameOver;
    public bool isWin;
    /// <summary>
    /// One-shot latch, armed in Start and cleared the first frame a win or game over is handled, so
    /// the win music plays once even though the win branch keeps running every frame.
    /// </summary>
    public bool LoopinUpdate;
    /// <summary>
    /// Holds the last saw found by the saw-changing methods.
    /// </summary>
    GameObject currentsaw;

    void Awake(){
        // A second GameManager neither replaces nor destroys the stored instance.
        if (instance == null){
            instance = this;
        }

        // Each default below is written only when its key is absent, so saved player choices
        // survive every scene load.
        if (!PlayerPrefs.HasKey("high_quality")){
            PlayerPrefs.SetInt("high_quality", 1);
        }

        if (!PlayerPrefs.HasKey("camera_follow")){
            PlayerPrefs.SetInt("camera_follow", 1);
        }

        if (!PlayerPrefs.HasKey("speed")){
            // Speed is stored as 1 to 4 by the speed toggle methods, and 2 is normal.
            PlayerPrefs.SetInt("speed", 2);
        }

        if (!PlayerPrefs.HasKey("default_saw")){
            // Must match one of the names StartGame tests, or no saw is activated.
            PlayerPrefs.SetString("default_saw", "normal");
        }

        // Saw unlock flags, where 1 means unlocked; the Canvas script reads these to show each
        // saw.
        if (!PlayerPrefs.HasKey("green_saw")){
            PlayerPrefs.SetInt("green_saw", 0);
        }

        if (!PlayerPrefs.HasKey("red_saw")){
            PlayerPrefs.SetInt("red_saw", 0);
        }
        if (!PlayerPrefs.HasKey("blue_saw")){
            PlayerPrefs.SetInt("blue_saw", 0);
        }
        if (!PlayerPrefs.HasKey("yellow_saw")){
            PlayerPrefs.SetInt("yellow_saw", 0);
        }
        if (!PlayerPrefs.HasKey("violet_saw")){
            PlayerPrefs.SetInt("violet_saw", 0);
        }

        // Upgrade level that Button_upgrade compares against each button's tier.
        if (!PlayerPrefs.HasKey("rocket_launcher")){
            PlayerPrefs.SetInt("rocket_launcher", 0);
        }

        // Both branches write 0, so total_rockets is zeroed on every Awake while the launcher
        // level is 0; above 0 the stored count is left as it is.
        if (PlayerPrefs.GetInt("rocket_launcher") == 0){
            if (!PlayerPrefs.HasKey("total_rockets")){
                PlayerPrefs.SetInt("total_rockets", 0);
            }else{
                PlayerPrefs.SetInt("total_rockets", 0);
            }
        }

        // Running gem balances, shown and increased by the gem market and gift code screens.
        if (!PlayerPrefs.HasKey("total_green_gems")){
            PlayerPrefs.SetInt("total_green_gems", 0);
        }
        if (!PlayerPrefs.HasKey("total_red_gems")){
            PlayerPrefs.SetInt("total_red_gems", 0);
        }
        if (!PlayerPrefs.HasKey("total_blue_gems")){
            PlayerPrefs.SetInt("total_blue_gems", 0);
        }
        if (!PlayerPrefs.HasKey("total_yellow_gems")){
            PlayerPrefs.SetInt("total_yellow_gems", 0);
        }
        if (!PlayerPrefs.HasKey("total_violet_gems")){
            PlayerPrefs.SetInt("total_violet_gems", 0);
        }

        // 1 means background music on; MusicOn and MusicOff keep this in step with playback.
        if (!PlayerPrefs.HasKey("background_music")){
            PlayerPrefs.SetInt("background_music", 1);
        }
        if (!PlayerPrefs.HasKey("advertisement")){
            PlayerPrefs.SetInt("advertisement", 1);
        }
    }
    void Start()
    {
        // Only campaign levels seed the saved level, starting at "1".
        if (!PlayerPrefs.HasKey("current_campaign_level") && !isSurvival){
            PlayerPrefs.SetString("current_campaign_level", "1");
        }
        LoopinUpdate = true;

        // Per-run gem counters restart at zero in every loaded level, unlike the total_ keys
        // handled in Awake.
        PlayerPrefs.SetInt("current_violet", 0);
        PlayerPrefs.SetInt("current_yellow", 0);
        PlayerPrefs.SetInt("current_blue", 0);
        PlayerPrefs.SetInt("current_red", 0);
        PlayerPrefs.SetInt("current_green", 0);
        isGameOver = false;
        isWin = false;
        // Recorded here so that Update, Restart and NextLevel use this level's name.
        currentScene = SceneManager.GetActiveScene();
    }

    void Update()
    {

        // Runs on every frame once set: the panels are applied again each time, and a campaign
        // resumes at this level.
        if (isGameOver){
            UIManager.instance.TurnOnGameOverPanel();
            UIManager.instance.TurnOffControlCarPanel();
            if (! isSurvival){
                PlayerPrefs.SetString("current_campaign_level", currentScene.name);
            }
            if (LoopinUpdate){
                LoopinUpdate = false;
            }
        }else{
            // Three tag searches per frame; the level is won when their combined count is zero,
            // for example 0 gem blocks, 0 zombies and 0 TNT blocks.
            GameObject[] allGemBlockArray =  GameObject.FindGameObjectsWithTag("GemBlock");
            GameObject[] allZombieArray =  GameObject.FindGameObjectsWithTag("zombie");
            GameObject[] alltntBlockArray =  GameObject.FindGameObjectsWithTag("TntBlock");
            if (allGemBlockArray.Length + allZombieArray.Length + alltntBlockArray.Length <= 0){
                isWin = true;
                // Hides the saw and controls and shows the win panel; these steps repeat on each
                // later frame while nothing remains.
                SawController.instance.gameObject.SetActive(false);
                UIManager.instance.WINPanel.SetActive(true);
                UIManager.instance.CarControlPanel.SetActive(false);
                UIManager.instance.CornerMenuPanel.SetActive(false);
                // This win flag is read by CampaignButtonController to colour this level and
                // unlock the next one.
                PlayerPrefs.SetInt("win" + currentScene.name, 1);
                if (! isSurvival){
                    PlayerPrefs.SetString("current_campaign_level", currentScene.name);
                    // After scene "40", the saved campaign level wraps back to "1".
                    if (currentScene.name == "40"){
                        PlayerPrefs.SetString("current_campaign_level", "1");
                    }
                }
                // Latch so the background track is muted and the win sound started only once, not
                // every frame.
                if (LoopinUpdate){
                    LoopinUpdate = false;
                    AudioManager.instance.audioData2.volume = 0f;
                    AudioManager.instance.audioData.PlayOneShot(AudioManager.instance.GameWinMusic);
                }
            }
        }
    }

    public void QuitGame(){
        Application.Quit();
    }
    public void Restart(){
        // The video ad request comes before the current level is reloaded by name.
        UnityAds.instance.ShowVideoAd();
        SceneManager.LoadScene(currentScene.name);
    }
    public void CampaignScene(){
        SceneManager.LoadScene("Campaign");
    }

    public void SurvivalScene(){
        SceneManager.LoadScene("Survival");
    }
    public void UpgradeScene(){
        SceneManager.LoadScene("Upgrade");
    }
    public void TutorialScene(){
        SceneManager.LoadScene("Tutorial");
    }

    /// <summary>
    /// Hides the start options, enables car control and activates the one saw object whose name
    /// matches default_saw; an unmatched value activates none.
    /// </summary>
    public void StartGame(){
        UIManager.instance.startOptionPanel.SetActive(false);
        UIManager.instance.TurnOnCarControl();
        if (PlayerPrefs.GetString("default_saw") == "green"){
            greensaw.SetActive(true);
        }
        if (PlayerPrefs.GetString("default_saw") == "red"){
            redsaw.SetActive(true);
        }
        if (PlayerPrefs.GetString("default_saw") == "blue"){
            bluesaw.SetActive(true);
        }
        if (PlayerPrefs.GetString("default_saw") == "yellow"){
            yellowsaw.SetActive(true);
        }
        if (PlayerPrefs.GetString("default_saw") == "violet"){
            violetsaw.SetActive(true);
        }
        if (PlayerPrefs.GetString("default_saw") == "normal"){
            normalsaw.SetActive(true);
        }
    }
    public void NextLevel(){
        UnityAds.instance.ShowVideoAd();
        // Scene names must be integers, so "7" becomes "8"; a non-numeric name makes
        // Convert.ToInt32 throw a FormatException.
        SceneManager.LoadScene((System.Convert.ToInt32(currentScene.name) + 1).ToString());
    }
    public void MainMenu(){
        SceneManager.LoadScene("MainMenu");
    }
    /// <summary>
    /// Speed radio group: the guard makes calls with false do nothing, so switching the other
    /// toggles off cannot overwrite the stored value. This one stores 1.
    /// </summary>
    public void SlowSpeed(bool value){
        if (value == true){
            PlayerPrefs.SetInt("speed", 1);
            UIManager.instance.SlowSpeed.isOn = true;
            UIManager.instance.NormalSpeed.isOn = false;
            UIManager.instance.FastSpeed.isOn = false;
            UIManager.instance.VeryFastSpeed.isOn = false;
        }
    }
    /// <summary>
    /// Stores 2, the Awake default.
    /// </summary>
    public void NormalSpeed(bool value){
        if (value == true){
            PlayerPrefs.SetInt("speed", 2);
            UIManager.instance.SlowSpeed.isOn = false;
            UIManager.instance.NormalSpeed.isOn = true;
            UIManager.instance.FastSpeed.isOn = false;
            UIManager.instance.VeryFastSpeed.isOn = false;
        }
    }
    /// <summary>
    /// Stores 3.
    /// </summary>
    public void FastSpeed(bool value){
        if (value == true){
            PlayerPrefs.SetInt("speed", 3);
            UIManager.instance.SlowSpeed.isOn = false;
            UIManager.instance.NormalSpeed.isOn = false;
            UIManager.instance.FastSpeed.isOn = true;
            UIManager.instance.VeryFastSpeed.isOn = false;
        }
    }
    /// <summary>
    /// Stores 4, the fastest setting.
    /// </summary>
    public void VeryFastSpeed(bool value){
        if (value == true){
            PlayerPrefs.SetInt("speed", 4);
            UIManager.instance.SlowSpeed.isOn = false;
            UIManager.instance.NormalSpeed.isOn = false;
            UIManager.instance.FastSpeed.isOn = false;
            UIManager.instance.VeryFastSpeed.isOn = true;
        }
    }

    /// <summary>
    /// Saw choice works like the speed group: only a true value stores the name StartGame later
    /// reads and leaves just the matching toggle on.
    /// </summary>
    public void SelectNormalSaw(bool value){
        if (value == true){
            PlayerPrefs.SetString("default_saw", "normal");
            UIManager.instance.NormalSaw.isOn = true;
            UIManager.instance.VioletSaw.isOn = false;
            UIManager.instance.YellowSaw.isOn = false;
            UIManager.instance.BlueSaw.isOn = false;
            UIManager.instance.RedSaw.isOn = false;
            UIManager.instance.GreenSaw.isOn = false;
        }
    }
    public void SelectVioletSaw(bool value){
        if (value == true){
            PlayerPrefs.SetString("default_saw", "violet");
            UIManager.instance.NormalSaw.isOn = false;
            UIManager.instance.VioletSaw.isOn = true;
            UIManager.instance.YellowSaw.isOn = false;
            UIManager.instance.BlueSaw.isOn = false;
            UIManager.instance.RedSaw.isOn = false;
            UIManager.instance.GreenSaw.isOn = false;
        }
    }
    public void SelectYellowSaw(bool value){
        if (value == true){
            PlayerPrefs.SetString("default_saw", "yellow");
            UIManager.instance.NormalSaw.isOn = false;
            UIManager.instance.VioletSaw.isOn = false;
            UIManager.instance.YellowSaw.isOn = true;
            UIManager.instance.BlueSaw.isOn = false;
            UIManager.instance.RedSaw.isOn = false;
            UIManager.instance.GreenSaw.isOn = false;
        }
    }
    public void SelectBlueSaw(bool value){
        if (value == true){
            PlayerPrefs.SetString("default_saw", "blue");
            UIManager.instance.NormalSaw.isOn = false;
            UIManager.instance.VioletSaw.isOn = false;
            UIManager.instance.YellowSaw.isOn = false;
            UIManager.instance.BlueSaw.isOn = true;
            UIManager.instance.RedSaw.isOn = false;
            UIManager.instance.GreenSaw.isOn = false;
        }
    }
    public void SelectRedSaw(bool value){
        if (value == true){
            PlayerPrefs.SetString("default_saw", "red");
            UIManager.instance.NormalSaw.isOn = false;
            UIManager.instance.VioletSaw.isOn = false;
            UIManager.instance.YellowSaw.isOn = false;
            UIManager.instance.BlueSaw.isOn = false;
            UIManager.instance.RedSaw.isOn = true;
            UIManager.instance.GreenSaw.isOn = false;
        }
    }
    public void SelectGreenSaw(bool value){
        if (value == true){
            PlayerPrefs.SetString("default_saw", "green");
            UIManager.instance.NormalSaw.isOn = false;
            UIManager.instance.VioletSaw.isOn = false;
            UIManager.instance.YellowSaw.isOn = false;
            UIManager.instance.BlueSaw.isOn = false;
            UIManager.instance.RedSaw.isOn = false;
            UIManager.instance.GreenSaw.isOn = true;
        }
    }
    /// <summary>
    /// Stored as 1 or 0 because PlayerPrefs holds only ints, floats and strings.
    /// </summary>
    public void SetCameraFollow(bool value){
        if (value == true){
            PlayerPrefs.SetInt("camera_follow", 1);
        }else{
            PlayerPrefs.SetInt("camera_follow", 0);
        }
    }
    public void SetHighQualityEffect(bool value){
        if (value == true){
            PlayerPrefs.SetInt("high_quality", 1);
        }else{
            PlayerPrefs.SetInt("high_quality", 0);
        } 
    }
    /// <summary>
    /// Stops the background source and records the choice so it persists across scenes.
    /// </summary>
    public void MusicOff(){
        AudioManager.instance.audioData2.Stop();
        PlayerPrefs.SetInt("background_music", 0);
    }
    /// <summary>
    /// Stores the choice before restarting the background source.
    /// </summary>
    public void MusicOn(){
        PlayerPrefs.SetInt("background_music", 1);
        AudioManager.instance.audioData2.Play();
    }
    /// <summary>
    /// Finds the first object tagged SawBlade, swaps its texture and records the colour in its
    /// SawController type field; if no object has that tag, the lookup returns null and the next
    /// line throws.
    /// </summary>
    public void ToNormalSaw(){
        currentsaw = GameObject.FindGameObjectWithTag("SawBlade");
        currentsaw.GetComponent<Renderer>().material.mainTexture = normalsaw_texture;
        currentsaw.GetComponent<SawController>().type = "normal";
    }

    public void ToVioletSaw(){
        currentsaw = GameObject.FindGameObjectWithTag("SawBlade");
        currentsaw.GetComponent<Renderer>().material.mainTexture = violetsaw_texture;
        currentsaw.GetComponent<SawController>().type = "violet";
    }

    public void ToYellowSaw(){
        currentsaw = GameObject.FindGameObjectWithTag("SawBlade");
        currentsaw.GetComponent<Renderer>().material.mainTexture = yellowsaw_texture;
        currentsaw.GetComponent<SawController>().type = "yellow";
    }

    public void toBlueSaw(){
        currentsaw = GameObject.FindGameObjectWithTag("SawBlade");
        currentsaw.GetComponent<Renderer>().material.mainTexture = bluesaw_texture;
        currentsaw.GetComponent<SawController>().type = "blue";
    }
    public void ToRedSaw(){
        currentsaw = GameObject.FindGameObjectWithTag("SawBlade");
        currentsaw.GetComponent<Renderer>().material.mainTexture = redsaw_texture;
        currentsaw.GetComponent<SawController>().type = "red";
    }

    public void ToGreenSaw(){
        currentsaw = GameObject.FindGameObjectWithTag("SawBlade");
        currentsaw.GetComponent<Renderer>().material.mainTexture = greensaw_texture;
        currentsaw.GetComponent<SawController>().type = "green";
    }
}
