/*
 * Records a nearby player in otherGameObject when neither this bot nor that player is invincible,
 * then waits a random time.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class BotColliderMove : MonoBehaviour
{
    public GameObject otherGameObject;
    void Start()
    {

    }

    void Update()
    {

    }

    private void OnTriggerEnter2D(Collider2D other)
    {
        // A player without BotDeath yields null here, which counts as not invincible.
        if (other.gameObject.tag == "Player" && gameObject.GetComponentInParent<BotDeath>().isInvincible == false && other.gameObject.GetComponent<BotDeath>()?.isInvincible != true)
        {
            // The upper bound 3 is excluded, so two of the three outcomes record the player.
            int choice = Random.Range(0, 3);
            if (choice == 0 || choice == 1)
            {
                otherGameObject = other.gameObject;
                StartCoroutine("WaitToMove");
            }
        }
    }
    IEnumerator WaitToMove()
    {
        // Waits 1 to 5 seconds.
        float random = Random.Range(1f, 5f);
        yield return new WaitForSeconds(random);
    }
}
