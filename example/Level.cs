/*
 * Creates by hand the scene objects the level's scripts reach: audio and ad objects, GameManager
 * and UIManager with blank objects for their empty references, a walled ground with tagged trigger
 * strips, the cart, and an inactive saw. Blocks and TNT are then placed one at a time. Every piece
 * starts from Box, a named object whose Collider spans its scale, so each position and scale below
 * fixes that piece's box in the physics.
 */
using UnityEngine;

/// <summary>
/// Does the engine's part for a level scene: builds the objects that the level scripts expect to
/// find, wired as the scene would wire them, with blank placeholders for art and sound.
/// </summary>
public static class Level
{
    /// <summary>Managers, UI, field, cart and the inactive saw; returns the GameManager.</summary>
    public static GameManager Build()
    {
        // Each object is active when AddComponent runs, so each script's Awake and OnEnable run
        // before its fields are set, here and at 20, 21 and 43. Start waits for the first
        // Engine.Step, which comes after all the wiring below.
        var audio = new GameObject("AudioManager").AddComponent<AudioManager>();
        audio.audioData = audio.gameObject.AddComponent<AudioSource>();
        audio.audioData2 = audio.gameObject.AddComponent<AudioSource>();
        (audio.music1, audio.music2, audio.music3, audio.music4) = (Clip("music1"), Clip("music2"), Clip("music3"), Clip("music4"));
        audio.GameWinMusic = Clip("win");
        new GameObject("UnityAds").AddComponent<UnityAds>();

        var gm = Engine.Fill(new GameObject("GameManager").AddComponent<GameManager>());
        var ui = Engine.Fill(new GameObject("UIManager").AddComponent<UIManager>());
        // These panels are the blank objects that Fill made at 21, so without this they would
        // carry no Animator.
        foreach (var panel in new[] { ui.ScorePanel, ui.CornerMenuPanel, ui.plus_One_Violet, ui.plus_One_Yellow, ui.plus_One_Blue, ui.plus_One_Red, ui.plus_One_Green })
            panel.AddComponent<Animator>();
        foreach (var hidden in new[] { ui.GameOverPanel, ui.WINPanel, ui.CarControlPanel, ui.BT_violet, ui.BT_yellow, ui.BT_blue, ui.BT_red, ui.BT_green,
            gm.violetsaw, gm.yellowsaw, gm.bluesaw, gm.redsaw, gm.greensaw })
            hidden.SetActive(false);
        // These fields are components, and Fill gave each one its own object; hiding that object
        // hides the text.
        foreach (var score in new[] { ui.gov_introtext, ui.gov_violet, ui.gov_yellow, ui.gov_blue, ui.gov_red, ui.gov_green,
            ui.win_introtext, ui.win_violet, ui.win_yellow, ui.win_blue, ui.win_red, ui.win_green })
            score.gameObject.SetActive(false);

        // The ground spans x -6 to 6 and z -12 to 12, with its top at y 0. The walls stand on it
        // from y 0 to 1 and leave the inside at x -5 to 5 and z up to 10.
        Box("ground", new Vector3(0, -0.5f, 0), new Vector3(12, 1, 24)).tag = "ground";
        Box("wall left", new Vector3(-5.5f, 0.5f, 0), new Vector3(1, 1, 22));
        Box("wall right", new Vector3(5.5f, 0.5f, 0), new Vector3(1, 1, 22));
        Box("wall far", new Vector3(0, 0.5f, 10.5f), new Vector3(12, 1, 1));
        // The gameover strip covers z -9.75 to -9.25, just behind the cart's back edge at -8.25.
        // The wall strips cover x ±4.75 to ±5.25 at the cart's z, so the 2.5-wide cart meets one
        // once its centre passes x ±3.5.
        Trigger("gameover", new Vector3(0, 0.41f, -9.5f), new Vector3(12, 1, 0.5f));
        Trigger("wall", new Vector3(-5, 0.41f, -8), new Vector3(0.5f, 1, 1));
        Trigger("wall", new Vector3(5, 0.41f, -8), new Vector3(0.5f, 1, 1));
        new GameObject("Target").transform.position = new Vector3(2, 0, 10);

        var cart = Box("cart", new Vector3(0, 0.41f, -8), new Vector3(2.5f, 0.5f, 0.5f));
        cart.AddComponent<Rigidbody>();
        cart.AddComponent<Animator>();
        Engine.Fill(cart.AddComponent<TrainController>()).TrainSpeed = 400;

        // Fill at 20 already gave normalsaw a blank object; this replaces it with the real saw, 2
        // further along z than the cart.
        gm.normalsaw = Box("saw", new Vector3(0, 0.41f, -6), new Vector3(0.6f, 0.1f, 0.6f));
        gm.normalsaw.tag = "SawBlade";
        gm.normalsaw.AddComponent<Rigidbody>();
        gm.normalsaw.AddComponent<Renderer>();
        Engine.Fill(gm.normalsaw.AddComponent<SawController>());
        // The saw is deactivated after its Awake has run, so Engine.Step skips it, Start included,
        // until it is activated again.
        gm.normalsaw.SetActive(false);
        return gm;
    }

