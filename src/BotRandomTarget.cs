/*
 * Spawns a target object near the bot, gives it to BotMovement.randomTarget, and each frame keeps
 * it at a stored offset from the bot. The offset starts within one unit on each axis and drifts by
 * tiny random steps from two coroutines. Because the target moves with the bot, the bot keeps
 * chasing a point that stays roughly the same distance and direction ahead.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class BotRandomTarget : MonoBehaviour
{
    [SerializeField] GameObject randomTargetPrefab;
    GameObject randomTargetObject;
    Vector3 instantiatePos;

    float posX;
    float posY;

    float randomX;
    float randomY;

    void Start()
    {
        instantiatePos = new Vector3(transform.position.x + Random.Range(-1f, 1f), transform.position.y + Random.Range(-1f, 1f), transform.position.z);
        randomTargetObject = Instantiate(randomTargetPrefab, instantiatePos, Quaternion.identity);

        gameObject.GetComponent<BotMovement>().randomTarget = randomTargetObject;

        // This records the spawn offset, which Update reapplies relative to the bot's current
        // position from then on.
        posX = randomTargetObject.transform.position.x - transform.position.x;
        posY = randomTargetObject.transform.position.y - transform.position.y;

        StartCoroutine("RandomPosX");
        StartCoroutine("RandomPosY");
    }

    // Update is called once per frame
    void Update()
    {
        // The target takes the bot's z, so only the x and y offsets matter.
        randomTargetObject.transform.position = new Vector3(transform.position.x + posX, transform.position.y + posY, transform.position.z);
        gameObject.GetComponent<BotMovement>().randomTarget = randomTargetObject;
    }

    IEnumerator RandomPosX()
    {
        while (true)
        {
            randomX = Random.Range(-0.1f, 0.1f);
            // Each step is at most 0.1 * deltaTime, for example 0.1 * 0.016 ≈ 0.0016 units, taken
            // once every 0 to 3 seconds, so the offset drifts very slowly.
            posX += randomX * Time.deltaTime;

            float rnd = Random.Range(0f, 3f);
            yield return new WaitForSeconds(rnd);
        }
    }

    IEnumerator RandomPosY()
    {
        while (true)
        {
            randomY = Random.Range(-0.1f, 0.1f);
            posY += randomY * Time.deltaTime;

            float rnd = Random.Range(0f, 3f);
            yield return new WaitForSeconds(rnd);
        }
    }
}
