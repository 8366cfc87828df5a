/*
 * Models a breakable block whose colour string sets how many saw hits it takes, swaps in cracked
 * textures as it weakens, and on breaking may spawn a gem, TNT or a zombie. Start fills in the
 * rarity and hardness values, OnCollisionEnter counts hardness down on each SawBlade hit, and
 * Explode runs the break, which Rocket can also call directly. Gem drops raise per-colour counters
 * in PlayerPrefs and play UIManager animations. With the high_quality setting, the block also
 * bursts into small physics cubes built by creatPiece, and blocks remove those cubes when they
 * bump into them.
 */
using UnityEngine;

public class Gemblock : MonoBehaviour
{
    /// <summary>
    /// Set to this component in Awake while still null; as a per-object field it refers to its own
    /// block.
    /// </summary>
    public Gemblock instance = null;

    /// <summary>
    /// When true, the first gem drops of this block's colour are guaranteed; see the First_bonus
    /// check in Explode.
    /// </summary>
    public bool HasGemStone = false;
    /// <summary>
    /// These are exclusive upper bounds for Random.Range in Explode, so a drop happens with odds of
    /// one in (value minus one), e.g. 1 in 199 for green.
    /// </summary>
    private int RareGreen;
    private int RareRed;
    private int RareBlue;
    private int RareYellow;
    private int RareViolet;
    /// <summary>
    /// This value is forced into chance to guarantee a drop, since a gem drops only when chance
    /// equals 1.
    /// </summary>
    private int FixRare = 1;
    /// <summary>
    /// A HasGemStone block guarantees its drop while the colour's saved total is at most this, so
    /// totals 0 and 1 both pass and the first two gems of each colour are certain.
    /// </summary>
    private int First_bonus = 1;

    public AudioSource audioData;
    public AudioClip StoneBrokenSound;

    [SerializeField]
	string type;
    private int hard;

    public Texture white;
    public Texture yellow;
    public Texture green;
    public Texture blue;
    public Texture red;
    public Texture violet;
    public Texture black;

    public Texture yellowcrack1;
    public Texture greencrack1;
    public Texture bluecrack1;
    public Texture redcrack1;
    public Texture violetcrack1;
    public Texture blackcrack1;

    public Texture yellowcrack2;
    public Texture greencrack2;
    public Texture bluecrack2;
    public Texture redcrack2;
    public Texture violetcrack2;
    public Texture blackcrack2;

    public GameObject zombie_prefab;
    public GameObject greenGem_prefabs;
    public GameObject redGem_prefabs;
    public GameObject blueGem_prefabs;
    public GameObject yellowGem_prefabs;
    public GameObject violetGem_prefabs;
    public GameObject tnt_prefab;

    //piece_texture
    public Texture black_piece;
    public Texture white_piece;
    public Texture violet_piece;
    public Texture yellow_piece;
    public Texture blue_piece;
    public Texture red_piece;
    public Texture green_piece;
    /// <summary>
    /// Each debris cube is 0.2 units wide and is placed on a grid offset from the block's position.
    /// </summary>
    private float cubeSize = 0.20f;
    private int cubeRow = 4;
    /// <summary>
    /// Dropped gems are shrunk to half their prefab scale.
    /// </summary>
    private float corescale = 0.5f;

    private void Awake()
    {
        if (instance == null)
        {
            instance = this;
        }
    }

    // Start is called before the first frame update
    void Start()
    {
        // Larger values make rarer drops: green is the rarest at 1 in 199, and violet the most
        // common at 1 in 6.
        RareGreen = 200;//ความแรร์
        RareRed = 100;//ความแรร์
        RareBlue = 50;//ความแรร์
        RareYellow = 15;//ความแรร์
        RareViolet = 7;//ความแรร์
               
        // This caches the shared AudioManager source, so AudioManager.instance must be set before
        // any block starts.
        audioData = AudioManager.instance.audioData;

        // Starting hardness is the number of ordinary saw hits needed. A type not matched here
        // keeps hard at 0, so its first hit takes it to -1 and breaks it.
        if (type == "white" || type == "tnt" || type == "black")
        {
            hard = 1;
        }
        if (type == "violet")
        {
            hard = 3;
        }
        if (type == "yellow")
        {
            hard = 4;
        }
        if (type == "blue")
        {
            hard = 5;
        }
        if (type == "red")
        {
            hard = 6;
        }
        if (type == "green")
        {
            hard = 7;
        }
    }

