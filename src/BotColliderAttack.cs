/*
 * When a player enters this trigger and the bot is not invincible, the bot's arrow usually attacks
 * after a short random delay.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;


public class BotColliderAttack : MonoBehaviour
{
    [SerializeField]
    private GameObject arrow;

    void Start()
    {
        
    }

    void Update()
    {
        
    }

    private void OnTriggerEnter2D(Collider2D other)
    {
        if (other.gameObject.tag == "Player" && gameObject.GetComponentInParent<BotDeath>().isInvincible == false)
        {
            // Integer Random.Range excludes 4, so three of the four outcomes start an attack.
            int choice = Random.Range(0,4);
            if (choice == 0 || choice == 1 || choice == 2)
            {
                StartCoroutine("WaitToAttack");
            }
        }
    }

    IEnumerator WaitToAttack()
    {
        // Delay of 0 to 0.3 seconds. If the arrow is already busy when PlayAttack is called, it
        // returns instead.
        float random = Random.Range(0.0f, 0.3f);
        yield return new WaitForSeconds(random);
        arrow.GetComponent<BotAttack>().PlayAttack();
    }
}
