/*
 * Keeps one persisted score. It loads the saved HightScore at start, and each change through
 * AddScore or MinusScore, as well as every frame, writes the value to the label and saves it back.
 * Instance finds the scene's ScoreManager on first use and caches it.
 */
using UnityEngine;
using UnityEngine.UI;

public class ScoreManager : MonoBehaviour {

    public int score;

    public Text scoreText;
    private static ScoreManager _Instance;

    public static ScoreManager Instance
    {
        get
        {
            if (_Instance == null) { _Instance = FindObjectOfType<ScoreManager>(); }
            return _Instance;
        }
    }
    // Use this for initialization
    void Start()

    {
        score = PlayerPrefs.GetInt("HightScore");
    }
    // Update is called once per frame
    void Update()
    {
        UpdateScore();
    }

    public void AddScore(int newScoreValue)
    {


        score += newScoreValue;
        UpdateScore();
    }
    public void MinusScore(int newvalue)
    {
        // No lower bound is applied, so the score can go negative, and that value is saved as it
        // is.
        score -= newvalue;
        UpdateScore();
    }
    void UpdateScore() {
        scoreText.text = string.Empty + score;

        PlayerPrefs.SetInt("HightScore", score);
        PlayerPrefs.Save();


    }

}
