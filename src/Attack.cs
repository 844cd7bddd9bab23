/*
 * Moves a weapon object that belongs to a player. It rests at an anchor, flies toward a target
 * when triggered, then flies back. Update runs a small state machine over isAttack and isReturn,
 * and PlayAttack and the collision handler also flip those flags. A hit on another player adds to
 * the owning Player's score and kill count, and the weapon grows as that score rises.
 */
using UnityEngine;

public class Attack : MonoBehaviour
{
    Rigidbody2D m_Rigidbody;
    float m_Speed;
    Vector2 lastPos;
    Vector2 currentPos;

    public bool isAttack;
    public bool isReturn;

    public GameObject arrowPos;
    public GameObject arrowTarget;

    Player player;

    float auxSize;
    [SerializeField] private AudioSource soundKill;
   
    // Start is called before the first frame update
    void Start()
    {
        player = GetComponentInParent<Player>();
        //Fetch the Rigidbody from the GameObject with this script attached
        m_Rigidbody = GetComponent<Rigidbody2D>();
        m_Speed = 8;

        isAttack = false;
        isReturn = false;
        // Stops the weapon's polygon collider from colliding with the first CircleCollider2D found
        // on this object or its parents, so the weapon does not strike its own player.
        Physics2D.IgnoreCollision(gameObject.GetComponentInParent<CircleCollider2D>(), gameObject.GetComponent<PolygonCollider2D>());
    }


    // Update is called once per frame
    void Update()
    {
        //keep the bullet level to the ground
        transform.localRotation = Quaternion.identity;

    // When the weapon is idle and its owner is alive, it is pinned to the anchor every frame and
    // follows the player.
    if(!isAttack && !isReturn && !gameObject.GetComponentInParent<Death>().isDead)
    {
        transform.position = new Vector2(arrowPos.transform.position.x, arrowPos.transform.position.y);
    }

        // currentPos is sampled before this frame's move, so the distance checks below run one
        // frame behind the real position.
        currentPos = new Vector2(transform.position.x, transform.position.y);
        if (isAttack)
        {
            transform.position = Vector3.MoveTowards(transform.position, arrowTarget.transform.position, m_Speed * Time.deltaTime);

            // lastPos holds the anchor position at launch. Once the weapon is more than 4 units
            // from that point, the attack turns into a return.
            if ((lastPos - currentPos).magnitude > 4)
            {
                isAttack = false;

                isReturn = true;
            }

        }
        if (isReturn)
        {
            // Refreshed every frame so the return chases the anchor while the player keeps moving.
            lastPos = new Vector2(arrowPos.transform.position.x, arrowPos.transform.position.y);

            transform.position = Vector3.MoveTowards(transform.position, arrowPos.transform.position, m_Speed * Time.deltaTime);
            // Within 0.2 units of the anchor, it snaps onto it, drops any physics velocity and
            // goes idle.
            if ((lastPos - currentPos).magnitude <= 0.2)
            {
                isReturn = false;
                transform.position = lastPos;
                m_Rigidbody.velocity = Vector3.zero;
            }
        }

        if(gameObject.GetComponentInParent<Player>().score < 2500){
            // Scale grows linearly with score below 2500. For example, a score of 800 gives
            // auxSize 2.0 and a scale of 2.7. At 2500 or above, the last scale set is kept.
            auxSize = gameObject.GetComponentInParent<Player>().score/400f ;
            transform.localScale = new Vector3(0.7f + auxSize,0.7f + auxSize,0.7f + auxSize);
        }


    }

    /// <summary>
    /// Acts as a toggle. From idle it records the launch point and starts an attack; during an
    /// attack or a return it forces a return.
    /// </summary>
    public void PlayAttack()
    {
        if (!isAttack && !isReturn)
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

    void OnCollisionEnter2D(Collision2D collision)
    {
        if (collision.gameObject.tag == "Player")
        {
            soundKill.Play();
            // The reward depends on the victim's score divided by 20 using integer division. A
            // quotient of 11 to 49 adds that quotient, 50 or more adds 50, and anything else adds
            // 10. For example, a victim at 600 gives 30, at 1200 gives 50 and at 200 gives 10.
            if (collision.gameObject.GetComponent<Player>().score / 20 > 10 && collision.gameObject.GetComponent<Player>().score / 20 < 50)
            {
                player.score += Mathf.CeilToInt(collision.gameObject.GetComponent<Player>().score/20);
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
            // A hit during an attack starts the return. A hit while already returning leaves
            // isReturn set.
            if (isAttack == true)
            {
                isReturn = true;
            }
            isAttack = false;
            if (collision.gameObject.GetComponent<Player>().score < 2500 ){
            // Widens the main camera's view by a fixed step for each kill while the victim's score
            // is below 2500.
            Camera.main.orthographicSize += 0.0375f;
            }
        }

        // Touching a border ends an outbound attack the same way a hit on a player does.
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
