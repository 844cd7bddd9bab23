using UnityEngine;

public class Catch : MonoBehaviour
{
    Player player;
    // Start is called before the first frame update
    void Start()
    {
        player = gameObject.GetComponentInParent(typeof(Player)) as Player;
    }

    // Update is called once per frame
    void Update()
    {

    }
    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.gameObject.tag == "Bola")
        {
            // Each ball that enters this trigger adds 3 to the parent Player's score.
            player.score += 3;
        }
    }
}
