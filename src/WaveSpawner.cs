/*
 * Runs endless enemy waves as a small state machine. COUNTING waits out timeBetweenWaves, SPAWNING
 * lets a coroutine create a wave's enemies one by one, and WAITING polls for surviving objects
 * tagged Enemy before counting down again. The next wave index is stored in PlayerPrefs under
 * nextWave and the level shown in waveNo under CURRENTWAVE, so progress carries over between
 * sessions. After the last wave is cleared the index wraps to 0.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class WaveSpawner : MonoBehaviour
{

    public enum SpawnState { SPAWNING, WAITING, COUNTING };
    public Wave[] waves;
    public Text waveNo;
    /// <summary>
    /// Reads the stored index, not the field below: a stored 2 gives 3.
    /// </summary>
    public int NextWave
    {
        get
        {
            return PlayerPrefs.GetInt("nextWave") + 1;
        }
    }
    int nextWave;
    public Transform[] spawnPoints;


    private float waveCountdown;

    /// <summary>
    /// Limits the search in EnemyIsAlive to one tag lookup per second.
    /// </summary>
    private float searchCountdown = 1f;
    public float WaveCountdown
    {
        get
        {
            return waveCountdown;
        }
    }
    public float timeBetweenWaves = 5f;
    public SpawnState State
    {
        get
        {
            return state;
        }
    }
    SpawnState state = SpawnState.COUNTING;
    // Use this for initialization
    void Start()
    {
        if (spawnPoints.Length == 0)
        {

            Debug.LogError("No spawn points referenced.");
        }
        PlayerPrefs.SetString("mode", "Waves");
        waveCountdown = timeBetweenWaves;
    }
    void Update()
    {
        if (state == SpawnState.WAITING)
        {
            if (!EnemyIsAlive())
            {
                WaveCompleted();
            }
            else
            {
                return;
            }
        }
        waveNo.text = "Lvl: " + PlayerPrefs.GetInt("CURRENTWAVE", 1).ToString();
        if (waveCountdown <= 0)
        {
            // SpawnWave sets SPAWNING before its first yield, so later frames with the countdown
            // still at or below zero do not start a second coroutine.
            if (SpawnState.SPAWNING != state)
            {

                StartCoroutine(SpawnWave(waves[(PlayerPrefs.GetInt("nextWave"))]));
            }
        }
        else
        {
            waveCountdown -= Time.deltaTime;
        }
    }


    void WaveCompleted()
    {

        state = SpawnState.COUNTING;
        waveCountdown = timeBetweenWaves;
        // With three waves, a stored index of 2 gives 3 > 2, so the index wraps to 0. Otherwise
        // the index advances and the game manager's WaitFroWhile coroutine is started by name.
        if (PlayerPrefs.GetInt("nextWave") + 1 > waves.Length - 1)
        {
            PlayerPrefs.SetInt("nextWave", 0);
            Debug.Log("ALL WAVES COMPLETE! Looping...");
        }
        else
        {
            Debug.Log("wave complete");
            GameObject.Find("GameManager").GetComponent<GameMaster>().StartCoroutine("WaitFroWhile");
            PlayerPrefs.SetInt("nextWave", PlayerPrefs.GetInt("nextWave") + 1);
            PlayerPrefs.SetInt("CURRENTWAVE", PlayerPrefs.GetInt("CURRENTWAVE", 1) + 1);
        }
    }
    public void CompleteOff()
    {
    }

    bool EnemyIsAlive()
    {
        // Until the countdown runs out this reports enemies alive, so a cleared wave is noticed up
        // to about a second late.
        searchCountdown -= Time.deltaTime;
        if (searchCountdown <= 0f)
        {
            searchCountdown = 1f;
            if (GameObject.FindGameObjectWithTag("Enemy") == null)
            {
                return false;
            }
        }
        return true;
    }
    IEnumerator SpawnWave(Wave _wave)
    {
        Debug.Log("Spawning Wave: " + _wave.name);
        state = SpawnState.SPAWNING;

        for (int i = 0; i < _wave.count; i++)
        {
            SpawnEnemy(_wave.enemy);
            // Spawns are spaced 1/rate seconds apart: a rate of 2 spawns one every 0.5 s. The wait
            // also follows the last enemy, before WAITING is set.
            yield return new WaitForSeconds(1f / _wave.rate);
        }
        state = SpawnState.WAITING;
        yield break;
    }
    void SpawnEnemy(Transform _enemy)
    {
        Debug.Log("Spawning Enemy: " + _enemy.name);
        // Random.Range with int arguments excludes the upper bound, so any of the spawn points can
        // be picked.
        Transform _spawnPoint = spawnPoints[Random.Range(0, spawnPoints.Length)];
        Instantiate(_enemy, _spawnPoint.position, _spawnPoint.rotation);
    }

    /// <summary>
    /// Serializable so the waves array can be edited in the inspector.
    /// </summary>
    [System.Serializable]
    public class Wave
    {
        public string name;
        public Transform enemy;
        public int count;
        public float rate;
    }
}