    // Update is called once per frame
    void Update()
    {

    }

    void OnCollisionEnter(Collision collision)
    {
        // Debris from a broken block is made kinematic so it stops moving, then destroyed; Destroy
        // takes effect after the current frame's update.
        if(collision.gameObject.tag == "piece")
        {
            collision.gameObject.GetComponent<Rigidbody>().isKinematic = true;
            Destroy(collision.gameObject, 0.0f);
        }

        if (collision.gameObject.tag == "SawBlade")
        {

            // A saw whose type matches the block's colour removes exactly the full starting
            // hardness, so a fresh block breaks in one hit; any other saw, and any hit on a white,
            // black or tnt block, removes one point.
            if (collision.gameObject.GetComponent<SawController>().type == "violet" && type == "violet") { hard -= 3; }
            else if (collision.gameObject.GetComponent<SawController>().type == "yellow" && type == "yellow") { hard -= 4; }
            else if (collision.gameObject.GetComponent<SawController>().type == "blue" && type == "blue") { hard -= 5; }
            else if (collision.gameObject.GetComponent<SawController>().type == "red" && type == "red") { hard -= 6; }
            else if (collision.gameObject.GetComponent<SawController>().type == "green" && type == "green") { hard -= 7; }
            else
            {
                hard--;
            }


            // Trace for green (hard 7) hit by non-matching saws: 6, 5 and 4 keep the plain
            // texture, 3 and 2 show crack2, 1 shows crack1, and 0 breaks. White, black and tnt
            // have no crack textures here.
            if (hard == 2 || hard == 3)
            {
                if (type == "green") { gameObject.GetComponent<Renderer>().material.mainTexture = greencrack2; }
                if (type == "red") { gameObject.GetComponent<Renderer>().material.mainTexture = redcrack2; }
                if (type == "blue") { gameObject.GetComponent<Renderer>().material.mainTexture = bluecrack2; }
                if (type == "yellow") { gameObject.GetComponent<Renderer>().material.mainTexture = yellowcrack2; }
                if (type == "violet") { gameObject.GetComponent<Renderer>().material.mainTexture = violetcrack2;}
            }
            if (hard == 1)
            {
                if (type == "green") { gameObject.GetComponent<Renderer>().material.mainTexture = greencrack1; }
                if (type == "red") { gameObject.GetComponent<Renderer>().material.mainTexture = redcrack1; }
                if (type == "blue") { gameObject.GetComponent<Renderer>().material.mainTexture = bluecrack1; }
                if (type == "yellow") { gameObject.GetComponent<Renderer>().material.mainTexture = yellowcrack1; }
                if (type == "violet") { gameObject.GetComponent<Renderer>().material.mainTexture = violetcrack1;}
            }
            // This uses <= because a matching-saw hit on an already damaged block drives hard
            // below zero.
            if (hard <= 0)
            {
               Explode();
            }

        }
    }
    public void Explode()
    {
        // Deactivating first stops further collision callbacks on this block, while the code below
        // still reads its transform.
        gameObject.SetActive(false);
        if (type == "black")
        {
            // Integer Random.Range excludes its upper bound, so chance runs from 1 to 29: TNT
            // appears 1 time in 29, and otherwise a zombie spawns 0.2 units below the block.
            int chance = Random.Range(1, 30);

            if (chance == 1)
            {
                Instantiate(tnt_prefab, transform.position, tnt_prefab.transform.rotation);
            }
            else
            {
                //clone zombie here//
                Instantiate(zombie_prefab, new Vector3(transform.position.x, transform.position.y - 0.2f, transform.position.z), zombie_prefab.transform.rotation);
            }
        }

        if (type == "white")
        {
            // White blocks drop TNT with the same 1 in 29 odds and otherwise leave nothing.
            int chance = Random.Range(1, 30);
            if (chance == 1)
            {
                Instantiate(tnt_prefab, transform.position, tnt_prefab.transform.rotation);
            }
        }

        if (type == "green")
        {
            // The same pattern repeats for each colour below, differing only in the bound, prefab,
            // PlayerPrefs keys and animation names.
            int chance = Random.Range(1, RareGreen);
            if (HasGemStone)
            {
                // The saved total is read before it is incremented below, so the guarantee covers
                // totals 0 and 1.
                if (PlayerPrefs.GetInt("total_green_gems") <= First_bonus)
                {
                    chance = FixRare;
                }
            }
            if (chance == 1)
            {//clone gem here//
                GameObject clonedGem = Instantiate(greenGem_prefabs, transform.position, transform.rotation);
                clonedGem.transform.localScale *= corescale;
                AudioManager.instance.audioData.PlayOneShot(AudioManager.instance.GemCollectingMP3, 1);
                // total_*_gems is the lifetime count read by the bonus check; current_* is a
                // separate tally raised alongside it.
                PlayerPrefs.SetInt("total_green_gems", PlayerPrefs.GetInt("total_green_gems") + 1);

                // These calls play the score panel and the colour's +1 animations on UIManager
                // objects, so UIManager.instance must be set.
                UIManager.instance.ScorePanel.GetComponent<Animator>().Play("scorepanel");
                PlayerPrefs.SetInt("current_green", 1 + PlayerPrefs.GetInt("current_green"));
                UIManager.instance.plus_One_Green.GetComponent<Animator>().Play("plusgreen");
            }
        }

        if (type == "red")
        {
            int chance = Random.Range(1, RareRed);
            if (HasGemStone)
            {
                if (PlayerPrefs.GetInt("total_red_gems") <= First_bonus)
                {
                    chance = FixRare;
                }
            }
            if (chance == 1)
            {//clone gem here//
                GameObject clonedGem = Instantiate(redGem_prefabs, transform.position, transform.rotation);
                clonedGem.transform.localScale *= corescale;
                AudioManager.instance.audioData.PlayOneShot(AudioManager.instance.GemCollectingMP3, 1);
                PlayerPrefs.SetInt("total_red_gems", PlayerPrefs.GetInt("total_red_gems") + 1);

                UIManager.instance.ScorePanel.GetComponent<Animator>().Play("scorepanel");
                PlayerPrefs.SetInt("current_red", 1 + PlayerPrefs.GetInt("current_red"));
                UIManager.instance.plus_One_Red.GetComponent<Animator>().Play("plusred");
            }
        }

        if (type == "blue")
        {
            int chance = Random.Range(1, RareBlue);
            if (HasGemStone)
            {
                if (PlayerPrefs.GetInt("total_blue_gems") <= First_bonus)
                {
                    chance = FixRare;
                }
            }
            if (chance == 1)
            {//clone gem here//
                GameObject clonedGem = Instantiate(blueGem_prefabs, transform.position, transform.rotation);
                clonedGem.transform.localScale *= corescale;
                AudioManager.instance.audioData.PlayOneShot(AudioManager.instance.GemCollectingMP3, 1);
                PlayerPrefs.SetInt("total_blue_gems", PlayerPrefs.GetInt("total_blue_gems") + 1);

                UIManager.instance.ScorePanel.GetComponent<Animator>().Play("scorepanel");
                PlayerPrefs.SetInt("current_blue", 1 + PlayerPrefs.GetInt("current_blue"));
                UIManager.instance.plus_One_Blue.GetComponent<Animator>().Play("plusblue");
            }
        }

        if (type == "yellow")
        {
            int chance = Random.Range(1, RareYellow);
            if (HasGemStone)
            {
                if (PlayerPrefs.GetInt("total_yellow_gems") <= First_bonus)
                {
                    chance = FixRare;
                }
            }
            if (chance == 1)
            {//clone gem here//
                GameObject clonedGem = Instantiate(yellowGem_prefabs, transform.position, transform.rotation);
                clonedGem.transform.localScale *= corescale;
                AudioManager.instance.audioData.PlayOneShot(AudioManager.instance.GemCollectingMP3, 1);
                PlayerPrefs.SetInt("total_yellow_gems", PlayerPrefs.GetInt("total_yellow_gems") + 1);

                UIManager.instance.ScorePanel.GetComponent<Animator>().Play("scorepanel");
                PlayerPrefs.SetInt("current_yellow", 1 + PlayerPrefs.GetInt("current_yellow"));
                UIManager.instance.plus_One_Yellow.GetComponent<Animator>().Play("plusyellow");
            }
        }

        if (type == "violet")
        {
            int chance = Random.Range(1, RareViolet);
            if (HasGemStone)
            {
                if (PlayerPrefs.GetInt("total_violet_gems") <= First_bonus)
                {
                    chance = FixRare;
                }
            }
            if (chance == 1)
            {//clone gem here//
                GameObject clonedGem = Instantiate(violetGem_prefabs, transform.position, transform.rotation);
                clonedGem.transform.localScale *= corescale;
                AudioManager.instance.audioData.PlayOneShot(AudioManager.instance.GemCollectingMP3, 1);
                PlayerPrefs.SetInt("total_violet_gems", PlayerPrefs.GetInt("total_violet_gems") + 1);

                UIManager.instance.ScorePanel.GetComponent<Animator>().Play("scorepanel");
                PlayerPrefs.SetInt("current_violet", 1 + PlayerPrefs.GetInt("current_violet"));
                UIManager.instance.plus_One_Violet.GetComponent<Animator>().Play("plusviolet");
            }
        }

       // Debris is spawned only when the saved high_quality value is 1. Any other value, including
       // the default 0 for a missing key, skips it.
       if(PlayerPrefs.GetInt("high_quality") == 1)
        {
            cubeRow = 4;
            // x and z run to cubeRow - 1 and y runs to cubeRow, giving 3 × 4 × 3 = 36 cubes.
            for (int x = 0; x < cubeRow - 1; x++)
            {
                for (int y = 0; y < cubeRow; y++)
                {
                    for (int z = 0; z < cubeRow - 1; z++)
                    {
                        creatPiece(x, y, z);
                    }
                }
            }
        }
    }
    void creatPiece(int x, int y, int z)
    {
        // This plays once per cube, so a full burst stacks 36 very quiet one-shots.
        AudioManager.instance.audioData.PlayOneShot(StoneBrokenSound, 0.01f);

        // CreatePrimitive gives the cube its own collider and renderer. Only the texture is
        // swapped per colour, so a type with no branch below keeps the default material.
        GameObject piece = GameObject.CreatePrimitive(PrimitiveType.Cube);
        if (type == "black")
        {
            piece.GetComponent<Renderer>().material.mainTexture = black_piece;
        }
        if (type == "white")
        {
            piece.GetComponent<Renderer>().material.mainTexture = white_piece;
        }
        if (type == "blue")
        {
            piece.GetComponent<Renderer>().material.mainTexture = blue_piece;
        }
        if (type == "green")
        {
            piece.GetComponent<Renderer>().material.mainTexture = green_piece;
        }
        if (type == "yellow")
        {
            piece.GetComponent<Renderer>().material.mainTexture = yellow_piece;
        }
        if (type == "red")
        {
            piece.GetComponent<Renderer>().material.mainTexture = red_piece;
        }
        if (type == "violet")
        {
            piece.GetComponent<Renderer>().material.mainTexture = violet_piece;
        }

        // Offsets grow in +x, +y and +z from the block's pivot, so the grid spans 0 to 0.4 in x
        // and z and 0 to 0.6 in y.
        piece.transform.position = transform.position + new Vector3(x * cubeSize, y * cubeSize, z * cubeSize);
        piece.transform.localScale = new Vector3(cubeSize, cubeSize, cubeSize);

        piece.AddComponent<Rigidbody>();
        // The near-zero mass means the debris barely pushes anything it touches.
        piece.GetComponent<Rigidbody>().mass = 0.000000001f;
        // This tag lets any Gemblock destroy the cube on contact in OnCollisionEnter.
        piece.tag = "piece";
    }
}
