/*
 * Moves and turns the player from an on-screen joystick each frame and runs a stamina meter for
 * sprinting. The sprint buttons set the flag through SprintOn and SprintOff, and Update combines
 * that flag with the Attack component on a child and the isDead flag of Death.
 */
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class PlayerMovement : MonoBehaviour {
    private Vector3 mousePosition;
    public float moveSpeed = 5;
    public bool sprint;
    public float stamina = 10;
    private float decrease = 2;
    public Image staminaSprite;
    private Attack attack;
    [SerializeField] private EasyJoystick moveJoy;

    private void Start() {
        attack = GetComponentInChildren<Attack>();
    }

    private void Update() {
        // Stamina runs from 0 to 10, so dividing by 10 gives the 0 to 1 fill.
        staminaSprite.fillAmount = stamina / 10;

        if (sprint && stamina > 0) {
            moveSpeed = 8;
            // Drains 4 per second, so a full bar lasts 2.5 seconds.
            stamina -= decrease * 2 * Time.deltaTime;
            GetComponent<TrailRenderer>().enabled = true;
        }
        // Both blocks can run in the same frame: once the drain takes stamina to 0 or below, this
        // block resets the speed at once.
        if (!sprint || stamina <= 0) {
            moveSpeed = 5;
            GetComponent<TrailRenderer>().enabled = false;
            if (stamina < 10) {
                // Refills about 1.33 per second, so going from 0 to 10 takes 7.5 seconds; the
                // check comes before the add, so stamina can end slightly above 10.
                stamina += decrease / 1.5f * Time.deltaTime;
            }
        }
        // Turning also waits for the weapon to return, while movement only waits for the attack
        // itself.
        if(!attack.isAttack && !attack.isReturn && !gameObject.GetComponent<Death>().isDead) {
            moveJoy.Rotate(transform, 15);
        }
        if (!attack.isAttack && !gameObject.GetComponent<Death>().isDead) {
            moveJoy.MoveInput(transform, moveSpeed);
        }
    }

    public void SprintOn() {
        sprint = true;
    }

    public void SprintOff() {
        sprint = false;
    }
}
