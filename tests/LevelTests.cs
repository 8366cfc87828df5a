/*
 * Plays whole levels: Load clears the scene and builds one with Level.Build, then tests drive it
 * through GameManager, Hit, key presses and Frames, and check PlayerPrefs, UI panels, animator
 * states and sounds. Unless cleared is set, Load adds a green block at x -4, z 9, so breaking
 * other blocks cannot win the level by accident; winning tests pass cleared and add the one block
 * left to break. ui and sound fetch the current singletons on each use, so they follow the
 * instances the latest load created.
 */
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.SceneManagement;
using Xunit;

public class LevelTests : GameTest
{
    GameManager game;
    UIManager ui => UIManager.instance;
    AudioSource sound => AudioManager.instance.audioData;

    /// <summary>Loads a level that a block in the far corner keeps from being won, unless it is to be cleared.</summary>
    void Load(string scene = "1", bool cleared = false)
    {
        // Loading first destroys every root object that is neither kept nor a prefab, so
        // Level.Build always starts on an empty scene.
        SceneManager.LoadScene(scene);
        game = Level.Build();
        if (!cleared) Level.Block("green", -4, 9);
    }

    /// <summary>One saw of the given type touches the object for a frame, then leaves.</summary>
    static void Hit(Component target, string type = "normal")
    {
        // A flat box centred on the target overlaps it at once; the SawBlade tag, a Rigidbody and
        // a SawController of the given type make it count as the saw. Switching it off after one
        // frame ends the contact, so each call is exactly one hit.
        var saw = Level.Box("saw", target.transform.position, new Vector3(0.5f, 0.1f, 0.5f));
        saw.tag = "SawBlade";
        saw.AddComponent<Rigidbody>();
        Engine.Fill(saw.AddComponent<SawController>()).type = type;
        Frames(1);
        saw.SetActive(false);
    }

    static int Tagged(string tag) => GameObject.FindGameObjectsWithTag(tag).Length;

    [Fact]
    public void StartingALevelZeroesItsGemsAndStartsTheSaw()
    {
        // A stale gem count must be zeroed by the level's first frame; both titles take their
        // number from scene 1.
        PlayerPrefs.SetInt("current_violet", 5);
        Load();
        Frames(1);
        Assert.Equal(0, PlayerPrefs.GetInt("current_violet"));
        Assert.Equal("LEVEL 1 - SETTINGS", ui.level_title.text);
        Assert.Equal("LEVEL 1 - SCORE", ui.WIN_LEVEL_TITLE.text);
        Assert.True(AudioManager.instance.audioData2.isPlaying);

        game.StartGame();
        Assert.False(ui.startOptionPanel.activeSelf);
        Assert.True(ui.CarControlPanel.activeSelf);
        Assert.True(game.normalsaw.activeSelf);
        Assert.False(game.redsaw.activeSelf);
    }

    [Theory]
    [InlineData(1, 5f)]
    [InlineData(2, 7f)]
    [InlineData(3, 10f)]
    [InlineData(4, 13f)]
    public void TheSawFliesTowardTargetAtTheChosenSpeedAndBounces(int setting, float speed)
    {
        // Settings 1 to 4 give saw speeds 5, 7, 10 and 13; a z/x ratio of 5 means the saw leaves
        // about 11.3 degrees off the z axis.
        PlayerPrefs.SetInt("speed", setting);
        Load();
        game.StartGame();
        Frames(2);
        var saw = game.normalsaw.GetComponent<Rigidbody>();
        Assert.Equal(speed, saw.velocity.magnitude, 3);
        Assert.Equal(5f, saw.velocity.z / saw.velocity.x, 2);

        // Steps one frame at a time, at most 500, until z velocity turns negative; the bound keeps
        // a saw that never bounces from hanging the test.
        for (int i = 0; i < 500 && saw.velocity.z > 0; i++) Frames(1);
        Assert.True(saw.velocity.z < 0);
        Assert.Equal(0.41f, saw.transform.position.y);
        Assert.NotNull(GameObject.Find("CollionHeat_prefab(Clone)"));
    }

