using UnityEngine;
using UnityEngine.UI;

public class CanvasController : MonoBehaviour
{
    public Text scoreText;
    public Text killsText;

    GameObject player;

    // Start is called before the first frame update
    void Start()
    {
        // The lookup uses the exact name "player"; renaming that object breaks the score display.
        player = GameObject.Find("player");
    }

    // Update is called once per frame
    void Update()
    {
        scoreText.text = "" + player.GetComponent<Player>().score;
        killsText.text = "" + player.GetComponent<Player>().kills;
    }
}
