/*
 * Handles a bot being hit by an arrow. It spawns a smoke effect, respawns the bot at a random
 * point away from where it died, and keeps it invincible for two seconds. During that time the
 * body and arrow are half-transparent and their colliders are off; BotColliderAttack and
 * BotColliderMove read this through isInvincible. Shortly after respawning, the score may be
 * reset.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class BotDeath : MonoBehaviour
{

    public bool isDead;
    public bool isInvincible;
    [SerializeField]
    private GameObject humoParticle;
    private Vector3 deathPos;
    private float coordX;
    private float coordY;

    void Start()
    {
        isInvincible = false;
    }

    void Update()
    {

    }

    private void OnCollisionEnter2D(Collision2D collision)
    {
        if (collision.gameObject.tag == "Arrow")
        {
            gameObject.GetComponent<TrailRenderer>().enabled = false;
            // Respawn clears isDead again within the same call.
            isDead = true;
            deathPos = transform.position;

            // The smoke is placed at z -5, while the bot respawns at z 0.
            Vector3 humoPos = new Vector3(transform.position.x, transform.position.y, -5);
            Instantiate(humoParticle, humoPos, Quaternion.identity);

            Respawn();
        }
    }

    private void Respawn()
    {
        isDead = false;
        CoordX();
        CoordY();
        transform.position = new Vector3(coordX, coordY, 0);
        // Child 0 is expected to carry BotAttack; it is put back on its rest point at the new
        // position.
        gameObject.transform.GetChild(0).gameObject.transform.position = gameObject.transform.GetChild(0).gameObject.GetComponent<BotAttack>().arrowPos.transform.position;
        StartCoroutine("Invincible");
        StartCoroutine("RestartScore");
    }

    private void CoordX()
    {
        coordX = Random.Range(-20f, 20f);

        // Retries until x is at least 8 from the death x. A death at x = 15 leaves only -20 to 7.
        // The excluded band is 16 wide inside a 40-wide range, so some value always qualifies.
        if (coordX > deathPos.x - 8 && coordX < deathPos.x + 8)
        {
            CoordX();
        }
    }

    private void CoordY()
    {
        coordY = Random.Range(-20f, 20f);

        // Same rule as for x, applied to y.
        if (coordY > deathPos.y - 8 && coordY < deathPos.y + 8)
        {
            CoordY();
        }
    }

    IEnumerator Invincible()
    {
        isInvincible = true;
        gameObject.GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, 0.5f);
        gameObject.transform.GetChild(0).gameObject.GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, 0.5f);
        gameObject.GetComponent<CircleCollider2D>().enabled = false;
        gameObject.transform.GetChild(0).gameObject.GetComponent<PolygonCollider2D>().enabled = false;

        yield return new WaitForSeconds(2);
        gameObject.GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, 1);
        gameObject.transform.GetChild(0).gameObject.GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, 1);
        gameObject.GetComponent<CircleCollider2D>().enabled = true;
        gameObject.transform.GetChild(0).gameObject.GetComponent<PolygonCollider2D>().enabled = true;
        isInvincible = false;
    }

    IEnumerator RestartScore()
    {
        yield return new WaitForSeconds(0.2f);
        // Half the time the Player score is reset to 0.
        int random = Random.Range(0, 2);
        if (random == 0)
        {
            gameObject.GetComponent<Player>().score = 0;
        }
    }
}