    [Fact]
    public void TheSawEndsTheLevelInTheGameoverLine()
    {
        Load();
        // Saved after Load but before the first frame, so the start reads 5; the game over must
        // reset it to 1.
        PlayerPrefs.SetString("current_campaign_level", "5");
        Frames(1);
        game.StartGame();
        Frames(1);
        // Set after the start, which zeroes current_violet, so the game-over panel can show 2 once
        // the saw is placed at z -9.5.
        PlayerPrefs.SetInt("current_violet", 2);
        game.normalsaw.transform.position = new Vector3(0, 0.41f, -9.5f);
        Frames(2);
        Assert.True(game.isGameOver);
        Assert.False(game.normalsaw.activeSelf);
        Assert.True(ui.GameOverPanel.activeSelf);
        Assert.True(SawController.instance.flameEffect.activeSelf);
        Assert.False(ui.CarControlPanel.activeSelf);
        Assert.Equal("1", PlayerPrefs.GetString("current_campaign_level"));
        Assert.Equal("2", ui.gov_violet.text);
        Assert.True(ui.gov_introtext.gameObject.activeSelf);
        Assert.False(ui.gov_red.gameObject.activeSelf);
    }

    [Fact]
    public void ABlockCracksPerHitAndBreaksIntoAGemAndPieces()
    {
        Load();
        var block = Level.Block("violet", 0, 0, gem: true);
        (block.violetcrack1, block.violetcrack2) = (new Texture(), new Texture());
        var texture = block.GetComponent<Renderer>().material;
        Frames(1);
        // First hit shows violetcrack2, the second violetcrack1, and the third breaks the block
        // into one gem counted in both keys, a gem clone, the score panel animation and 36 pieces.
        Hit(block);
        Assert.Same(block.violetcrack2, texture.mainTexture);
        Hit(block);
        Assert.Same(block.violetcrack1, texture.mainTexture);
        Assert.True(block.gameObject.activeSelf);
        Hit(block);
        Assert.False(block.gameObject.activeSelf);
        Assert.Equal((1, 1), (PlayerPrefs.GetInt("total_violet_gems"), PlayerPrefs.GetInt("current_violet")));
        Assert.NotNull(GameObject.Find("violetGem_prefabs(Clone)"));
        Assert.Equal(new[] { "scorepanel" }, ui.ScorePanel.GetComponent<Animator>().states);
        Assert.Equal(36, Tagged("piece"));
    }

    [Fact]
    public void OwnColourSawBreaksABlockAtOnceAnotherOnlyChipsIt()
    {
        Load();
        // With high_quality 0 no pieces are spawned, as the final count of 0 checks.
        PlayerPrefs.SetInt("high_quality", 0);
        var (green, red) = (Level.Block("green", -2, 0), Level.Block("green", 2, 0));
        Frames(1);
        // A green saw breaks a green block in one hit; a red saw leaves the other standing after
        // the same single hit.
        Hit(green, "green");
        Hit(red, "red");
        Assert.False(green.gameObject.activeSelf);
        Assert.True(red.gameObject.activeSelf);
        Assert.Equal(0, Tagged("piece"));
    }

    [Fact]
    public void TheFirstTwoGemsOfAColourAreCertainOnAGemBlock()
    {
        Load();
        var blocks = new[] { Level.Block("green", -2, 0, gem: true), Level.Block("green", 2, 0, gem: true) };
        Frames(1);
        // Each gem block broken by its own colour must give a gem, so neither of the first two may
        // come out empty.
        foreach (var block in blocks) Hit(block, "green");
        Assert.Equal(2, PlayerPrefs.GetInt("total_green_gems"));
        Assert.Equal(2, PlayerPrefs.GetInt("current_green"));
    }

    [Fact]
    public void ABlackBlockLeavesAZombieOrTnt()
    {
        Load();
        var block = Level.Block("black", 0, 0);
        Frames(1);
        Hit(block);
        Assert.False(block.gameObject.activeSelf);
        // Either outcome passes, but exactly one zombie or TNT block must appear.
        Assert.Equal(1, Tagged("zombie") + Tagged("TntBlock"));
    }

