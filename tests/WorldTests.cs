/*
 * Plays level objects in scenes built in code: DinoAi moving, chasing, biting and dying,
 * SwordAttack hits, the lookAtdino target bar, PanelSwitching, the showcase rotators and
 * destrydino. MakeDino puts the player on the x axis, ten waypoints at one spot and the dinosaur
 * at the origin, so the player's distance alone picks the behaviour under test. Dinosaur tests add
 * a ScoreManager so kill points can be read from ScoreManager.Instance.
 */
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.UI;
using Xunit;

public class WorldTests : SceneTest
{
    /// <summary>A level with the player at playerAt, ten waypoints at (0, 0, 5) and a dinosaur at the origin.</summary>
    static DinoAi MakeDino(float playerAt)
    {
        // SoundOn is "True" so the bite is expected to play the dinosaur's AudioSource.
        PlayerPrefs.SetString("SoundOn", "True");
        healthFind player = Add<healthFind>("Player");
        player.gameObject.tag = "Player";
        player.transform.position = new Vector3(playerAt, 0, 0);
        // This Animation is the one the bite test expects to start playing.
        Add<bloodFind>("Blood").gameObject.AddComponent<Animation>();
        for (int i = 1; i <= 10; i++)
        {
            // All ten waypoints share (0, 0, 5), so whichever one the dinosaur picks, it ends up
            // near there.
            Make("Waypoint" + i).transform.position = new Vector3(0, 0, 5);
        }
        MakeScore();
        DinoAi dino = Add<DinoAi>("Dino");
        dino.gameObject.AddComponent<NavMeshAgent>();
        dino.gameObject.AddComponent<Animation>();
        dino.gameObject.AddComponent<AudioSource>();
        dino.gameObject.AddComponent<Rigidbody>();
        return dino;
    }

    static bool Playing(DinoAi dino, string clip) => dino.GetComponent<Animation>().IsPlaying(clip);

    [Fact]
    public void AFarDinosaurWalksToAWaypointAndIdlesThere()
    {
        // With the player 100 away, the dinosaur walks at speed 3. Within 1.2 s it reaches the
        // waypoint 5 away and idles at speed 0.
        DinoAi dino = MakeDino(100);
        Run(0.1f);
        Assert.True(Playing(dino, "walk"));
        Assert.Equal(3, dino.GetComponent<NavMeshAgent>().speed);
        Run(1.1f);
        Assert.True(Playing(dino, "idle"));
        Assert.Equal(0, dino.GetComponent<NavMeshAgent>().speed);
        Assert.InRange(Vector3.Distance(dino.transform.position, new Vector3(0, 0, 5)), 0, 2);
    }

    [Fact]
    public void ADinosaurRunsAtAPlayerBetweenTenAndThirtyFive()
    {
        // With the player at 20, the dinosaur runs toward (20, 0, 0), and after 0.5 s its x is 3.
        DinoAi dino = MakeDino(20);
        Run(0.5f);
        Assert.True(Playing(dino, "run"));
        Assert.Equal(new Vector3(20, 0, 0), dino.GetComponent<NavMeshAgent>().destination);
        Assert.Equal(3, dino.transform.position.x, 3);
    }

    [Fact]
    public void WithinTenADinosaurBitesAtMostEveryTwoPointElevenSeconds()
    {
        // At distance 9, the first bite lands between 2.1 and 2.2 s and takes 0.1 hit point. Two
        // more seconds bring no second bite.
        DinoAi dino = MakeDino(9);
        Run(2.1f);
        Assert.Equal(100, FindPlayer().hitPoints);
        Run(0.1f);
        Assert.Equal(99.9f, FindPlayer().hitPoints, 4);
        Assert.True(Playing(dino, "shoot"));
        Assert.True(Object.FindObjectOfType<bloodFind>().GetComponent<Animation>().isPlaying);
        Assert.True(dino.GetComponent<AudioSource>().isPlaying);
        Run(2.0f);
        Assert.Equal(99.9f, FindPlayer().hitPoints, 4);
        // At 10.5, just outside ten, and with the agent disabled so the dinosaur cannot close in,
        // three seconds pass without a bite.
        FindPlayer().transform.position = new Vector3(10.5f, 0, 0);
        dino.GetComponent<NavMeshAgent>().enabled = false;
        Run(3);
        Assert.Equal(99.9f, FindPlayer().hitPoints, 4);
    }

    static healthFind FindPlayer() => Object.FindObjectOfType<healthFind>();

    [Fact]
    public void AHitDinosaurAlwaysChasesAndTheThirdHitKillsForTwentyPointsOnce()
    {
        DinoAi dino = MakeDino(100);
        Engine.Step();
        // A hit sent by message name makes even a far dinosaur run toward the player at 100.
        dino.gameObject.SendMessage("ApplyDamage", 10f);
        Run(0.1f);
        Assert.True(Playing(dino, "run"));
        Assert.Equal(new Vector3(100, 0, 0), dino.GetComponent<NavMeshAgent>().destination);
        dino.gameObject.SendMessage("ApplyDamage", 10f);
        dino.gameObject.SendMessage("ApplyDamage", 10f);
        // After three hits BulletHit is 4, and a fourth hit leaves it at 4. The kill's 20 points
        // are counted once.
        Assert.Equal(4, dino.BulletHit);
        dino.gameObject.SendMessage("ApplyDamage", 10f);
        Assert.Equal(4, dino.BulletHit);
        Run(1);
        Assert.True(Playing(dino, "die"));
        Assert.True(dino.GetComponent<Rigidbody>().isKinematic);
        Assert.Equal(20, ScoreManager.Instance.score);
        Run(3.3f);
        // Assert.True(dino) relies on Unity's bool conversion, which is false once the object is
        // destroyed. The body outlasts 4.3 s and is gone within 0.2 s more.
        Assert.True(dino);
        Run(0.2f);
        Assert.False(dino);
        Assert.Equal(20, ScoreManager.Instance.score);
    }

