/*
 * When a player enters this trigger, one time in four the parent BotMovement sprints for a random
 * time after a short random delay.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class BotColliderSprint : MonoBehaviour
{
    void Start()
    {
        
    }

    void Update()
    {
        
    }

    private void OnTriggerEnter2D(Collider2D other)
    {
        if(other.gameObject.tag == "Player")
        {
            int choice = Random.Range(0, 4);
            if (choice == 0)
            {
                // Each trigger entry runs its own coroutine, so overlapping runs switch the sprint
                // on and off independently.
                StartCoroutine("WaitToSprint");
            }
        }
    }
    IEnumerator WaitToSprint()
    {
        // Waits 0 to 0.5 seconds, then the sprint lasts 1 to 3 seconds.
        float random = Random.Range(0f, 0.5f);
        yield return new WaitForSeconds(random);
        gameObject.GetComponentInParent<BotMovement>().SprintOn();
        random = Random.Range(1f, 3f);
        yield return new WaitForSeconds(random);
        gameObject.GetComponentInParent<BotMovement>().SprintOff();
    }
}
