/*
 * Moves its object by a wandering offset every frame. posX and posY start within one unit, and two
 * coroutines nudge them at random intervals, pushing them back when they leave [-1, 1]. Update
 * adds the offset to the current position rather than to a fixed origin, so the object keeps
 * travelling posX and posY units every frame.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class RandomTarget : MonoBehaviour
{

    float posX;
    float posY;
    float randomX;
    float randomY;

    void Start()
    {
        posX += Random.Range(-1f, 1f);
        posY += Random.Range(-1f, 1f);
        StartCoroutine("RandomPosX");
        StartCoroutine("RandomPosY");
    }

    // Update is called once per frame
    void Update()
    {
        // For example, posX = 0.5 at 60 frames per second moves the object 30 units per second
        // along x, and the speed changes with the frame rate.
        transform.position = new Vector3(transform.position.x + posX, transform.position.y + posY, transform.position.z);
    }

    IEnumerator RandomPosX()
    {
        while (true)
        {
            // Within the band the step can go either way. Once outside, a step of up to 0.1 *
            // deltaTime pushes back toward the band. The three checks are separate ifs, so a value
            // that crosses a limit is corrected on a later pass, not in the same one.
            if (posX >= -1 && posX <= 1)
            {
                randomX = Random.Range(-0.1f, 0.1f);
                posX += randomX * Time.deltaTime;
            }
            if (posX > 1)
            {
                randomX = Random.Range(0, 0.1f);
                posX -= randomX * Time.deltaTime;
            }
            if (posX < -1)
            {
                randomX = Random.Range(0, 0.1f);
                posX += randomX * Time.deltaTime;
            }

            float rnd = Random.Range(0f, 3f);
            yield return new WaitForSeconds(rnd);
        }
    }

    IEnumerator RandomPosY()
    {
        while (true)
        {
            // The y offset follows the same band rule as x, with its own random timing.
            if(posY >= -1 && posY <= 1)
            {
                randomY = Random.Range(-0.1f, 0.1f);
                posY += randomY * Time.deltaTime;
            }
            if (posY > 1)
            {
                randomY = Random.Range(0, 0.1f);
                posY -= randomY * Time.deltaTime;
            }
            if (posY < -1)
            {
                randomY = Random.Range(0, 0.1f);
                posY += randomY * Time.deltaTime;
            }

            float rnd = Random.Range(0f, 3f);
            yield return new WaitForSeconds(rnd);
        }
    }


}