    [Fact]
    public void TntBreaksWhatIsInItsRadiusAndChainsAfterItsDelay()
    {
        Load();
        var tnt = Level.Tnt(0, 0);
        var chained = Level.Tnt(-1.5f, 0);
        var block = Level.Block("green", 1.5f, 0);
        var zombie = Object.Instantiate(Level.Zombie(), new Vector3(0, 0.3f, 1.5f), Quaternion.identity);
        var far = Level.Block("green", 4, 0);
        Frames(1);
        // The first blast reaches things 1.5 away, the green block and the zombie, but not the
        // block at 4; the TNT at -1.5 survives it and goes off within the next 11 frames.
        Hit(tnt);
        Assert.False(tnt.gameObject.activeSelf);
        Assert.False(block.gameObject.activeSelf);
        Assert.False(zombie.activeSelf);
        Assert.True(chained.gameObject.activeSelf);
        Assert.True(far.gameObject.activeSelf);
        Frames(11);
        Assert.False(chained.gameObject.activeSelf);
    }

    [Fact]
    public void ANukeBlastRemovesTheLastGemBlockAndTheLevelIsWon()
    {
        Load(cleared: true);
        var nuke = Level.Box("nuke", new Vector3(-3, 0.5f, 0), Vector3.one);
        nuke.tag = "NukeBlock";
        nuke.AddComponent<Rigidbody>().isKinematic = true;
        Engine.Fill(nuke.AddComponent<Nuke>());
        var block = Level.Block("green", -3, 1.5f);
        Frames(1);
        // The blast destroys the gem block rather than deactivating it; with it gone, the cleared
        // level is won and win1 is saved.
        Hit(nuke.transform);
        Frames(1);
        Assert.True(block == null);
        Assert.True(game.isWin);
        Assert.Equal(1, PlayerPrefs.GetInt("win1"));
    }

    [Fact]
    public void SpawnerSendsZombiesWhileItsLaneIsClear()
    {
        Load();
        var spawner = new GameObject("spawner").AddComponent<SpawnZombie>();
        spawner.transform.position = new Vector3(0, 0.3f, 9);
        spawner.ZombiePrefab = Level.Zombie();
        var blocked = new GameObject("blocked spawner").AddComponent<SpawnZombie>();
        blocked.transform.position = new Vector3(-3, 0.3f, 9);
        blocked.ZombiePrefab = Level.Zombie();
        Level.Block("white", -3, 5);
        // Over 160 frames the open spawner sends one or two zombies, all at x 0; the white block
        // at z 5 in the other spawner's lane keeps it from sending any.
        Frames(160);
        Assert.InRange(Tagged("zombie"), 1, 2);
        foreach (var zombie in GameObject.FindGameObjectsWithTag("zombie")) Assert.Equal(0, zombie.transform.position.x, 3);
    }

    [Fact]
    public void AZombieWalksUntilABlockAndBurstsAtTheSaw()
    {
        Load();
        var walker = Object.Instantiate(Level.Zombie(), new Vector3(0, 0.5f, 5), Level.Zombie().transform.rotation);
        var stopped = Object.Instantiate(Level.Zombie(), new Vector3(-3, 0.3f, 5), Level.Zombie().transform.rotation);
        Level.Block("white", -3, 3);
        // In 50 frames the walker moves from z 5 to about 4.5 and drops to y 0.3 with the walk
        // trigger; the zombie with a block 2 ahead stays exactly at z 5.
        Frames(50);
        Assert.InRange(walker.transform.position.z, 4.45f, 4.55f);
        Assert.Equal(0.3f, walker.transform.position.y);
        Assert.Contains("walk", walker.GetComponent<Animator>().triggers);
        Assert.Equal(5, stopped.transform.position.z);

        // A saw hit destroys the zombie outright and leaves 27 pieces.
        Hit(walker.transform);
        Frames(1);
        Assert.True(walker == null);
        Assert.Equal(27, Tagged("piece"));
    }

    [Theory]
    [InlineData(3f, -6.8f)]
    [InlineData(-3f, -8.8f)]
    public void AZombieAtTheBarrierOrGameoverLineEndsTheLevel(float x, float z)
    {
        Load();
        game.StartGame();
        Level.Box("barrier", new Vector3(3, 0.41f, -7.2f), new Vector3(2, 1, 0.2f)).tag = "Barrier";
        // The first case starts 0.4 short of the barrier at z -7.2; the second starts at x -3,
        // where no barrier stands. Either way the zombie must be destroyed and the game over
        // within 40 frames.
        var zombie = Object.Instantiate(Level.Zombie(), new Vector3(x, 0.3f, z), Level.Zombie().transform.rotation);
        Frames(40);
        Assert.True(zombie == null);
        Assert.True(game.isGameOver);
    }