    [Fact]
    public void TheSwordHitsADinosaurWithBloodAndSoundAndLeavesAnythingElseAlone()
    {
        SwordAttack sword = Add<SwordAttack>("Sword");
        sword.gameObject.AddComponent<AudioSource>();
        sword.bloodEffect = Make("Blood", false);
        DinoAi dino = Add<DinoAi>("Dino");
        // The DinoAi is disabled so that only the sword's hit changes it.
        dino.enabled = false;
        dino.transform.position = new Vector3(0, 0, 3);
        SphereCollider rock = Add<SphereCollider>("Rock");
        // OnTriggerEnter is called by message with a plain collider; the rock gets no blood and no
        // sound.
        sword.gameObject.SendMessage("OnTriggerEnter", rock);
        Assert.Null(GameObject.Find("Blood(Clone)"));
        Assert.False(sword.GetComponent<AudioSource>().isPlaying);
        sword.gameObject.SendMessage("OnTriggerEnter", dino.gameObject.AddComponent<SphereCollider>());
        // A single sword hit sets BulletHit to 2 and spawns a Blood clone at the dinosaur's
        // position. The clone is gone between 0.8 and 0.85 s later.
        Assert.Equal(2, dino.BulletHit);
        Assert.Equal(new Vector3(0, 0, 3), GameObject.Find("Blood(Clone)").transform.position);
        Assert.True(sword.GetComponent<AudioSource>().isPlaying);
        Run(0.8f);
        Assert.NotNull(GameObject.Find("Blood(Clone)"));
        Run(0.05f);
        Assert.Null(GameObject.Find("Blood(Clone)"));
    }

    [Fact]
    public void TheTargetBarShowsAFleshHitsHealthOverTheStartingHitPoints()
    {
        // The camera is tagged MainCamera for the bar to use. The Flesh-tagged target at z 10 has
        // 50 hit points and is shown as a fill of 0.5.
        Add<Camera>("Camera").gameObject.tag = "MainCamera";
        lookAtdino look = Add<lookAtdino>();
        look.gameObject.AddComponent<CharacterDamage>();
        look.health = Add<Image>("TargetBar");
        CharacterDamage dino = Add<CharacterDamage>("Dino");
        dino.hitPoints = 50;
        dino.gameObject.tag = "Flesh";
        dino.gameObject.AddComponent<SphereCollider>();
        dino.transform.position = new Vector3(0, 0, 10);
        Engine.Step();
        Assert.True(look.health.gameObject.activeSelf);
        Assert.Equal(0.5f, look.health.fillAmount);
        // Moving the target up by 5 keeps the bar shown. A collider added at z 20 then hides it on
        // the next frame.
        dino.transform.position = new Vector3(0, 5, 10);
        Engine.Step();
        Assert.True(look.health.gameObject.activeSelf);
        Add<SphereCollider>("Tree").transform.position = new Vector3(0, 0, 20);
        Engine.Step();
        Assert.False(look.health.gameObject.activeSelf);
    }

    [Fact]
    public void APanelPlaysItsExitThenHidesAfterThreeTenths()
    {
        GameObject panel = Make("Panel");
        GameObject frame = Make("Frame");
        frame.transform.parent = panel.transform;
        frame.AddComponent<Animation>();
        // Swape starts the "exit" clip on the panel's child and hides the panel between 0.25 and
        // 0.35 s.
        Add<PanelSwitching>().Swape(panel);
        Engine.Step();
        Assert.True(frame.GetComponent<Animation>().IsPlaying("exit"));
        Run(0.25f);
        Assert.True(panel.activeSelf);
        Run(0.1f);
        Assert.False(panel.activeSelf);
    }

    [Fact]
    public void ShowcasesTurnByADragOrSpinWhenIdle()
    {
        GunRatate gun = Add<GunRatate>();
        rotateCar car = Add<rotateCar>();
        // Dragging to (10, 5) turns the car to 357 degrees. The following frame, with the mouse
        // released, adds 0.2, and by then the gun has turned 1.5 degrees.
        car.sensitivity = 0.2f;
        Input.PressMouseButton();
        Engine.Step();
        Input.PressMouseButton();
        Input.mousePosition = new Vector3(10, 5, 0);
        Engine.Step();
        Assert.Equal(357, car.transform.rotation.eulerAngles.y, 3);
        Engine.Step();
        Assert.Equal(357.2f, car.transform.rotation.eulerAngles.y, 3);
        Assert.Equal(1.5f, gun.transform.rotation.eulerAngles.y, 3);
    }

    [Fact]
    public void AnObjectIsGoneSixSecondsAfterItsFirstFrame()
    {
        destrydino body = Add<destrydino>();
        // After 5.9 s the object still exists; by 6.1 s it has been destroyed.
        Run(5.9f);
        Assert.True(body);
        Run(0.2f);
        Assert.False(body);
    }
}
