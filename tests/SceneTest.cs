using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The engine's state is static, so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts from an empty engine, makes its scene in code and reads what was logged.
/// </summary>
public abstract class SceneTest
{
    static readonly List<string> log = new List<string>();

    static SceneTest() => Application.logMessageReceived += (message, stackTrace, type) => log.Add(message);

    protected SceneTest()
    {
        Engine.Reset();
        log.Clear();
    }

    protected static int Logged(string message) => log.Count(line => line == message);

    protected static GameObject Make(string name = "Object", bool active = true)
    {
        var made = new GameObject(name);
        made.SetActive(active);
        return made;
    }

    protected static T Add<T>(string name = null) where T : Component, new() => Make(name ?? typeof(T).Name).AddComponent<T>();

    /// <summary>Runs frames of 1/30 s for about that many seconds.</summary>
    protected static void Run(float seconds)
    {
        for (int frame = 0; frame < Math.Round(seconds * 30); frame++)
        {
            Engine.Step();
        }
    }

    protected static AudioSource[] Sources(int count) => Enumerable.Range(0, count).Select(i => Add<AudioSource>()).ToArray();

    /// <summary>The waves-mode GameManager, its fields set as in the level scenes.</summary>
    protected static GameMaster MakeGameMaster(float hitPoints = 100)
    {
        GameObject manager = Make("GameManager");
        manager.AddComponent<AudioSource>();
        GameMaster master = manager.AddComponent<GameMaster>();
        master.GamePlayPanel = Make("GamePlayPanel");
        master.PausePanel = Make("PausePanel");
        master.GameOverPanel = Make("GameOverPanel");
        master.LevelCompletPanel = Make("LevelCompletPanel");
        master.LoadingSplash = Make("LoadingSplash");
        master.HealthText = Add<Text>();
        master.healthimage = Add<Image>();
        master.PlayerHealth = Add<healthFind>("Player");
        master.PlayerHealth.hitPoints = hitPoints;
        master.StartPoint = Make("StartPoint");
        master.StartPoint.transform.position = new Vector3(1, 2, 3);
        return master;
    }

    protected static ScoreManager MakeScore()
    {
        ScoreManager score = Add<ScoreManager>();
        score.scoreText = score.gameObject.AddComponent<Text>();
        return score;
    }
}
