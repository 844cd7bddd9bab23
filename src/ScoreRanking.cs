/*
 * Builds a live leaderboard of all Player objects each frame. It sorts them by score, crowns the
 * leader, fills five name and score rows, shows the rank of the local player (the one with id 1)
 * and highlights that player's row.
 */
using UnityEngine;
using UnityEngine.UI;
using System;

public class ScoreRanking : MonoBehaviour {
    public Text textTop;
    public Text[] textName = new Text[5];
    public Text textName1;
    public Text textName2;
    public Text textName3;
    public Text textName4;
    public Text textName5;
    public Text[] textScore = new Text[5];
    public Text textScore1;
    public Text textScore2;
    public Text textScore3;
    public Text textScore4;
    public Text textScore5;
    private int topUser;
    private int score1;
    private int score2;
    private int score3;
    private int score4;
    private int score5;
    private string name1;
    private string name2;
    private string name3;
    private string name4;
    private string name5;
    public Player[] players;
    private void Start() {
        
    }

    private void Update() {
        // Searches again each frame until 30 players exist (29 bots plus the player).
        if (players.Length < 30) {
            players = (Player[])FindObjectsOfType(typeof(Player));
        }
        // Negating the comparison sorts the highest score first.
        Array.Sort(players, (x, y) => -x.score.CompareTo(y.score));
        for (int a = 0; a < players.Length - 1; a++) {
            if (a == 0) {
                players[a].corona.SetActive(true);
            } else {
                players[a].corona.SetActive(false);
            }
            // Ties are broken by adding one point to the earlier of two equal scores; this changes
            // the real score, and any new tie it creates is handled on a later frame.
            if (players[a].score == players[a + 1].score) {
                players[a].score++;
            }
        }
        // The loop stops before the last player, so a former leader who falls last loses the crown here.
        players[players.Length - 1].corona.SetActive(false);
        // The rows read the first five entries, so at least five players must exist.
        for (int a = 0; a < 5; a++) {
            textScore[a].text = players[a].score.ToString();
            textName[a].text = (a+1).ToString() + ".  " + players[a].username;
        }
        
        // If no player has id 1, topUser keeps its value from the last frame.
        foreach (Player a in players) {
            if (a.id == 1) {
                topUser = Array.IndexOf(players, a);
            }
        }

        textTop.text = (topUser + 1).ToString() + "º";
        
        for (int a = 0; a < 5; a++) {
            if (players[a].id == 1) {
                // The local player's row is tinted, and every other row is set back to white each
                // frame.
                textScore[a].gameObject.GetComponent<Text>().color = new Color(1, 0.78f, 0.69f);
                textName[a].gameObject.GetComponent<Text>().color = new Color(1, 0.78f, 0.69f);
            } else {
                textScore[a].gameObject.GetComponent<Text>().color = Color.white;
                textName[a].gameObject.GetComponent<Text>().color = Color.white;
            }
        }
    }
}
