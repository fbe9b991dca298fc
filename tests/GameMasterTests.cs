/*
 * Drives the waves-mode GameMaster, GameMasterAncient and WaveSpawner through scenes built in
 * code. Frames are stepped with Engine.Step or Run, and each test checks which panels are active,
 * Time.timeScale, mute flags, PlayerPrefs keys, the active scene and how often a line was logged.
 * The SceneTest constructor gives every test a fresh engine and an empty log, so Logged(...) == 1
 * means exactly one such line during that test alone. Showing names only the active panels, so a
 * single expected name also proves the other panels are hidden.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class GameMasterTests : SceneTest
{
    /// <summary>
    /// Joins the names of the active panels, in argument order, with commas. An empty result means
    /// nothing is showing, and two names mean two panels are on at once.
    /// </summary>
    static string Showing(params GameObject[] panels) => string.Join(",", panels.Where(p => p.activeSelf).Select(p => p.name));

    /// <summary>
    /// The panel order is fixed (gameplay, pause, game over, level complete) so the expected
    /// strings stay stable. LoadingSplash is left out and checked on its own.
    /// </summary>
    static string Showing(GameMaster m) => Showing(m.GamePlayPanel, m.PausePanel, m.GameOverPanel, m.LevelCompletPanel);

    [Fact]
    public void HealthBarAndTextFollowThePlayersHitPoints()
    {
        // MusicOn is stored as the string "True" so that the manager's own AudioSource is expected
        // to be playing after the first frame.
        PlayerPrefs.SetString("MusicOn", "True");
        GameMaster master = MakeGameMaster(72.9f);
        Engine.Step();
        // 72.9 hit points give a fill of 0.729, compared to four decimal places. The text shows
        // "72", the whole part, not rounded up to 73.
        Assert.Equal(0.729f, master.healthimage.fillAmount, 4);
        Assert.Equal("72", master.HealthText.text);
        Assert.Equal("GamePlayPanel", Showing(master));
        Assert.False(master.LoadingSplash.activeSelf);
        Assert.True(master.GetComponent<AudioSource>().isPlaying);
    }

    [Fact]
    public void GameOverComesBelowFivePointOneStopsTimeMutesAndAsksForOneAd()
    {
        // Starting at 5.1 keeps play going on the first frame. Dropping to 5 must then reach game
        // over within Run(0.2f), which is six frames of 1/30 s.
        GameMaster master = MakeGameMaster(5.1f);
        // These two sources sit on their own objects, so the mute check reaches beyond the
        // manager's own AudioSource.
        AudioSource[] sources = Sources(2);
        Engine.Step();
        Assert.Equal("GamePlayPanel", Showing(master));
        master.PlayerHealth.hitPoints = 5;
        Run(0.2f);
        Assert.Equal("GameOverPanel", Showing(master));
        Assert.Equal(0, Time.timeScale);
        Assert.All(sources, source => Assert.True(source.mute));
        // Exactly one ad request is expected across those six frames, so the game-over path must
        // not repeat it on each frame.
        Assert.Equal(1, Logged("Ad ShowAppLovinInt"));
        // Resuming from game over is expected to restore 100 hit points, put the player back at
        // StartPoint's (1, 2, 3), unmute and set timeScale back to 1.
        master.GameOverResume();
        Engine.Step();
        Assert.All(sources, source => Assert.False(source.mute));
        Assert.Equal(100, master.PlayerHealth.hitPoints);
        Assert.Equal(new Vector3(1, 2, 3), master.PlayerHealth.transform.position);
        Assert.Equal("GamePlayPanel", Showing(master));
        Assert.Equal(1, Time.timeScale);
    }

    [Fact]
    public void PauseAndSettingsStopTimeAndMuteUntilResumed()
    {
        GameMaster master = MakeGameMaster();
        AudioSource source = Add<AudioSource>();
        Engine.Step();
        // After pausing, one frame is enough for the pause panel, the mute of the extra source and
        // a single ad request line.
        master.PausedHere();
        Engine.Step();
        Assert.Equal("PausePanel", Showing(master));
        Assert.True(source.mute);
        Assert.Equal(1, Logged("Ad ShowUnityApplovin"));
        master.Resume();
        Engine.Step();
        Assert.Equal("GamePlayPanel", Showing(master));
        Assert.False(source.mute);
        Assert.Equal(1, Time.timeScale);
        // No frame is stepped between these calls, so SettingClicked and SettingBackClicked must
        // change timeScale and mute at once rather than in a later Update.
        master.SettingClicked();
        Assert.Equal(0, Time.timeScale);
        Assert.True(source.mute);
        master.SettingBackClicked();
        Assert.Equal(1, Time.timeScale);
        Assert.False(source.mute);
    }

    [Fact]
    public void LevelCompleteComesTwoSecondsAfterTheWaveAndNextGoesBackToPlay()
    {
        GameMaster master = MakeGameMaster();
        Engine.Step();
        // The coroutine is started by its string name, so renaming WaitFroWhile breaks this test
        // only when it runs, not when it compiles.
        master.StartCoroutine("WaitFroWhile");
        // Run(1.9f) is 57 frames of 1/30 s, just short of two seconds. The next Run(0.2f) adds six
        // frames and crosses the two-second mark.
        Run(1.9f);
        Assert.Equal("GamePlayPanel", Showing(master));
        Run(0.2f);
        Assert.Equal("LevelCompletPanel", Showing(master));
        // Level complete stops time as game over does, and Next must bring timeScale back to 1.
        Assert.Equal(0, Time.timeScale);
        Assert.Equal(1, Logged("Ad ShowBannerMediamRect"));
        master.Next();
        Engine.Step();
        Assert.Equal("GamePlayPanel", Showing(master));
        Assert.Equal(1, Time.timeScale);
    }

    [Fact]
    public void RestartMenuAndGunLoadTheirScenes()
    {
        // Loading Desert first makes it the active scene. Restart is then expected to reload it,
        // which gives two "LoadScene Desert" lines: this one and Restart's.
        SceneManager.LoadSceneAsync("Desert");
        GameMaster master = MakeGameMaster();
        // Pausing before Restart gives the timeScale check a point: after Restart, time must be
        // running at 1.
        master.PausedHere();
        master.Restart();
        Assert.Equal(2, Logged("LoadScene Desert"));
        Assert.Equal(1, Time.timeScale);
        master.MenuBack();
        // MenuBack is delayed. After 117 frames (3.9 s) Desert is still active, and after six more
        // frames MainMenu is, so the wait ends between 3.9 and 4.1 s.
        Run(3.9f);
        Assert.Equal("Desert", SceneManager.GetActiveScene().name);
        Run(0.2f);
        Assert.Equal("MainMenu", SceneManager.GetActiveScene().name);
        // OnGun is delayed the same way; 4.1 s (123 frames) is enough for Inventory to become
        // active.
        master.OnGun();
        Run(4.1f);
        Assert.Equal("Inventory", SceneManager.GetActiveScene().name);
        // timeScale is forced to 0 so the next assertion shows that ClickHereToContinue sets it
        // back to 1 itself.
        Time.timeScale = 0;
        master.ClickHereToContinue();
        Assert.Equal(1, Time.timeScale);
    }

    [Fact]
    public void DeathAddsThirtyPointsAndPromoButtonsOpenTheirPages()
    {
        // The ScoreManager has to exist before Ondeath for the thirty points to be counted in it.
        ScoreManager score = MakeScore();
        MakeGameMaster().Ondeath();
        Assert.Equal(30, score.score);
        // RateUS is expected to log exactly one OpenURL line, for the game's own store page.
        MakeGameMaster().RateUS();
        Assert.Equal(1, Logged("OpenURL https://play.google.com/store/apps/details?id=com.example.dinoworld"));
    }

    /// <summary>
    /// Builds the GameMasterAncient scene. Unlike MakeGameMaster, it adds a TimerTex text and no
    /// player, and the health shown comes from the fill passed in.
    /// </summary>
    static GameMasterAncient MakeAncient(float fill)
    {
        GameObject manager = Make("GameManager");
        manager.AddComponent<AudioSource>();
        GameMasterAncient master = manager.AddComponent<GameMasterAncient>();
        master.GamePlayPanel = Make("GamePlayPanel");
        master.PausePanel = Make("PausePanel");
        master.GameOverPanel = Make("GameOverPanel");
        master.LevelCompletPanel = Make("LevelCompletPanel");
        master.LoadingSplash = Make("LoadingSplash");
        master.TimerTex = Add<Text>();
        master.HealthText = Add<Text>();
        master.healthimage = Add<Image>();
        master.healthimage.fillAmount = fill;
        return master;
    }

    /// <summary>
    /// Uses the same panel order as the GameMaster overload, so expected strings read the same in
    /// both sets of tests.
    /// </summary>
    static string Showing(GameMasterAncient m) => Showing(m.GamePlayPanel, m.PausePanel, m.GameOverPanel, m.LevelCompletPanel);

    [Fact]
    public void AncientShowsHealthFromTheFillAndTheCountdown()
    {
        GameMasterAncient master = MakeAncient(0.42f);
        // The extra 1/30 s covers the one frame that Engine.Step counts down. The remaining 125.7
        // s is 2 min 5.7 s, shown as "02:05" with the fraction cut off.
        master.TimeLeft = 125.7f + 1 / 30f;
        Engine.Step();
        // A fill of 0.42 is shown as "42".
        Assert.Equal("42", master.HealthText.text);
        Assert.Equal("02:05", master.TimerTex.text);
        Assert.Equal("GamePlayPanel", Showing(master));
        master.PausedHere();
        Engine.Step();
        Assert.Equal("PausePanel", Showing(master));
        // In this manager, pausing sets timeScale to 0.1 rather than 0, and game over below also
        // leaves it at 0.1.
        Assert.Equal(0.1f, Time.timeScale);
        master.Resume();
        Engine.Step();
        Assert.Equal("GamePlayPanel", Showing(master));
        // Lowering the fill to 0.05 alone is enough for game over on the next frame.
        master.healthimage.fillAmount = 0.05f;
        Engine.Step();
        Assert.Equal("GameOverPanel", Showing(master));
        Assert.Equal(0.1f, Time.timeScale);
        master.GameOverResume();
        // GameOverResume must unmute the manager's own source at once, without a frame being
        // stepped.
        Assert.False(master.GetComponent<AudioSource>().mute);
    }

    [Fact]
    public void AncientWaitingShowsLevelCompleteAtFullSpeedAndMutesOnce()
    {
        // Resume puts the manager into play first. PanelName "Waiting" then brings up the
        // level-complete panel on the next frame, while time stays at 1 and the extra source is
        // muted.
        GameMasterAncient master = MakeAncient(1);
        AudioSource source = Add<AudioSource>();
        Engine.Step();
        master.Resume();
        master.PanelName = "Waiting";
        Engine.Step();
        Assert.Equal("LevelCompletPanel", Showing(master));
        Assert.Equal(1, Time.timeScale);
        Assert.True(source.mute);
        Assert.False(master.togle);
        // Setting PanelName to LevelCompletPanel is what slows time to 0.1; "Waiting" on its own
        // kept it at 1.
        master.PanelName = "LevelCompletPanel";
        Engine.Step();
        Assert.Equal(0.1f, Time.timeScale);
    }

    [Fact]
    public void AncientButtonsLoadTheirScenesAtOnce()
    {
        // The preloaded Ancient scene lets Restart's reload be counted. Unlike in GameMaster,
        // OnGun and MenuBack switch scenes with no Run in between.
        SceneManager.LoadSceneAsync("Ancient");
        GameMasterAncient master = MakeAncient(1);
        master.Restart();
        Assert.Equal(2, Logged("LoadScene Ancient"));
        master.OnGun();
        Assert.Equal("Inventory", SceneManager.GetActiveScene().name);
        master.MenuBack();
        Assert.Equal("MainMenu", SceneManager.GetActiveScene().name);
        // Next is expected to load MainMenu, which makes this the second such line after
        // MenuBack's.
        master.Next();
        Assert.Equal(2, Logged("LoadScene MainMenu"));
    }

    /// <summary>
    /// Builds a spawner with the given number of waves. Each wave holds two copies of an
    /// Enemy-tagged Dino at rate 10, there is one spawn point at (4, 0, 4), and there is one second
    /// between waves.
    /// </summary>
    static WaveSpawner MakeWaves(int waves)
    {
        // The template Dino is made inactive. The count of exactly two enemies below relies on it
        // not being returned with the active Enemy-tagged objects.
        GameObject dino = Make("Dino", false);
        dino.tag = "Enemy";
        WaveSpawner spawner = Add<WaveSpawner>();
        spawner.waves = Enumerable.Range(0, waves).Select(i => new WaveSpawner.Wave { name = "Wave" + i, enemy = dino.transform, count = 2, rate = 10 }).ToArray();
        spawner.spawnPoints = new[] { Make("SpawnPoint").transform };
        spawner.spawnPoints[0].position = new Vector3(4, 0, 4);
        spawner.waveNo = Add<Text>();
        spawner.timeBetweenWaves = 1;
        return spawner;
    }

    static void KillAll()
    {
        // Destroys every Enemy-tagged object the lookup returns, so the spawner finds none left on
        // its next check.
        foreach (Transform enemy in Object.FindObjectsOfType<Transform>().Where(t => t.tag == "Enemy"))
        {
            Object.Destroy(enemy.gameObject);
        }
    }

    [Fact]
    public void AWaveSpawnsItsEnemiesAndWhenNoneIsLeftTheNextWaveIsStored()
    {
        GameMaster master = MakeGameMaster();
        WaveSpawner spawner = MakeWaves(3);
        // 1.1 s is past timeBetweenWaves of 1; by then the spawner has stored the "Waves" mode.
        Run(1.1f);
        Assert.Equal("Waves", PlayerPrefs.GetString("mode"));
        // Six more frames are enough for both enemies of the first wave to exist, each at the
        // spawn point.
        Run(0.2f);
        GameObject[] enemies = Object.FindObjectsOfType<Transform>().Select(t => t.gameObject).Where(o => o.tag == "Enemy").ToArray();
        Assert.Equal(2, enemies.Length);
        Assert.All(enemies, enemy => Assert.Equal(new Vector3(4, 0, 4), enemy.transform.position));
        // While enemies are alive, nextWave stays 0 and the label reads "Lvl: 1", one more than
        // that zero-based index.
        Run(1.1f);
        Assert.Equal(0, PlayerPrefs.GetInt("nextWave"));
        Assert.Equal("Lvl: 1", spawner.waveNo.text);
        // Once every enemy is gone, 1.1 s is enough for the spawner to store nextWave 1 and
        // CURRENTWAVE 2 and to show "Lvl: 2".
        KillAll();
        Run(1.1f);
        Assert.Equal(1, PlayerPrefs.GetInt("nextWave"));
        Assert.Equal(2, PlayerPrefs.GetInt("CURRENTWAVE"));
        Assert.Equal("Lvl: 2", spawner.waveNo.text);
        // Within 2.1 s more, the GameMaster made earlier shows the level-complete panel.
        Run(2.1f);
        Assert.Equal("LevelCompletPanel", Showing(master));
    }

    [Fact]
    public void AfterTheLastWaveTheIndexGoesBackToZero()
    {
        // The preset keys start at the last of two waves: index 1, with CURRENTWAVE at 2.
        PlayerPrefs.SetInt("nextWave", 1);
        PlayerPrefs.SetInt("CURRENTWAVE", 2);
        MakeWaves(2);
        Run(1.3f);
        KillAll();
        Run(1.1f);
        // Clearing the last wave sends nextWave back to 0, while CURRENTWAVE stays at 2 instead of
        // growing to 3.
        Assert.Equal(0, PlayerPrefs.GetInt("nextWave"));
        Assert.Equal(2, PlayerPrefs.GetInt("CURRENTWAVE"));
    }
}