    [Fact]
    public void TheCartMovesByKeysAndStopsOnReleaseOrAtAWall()
    {
        Load();
        Frames(1);
        var cart = TrainController.instance;
        // Holding left for 10 frames must carry the cart past x -1, hiding the right button and
        // showing the left.
        Engine.Press(KeyCode.LeftArrow);
        Frames(10);
        Assert.True(cart.transform.position.x < -1);
        Assert.False(ui.MoveRightButton.activeSelf);
        Assert.True(ui.MoveLeftButton.activeSelf);
        Engine.Release(KeyCode.LeftArrow);
        // Release stops the cart within a frame: x must not change over the next 5, and the
        // animator records left then stop.
        Frames(1);
        var x = cart.transform.position.x;
        Frames(5);
        Assert.Equal(x, cart.transform.position.x);
        Assert.True(ui.MoveRightButton.activeSelf);
        Assert.Equal(new[] { "left", "stop" }, cart.GetComponent<Animator>().triggers);

        // With no release, MoveRight drives the cart for 200 frames until a wall stops it between
        // x 3.4 and 3.8 with zero velocity.
        cart.MoveRight();
        Frames(200);
        Assert.Equal(Vector3.zero, cart.GetComponent<Rigidbody>().velocity);
        Assert.InRange(cart.transform.position.x, 3.4f, 3.8f);
        Assert.False(ui.MoveLeftButton.activeSelf);
    }

    [Fact]
    public void TheCartFiresItsRocketWhichBreaksWhatItReaches()
    {
        PlayerPrefs.SetInt("rocket_launcher", 1);
        Load();
        var cart = TrainController.instance;
        // The rocket sits under a switched-off launcher on the cart, so it shows only if the
        // launcher setting turns the launcher on in the first frame.
        cart.RocketLauncher1.transform.SetParent(cart.transform);
        cart.RocketLauncher1.SetActive(false);
        var rocket = Level.Box("rocket", new Vector3(0, 0.41f, -7.5f), new Vector3(0.2f, 0.2f, 0.5f));
        rocket.GetComponent<Collider>().isTrigger = true;
        Engine.Fill(rocket.AddComponent<Rocket>());
        rocket.transform.SetParent(cart.RocketLauncher1.transform);
        cart.rocket1_L1 = rocket;
        var (block, beside) = (Level.Block("white", 0, 0), Level.Block("white", 1.5f, 0));
        Frames(1);
        Assert.True(rocket.activeInHierarchy);
        Assert.True(ui.FireButton.activeSelf);

        // Up arrow fires: the rocket leaves the launcher at once, and within 60 frames it is
        // destroyed after breaking the block ahead and the one 1.5 beside it.
        Engine.Press(KeyCode.UpArrow);
        Frames(1);
        Assert.Null(rocket.transform.parent);
        Frames(60);
        Assert.True(rocket == null);
        Assert.False(block.gameObject.activeSelf);
        Assert.False(beside.gameObject.activeSelf);
        Assert.False(ui.FireButton.activeSelf);

        // With no rockets left, another FireRocket must keep the count at 0 and play no extra
        // sound.
        var shots = sound.oneShots.Count;
        cart.FireRocket();
        Assert.Equal(0, cart.totalRockets);
        Assert.Equal(shots, sound.oneShots.Count);
    }

    [Theory]
    [InlineData("7", "7")]
    [InlineData("40", "1")]
    public void ClearingTheLevelWinsItOnce(string scene, string saved)
    {
        // Winning level 7 saves 7 as the campaign level, while winning level 40 saves 1; either
        // way the win key is set, the win sound plays exactly once and the level music is muted.
        Load(scene, cleared: true);
        var block = Level.Block("violet", -3, 0);
        Frames(1);
        game.StartGame();
        Hit(block, "violet");
        Frames(3);
        Assert.True(game.isWin);
        Assert.True(ui.WINPanel.activeSelf);
        Assert.Equal(1, PlayerPrefs.GetInt("win" + scene));
        Assert.Equal(saved, PlayerPrefs.GetString("current_campaign_level"));
        Assert.Single(sound.oneShots, AudioManager.instance.GameWinMusic);
        Assert.Equal(0f, AudioManager.instance.audioData2.volume);
    }

