/*
 * Drives a bot's arrow through three states. When idle it sits on arrowPos, when attacking it
 * moves toward arrowTarget, and when returning it moves back to arrowPos. PlayAttack starts or
 * cancels a thrust, and Update advances the motion each frame. Hitting a player or a border ends
 * the thrust; hitting a player also credits the parent Player with score and a kill. The arrow
 * also grows with the parent Player's score.
 */
using UnityEngine;


public class BotAttack : MonoBehaviour
{
    Rigidbody2D m_Rigidbody;
    /// <summary>
    /// Units per second for both the thrust and the return, set in Start.
    /// </summary>
    float m_Speed;
    /// <summary>
    /// Launch point of a thrust; during a return it is refreshed to arrowPos every frame.
    /// </summary>
    Vector2 lastPos;
    Vector2 currentPos;

    public bool isAttack;
    public bool isReturn;

    public GameObject arrowPos;

    public GameObject arrowTarget;

    Player player;

    float auxSize;

    void Start()
    {
        player = GetComponentInParent<Player>();
        m_Rigidbody = GetComponent<Rigidbody2D>();
        m_Speed = 8.0f;
        isAttack = false;
        isReturn = false;
        // Stops the arrow from colliding with the first CircleCollider2D found up its hierarchy,
        // the bot's own body.
        Physics2D.IgnoreCollision(gameObject.GetComponentInParent<CircleCollider2D>(), gameObject.GetComponent<PolygonCollider2D>());
    }

    void Update()
    {
        // If both flags are set, attack wins: isReturn is cleared first, so the second check then
        // sees it false.
        if (isAttack == true)
        {
            isReturn = false;
        }
        if (isReturn == true)
        {
            isAttack = false;
        }

        // Resets local rotation every frame so the arrow never turns relative to its parent.
        transform.localRotation = Quaternion.identity;
        if (isAttack == false && isReturn == false)
        {
            transform.position = new Vector3(arrowPos.transform.position.x, arrowPos.transform.position.y, transform.position.z);
        }

        // Sampled before this frame's move, so the distance checks below use last frame's
        // position.
        currentPos = new Vector2(transform.position.x, transform.position.y);

        if (isAttack == true)
        {
            transform.position = Vector3.MoveTowards(transform.position, arrowTarget.transform.position, m_Speed * Time.deltaTime);

            // The thrust ends once the arrow is more than 4 units from its launch point.
            if ((lastPos - currentPos).magnitude > 4)
            {
                isAttack = false;
                isReturn = true;
            }
        }

        if (isReturn == true)
        {
            lastPos = new Vector2(arrowPos.transform.position.x, arrowPos.transform.position.y);

            transform.position = Vector3.MoveTowards(transform.position, arrowPos.transform.position, m_Speed * Time.deltaTime);

            // Snaps home and clears velocity once within 0.2 units of arrowPos.
            if ((lastPos - currentPos).magnitude <= 0.2)
            {
                isReturn = false;
                transform.position = lastPos;
                m_Rigidbody.velocity = Vector3.zero;
            }
        }

        // For example, a score of 200 gives a scale of 0.7 + 0.5 = 1.2.
        auxSize = gameObject.GetComponentInParent<Player>().score / 400.0f;
        transform.localScale = new Vector3(0.7f+auxSize, 0.7f+auxSize, 0.7f+auxSize);
    }

    public void PlayAttack()
    {
        // If the arrow is already thrusting or returning, a call sends it back instead of starting
        // a new thrust.
        if (isAttack == false && isReturn == false)
        {
            lastPos = new Vector2(arrowPos.transform.position.x, arrowPos.transform.position.y);
            isAttack = true;
        }
        else
        {
            isAttack = false;
            isReturn = true;
        }
    }

    private void OnCollisionEnter2D(Collision2D collision)
    {
        if(collision.gameObject.tag == "Player")
        {
            // The reward is the victim's score over 20, held between 10 and 50. A victim with 600
            // gives 30, one with 1200 gives 50, and one with 100 gives 10.
            if (collision.gameObject.GetComponent<Player>().score / 20 > 10 && collision.gameObject.GetComponent<Player>().score / 20 < 50)
            {
                player.score += Mathf.CeilToInt(collision.gameObject.GetComponent<Player>().score / 20);
            }
            else if (collision.gameObject.GetComponent<Player>().score / 20 >= 50)
            {
                player.score += 50;
            }
            else
            {
                player.score += 10;
            }

            player.kills++;

            // Only a live thrust turns into a return; an idle arrow stays idle.
            if (isAttack == true)
            {
                isReturn = true;
            }
            isAttack = false;
        }
        if (collision.gameObject.tag == "Border")
        {
            if (isAttack == true)
            {
                isReturn = true;
            }
            isAttack = false;
        }
    }
}
