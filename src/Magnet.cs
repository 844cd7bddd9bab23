/*
 * Pulls a collectible toward a magnet collider and consumes it when it reaches the inner collider.
 * Entering a "Magnet" trigger records that object as the target, and FixedUpdate then sets the
 * velocity toward it. Entering "MagnetInside" adds 3 to the Player score found on or above that
 * collider and destroys this object. For any parent not named "player", it also clears the bot's
 * chase target.
 */
using UnityEngine;

public class Magnet : MonoBehaviour
{
    public bool inside;

    Rigidbody2D rb;
    GameObject playerTarget;
    AudioSource soundBola;

    // Start is called before the first frame update
    void Start()
    {
        inside = false;
        rb = gameObject.GetComponent<Rigidbody2D>();
        soundBola = GameObject.Find("Sound Bola").GetComponent<AudioSource>();
    }
    private void FixedUpdate()
    {
        if (inside == true)
        {
            Vector2 direction = (transform.position - playerTarget.transform.position).normalized;
            // Speed is 25 times the distance, so the pull slows on approach: at 0.4 units away the
            // speed is 10.
            float distance = Vector2.Distance(transform.position, playerTarget.transform.position) * 25;
            rb.velocity = -direction * distance;
        }
    }

    private void OnTriggerEnter2D(Collider2D other)
    {
        if (other.gameObject.tag == "Magnet")
        {
            inside = true;
            playerTarget = other.gameObject;
        }

        if (other.gameObject.tag == "MagnetInside")
        {
            if (other.gameObject.transform.parent.name == "player")
            {
                soundBola.Play();
                if(other.gameObject.GetComponentInParent<Player>().score < 2500)
                {
                    // The main camera zooms out by a small step per pickup until the player's
                    // score reaches 2500.
                    Camera.main.orthographicSize += 0.0075f;
                }
            }
            if (other.gameObject.transform.parent.name != "player")
            {
                other.gameObject.transform.parent.GetComponentInChildren<BotMovement>().hasTargetBola = false;
                other.gameObject.transform.parent.GetComponentInChildren<BotMovement>().targetBola = null;
            }
            // This requires a Player component on the MagnetInside object or one of its parents,
            // for bots as well as the player.
            other.gameObject.GetComponentInParent<Player>().score += 3;
            inside = false;
            Destroy(gameObject);
        }
    }
}