    [Fact]
    public void EveryFifthRestartOrNextLevelShowsAVideo()
    {
        Load("3");
        Frames(1);
        // Restarts and NextLevel share one count: four restarts show nothing and keep scene 3, and
        // the fifth action, NextLevel, shows a video and loads scene 4. The count then starts
        // again, so only the tenth action shows a second video.
        for (int i = 0; i < 4; i++) game.Restart();
        Assert.Empty(Advertisement.shown);
        Assert.Equal("3", SceneManager.GetActiveScene().name);
        game.NextLevel();
        Assert.Equal(new[] { "video" }, Advertisement.shown);
        Assert.Equal("4", SceneManager.GetActiveScene().name);
        for (int i = 0; i < 4; i++) game.Restart();
        Assert.Single(Advertisement.shown);
        game.Restart();
        Assert.Equal(2, Advertisement.shown.Count);
    }

    [Fact]
    public void NoVideoOnceAdsAreRemoved()
    {
        // advertisement 0 suppresses the video even past the fifth restart.
        PlayerPrefs.SetInt("advertisement", 0);
        Load();
        Frames(1);
        for (int i = 0; i < 6; i++) game.Restart();
        Assert.Empty(Advertisement.shown);
    }

    [Fact]
    public void LevelSettingsAreSavedAndShown()
    {
        PlayerPrefs.SetInt("violet_saw", 1);
        PlayerPrefs.SetInt("total_violet_gems", 5);
        Load();
        Frames(1);
        // FastSpeed saves speed 3, and each setter also updates its toggles or music; violet_saw 1
        // is what lets the violet saw be chosen.
        game.FastSpeed(true);
        game.SelectVioletSaw(true);
        game.SetCameraFollow(false);
        game.SetHighQualityEffect(false);
        game.MusicOff();
        Assert.Equal((3, 0, 0, 0), (PlayerPrefs.GetInt("speed"), PlayerPrefs.GetInt("camera_follow"), PlayerPrefs.GetInt("high_quality"), PlayerPrefs.GetInt("background_music")));
        Assert.Equal("violet", PlayerPrefs.GetString("default_saw"));
        Assert.Equal((false, true), (ui.NormalSpeed.isOn, ui.FastSpeed.isOn));
        Assert.Equal((false, true), (ui.NormalSaw.isOn, ui.VioletSaw.isOn));
        Assert.False(AudioManager.instance.audioData2.isPlaying);

        // The next frame must refresh the panel: violet and normal buttons shown, red and the fire
        // button hidden, and the violet total of 5 displayed.
        Frames(1);
        Assert.True(ui.BT_violet.activeSelf && ui.BT_normal.activeSelf && ui.VioletSaw.gameObject.activeSelf);
        Assert.False(ui.BT_red.activeSelf || ui.RedSaw.gameObject.activeSelf || ui.FireButton.activeSelf);
        Assert.Equal("5", ui.total_violet_gems.text);
        Assert.True(ui.MusicOffButton.gameObject.activeSelf);
        ui.LoadCornerMenu();
        ui.DisplayScore();
        Assert.Equal(new[] { "CornerMenuPanel" }, ui.CornerMenuPanel.GetComponent<Animator>().states);
        Assert.Equal(new[] { "scorepanel" }, ui.ScorePanel.GetComponent<Animator>().states);
    }

    [Fact]
    public void AToggleSetToFalseChangesNothing()
    {
        Load();
        Frames(1);
        // Calls with false change nothing: the first-launch speed 2 and normal saw remain, with
        // their toggles on.
        game.SlowSpeed(false);
        game.SelectRedSaw(false);
        Assert.Equal(2, PlayerPrefs.GetInt("speed"));
        Assert.Equal("normal", PlayerPrefs.GetString("default_saw"));
        Assert.True(ui.NormalSpeed.isOn && ui.NormalSaw.isOn);
    }

    [Fact]
    public void SwitchingTheSawChangesItsLookAndWhatItBreaksAtOnce()
    {
        Load();
        var block = Level.Block("red", -3, 0);
        game.redsaw_texture = new Texture();
        Frames(1);
        game.StartGame();
        // ToRedSaw changes texture and type at once, so the very next contact breaks a red block.
        game.ToRedSaw();
        Assert.Same(game.redsaw_texture, game.normalsaw.GetComponent<Renderer>().material.mainTexture);
        Assert.Equal("red", SawController.instance.type);
        game.normalsaw.transform.position = block.transform.position;
        Frames(1);
        Assert.False(block.gameObject.activeSelf);
    }
}