    /// <summary>A block of the given colour or kind; a black one leaves a zombie or TNT, a white one sometimes TNT.</summary>
    public static Gemblock Block(string type, float x, float z, bool gem = false)
    {
        var block = Box(type + " block", new Vector3(x, 0.5f, z), Vector3.one);
        block.tag = "GemBlock";
        block.AddComponent<Rigidbody>().isKinematic = true;
        block.AddComponent<Renderer>();
        var script = block.AddComponent<Gemblock>();
        Engine.Set(script, "type", type);
        script.HasGemStone = gem;
        // These are assigned before Fill at 66, which fills only null fields, so they are kept;
        // each block gets a zombie and a TNT prefab of its own.
        script.zombie_prefab = Zombie();
        script.tnt_prefab = Tnt(Engine.Prefab(Box("tnt", Vector3.zero, Vector3.one)));
        return Engine.Fill(script);
    }

    public static tntBlock Tnt(float x, float z) => Tnt(Box("tnt block", new Vector3(x, 0.5f, z), Vector3.one)).GetComponent<tntBlock>();

    /// <summary>A zombie prefab, turned to walk toward the cart.</summary>
    public static GameObject Zombie()
    {
        // The object is marked as a prefab before any component is added, so zombieController does
        // not wake here; Instantiate wakes it in each clone.
        var zombie = Engine.Prefab(new GameObject("zombie"));
        zombie.tag = "zombie";
        zombie.transform.localScale = new Vector3(0.4f, 0.6f, 0.4f);
        // Turning 180 degrees about y maps forward (0, 0, 1) to (0, 0, -1), the side where the
        // cart sits at z -8.
        zombie.transform.Rotate(new Vector3(0, 180, 0));
        zombie.AddComponent<Collider>();
        zombie.AddComponent<Rigidbody>();
        zombie.AddComponent<Animator>();
        Engine.Fill(zombie.AddComponent<zombieController>());
        return zombie;
    }

    static GameObject Tnt(GameObject tnt)
    {
        tnt.tag = "TntBlock";
        tnt.AddComponent<Rigidbody>().isKinematic = true;
        Engine.Fill(tnt.AddComponent<tntBlock>());
        return tnt;
    }

    public static GameObject Box(string name, Vector3 position, Vector3 scale)
    {
        var box = new GameObject(name);
        box.transform.position = position;
        box.transform.localScale = scale;
        box.AddComponent<Collider>();
        return box;
    }

    static void Trigger(string tag, Vector3 position, Vector3 scale)
    {
        var line = Box(tag, position, scale);
        line.tag = tag;
        line.GetComponent<Collider>().isTrigger = true;
    }

    static AudioClip Clip(string name) => new() { name = name };
}
