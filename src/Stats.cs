using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// This is a read-only snapshot taken at Start. Missing keys read as 0, so a fresh install shows
/// zeros everywhere.
/// </summary>
public class Stats : MonoBehaviour
{
    public Text totalGames;
    public Text totalKills;
    public Text totalScore;
    public Text topKills;
    public Text topScore;
    // Start is called before the first frame update
    void Start()
    {
        totalGames.text = PlayerPrefs.GetInt("totalGames").ToString();
        totalKills.text = PlayerPrefs.GetInt("totalKills").ToString();
        totalScore.text = PlayerPrefs.GetInt("totalScore").ToString();
        topKills.text = PlayerPrefs.GetInt("topKills").ToString();
        topScore.text = PlayerPrefs.GetInt("topScore").ToString();
    }

    // Update is called once per frame
    void Update()
    {

    }
}
