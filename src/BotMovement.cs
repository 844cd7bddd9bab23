/*
 * Drives a bot's wandering. Each frame it walks toward the object held in randomTarget and slowly
 * turns toward a heading that a coroutine re-rolls at random intervals, while a stamina pool
 * limits sprinting. Movement stops while the child BotAttack reports isAttack or the child
 * BotDeath reports isDead. Turning also pauses during isReturn and for two seconds after a border
 * hit flips the bot. randomTarget must be assigned before the first Update, as BotRandomTarget
 * does in its Start.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class BotMovement : MonoBehaviour
{
    BotAttack attack;
    public bool hasTargetBola;
    public GameObject targetBola;

    public float moveSpeed = 5f;
    public float stamina = 10f;
    /// <summary>
    /// Base drain and regeneration rate for stamina, in units per second before the multipliers
    /// below.
    /// </summary>
    float decrease = 2;
    public bool sprint;

    public GameObject randomTarget;
    bool touchBorder;
    float rotateSpeed = 3;
    Quaternion randomRotation;

    void Start()
    {
        attack = GetComponentInChildren<BotAttack>();
        StartCoroutine("RandomRot");
    }

    void Update()
    {
        if (sprint == true && stamina > 0)
        {
            moveSpeed = 8;
            // Sprinting drains 2 * 2 = 4 stamina per second, so a full pool of 10 lasts 2.5
            // seconds.
            stamina -= decrease * 2f * Time.deltaTime;
            GetComponent<TrailRenderer>().emitting = true;
        }
        // This is not an else. If stamina reaches 0 while sprint is still true, this block also
        // runs in that same frame and restores normal speed and the trail state.
        if (sprint == false || stamina <= 0)
        {
            moveSpeed = 5;
            GetComponent<TrailRenderer>().emitting = false;
            if (stamina < 10f)
            {
                // Stamina regenerates at 2 / 1.5 ≈ 1.33 per second, so an empty pool refills in
                // about 7.5 seconds. The last frame can push the value slightly past 10.
                stamina += (decrease / 1.5f) * Time.deltaTime;
            }
        }

        if (attack.isAttack == false && gameObject.GetComponentInChildren<BotDeath>().isDead == false)
        {
            transform.position = Vector3.MoveTowards(transform.position, randomTarget.transform.position, moveSpeed * Time.deltaTime);
        }

        if (attack.isAttack == false && attack.isReturn == false && gameObject.GetComponentInChildren<BotDeath>().isDead == false && touchBorder == false)
        {
            transform.rotation = Quaternion.Slerp(transform.rotation, randomRotation, Time.deltaTime * rotateSpeed);
        }
    }



    public void SprintOn()
    {
        sprint = true;
    }

    public void SprintOff()
    {
        sprint = false;
    }


    IEnumerator RandomRot()
    {
        while (true)
        {
            randomRotation = Quaternion.Euler(0, 0, Random.Range(-180f, 180f));
            // The turn rate is rolled again with each heading, so Slerp covers between 0.2 and 5
            // times deltaTime of the remaining angle per frame.
            rotateSpeed = Random.Range(0.2f, 5f);

            float rnd = Random.Range(0f, 2f);
            yield return new WaitForSeconds(rnd);
        }
    }

    private void OnCollisionEnter2D(Collision2D collision)
    {
        if (collision.gameObject.tag == "Border")
        {
            StartCoroutine("RotateBorder");
        }
    }

    IEnumerator RotateBorder()
    {
        touchBorder = true;
        // The 180-degree flip is applied at once. touchBorder then keeps the Slerp in Update from
        // turning the bot back for two seconds.
        transform.rotation *= Quaternion.Euler(0, 0, 180);
        yield return new WaitForSeconds(2);
        touchBorder = false;
    }

}
