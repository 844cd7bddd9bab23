/*
 * When an object tagged Bola enters this trigger, it becomes the parent BotMovement's target; each
 * later entry replaces the earlier target.
 */
using UnityEngine;

public class BotMagnetBola : MonoBehaviour
{

    void Start()
    {

    }

    void Update()
    {

    }

    private void OnTriggerEnter2D(Collider2D other)
    {
        if (other.gameObject.tag == "Bola")
        {
            gameObject.GetComponentInParent<BotMovement>().hasTargetBola = true;
            gameObject.GetComponentInParent<BotMovement>().targetBola = other.gameObject;
        }
    }
}
